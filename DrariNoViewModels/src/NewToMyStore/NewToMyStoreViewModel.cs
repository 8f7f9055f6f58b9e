/*
 * Fills the product list with the first page of new products and sets the page title and a
 * result-count text. Loading starts from the constructor. It loads the shopping list, then fetches
 * up to 25 new products, the price types and the favorites one after another. Products are mapped
 * and added only when a shopping list is selected, errors are sent to tracking, and the loading
 * state is always cleared at the end.
 */
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Helpers;

namespace DrariNo.ViewModels.NewToMyStore;

public class NewToMyStoreViewModel : ProductViewModelBase
{
    private readonly ILocalizationService _localizationService;
    private readonly IShoppingListService _shoppingListService;
    private readonly ISettingsService _settingsService;
    public NewToMyStoreViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IShoppingListService shoppingListService,
        ISettingsService settingsService,
        IDeviceService deviceService,
        ITimerService timerService)
        : base(navigationService, configurationService, dynatraceService, settingsService, shoppingListService, localizationService, timerService, deviceService)
    {
        _localizationService = localizationService;
        _shoppingListService = shoppingListService;
        _settingsService = settingsService;

        Title = _localizationService.GetString("NewToMyStoreTitle");
        // async void: construction does not wait for the load, and an exception thrown inside it
        // is tracked there.
        LoadData();
    }

    private async void LoadData()
    {
        StartIsLoading();
        try
        {
            await LoadShoppingList();

            // Only page 1 with a page size of 25 is requested, so at most 25 new products come
            // from this call.
            var newToMyStoreResult = await _shoppingListService.GetNewProductsAsync(pageNumber: 1, pageSize: 25);

            var priceTypes = await _shoppingListService.GetPriceTypes();

            var favorites = await _shoppingListService.GetFavorites();

            // With no selected shopping list nothing is added, and the count below reports
            // whatever Products already held.
            if (SelectedShoppingListDisplay?.ShoppingList != null)
            {
                var newToMyStoreProducts = ProductResultToProductsHelper.MapToProducts(
                    newToMyStoreResult,
                    priceTypes,
                    favorites,
                    SelectedShoppingListDisplay.ShoppingList,
                    false,
                    _localizationService);

                Products.AddRange(newToMyStoreProducts);
            }

            // The localized format string takes the count as its first argument, so 25 mapped
            // products put "25" into the text.
            TotalProductsCount = string.Format(_localizationService.GetString("NumberOfResultsText"), Products.Count.ToString());
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
        finally
        {
            // Runs after success and after a caught error alike, so the loading indicator never
            // stays on.
            StopIsLoading();
        }
    }
}
