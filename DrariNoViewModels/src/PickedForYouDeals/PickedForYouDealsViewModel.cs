/*
 * Loads the user's recommended deals into the inherited product list as soon as the view model is
 * built. The constructor stores its services, sets the localized title and starts LoadData without
 * awaiting it. LoadData turns on the loading state and loads the shopping list first. It then
 * fetches deals, price types and favorites, and maps them to products only when a shopping list is
 * selected. The result count text is set on both success and failure, and the finally block
 * releases the loading state.
 */
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Api.Recommendations;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Helpers;

namespace DrariNo.ViewModels.PickedForYouDeals;

public class PickedForYouDealsViewModel: ProductViewModelBase
{
    private readonly IRecommendationsService _recommendationsService;
    private readonly IShoppingListService _shoppingListService;
    private readonly ISettingsService _settingsService;
    private readonly ILocalizationService _localizationService;

    public PickedForYouDealsViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService, 
        IDynatraceService dynatraceService, 
        IRecommendationsService recommendationsService, 
        IShoppingListService shoppingListService, 
        ISettingsService settingsService,
        ILocalizationService localizationService,
        IDeviceService deviceService,
        ITimerService timerService)
        : base(navigationService, configurationService, dynatraceService, settingsService, shoppingListService, localizationService, timerService, deviceService)
    {
        _recommendationsService = recommendationsService;
        _shoppingListService = shoppingListService;
        _settingsService = settingsService;
        _localizationService = localizationService;

        Title = _localizationService.GetString("PickedForYouDealsTitle",
            "PickedForYouDealsTitle");

        LoadData();
    }

    /// <summary>
    /// async void: it runs from the constructor without being awaited, so exceptions are caught
    /// here.
    /// </summary>
    private async void LoadData()
    {
        // Must be paired with StopIsLoading(1) at the end; the finally block guarantees this.
        StartIsLoading(1);

        try
        {
            // Awaited first; the selected shopping list is read only after this call and the three
            // fetches below have finished.
            await LoadShoppingList();

            var pickedForYouResult = await _recommendationsService.GetMyDeals();
            var priceTypes = await _shoppingListService.GetPriceTypes();
            var favorites = await _shoppingListService.GetFavorites();

            // With no selected shopping list, the fetched deals are dropped and the count reports
            // only the existing Products, for example "0 results" on an empty list.
            if (SelectedShoppingListDisplay?.ShoppingList != null)
            {
                var pickedForYouProducts = ProductResultToProductsHelper.MapToProducts(pickedForYouResult, priceTypes,
                    favorites, SelectedShoppingListDisplay.ShoppingList, false, _localizationService);
                
                Products.AddRange(pickedForYouProducts);
            }

            TotalProductsCount = $"{Products.Count} results";
        }
        catch (Exception ex)
        {
            // Loading failed; keep whatever products were loaded.
            ex.TrackError();
            // Uses the same text as the success path, so the label counts any products already
            // added before the failure.
            TotalProductsCount = $"{Products.Count} results";
        }
        finally
        {
            StopIsLoading(1);
        }
    }
}
