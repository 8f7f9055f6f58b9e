using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Dialogs;

namespace DrariNo.Tests;

/// <summary>
/// The rules the view models' jobs rest on, through the real view models over fakes of their services.
/// </summary>
public class ViewModelRuleTests
{
    [Fact]
    public async Task CreateListNeedsANameAndRefusesOneThatExists()
    {
        var created = new List<ShoppingList>();
        var lists = Fake.Of<IShoppingListService>(
            ("DoesListNameExist", a => (string)a[0] == "Weekly"),
            ("CreateShoppingList", a => { created.Add((ShoppingList)a[0]); return (bool?)true; }));
        var viewModel = new CreateShoppingListViewModel(Fake.Of<INavigationService>(), Fake.Of<IConfigurationService>(),
            Fake.Of<IDynatraceService>(), lists, Fake.Of<ILocalizationService>(("GetString", a => a[0])), Fake.Of<ISettingsService>());
        var toasts = new List<ShowToastEventArgs>();
        viewModel.ToastRequested += (_, e) => toasts.Add(e);

        // Only separators and spaces count as no name, so Create stays disabled.
        viewModel.ListName = " , + ";
        Assert.False(viewModel.IsCreateEnabled);

        viewModel.ListName = "Weekly";
        // A name that exists still enables Create; the existence check runs only when creating,
        // and then nothing is created.
        Assert.True(viewModel.IsCreateEnabled);
        await viewModel.CreateShoppingListCommand.ExecuteAsync(null);
        Assert.Empty(created);
        Assert.Equal((ToastTypes.Failure, "ShoppingListNameExists"), (toasts.Single().Type, toasts.Single().Body));
    }
}
