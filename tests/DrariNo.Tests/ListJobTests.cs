using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.ViewModels.Lists;
using DrariNo.Views.Lists;
using Mopups.Services;

namespace DrariNo.Tests;

/// <summary>Shopping lists, from the Lists tab.</summary>
[Collection(nameof(StartedApp))]
public class ListJobTests(StartedApp app)
{
    private void Do(string command) => Assert.Null(app.Host.Do(command));

    /// <summary>Nothing the app ran since the last call threw.</summary>
    private void NothingThrown() => Assert.DoesNotContain(app.Host.TakeErrors(), e => e.StartsWith("the app threw"));

    /// <summary>The Lists tab, with no popup and no page over it (the list tutorial acknowledged).</summary>
    private void OpenListsTab()
    {
        app.SignIn();
        app.Host.Run(() => MopupService.Instance.PopAllAsync(false));
        Do("tab 3");
        app.Host.Run(() => Shell.Current.Navigation.PopToRootAsync(false));
        if (app.Host.TopPage is not ListsLandingView) Do("tap Got it");
        Assert.IsType<ListsLandingView>(app.Host.TopPage);
    }

    /// <summary>The member's list of that name, as the API stand-in holds it (asked on the app's main thread).</summary>
    private ShoppingList List(string name)
    {
        List<ShoppingList> lists = null;
        app.Host.Run(async () => lists = await app.Get<IShoppingListService>().GetShoppingLists("1000001"));
        return lists?.SingleOrDefault(l => l.Name == name);
    }

    [Fact]
    public void AListIsCreatedFilledCheckedRenamedAndDeleted()
    {
        OpenListsTab();
        var name = "Picnic " + Guid.NewGuid().ToString("N")[..6];
        app.Host.TakeErrors();
        Do("tap Manage list");
        Do("tap Share items"); // from the lists tab, with no list's products handed to the drawer
        NothingThrown();
        app.Host.Run(() => MopupService.Instance.PopAllAsync(false));

        // Create: an empty name and a name that exists keep the dialog open; the toasts say why, and that it was created.
        Do("tap Create new list");
        Do("tap btnCreate");
        Assert.Equal("CreateShoppingListView", app.Host.TopPage.GetType().Name);
        Do("type entListName Party");
        Do("tap btnCreate");
        Assert.Equal("CreateShoppingListView", app.Host.TopPage.GetType().Name);
        Assert.Contains("\"A shopping list with this name already exists.\"", app.Host.Render()); // the toast, on the popup
        Do($"type entListName {name}");
        Do("tap btnCreate");
        Assert.Contains($"\"{name}\"", app.Host.Render());
        Assert.Contains("\"Shopping list created\"", app.Host.Render()); // raised as the popup closed, shown on the lists

        // The new list, made active, takes a single item and then two in one line.
        Do($"tap {name}");
        Do("tap Add item");
        Do("tap Add a single item");
        Do("type entItemName Napkins");
        Do("tap btnAdd");
        Do("tap Done");
        Do("tap Add item");
        Do("tap Add multiple items");
        Do("type entItemNames Cups, , Plates"); // the blank piece adds nothing
        Do("tap btnAdd");
        Assert.Equal(["Cups", "Napkins", "Plates"], List(name).AdhocProducts.Select(p => p.TagLine1).Order());
        Assert.Contains("\"3 Items\"", app.Host.Render());

        // One more napkins (the quantity adjuster is not on the text screen): the change is sent once its timer ends.
        var detail = (ListDetailViewModel)((ListDetailView)app.Host.TopPage).ViewModel;
        var napkins = detail.ProductsGrouped.SelectMany(g => g).Single(p => p.Product.TagLine1 == "Napkins");
        var quantity = List(name).AdhocProducts.Single(p => p.TagLine1 == "Napkins").Quantity;
        app.Host.Run(() => detail.IncreaseProductQuantityCommand.Execute(napkins));
        for (int i = 0; i < 50 && List(name).AdhocProducts.Single(p => p.TagLine1 == "Napkins").Quantity == quantity; i++) Thread.Sleep(200);
        Assert.Equal(quantity + 1, List(name).AdhocProducts.Single(p => p.TagLine1 == "Napkins").Quantity);

        // Check the first item (it stays checked when the list drawer closes), remove the checked ones (the group header's button).
        Do("tap chkProduct");
        Do("tap Manage list");
        Do("tap btnCancel");
        Do("tap Remove");
        Do("tap btnRemove");
        Assert.Equal(2, List(name).AdhocProducts.Count);

        // Shared while sorted by name with the checked items hidden.
        app.Host.TakeErrors();
        Do("tap Filter & sort");
        Do("tap Name");
        Do("tap swtHideCheckedItems");
        Do("tap Apply");
        Do("tap chkProduct @2");
        Do("tap imgShareList");
        NothingThrown();

        // Rename (a name that exists stays refused), then delete.
        Do("tap Manage list");
        Do("tap Rename list");
        Do("type entListName Party");
        Do("tap btnSave");
        Do($"type entListName {name} 2");
        Do("tap btnSave");
        Assert.Contains($"\"{name} 2\"", app.Host.Render());
        Do("tap Manage list");
        Do("tap Delete list");
        Do("tap btnDelete");
        Assert.Null(List(name + " 2"));
        Assert.NotNull(List("Party"));
    }

    [Fact]
    public void AListStarterAddsItsCheckedProductsAndRaisesOneOnTheListAlready()
    {
        OpenListsTab();
        Do("tap Breakfast Basics");
        Do("tap btnAddItemsToList"); // all four, onto the active list
        Do("back");
        Do("tap Breakfast Basics");
        var starter = (ListStartersDetailViewModel)((ListStartersDetailView)app.Host.TopPage).ViewModel;
        var (list, first) = (starter.SelectedShoppingListDisplay.ShoppingList.Name, starter.Products[0].ProductWDCode);
        int Quantity() => List(list).Products.Single(p => p.ProductWDCode == first).Quantity;
        var quantity = Quantity();
        Do("tap Uncheck all");
        Do("tap chkProduct"); // the first alone, on the list already
        Do("tap btnAddItemsToList");
        Assert.Equal(quantity + 1, Quantity());
    }
}
