/*
 * Drives a coupon detail page. Initialization takes an OfferItem, copies its loaded and clip flags
 * into bindable properties, loads the shopping list and then looks up the products whose UPCs the
 * offer lists. Each remove or quantity change on those products goes through the base class and
 * then recalculates whether the coupon's minimum quantity is met. Adding the coupon picks one of
 * three coupon-service calls, depending on which offer identifiers are present. Deferred work runs
 * through an injected timer service that drains a keyed action dictionary and through a
 * three-second one-shot timer that runs a list of quantity actions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Api.Recommendations;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Helpers;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Rewards.Support;
using DrariNo.Models.Lists.ProductDetails;

namespace DrariNo.ViewModels.Coupons;
public partial class CouponDetailViewModel : ProductViewModelBase
{
    #region Fields
    private readonly IRecommendationsService _recommendationsService;
    private readonly ITimerService _timerService;
    private readonly ICouponService _couponService;
    /// <summary>
    /// Pending actions, keyed by string, that TimerOnElapsed runs on the main thread and then
    /// clears.
    /// </summary>
    private readonly Dictionary<string, Action> _actions;
    private readonly List<Action> _quantityTappedActions;
    private System.Timers.Timer _quantityAdjusterTimer;
    #endregion

    #region Observable Properties
    [ObservableProperty]
    private OfferItem _currentCoupon;

    [ObservableProperty]
    private bool _isActive;

    [ObservableProperty]
    private int _noOfProductsRequired;

    [ObservableProperty]
    private bool _isFulfilled;

    [ObservableProperty]
    private string _fulfilledMessage;

    [ObservableProperty]
    private bool _isFulfilledMessageVisible;

    [ObservableProperty]
    private bool _canAddCoupon;

    #endregion

    #region Constructor
    public CouponDetailViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IRecommendationsService recommendationsService,
        IShoppingListService shoppingListService,
        ISettingsService settingsService,
        IDeviceService deviceService,
        ITimerService timerService,
        ICouponService couponService)
        : base(navigationService, configurationService, dynatraceService, settingsService, shoppingListService, localizationService, timerService, deviceService)
    {
        _recommendationsService = recommendationsService;
        _timerService = timerService;
        _couponService = couponService;
        _actions = new Dictionary<string, Action>();
        _quantityTappedActions = new List<Action>();

        ProductLists = new ObservableCollection<ProductDisplay>();
        // These are assigned through the backing fields, so no property-change notification is
        // raised. The message starts empty and coupon adding starts enabled until initialization
        // copies CanClipCoupon.
        _fulfilledMessage = string.Empty;
        _canAddCoupon = true;
    }
    #endregion

    #region Initialize
    protected override async void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);

        if (parameter is OfferItem coupon)
        {
            CurrentCoupon = coupon;
            IsActive = CurrentCoupon.IsLoaded;
            IsFulfilledMessageVisible = false;
            CanAddCoupon = CurrentCoupon.CanClipCoupon;
            await LoadShoppingList();
            // LoadQualifiedProducts is async void, so initialization continues to the timer setup
            // without waiting for the product lookup to finish.
            LoadQualifiedProducts(coupon.Offer.ItemUPCInc);

            _timerService.Elapsed += TimerOnElapsed;
            _timerService.SetAutoReset(false);

            // One-shot timer with a 3000 ms interval; as a System.Timers.Timer it fires only after
            // something starts it.
            _quantityAdjusterTimer = new System.Timers.Timer(3000);
            _quantityAdjusterTimer.Elapsed += OnQuantityTimerElapsed;
            _quantityAdjusterTimer.AutoReset = false;

        }
        else
        {
            await GoBack();
        }
    }

    #endregion

    #region Methods
    protected override void OnDisappearingInternal()
    {
        base.OnDisappearingInternal();
        // Marks the coupon inactive on the page whenever the page disappears;
        // CurrentCoupon.IsLoaded is left unchanged.
        IsActive = false;
    }
    #endregion

    #region Collections
    public ObservableCollection<ProductDisplay> ProductLists { get; }
    #endregion

    #region Commands
    [RelayCommand]
    private async Task AddCoupon()
    {
        if (CurrentCoupon != null)
        {
            // Fulfillment is recalculated before the service call, so the progress message shows
            // even if loading the coupon fails.
            CheckCouponFulfillment();
            CurrentCoupon.IsLoaded = IsActive = await LoadCoupon(CurrentCoupon);
            // The success toast is shown only when the load succeeded.
            if (IsActive)
                ShowToast(ToastTypes.Success, _localizationService.GetString("CouponAddedToWallet"), 5);
        }
    }
    #endregion

    #region Protected Methods
    protected override void DeleteProductFromShoppingList(ProductDisplay productDisplay)
    {
        base.DeleteProductFromShoppingList(productDisplay);
        // Each of these overrides lets the base class change the list first, so the fulfillment
        // check sums the updated quantities.
        CheckCouponFulfillment();
    }

    protected override void IncreaseProductQuantity(ProductDisplay productDisplay)
    {
        base.IncreaseProductQuantity(productDisplay);
        CheckCouponFulfillment();
    }

    protected override void DecreaseProductQuantity(ProductDisplay productDisplay)
    {
        base.DecreaseProductQuantity(productDisplay);
        CheckCouponFulfillment();
    }
    #endregion

    #region Private Methods
    private async void TimerOnElapsed()
    {
        if (_actions == null || !(_actions.Keys.Count > 0))
            return;

        // Actions are awaited one at a time on the main thread, and the dictionary is emptied only
        // after all of them have run.
        foreach (var action in _actions.Values)
        {
            await action.RunOnMainThread();
        }

        _actions.Clear();
    }

    private async void LoadQualifiedProducts(List<string> upcs)
    {
        // A missing or empty UPC list leaves ProductLists untouched and skips every service call.
        if (upcs == null || upcs.Count == 0)
            return;

        var searchCriteria = new SearchCriteria { UPCs = new List<string>() };

        // The displayed list is set only when the member has lists and the active list is among
        // them; otherwise SelectedShoppingListDisplay keeps its earlier value.
        var shoppingLists = await _shoppingListService.GetShoppingLists(_settingsService.JALVIRIOMemberId);
        if (shoppingLists?.Count > 0)
        {
            var activeShoppingList = await _shoppingListService.GetActiveShoppingList();
            if (activeShoppingList != null)
            {
                var selectedOption = shoppingLists?.FirstOrDefault(x => x.Id == activeShoppingList.Id);
                if (selectedOption != null)
                    SelectedShoppingListDisplay = new ShoppingListDisplay(selectedOption);
            }
        }

        // Blank UPCs are dropped. Each remaining code gets its check digit appended and is
        // left-padded with zeros to 14 characters, while longer results pass unchanged. For
        // "12345" the digit is 7, giving "00000000123457".
        searchCriteria.UPCs = upcs
            .Where(upc => !string.IsNullOrWhiteSpace(upc))
            .Select(upc =>
            {
                var upcWithCheckDigit = upc + GetCheckDigit(upc).ToString();
                return upcWithCheckDigit.Length > 14 ? upcWithCheckDigit : upcWithCheckDigit.PadLeft(14, '0');
            })
            .ToList();

        var productResults = await _recommendationsService.GetProductDetailsAsync(searchCriteria);
        var priceTypes = await _shoppingListService.GetPriceTypes();
        var favorites = await _shoppingListService.GetFavorites();

        if (SelectedShoppingListDisplay != null)
        {
            var products = ProductResultToProductsHelper.MapToProducts(productResults, priceTypes, favorites, SelectedShoppingListDisplay.ShoppingList, false, _localizationService);
            ProductLists.Clear();
            ProductLists.AddRange(products);
        }
    }

    private void CheckCouponFulfillment()
    {
        // Runs only when the offer's minimum quantity parses as a positive integer. A null coupon
        // or a non-numeric minimum leaves all progress properties as they were.
        if (int.TryParse(CurrentCoupon?.Offer.CouponMinimumQuantity, out int minQuantity) && minQuantity > 0)
        {
            // Only products in the current shopping list count. With a minimum of 3 and listed
            // quantities 1 and 1, quantity is 2, NoOfProductsRequired is 1 and the add-more text
            // is shown. At a quantity of 4 it becomes -1 and the fulfilled text is used.
            int quantity = ProductLists.Where(product => product.IsAddedInCurrentShoppingList).Sum(product => product.Quantity);
            NoOfProductsRequired = minQuantity - quantity;
            IsFulfilled = quantity >= minQuantity;
            FulfilledMessage = IsFulfilled ? _localizationService.GetString("DealReqFulfilledMessage") : string.Format(_localizationService.GetString("CouponAndDealsAddMoreText"), NoOfProductsRequired);
            IsFulfilledMessageVisible = true;
        }
    }

    private static int GetCheckDigit(string code)
    {
        // Mod-10 check digit over the reversed code: the rightmost digit and every second one from
        // it weigh 3, and the rest weigh 1. For "12345": 5·3+4+3·3+2+1·3 = 33, and (10 − 3) % 10 =
        // 7. The outer modulo turns a sum ending in 0 into digit 0.
        int sum = code.Reverse().Select((c, i) => (int)char.GetNumericValue(c) * (i % 2 == 0 ? 3 : 1)).Sum();
        return (10 - (sum % 10)) % 10;
    }
    #endregion

    protected override async Task<bool> DeleteProductAction(ProductDisplay productDisplay)
    {
        bool result = await base.DeleteProductAction(productDisplay);

        if (result)
        {
            ShowToast(ToastTypes.Success, _localizationService.GetString("ItemRemovedFromShoppingListSuccessToastMessage"), 5);
        }

        return result;
    }

    private async void OnQuantityTimerElapsed(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
    {
        // Runs every queued quantity action on the main thread in list order, awaiting each before
        // the next, because the System.Timers.Timer event arrives on a thread-pool thread.
        if (_quantityTappedActions.Count >= 1)
        {
            foreach (var action in _quantityTappedActions)
            {
                await action.RunOnMainThread();
            }
        }
    }

    private async Task<bool> LoadCoupon(OfferItem coupon)
    {
        bool isLoadSuccessful = false;

        // Identifiers are tried in a fixed order: a recommendation when both the recommendation
        // and catalogue GUIDs are set, then a reload by account ID, then a load by coupon ID.
        // Success means the chosen call returned non-null; with no identifier at all the result
        // stays false.
        if (!string.IsNullOrEmpty(coupon.Offer.RecommendationGuid) && !string.IsNullOrEmpty(coupon.Offer.CatalogueGuid))
        {
            isLoadSuccessful = (await _couponService.GetRecommendationAsync(coupon.Offer.RecommendationGuid, coupon.Offer.CatalogueGuid)) != null;
        }
        else if (!string.IsNullOrEmpty(coupon.Offer.AccountID))
        {
            isLoadSuccessful = (await _couponService.ReloadCouponAsync(coupon.Offer.AccountID)) != null;
        }
        else if (!string.IsNullOrEmpty(coupon.Offer.CouponID))
        {
            isLoadSuccessful = (await _couponService.LoadCouponAsync(coupon.Offer.CouponID)) != null;
        }

        return isLoadSuccessful;
    }
}
