/*
 * Drives the started app through its own pages with text commands (tap, type, tab, link, back)
 * sent to app.Host, each asserted to return null, and checks the rendered page text, page types,
 * view models and backing services. Start resets to a signed-in tab root with popups closed. Every
 * test also calls Start at its end, so the next test in the shared StartedApp collection begins
 * from a known page. Said records what the host writes while an action runs. State that outlives a
 * test, such as the primary store or a recipe's favourite flag, is put back before the test
 * returns.
 */
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Misc;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Recipes;
using DrariNo.ViewModels.Store;
using DrariNo.Views;

namespace DrariNo.Tests;

/// <summary>Stores, recipes and curbside pickup, from the app's own pages.</summary>
[Collection(nameof(StartedApp))]
public class StoreRecipePickupJobTests(StartedApp app)
{
    /// <summary>Signed in, on a tab's first page, with no popup.</summary>
    private void Start(int tab)
    {
        app.SignIn();
        Assert.Null(app.Host.Do($"tab {tab}"));
        app.Host.Run(async () =>
        {
            // Popups are closed before the Shell stack is popped to its root, and both calls pass
            // false so neither pop animates.
            await Mopups.Services.MopupService.Instance.PopAllAsync(false);
            await Shell.Current.Navigation.PopToRootAsync(false);
        });
    }

    /// <summary>What the phone says it opens (dialer, map, share, files) while the work runs.</summary>
    private string Said(Action work)
    {
        var said = new StringWriter();
        app.Host.Options.Out = said;
        // The finally puts TextWriter.Null back even when an assertion inside work throws, so
        // later host output never reaches this writer.
        try { work(); } finally { app.Host.Options.Out = TextWriter.Null; }
        return said.ToString();
    }

    /// <summary>
    /// Casting through object lets any T compile; asking for the wrong view model type fails at run
    /// time with an InvalidCastException.
    /// </summary>
    private T ViewModel<T>() => (T)(object)((ViewBase)app.Host.BasePage).ViewModel;

    [Fact]
    public void StoresFoundByPositionZipAndCityAndAMapPinMadeMyStore()
    {
        Start(0);
        Assert.Null(app.Host.Do("tap lblMystore"));
        Assert.Null(app.Host.Do("tap griChangeMyStore"));
        Assert.IsType<Views.Store.SelectStoreView>(app.Host.BasePage);
        // With no search typed, the list starts from the stores near the phone's position.
        Assert.Contains("1000 Peachtree St NE, Atlanta, GA 30301", app.Host.Render()); // near the phone's position

        var select = ViewModel<SelectStoreViewModel>();
        var toasts = new List<ShowToastEventArgs>();
        select.ToastRequested += (_, toast) => toasts.Add(toast);
        // Assert.Single on the toasts also proves that no other toast was raised earlier on this
        // page.
        Assert.Null(app.Host.Do("type searchBar 83702")); // a zip with no store
        Assert.Empty(select.StoreLocatorList);
        Assert.Equal(ToastTypes.Failure, Assert.Single(toasts).Type);

        Assert.Null(app.Host.Do("type searchBar Decatur, GA"));
        Assert.Contains("200 Church St, Decatur, GA 30030", app.Host.Render());

        // The map shows a pin per store found; a tap on Decatur's opens its popup, whose heart makes it my store.
        Assert.Null(app.Host.Do("tap imgMapListView"));
        Assert.Contains("[pin \"DrariNo Decatur\"]", app.Host.Render());
        Assert.Null(app.Host.Do("tap DrariNo Decatur"));
        Assert.IsType<Views.Store.StoreMapPinView>(app.Host.TopPage);
        // Making a store mine from the pin popup brings up the e-receipt offer, and tapping
        // outside it lands back on the home page.
        Assert.Null(app.Host.Do("tap imgEmptyHeart"));
        Assert.IsType<Views.Dialogs.Onboarding.EnableReceiptsDialogView>(app.Host.TopPage); // the e-receipt offer
        Assert.Null(app.Host.Do("tap outside"));

        Assert.IsType<Views.Home.HomeLandingView>(app.Host.BasePage);
        Assert.Null(app.Host.Do("tap lblMystore"));
        Assert.Contains("\"200 Church St#102\" #lblStoreAddress", app.Host.Render());
        Models.Customers.CustomerStoreResponse store = null;
        // The store is checked through the customer service as well as the page: id 102 matches
        // the "#102" shown in the address label.
        app.Host.Run(async () => store = await app.Get<Services.Api.Customers.ICustomerService>().GetPrimaryStoreAsync());
        Assert.Equal(102, store.PrimaryStore);

        // Back to Midtown (first near the phone), from the list's heart.
        Assert.Null(app.Host.Do("tap griChangeMyStore"));
        // Without this step the primary store would stay 102, and the other tests sharing the app
        // would start from Decatur instead of Midtown (101).
        Assert.Null(app.Host.Do("tap imgEmptyHeart"));
        app.Host.Run(async () => store = await app.Get<Services.Api.Customers.ICustomerService>().GetPrimaryStoreAsync());
        Assert.Equal(101, store.PrimaryStore);
        Start(0);
    }

