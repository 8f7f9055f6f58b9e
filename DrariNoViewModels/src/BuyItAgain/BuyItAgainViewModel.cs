/*
 * Builds the "buy it again" product list. On construction it loads the shopping list, the member's
 * usual products, price types and favorites. It then maps the usual products against the selected
 * shopping list, appends them to the inherited Products collection and writes a localized result
 * count. The loading state is raised for the whole sequence and lowered in the finally block even
 * when a step throws.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Api.Recommendations;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Helpers;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.ViewModels.BuyItAgain;

public partial class BuyItAgainViewModel : ProductViewModelBase
{
    #region Fields
    private readonly ILocalizationService _localizationService;
    private readonly IShoppingListService _shoppingListService;
    private readonly IRecommendationsService _recommendationsService;

    #endregion

    #region Constructor
    public BuyItAgainViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ISettingsService settingsService,
        IShoppingListService shoppingListService,
        ILocalizationService localizationService,
        ITimerService timerService,
        IDeviceService deviceService,
        IRecommendationsService recommendationsService)
        : base(navigationService, configurationService, dynatraceService, settingsService, shoppingListService, localizationService, timerService, deviceService)
    {
        _shoppingListService = shoppingListService;
        _localizationService = localizationService;
        _recommendationsService = recommendationsService;
        Title = _localizationService.GetString("BuyItAgainTitle");
        // LoadData is async void, so the constructor returns before any data arrives, and the view
        // fills in as each await completes.
        LoadData();
    }

    #endregion


    #region Methods

    private async void LoadData()
    {
		StartIsLoading();
        try
        {
            // This is awaited before the mapping below, which reads SelectedShoppingListDisplay.
            // When that display or its ShoppingList is null, no products are added, but the count
            // is still written.
            await LoadShoppingList();
            List<ProductResult> buyItAgainResult = await _recommendationsService.GetMyUsuals();
            List<PriceType> priceTypes = await _shoppingListService.GetPriceTypes(); 
            List<Favorite> favorites = await _shoppingListService.GetFavorites();
        
            if (SelectedShoppingListDisplay?.ShoppingList != null)
            {
                List<ProductDisplay>  buyItAgainProducts =
                    ProductResultToProductsHelper.MapToProducts(buyItAgainResult, priceTypes, favorites, SelectedShoppingListDisplay.ShoppingList, false, _localizationService);
                Products.AddRange(buyItAgainProducts);
            }

            // The count comes from Products.Count, so it includes anything already in the
            // collection; with three products, the placeholder in the localized text receives "3".
            TotalProductsCount = string.Format(_localizationService.GetString("NumberOfResultsText"), Products.Count.ToString());
        }
        catch (Exception ex)
        {
            // The page keeps showing whatever was loaded before the failure.
            ex.TrackError();
        }
        finally
        {
            StopIsLoading();
        }
	}

    #endregion
}