    [Fact]
    public void StoreDetailsShowHoursCallAndGiveDirections()
    {
        Start(0);
        Assert.Null(app.Host.Do("tap lblMystore"));
        Assert.Null(app.Host.Do("tap griChangeMyStore"));
        Assert.Null(app.Host.Do("type searchBar 30601"));
        // The info icon opens the details of the store found for zip 30601, the Prince Ave store.
        Assert.Null(app.Host.Do("tap imgStoreInfo"));

        Assert.IsType<Views.Store.StoreDetailsView>(app.Host.BasePage);
        var page = app.Host.Render();
        Assert.Contains("\"300 Prince Ave\"", page);
        Assert.Contains("\"8:00 AM - 9:00 PM\" #lblSundayGroceryStoreWorkHours", page);
        // Both taps run inside one Said call, so the dialer line and the map line land in the same
        // captured text.
        var said = Said(() =>
        {
            Assert.Null(app.Host.Do("tap btnCallGroceryStore"));
            Assert.Null(app.Host.Do("tap btnGetDirections"));
        });
        Assert.Contains("dialer opens 706-555-0104", said);
        Assert.Contains("map opens 33.96,-83.38 300 Prince Ave", said);
        Start(0);
    }

    [Fact]
    public void RecipeOfTheMonthLikedFavouritedSharedPrintedAndPutIntoTheList()
    {
        Start(4);
        Assert.Null(app.Host.Do("tap Recipes"));
        Assert.Contains("\"Featured recipe\"", app.Host.Render());
        Assert.Null(app.Host.Do("tap Breakfast"));
        Assert.IsType<Views.Recipes.RecipeCategoryView>(app.Host.BasePage);
        // The check is a local function so the polling loop can re-read the analytics events on
        // each pass.
        bool Logged() => Firebase.Analytics.FirebaseAnalytics.Instance.Events.Any(e => e.Name == "Recipes_Category" && e.Parameters.GetValueOrDefault("category") == "Breakfast");
        // Polls at most 50 times at 100 ms, about five seconds, before the assertion gives up.
        for (int i = 0; i < 50 && !Logged(); i++) Thread.Sleep(100); // analytics go out on the thread pool
        Assert.True(Logged());
        Assert.Contains("Banana Oat Pancakes", app.Host.Render());
        Assert.Null(app.Host.Do("back"));
        // Going back returns to the recipes landing page, whose featured recipe is the one tapped
        // here.
        Assert.Null(app.Host.Do("tap lblRecipeName")); // the featured recipe, of the month

        var recipe = ViewModel<SingleRecipeDetailViewModel>();
        var page = app.Host.Render();
        Assert.Contains("\"Spaghetti Marinara\" #lblRecipeName", page);
        Assert.Contains("\"1 lb spaghetti pasta\"", page);
        Assert.Contains("\"Step 1\" | \"Boil the spaghetti", page);

        string Likes() => app.Host.BasePage.FindByName<Label>("lblLikes").Text;
        // The count is read from the label before and after the tap, so the test holds whatever
        // the starting number of likes is.
        var likes = int.Parse(Likes());
        Assert.Null(app.Host.Do("tap imgLike"));
        Assert.Equal((likes + 1).ToString(), Likes());
        var favourite = recipe.SelectedRecipe.RecipeFavorite;
        Assert.Null(app.Host.Do("tap imgFavouriteRecipe"));
        Assert.Equal(!favourite, recipe.SelectedRecipe.RecipeFavorite);
        // The second tap toggles the favourite back, so the recipe leaves this test as it found
        // it.
        Assert.Null(app.Host.Do("tap imgFavouriteRecipe"));

        // Share, and print (the page has no control for it: its command) to a PDF the phone opens.
        var pdf = app.Get<IPDFGeneratorService>().GetFilePath("Recipe.pdf");
        // Deleting the file first means the header check below proves that this run wrote it.
        File.Delete(pdf);
        var said = Said(() =>
        {
            Assert.Null(app.Host.Do("tap imgShareRecipe"));
            app.Host.Run(() => recipe.PrintRecipeCommand.ExecuteAsync(null));
        });
        Assert.Contains("shares \"Spaghetti Marinara\"", said);
        Assert.Contains("opens the file " + pdf, said);
        // The first four bytes of the file must be the ASCII PDF header.
        Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(pdf), 0, 4));

        // One ingredient of four into the active list.
        Assert.Null(app.Host.Do("tap btnAddToShopping"));
        // Unchecking everything and then checking one box leaves exactly one ingredient chosen,
        // hence the "Add 1 item" label.
        Assert.Null(app.Host.Do("tap btnUncheckAll"));
        Assert.Null(app.Host.Do("tap chkIngredient"));
        Assert.Contains("[Add 1 item to list]", app.Host.Render());
        Assert.Null(app.Host.Do("tap btnAddToShoppingList"));
        Models.Lists.ShoppingList list = null;
        app.Host.Run(async () => list = await app.Get<IShoppingListService>().GetActiveShoppingList());
        Assert.Contains(list.AdhocProducts, p => p.TagLine1 == "1 lb spaghetti pasta");
        Start(0);
    }

    [Fact]
    public void APickupLinkFetchesTheOrderWhichIsClaimedDescribedParkedAndCompleted()
    {
        // Resetting the FlyBuy core clears order states left by earlier runs, so RC1001 starts
        // unclaimed.
        FlyBuy.Core.Reset();
        Start(0);
        Assert.Null(app.Host.Do("link https://pickup.drarino.localhost/?r=RC1001"));
        Assert.Contains("\"Your curbside order is ready\"", app.Host.Render());
        Assert.Null(app.Host.Do("tap I'm on my way"));
        Assert.IsType<Views.Flybuy.CarDescriptionView>(app.Host.BasePage);
        Assert.Null(app.Host.Do("tap SUV"));
        Assert.Null(app.Host.Do("tap Blue"));
        Assert.Null(app.Host.Do("tap Done"));
        Assert.IsType<Views.Flybuy.PickupView>(app.Host.BasePage);
        var order = FlyBuy.Core.Orders.All.Single(o => o.RedemptionCode == "RC1001");
        // One tuple comparison checks the claim and both car answers together.
        Assert.Equal(("en_route", "SUV", "Blue"), (order.CustomerState, order.CustomerCarType, order.CustomerCarColor));
        Assert.Null(app.Host.Do("tab 4")); // away and back: the page still follows the order
        Assert.Null(app.Host.Do("tab 0"));

        Assert.Null(app.Host.Do("tap I'm parked"));
        Assert.IsType<Views.Flybuy.CarParkedView>(app.Host.BasePage);
        Assert.Contains("\"Blue SUV\"", app.Host.Render());
        // Either arrived or waiting is accepted, since both mean the customer is parked.
        Assert.Contains(FlyBuy.Core.Orders.All.Single(o => o.RedemptionCode == "RC1001").CustomerState, new[] { "arrived", "waiting" });

        // The crew brings the order out five seconds after the customer arrives.
        for (var i = 0; i < 40 && app.Host.BasePage is not Views.Flybuy.OrderCompleteView; i++)
        {
            // At most 40 passes of 250 ms, about ten seconds, twice the crew's delay; Settle lets
            // the app process pending work so the page can switch.
            Thread.Sleep(250);
            app.Host.Settle();
        }
        Assert.IsType<Views.Flybuy.OrderCompleteView>(app.Host.BasePage);
        Assert.Equal("completed", FlyBuy.Core.Orders.All.Single(o => o.RedemptionCode == "RC1001").State);

        Start(0);
        // RC9999 matches no order, so a not-found dialog opens over the page instead of the order
        // screen.
        Assert.Null(app.Host.Do("link https://pickup.drarino.localhost/?r=RC9999"));
        Assert.IsType<Views.Flybuy.OrderNotFoundDialog>(app.Host.TopPage);
        Assert.Null(app.Host.Do("tap Close"));
        Start(0);
    }
}
