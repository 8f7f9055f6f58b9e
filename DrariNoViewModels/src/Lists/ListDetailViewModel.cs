/*
 * Shows one shopping list as grouped, sortable sections of products, and handles checking items
 * off, changing quantities, deleting items, showing and clipping coupons, and sharing the list as
 * text. Initialization gets the list id from a Guid or string parameter and loads price types and
 * the list. It then fills three flat lists: all items, unchecked items and checked items. SortList
 * turns those lists into ProductsGrouped for the view. Quantity edits are queued per product code
 * in _actions and sent when the timer service's Elapsed fires, while a separate 3-second timer
 * hides quantity adjusters that were tapped open. Messenger registrations and UpdateInternal
 * reload the list and re-apply the filter, sort and drawer choices kept in shared parameter
 * objects.
 */
using System.CodeDom.Compiler;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Newtonsoft.Json;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.Coupons.Models;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Dialogs;
using DrariNo.ViewModels.Extensions;
using DrariNo.ViewModels.Lists.Drawers;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;
using DrariNo.ViewModels.Rewards.Support;
using DrariNo.ViewModels.Search;
using DrariNo.ViewModels.Store;
using System.Collections.ObjectModel;
using DrariNo.ViewModels.Helpers;

namespace DrariNo.ViewModels.Lists;

public partial class ListDetailViewModel : StoreSelectorViewModel
{
    private readonly IShoppingListService _shoppingListService;
    private readonly ILocalizationService _localizationService;
    protected readonly ISettingsService _settingsService;
    private readonly ITimerService _timerService;
    private readonly IDeviceService _deviceService;
    private readonly IShareService _shareService;
    private readonly ICouponService _couponService;
    /// <summary>
    /// Pending server updates, keyed by the product WD code string. A later change to the same
    /// product overwrites the earlier entry, so each product is sent at most once per flush, with
    /// its latest state.
    /// </summary>
    private readonly Dictionary<string, Action> _actions = new Dictionary<string, Action>();
    /// <summary>
    /// Created once a list loads and handed to the filter and sort page; UpdateInternal reads its
    /// values back. Because it stays null until then, UpdateInternal skips that step.
    /// </summary>
    private FilterAndSortParameters _filterSortParameters;
    /// <summary>
    /// Callbacks that hide quantity adjusters, drained by OnQuantityTimerElapsed. Access is locked
    /// because a System.Timers.Timer raises Elapsed on a thread-pool thread.
    /// </summary>
    private readonly List<Action> _quantityTappedActions = new List<Action>();
    /// <summary>
    /// Shared with the manage drawer popup, which sets IsCheckAll and IsUncheckAll; UpdateInternal
    /// compares IsCheckAll against _isCheckAllApplied.
    /// </summary>
    private ManageDrawerParameters _manageDrawerParameters;
    /// <summary>
    /// Last check-all state applied to the items, so a drawer choice is applied only when it
    /// differs from this value.
    /// </summary>
    private bool _isCheckAllApplied;
    /// <summary>
    /// Product ids whose coupon panel is open, kept across refreshes so the rebuilt display items
    /// can reopen their panels.
    /// </summary>
    private readonly List<string> _visibleCouponDetail = new List<string>();
    private readonly List<PriceType> _priceTypes = new List<PriceType>();
    /// <summary>
    /// Each refresh clears and refills these from the service data: _allItems holds every product,
    /// and the other two split it by Product.IsChecked. After that, UpdateProductLists moves single
    /// items between the unchecked and checked lists.
    /// </summary>
    private readonly List<ProductDisplay> _allItems = new List<ProductDisplay>();
    private readonly List<ProductDisplay> _uncheckedItems = new List<ProductDisplay>();
    private readonly List<ProductDisplay> _checkedItems = new List<ProductDisplay>();
    /// <summary>
    /// Guid.Empty means no list id was resolved.
    /// </summary>
    internal Guid _shoppingListId;
    /// <summary>
    /// Created only after a list is found, so ResetTimer uses null-conditional calls until then.
    /// </summary>
    private System.Timers.Timer _quantityAdjusterTimer;
    private SortFavoriteItems _selectedSortType = SortFavoriteItems.Aisle;

    [ObservableProperty]
    private ShoppingListDisplay _shoppingListDisplay;

    [ObservableProperty]
    private string _shoppingListTitle;

    [ObservableProperty] 
    private string _streetAddress;

    [ObservableProperty]
    private ShoppingListDisplay _shoppingList;

    [ObservableProperty]
    private int _productCount;

    [ObservableProperty]
    private ObservableCollection<ProductGrouping> _productsGrouped = new ObservableCollection<ProductGrouping>();

    [ObservableProperty]
    private string _productCountDisplay;

    [ObservableProperty]
    private bool _hasClippedSavings;

    [ObservableProperty]
    private bool _hideCheckedItems;

    [ObservableProperty]
    private bool _hideImages;

    [ObservableProperty]
    private bool _showCheckedItemsHidden;

    [ObservableProperty]
    private bool _showListEmpty;

    [ObservableProperty]
    private bool _showListView;

    [ObservableProperty]
    private int _clippedSavingsCount;

    [ObservableProperty]
    private bool _isShowCouponEnabled;

    public ListDetailViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ISettingsService settingsService,
        IDeviceService deviceService,
        IShoppingListService shoppingListService,
        IShareService shareService,
        ILocalizationService localizationService,
        ITimerService timerService,
        ICouponService couponService)
        : base(navigationService, configurationService, dynatraceService, localizationService, deviceService, settingsService)
    {
        _shoppingListService = shoppingListService;
        _localizationService = localizationService;
        _settingsService = settingsService;
        _timerService = timerService;
        _deviceService = deviceService;
        _shareService = shareService;
        _couponService = couponService;

        // Quantity commands call _timerService.Reset(), and this handler then drains the _actions
        // queue.
        _timerService.Elapsed += TimerOnElapsed;
        _timerService.SetAutoReset(false);
        var brandName = _localizationService.GetString("Brand", "");
        // The three strings are concatenated with no separator added between them.
        StreetAddress = brandName + _localizationService.GetString("PointsHistoryPageAt", "") +  ApplicationSettings.WD_Address;

        IsShowCouponEnabled = ApplicationSettings.IsShowCouponInList;
        // The messenger keeps only a weak reference to this recipient. The handler passes no list,
        // so the refresh fetches the list again from the service.
        WeakReferenceMessenger.Default.Register<ShoppingListUpdatedMessage>(this, async (recipient, message) =>
        {
            await RefreshCurrentShoppingListAsync();
        });

        WeakReferenceMessenger.Default.Register<RemovedCheckedItemsMessage>(this, (recipient, message) =>
        {
            ShowToast(ToastTypes.Success, _localizationService.GetString("ItemsRemovedFromShoppingListSuccessToast", ""), 5);
        });
    }

    /// <summary>
    /// async void, so the caller carries on before the list and coupons finish loading.
    /// </summary>
    protected override async void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);

        switch (parameter)
        {
            case Guid guidParameter:
                _shoppingListId = guidParameter;
                break;
            // A string that does not parse leaves _shoppingListId at its earlier value, which is
            // Guid.Empty on first use, and that case falls through to HandleInvalidList.
            case string stringParameter:
                if (Guid.TryParse(stringParameter, out var shoppingListId))
                {
                    _shoppingListId = shoppingListId;
                }
                break;
            default:
                _shoppingListId = Guid.Empty;
                break;
        }

        if (_shoppingListId != Guid.Empty)
        {
            var shoppingList = await _shoppingListService.GetShoppingList(_settingsService.JALVIRIOMemberId, _shoppingListId);
            if (shoppingList != null)
            {
                _shoppingListService.SetActiveShoppingList(shoppingList.Id);
                var priceTypes = await _shoppingListService.GetPriceTypes();

                // Price types must be in place before the refresh, because MapToProducts reads
                // them to build each product display.
                _priceTypes.Clear();
                if (priceTypes != null) _priceTypes.AddRange(priceTypes);

                // Starts from the current HideCheckedItems, HideImages and sort values, which the
                // filter page may change and UpdateInternal copies back.
                _filterSortParameters = new FilterAndSortParameters(shoppingList, HideCheckedItems, HideImages, _selectedSortType, false);
                // Passing the fetched list spares the refresh a second service call.
                await RefreshCurrentShoppingListAsync(shoppingList);

                // Built after the refresh, so the dictionary snapshot reflects the grouped
                // products as they are now, keyed by group key.
                _manageDrawerParameters = new ManageDrawerParameters(new ShoppingListDisplay(shoppingList),
                    false, true,
                    ProductsGrouped.ToDictionary(pg => pg.Key, pg => pg.ToArray()));

                // One-shot 3000 ms timer: with AutoReset off it fires once per Start, and
                // ResetTimer's Stop and Start restart the full 3 seconds on each tap.
                _quantityAdjusterTimer = new System.Timers.Timer(3000);
                _quantityAdjusterTimer.Elapsed += OnQuantityTimerElapsed;
                _quantityAdjusterTimer.AutoReset = false;
                // Passing false makes the coupon load set and clear IsBusy itself.
                await LoadProductCouponsAsync(false);
                SortList();
            }
            else
            {
                await HandleInvalidList();
            }
        }
        else
        {
            await HandleInvalidList();
        }
        
    }

    protected override async void UpdateInternal()
    {
        base.UpdateInternal();

        // The filter and sort page edits this same object, so its values are copied back into the
        // view state here before the list is rebuilt.
        if (_filterSortParameters != null)
        {
            _selectedSortType = _filterSortParameters.SortType;
            HideCheckedItems = _filterSortParameters.HideCheckedItems;
            HideImages = _filterSortParameters.HideImages;
            FirebaseExtensions.SendListHideCheckedItemsAnalytics(this,  HideCheckedItems.ToString());
            FirebaseExtensions.SendListHideImagesAnalytics(this, HideImages.ToString());
        }

        // The drawer's check all or uncheck all is applied once, when it changes the choice last
        // applied; the flags stay set, since the drawer reads them to offer the other choice.
        if (_manageDrawerParameters != null && _manageDrawerParameters.IsCheckAll != _isCheckAllApplied)
        {
            _isCheckAllApplied = _manageDrawerParameters.IsCheckAll;
            UpdateProductSelection(_isCheckAllApplied);
        }

        // The list is fetched again, so checks and quantities saved elsewhere show up; SortList
        // then uses the sort type just copied back.
        await RefreshCurrentShoppingListAsync();
        SortList();
    }

    [RelayCommand]
    private async Task GoToFilterAndSort()
    {
        if (ShoppingList != null)
        {
            await NavigateTo(NavigationKeys.Lists.ShoppingListFilterAndSort, _filterSortParameters);
        }
    }

    [RelayCommand]
    private void QuantityTapped(ProductDisplay productDisplay)
    {
        if (productDisplay == null) return;
        productDisplay.IsQuantityAdjusterVisible = true;
        // Each tap adds a hide callback and restarts the timer, so an adjuster stays visible until
        // 3 seconds pass without further taps.
        lock (_quantityTappedActions) _quantityTappedActions.Add(() => productDisplay.IsQuantityAdjusterVisible =false);
        ResetTimer();
    }

    [RelayCommand]
    private async Task DeleteProductFromShoppingList(ProductDisplay productDisplay)
    {
        productDisplay.ShoppingListId = _shoppingListId;
        // A delete needs both a non-empty ProductId and a non-null Product.Id. The &&
        // short-circuits, so the service is not called when Id is null.
        if (!string.IsNullOrEmpty(productDisplay.Product.ProductId))
        {
            var result = productDisplay.Product.Id != null && await _shoppingListService.DeleteProductAsync(productDisplay.ShoppingListId.ToString(), productDisplay.Product.ProductId);
            if (result)
            {
                FirebaseExtensions.SendListProductRemovedAnalytics(this, productDisplay.Product);
                // The product is cleared on the display item and removed from the local list by WD
                // code before the refresh loads the server copy.
                productDisplay.Product.ProductId = null;
                ShoppingList?.Products?.RemoveAll(p => p.ProductWDCode == productDisplay.Product.ProductWDCode);
                if (ShoppingList != null) await RefreshCurrentShoppingListAsync();
                ShowToast(ToastTypes.Success, _localizationService.GetString("ItemRemovedFromShoppingListSuccessToastMessage", ""), 5);
            }
        }

        // Restarting the timer service also lets any queued quantity updates go out.
        _timerService.Reset();
    }

    [RelayCommand]
    private void IncreaseProductQuantity(ProductDisplay productDisplay)
    {
        // Both the display quantity and the model quantity change, because the queued update sends
        // the model.
        productDisplay.Quantity += 1;
        productDisplay.Product.Quantity += 1;
        productDisplay.ShoppingListId = _shoppingListId;
        // Keyed by WD code: for example, three quick taps on one product raise its quantity by 3
        // but leave only one queued update, which carries the final quantity.
        if (_actions != null) lock (_actions) _actions[productDisplay.ProductWDCode.ToString()] = new Action(() => _ = UpdateProductAction(productDisplay));
        // The quantity before this tap, rebuilt from the new value for the analytics call.
        var oldQty = productDisplay.Quantity - 1;
        FirebaseExtensions.SendListItemQuantityChangeAnalytics(this,productDisplay.Product, oldQty.ToString());
        FirebaseExtensions.SendListAddItemAnalytics(this, productDisplay.Product);
        _timerService.Reset();
    }

    [RelayCommand]
    private void DecreaseProductQuantity(ProductDisplay productDisplay)
    {
        // Quantity stops at 0. A tap at 0 queues nothing, sends no analytics and leaves the timer
        // alone.
        if (productDisplay.Quantity > 0)
        {
            productDisplay.Quantity -= 1;
            productDisplay.Product.Quantity -= 1;
            productDisplay.ShoppingListId = _shoppingListId;
            if (_actions != null) lock (_actions) _actions[productDisplay.ProductWDCode.ToString()] = new Action(() => _ = UpdateProductAction(productDisplay));
            var oldQty = productDisplay.Quantity + 1;
            FirebaseExtensions.SendListItemQuantityChangeAnalytics(this,productDisplay.Product, oldQty.ToString());
            _timerService.Reset();
        }
    }

    [RelayCommand]
    internal async Task ShowManageDrawerAsync()
    {
        await ShowPopup(NavigationKeys.Lists.DialogManageDrawer, _manageDrawerParameters, true);
    }

    [RelayCommand]
    private async Task ShareListAsync()
    {
      await  ShareListAsync(ShoppingList);
    }

    [RelayCommand]
    private async Task GoToMyClippedSavings()
    {
        FirebaseExtensions.SendListClippedSavingsAnalytics(this);
        if (await HasClippedSavingsAsync()) 
            await NavigateTo(NavigationKeys.Rewards.MyClippedSavings, _localizationService.GetString("MyClippedSavings", ""));
        else 
            await NavigateTo(NavigationKeys.Rewards.Landing);

    }

    [RelayCommand]
    private void QuantityAdjusted()
    {
       ResetTimer();
    }

    [RelayCommand]
    internal async Task ShowAddToListDrawerAsync()
    {
        await ShowPopup(NavigationKeys.Lists.DialogAddToListDrawer, ShoppingListDisplay?.ShoppingList, true);
        FirebaseExtensions.SendListAddItemMenuAnalytics(this);
    }

    [RelayCommand]
    private async Task NavigateToScannerAsync()
    {
        // Without a chosen store, the store picker popup opens. Without camera permission, nothing
        // opens. The analytics below are sent in all three cases.
        if (string.IsNullOrEmpty(_settingsService.UserStoreId))
        {
            await ShowPopup(NavigationKeys.Dialogs.SelectFavoriteStore, true);
        }
        else if (await _deviceService.HasCameraPermission())
        {
            // Passes the list detail key and the current list to the scanner.
            var parameters = new BarcodeScannerParameters(NavigationKeys.Lists.ListDetail)
            {
                SelectedShoppingList = ShoppingListDisplay?.ShoppingList
            };

            await NavigateTo(NavigationKeys.Search.BarcodeScanner, parameters);
        }
               
        FirebaseExtensions.SendListScanUpcAnalytics(this);

    }

    [RelayCommand]
    private async Task NavigateToProductSearchPage()
    {
        if (string.IsNullOrEmpty(_settingsService.UserStoreId))
        {
            await ShowPopup(NavigationKeys.Dialogs.SelectFavoriteStore, true);
        }
        else
        {
            await NavigateTo(NavigationKeys.Search.SearchPage);
            FirebaseExtensions.SendListItemSearchBarAnalytics(this);
        }
    }

    [RelayCommand]
    private void CheckedProductChanged(ProductDisplay productDisplay)
    {
       if (productDisplay == null) return;
        // UpdateProductLists reads productDisplay.IsSelected to decide which list the item moves
        // to.
        IsBusy = true;
        UpdateProductLists(productDisplay);
        SortList();
        IsBusy = false;
    }
    
    [RelayCommand]
    protected async Task DetailTappedAsync(ProductDisplay productDisplay)
    {
        if (productDisplay == null)
        {
            return;
        }

        await NavigateTo(NavigationKeys.ProductDetail.Summary, productDisplay);
        FirebaseExtensions.SendListSearchItemSelectionAnalytics(this,productDisplay.Product,false);
    }

    [RelayCommand]
    private async Task RemoveCheckedItems()
    {
        if (_checkedItems.Any())
        {
            var parameters = new RemoveCheckedItemsDialogParameters(_shoppingListId, _checkedItems);
            await ShowPopup(NavigationKeys.Lists.DialogRemoveCheckedItems, parameters, true);
        }
    }

    [RelayCommand]
    private void UncheckAllItems()
    {
        if (!_checkedItems.Any()) return;
        // Setting the drawer flags and _isCheckAllApplied together keeps UpdateInternal from
        // treating the drawer state as a new check-all choice.
        if (_manageDrawerParameters != null)
        {
            _manageDrawerParameters.IsCheckAll = false;
            _manageDrawerParameters.IsUncheckAll = true;
        }
        _isCheckAllApplied = false;
        UpdateProductSelection(false);
    }

    [RelayCommand]
    private void ShowCheckItems()
    {
        HideCheckedItems = false;
        // The shared parameters are cleared too, or UpdateInternal would restore the hidden state
        // from them.
        if (_filterSortParameters != null) _filterSortParameters.HideCheckedItems = false;
        SortList();
    }

    [RelayCommand]
    private async Task ShowOrHideCoupons(ProductDisplay product)
    {
        IsBusy = true;
        if (product != null)
        {
            // Only when opening the panel does each coupon's IsAdded and AccountID get refreshed
            // from the first 100 wallet entries. The wallet is fetched once per coupon, and a
            // coupon with no wallet match gets a null AccountID.
            if (product.IsCouponVisible == false)
            {
                foreach (var coupon in product?.Coupons)
                {
                    var clippedSavings = (await _couponService.GetWalletAccountAsync(
                        offset: 0,
                        limit: 100))?.ToList() ?? new List<Coupon>();

                    var availableCoupon = clippedSavings.FirstOrDefault(c => c.CouponID == coupon.CouponID);
                    coupon.IsAdded = availableCoupon != null;

                    if (coupon.Coupon is not null)
                    {
                        coupon.Coupon.Offer.AccountID = availableCoupon?.AccountID;
                    }
                }
            }

            // Toggles the panel. The product id is then recorded or dropped so the next refresh
            // can reopen the panel.
            product.IsCouponVisible = !product.IsCouponVisible;
            
            if (!string.IsNullOrEmpty(product?.Product.ProductId))
            {
                // The Contains checks stop duplicate ids. The refresh calls this for products
                // already in the list, and in that case the add is a no-op.
                if (product.IsCouponVisible && !_visibleCouponDetail.Contains(product.Product.ProductId))
                {
                    _visibleCouponDetail.Add(product.Product.ProductId);
                }
                else if (!product.IsCouponVisible && _visibleCouponDetail.Contains(product.Product.ProductId))
                {
                    _visibleCouponDetail.Remove(product.Product.ProductId);
                }
            }
        }
        IsBusy = false;
    }

    [RelayCommand]
    private async Task CouponDetailsAsync(CouponDealDisplay coupon)
    {
        if(coupon is not null && coupon.Coupon is not null)
        {
            // The detail page gets IsLoaded from IsAdded, so it shows whether the coupon is
            // already in the wallet.
            coupon.Coupon.IsLoaded = coupon.IsAdded;
            await NavigateTo(NavigationKeys.Coupons.CouponDetail, coupon.Coupon);
        }
    }

 [RelayCommand]
    private async Task AddCouponAsync(CouponDealDisplay coupon)
    {
        IsBusy = true;
        
        var isLoadSuccessful = false;

        if(coupon is not null && coupon.Coupon is not null)
        {
            // On success the coupon is marked added and can no longer be clipped. A null coupon or
            // a failed load leaves isLoadSuccessful false, so the failure toast shows.
            isLoadSuccessful = await this.LoadCouponAsync(coupon.Coupon);
            coupon.Coupon.CanClipCoupon = !isLoadSuccessful;
            coupon.IsAdded = isLoadSuccessful;
        }

        var toastMessage = isLoadSuccessful
            ? _localizationService.GetString("CouponAddedToWallet", "")
            : _localizationService.GetString("CouponActivateFailedMessage", "");

        ShowToast(isLoadSuccessful ? ToastTypes.Success : ToastTypes.Failure, toastMessage, 5);
        IsBusy = false;
    }

    [RelayCommand]
    public void ShowCouponToggleState()
    {
        try
        {
            // Stores the toggle in application settings, then closes the coupon panels on the
            // list's product items.
            ApplicationSettings.IsShowCouponInList = IsShowCouponEnabled;
            ResetCouponVisibility();
        }
        catch (Exception exception)
        {
            exception.TrackError();
        }
    }
    
    private async void OnQuantityTimerElapsed(Object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
    {
        // Hide actions are taken out of the list before running, so each elapsed tick hides only
        // the adjusters tapped since the previous tick.
        Action[] pendingActions;
        lock (_quantityTappedActions)
        {
            pendingActions = _quantityTappedActions.ToArray();
            _quantityTappedActions.Clear();
        }
        // With nothing queued, the loop is skipped.
        if (!(pendingActions.Length < 1))
            foreach (var action in pendingActions)
            {
                // The hide callbacks change bound view properties, so they run on the main thread.
                await _deviceService.RunOnMainThread(action);
            }
    }

    private void ResetTimer()
    {
        // Stop followed by Start restarts the countdown from 3 seconds. Before initialization sets
        // up the timer, both calls do nothing.
        _quantityAdjusterTimer?.Stop();
        _quantityAdjusterTimer?.Start();
    }
   
     private async Task RefreshCurrentShoppingListAsync(ShoppingList shoppingList = null)
    {
        Console.WriteLine("RefreshCurrentShoppingListAsync");
        IsBusy = true;
        // The list is fetched when the caller passes none; a missing list leads to the not-found
        // handling and leaves the view state unchanged.
        shoppingList ??= await _shoppingListService.GetShoppingList(_settingsService.JALVIRIOMemberId,_shoppingListId);
        if (shoppingList == null)
        {
            await HandleInvalidList();
            return;
        }

        ShoppingListTitle = shoppingList.Name;
        // Rebuilt on every refresh, so ShoppingList and its ProductList always match the latest
        // fetch.
        ShoppingList = new ShoppingListDisplay(shoppingList);

        var favorites = await _shoppingListService.GetFavorites();
        
       
        var productList = ShoppingList?.ProductList ?? new List<ProductDisplay>();
        // Each current display item is mapped back to a ProductResult. MapToProducts then builds
        // new display items from it, using the price types, favorites and list.
        var products = ProductResultToProductsHelper.MapToProducts(
            productList.Select(MapToProductResult).ToList(),
            _priceTypes, favorites, shoppingList, false, _localizationService);

        if (products?.Count > 0)
        {
           // Coupons are attached only when there are products. Panels open before the refresh are
           // then reopened on the new display items, and all of those calls run at once.
           await MapCouponsToProductsAsync(products);
           var tasks = new List<Task>();
           foreach(var productId in _visibleCouponDetail)
           {
                var productsToEnable = products.Where(q => q.Product.ProductId == productId).ToList();
                foreach (var product in productsToEnable)
                {
                    tasks.Add(ShowOrHideCoupons(product));
                }
           }
             await Task.WhenAll(tasks);
           
        }

        var uncheckedItems = products?
            .Where(x => !x.Product.IsChecked)
            .ToList();

        var checkedItems = products?
            .Where(x => x.Product.IsChecked)
            .ToList();

        // The readonly lists are cleared and refilled in place rather than replaced.
        _allItems.Clear();
        if (products != null) _allItems.AddRange(products);

        _uncheckedItems.Clear();
        if (uncheckedItems != null) _uncheckedItems.AddRange(uncheckedItems);

        _checkedItems.Clear();
        if (checkedItems != null) _checkedItems.AddRange(checkedItems);
        
        ProductCount = _allItems.Count;
        // Uses "Items" only above one: 2 gives "2 Items", while 1 and 0 give "1 Item" and "0
        // Item".
        ProductCountDisplay = $"{ProductCount} {(ProductCount > 1 ? "Items" : "Item")}";
        SortList();
        IsBusy = false;
    }
    
    /// <summary>
    /// Every call in this class passes no argument, so the placeholder and flag steps below always
    /// run.
    /// </summary>
    private void SortList(bool showCheckedItem = false)
    {
        try
        {
            // Flags and groups are reset first, so placeholders from an earlier pass do not
            // linger.
            ShowListEmpty = false;
            ShowCheckedItemsHidden = false;
            ShowListView = true;
            ProductsGrouped.Clear();

            // Only unchecked items are grouped here. GroupBy keeps the order in which keys first
            // appear, so groups follow the sort order.
            var sortedProducts = _selectedSortType switch
            {
                SortFavoriteItems.Aisle => _uncheckedItems
                    .OrderByDescending(p => p.IsAvailableInStore)
                    .ThenByDescending(p => !p.IsAdhoc)
                    .ThenBy(p => p.Aisle)
                    .GroupBy(p =>
                    {
                        if (p is { IsAvailableInStore: true, IsAdhoc: false })
                        {
                            // Some products are missing aisle values, so they fall under the generic items label
                            return !string.IsNullOrEmpty(p.Aisle) && p.Aisle != "NA" ? p.Aisle.ToString() : _localizationService.GetString("GenericItems", "");
                        }

                        // Ad hoc items are grouped by category whether or not they are in store. A
                        // category of "generic items", in any letter case, goes under the
                        // localized generic label.
                        if(p.IsAdhoc)
                        {
                            return p.Category.ToLower().Equals("generic items") ?  _localizationService.GetString("GenericItems", "") : p.Category;
                        }
                        
                        return _localizationService.GetString("ListUnavailableText", "");
                    })
                    .Select(group => new ProductGrouping(group.Key, group))
                    .ToList(),

                SortFavoriteItems.Category => _uncheckedItems
                    .OrderBy(p => p.IsAvailableInStore ? p.Category : _localizationService.GetString("ListUnavailableText", ""))
                    .ThenBy(p => p.IsAvailableInStore)
                    .GroupBy(p => p.IsAvailableInStore ?  p.Category.ToString() : _localizationService.GetString("ListUnavailableText", ""))
                    .Select(group => new ProductGrouping(group.Key.ToTitleCase(), group))
                    .ToList(),

                SortFavoriteItems.Name => _uncheckedItems
                    .OrderByDescending(p => p.IsAvailableInStore)
                    .ThenBy(p => p.ProductName)
                    .GroupBy(p => p.IsAvailableInStore ? "False" : _localizationService.GetString("ListUnavailableText", ""))
                    .Select(group => new ProductGrouping(group.Key, group))
                    .ToList(),

                SortFavoriteItems.RecentlyAdded => _uncheckedItems
                    .OrderByDescending(p => p.IsAvailableInStore)
                    .ThenByDescending(p => p.CreatedDate)
                    .GroupBy(p => p.IsAvailableInStore ? "False" : _localizationService.GetString("ListUnavailableText", ""))
                    .Select(group => new ProductGrouping(group.Key, group))
                    .ToList(),

                _ => new List<ProductGrouping>()
            };

            // Checked items are added after all unchecked groups, sorted by name and keyed "True"
            // or "False" from IsSelected.
            if (_checkedItems.Any() && !HideCheckedItems)
            {
                var groupingCheckedItems = _checkedItems
                    .OrderBy(p => p.ProductName)
                    .GroupBy(p => p.IsSelected.ToString())
                    .Select(group => new ProductGrouping(group.Key, group))
                    .ToList();
                sortedProducts.AddRange(groupingCheckedItems);
            }

            // When checked items are hidden, the count covers only unchecked items: 4 unchecked
            // and 2 checked give 4 when hidden and 6 when shown.
            ProductCount = HideCheckedItems ? _uncheckedItems.Count : _uncheckedItems.Count + _checkedItems.Count;
            if (showCheckedItem) return;
            if (ShoppingList != null) ShoppingList.AvailableProductCount = HideCheckedItems ? _uncheckedItems.Count : _uncheckedItems.Count + _checkedItems.Count;
            
            // When checked items exist but are hidden, a placeholder row is added. Its
            // SyndProductDetails holds the marker "HideCheckedItems", which tells it apart from
            // real products.
            if (_checkedItems.Count > 0 && HideCheckedItems)
            {
                var hideCheckedItemPlaceholder = new Product { SyndProductDetails = "HideCheckedItems" };
                sortedProducts.Add(new ProductGrouping("False", new List<ProductDisplay> { new ProductDisplay(hideCheckedItemPlaceholder, _localizationService) }));
                ShowCheckedItemsHidden = true;
            }

            // An empty list gets a single placeholder row whose SyndProductDetails marker is
            // "Empty".
            if (_uncheckedItems.Count == 0 && _checkedItems.Count == 0)
            {
                var emptyListPlaceholder = new Product { SyndProductDetails = "Empty" };
                sortedProducts.Add(new ProductGrouping("False", new List<ProductDisplay> { new ProductDisplay(emptyListPlaceholder, _localizationService) }));
                ShowListEmpty = true;
            }

            // The plain list view shows only when neither placeholder was added.
            ShowListView = !ShowListEmpty && !ShowCheckedItemsHidden;

            ProductsGrouped.AddRange(sortedProducts);
        }
        catch (Exception exception)
        {
            exception.TrackError();
            IsBusy = false;
        }
    }

    private async Task UpdateProductAction(ProductDisplay productDisplay)
    {
        IsBusy = true;
        // Sends the whole product model, so quantity and checked state go out in the same call.
        var result = await _shoppingListService.UpdateProductAsync(productDisplay.ShoppingListId.ToString(), productDisplay.Product);
        FirebaseExtensions.SendListProductQuantityUpdateAnalytics( this, productDisplay.Product);
        if (result)
        {
            Console.WriteLine($"Product updated: {productDisplay.ProductName} Quantity {productDisplay.Product.Quantity}");
        }
        IsBusy = false;
    }

    private async Task<bool> HasClippedSavingsAsync()
    {
        // True when the first page of up to 100 wallet entries is not empty; this decides whether
        // to open clipped savings or the rewards landing page.
        var walletResult = await _couponService.GetWalletAccountAsync(
            offset: 0,
            limit: 100);

        return walletResult is not null && walletResult.Count > 0;
    }

    /// <summary>
    /// Copies the product model's fields, plus the display item's WD code, into a ProductResult so
    /// the display can be rebuilt by MapToProducts.
    /// </summary>
    private static ProductResult MapToProductResult(ProductDisplay productDisplay)
    {
        return new ProductResult
        {
            ProductWDCode = productDisplay.ProductWDCode,
            Aisle = productDisplay.Product.Aisle,
            AisleSide = productDisplay.Product.AisleSide,
            TagLine1 = productDisplay.Product.TagLine1,
            TagLine2 = productDisplay.Product.TagLine2,
            POSDesc = productDisplay.Product.POSDesc,
            ProductDesc = productDisplay.Product.ProductDesc,
            EnrichedDescription = productDisplay.Product.EnrichedDescription,
            PrimaryUPC = productDisplay.Product.PrimaryUPC,
            RetailSize = productDisplay.Product.RetailSize,
            RetailUOM = productDisplay.Product.RetailUOM,
            CatDesc = productDisplay.Product.CatDesc,
            SubcatDesc = productDisplay.Product.SubcatDesc,
            SyndProductName = productDisplay.Product.SyndProductName,
            SyndProductDetails = productDisplay.Product.SyndProductDetails,
            SyndLongItemDescription = productDisplay.Product.SyndLongItemDescription,
            SyndExtendedSize = productDisplay.Product.SyndExtendedSize,
            SyndIngredients = productDisplay.Product.SyndIngredients,
            SyndWarnings = productDisplay.Product.SyndWarnings,
            Images = productDisplay.Product.Images,
            PriceType = productDisplay.Product.PriceType,
            RegularPrice = productDisplay.Product.RegularPrice,
            RegularPriceMultiple = productDisplay.Product.RegularPriceMultiple,
            PromoPrice = productDisplay.Product.PromoPrice,
            PromoPricePerUnit = productDisplay.Product.PromoPricePerUnit,
            PromoPriceMultiple = productDisplay.Product.PromoPriceMultiple,
            PromoEndDate = productDisplay.Product.PromoEndDate,
            HasCoupons = productDisplay.Product.HasCoupons,
            IsAdhoc = productDisplay.Product.IsAdhoc,
            Quantity = productDisplay.Product.Quantity,
            ProductId = productDisplay.Product.ProductId,
            IsChecked = productDisplay.Product.IsChecked
        };
    }
    
    private async void TimerOnElapsed()
    {
        // Returns early when the queue is null or empty.
        if (_actions is not { Keys.Count: > 0 }) return;
        // The queue is copied and cleared before sending, so entries added while this loop runs
        // wait for the next tick.
        List<Action> pendingActions;
        lock (_actions)
        {
            pendingActions = _actions.Values.ToList();
            _actions.Clear();
        }
        foreach (var action in pendingActions)
        {
            // Each queued action starts its update without awaiting it, so updates for different
            // products can overlap.
            await _deviceService.RunOnMainThread(action);
        }
    }

    protected async Task ShareListAsync(ShoppingListDisplay list)
    {
        // Nothing is shared when there is no list or no grouped rows.
        if (list == null || ProductsGrouped.Count == 0) return;

        // Create a dictionary
        var groupedProducts = ProductsGrouped.GroupBy(group => group.Key).ToDictionary(
            group => group.Key, // Group key becomes the dictionary key
            group =>
                (group
                    .SelectMany(product => product))
                .ToList()
        );
        // Turns the dictionary back into one grouping per key, which is the shape GenerateListText
        // takes.
        var groupedData = groupedProducts.SelectMany(kvp => kvp.Value.Select(product => new { Key = kvp.Key, Product = product }))
        .GroupBy(x => x.Key, x => x.Product)
        .ToList();
       
        string brand = _localizationService.GetString("Brand", "");
        
        //convert this list to text 
        var listText = this.GenerateListText(list, groupedData, _settingsService.FirstName, brand);
        // The localized title is used as a format string with the brand as its first argument,
        // placed after the list name.
        var shareTitle = list.Name + " " + string.Format(_localizationService.GetString("ListShareTitle", ""), brand);
        
        await _shareService.ShareText(shareTitle, listText);
        FirebaseExtensions.SendListShareShoppingListAnalytics(this);
    }

    private async Task HandleInvalidList()
    {
        IsBusy = true;
        // The 5500 ms wait outlasts the 5-second toast before the page goes back.
        await _deviceService.RunOnMainThread(async () =>
       {
            ShowToast(ToastTypes.Failure, _localizationService.GetString("ShoppingListNotFound", "Shopping List not found."), 5);
            await Task.Delay(5500);
            await GoBack();
        });
        
        IsBusy = false;
    }

    private void UpdateProductLists(ProductDisplay productDisplay)
    {
        if (productDisplay.IsSelected)
        {
            // Remove succeeds only if the item was in the other list, so an item found in neither
            // list is not added anywhere. The Contains check stops duplicates.
            if (_uncheckedItems.Remove(productDisplay) && !_checkedItems.Contains(productDisplay))
            {
                _checkedItems.Add(productDisplay);
            }
        }
        else
        {
            if (_checkedItems.Remove(productDisplay) && !_uncheckedItems.Contains(productDisplay))
            {
                _uncheckedItems.Add(productDisplay);
            }
        }

        productDisplay.ShoppingListId = _shoppingListId;
        // The model's IsChecked follows IsSelected. The server update then starts without being
        // awaited, so this method returns before it finishes.
        productDisplay.Product.IsChecked = productDisplay.IsSelected;
        UpdateProductAction(productDisplay);
    }

    private void UpdateProductSelection(bool isSelected)
    {
        var productList = new List<ProductDisplay>();
        // Only items whose selection differs are taken, and they are copied first, because
        // UpdateProductLists changes _uncheckedItems and _checkedItems. Changing a list while a
        // Where query reads it would throw.
        productList.AddRange(isSelected
            ? _uncheckedItems.Where(item => item.IsSelected != isSelected)
            : _checkedItems.Where(item => item.IsSelected != isSelected));

        foreach (var product in productList)
        {
            // Each changed item sends its own server update; SortList runs once after all of them.
            product.IsSelected = isSelected;
            UpdateProductLists(product);
        }

        SortList();
    }

    private async Task MapCouponsToProductsAsync(IEnumerable<ProductDisplay> productDisplays)
    {
        // Only in-store, non-ad hoc products are looked up, but every product passed in goes
        // through the loop below.
        var wdCodes = productDisplays
                        .Where(x => x.IsAvailableInStore && !x.IsAdhoc)
                        .Select(x => x.ProductWDCode)
                        .ToList();

        if(wdCodes is null || wdCodes.Count == 0) return;

        var coupons = await _couponService.GetCouponsAsync(wdCodes);
        // When no coupons come back, the method returns before the loop, so every product keeps
        // the coupon flags it already had.
        if (coupons?.ProductWDCodes == null || coupons.ProductWDCodes.Count == 0) return;
        var clippedSavings = (await _couponService.GetWalletAccountAsync(
            offset: 0,
            limit: 100))?.ToList() ?? new List<Coupon>();

        productDisplays?.ToList().ForEach(product =>           
        {
            // Products with no entry under their WD code string are marked as having no coupons.
            if (!coupons.ProductWDCodes.TryGetValue(product.ProductWDCode.ToString(), out var productCoupons))
            {
                product.IsAnyCouponAvailable = false;
                return;
            }

            product.IsAnyCouponAvailable = true;
            product.Coupons = productCoupons.Select(x => new CouponDealDisplay
            {
                CouponID = x.CouponID ?? string.Empty,
                ImageUrl = x.CouponImageApp ?? string.Empty,
                Description = x.CouponDescription?.Trim() ?? string.Empty,
                Disclaimer = x.CouponDisclaimer?.Trim() ?? string.Empty,
                ExpiryDate = TimeZoneInfo.ConvertTimeFromUtc(x.CouponEndDate ?? DateTime.MinValue, TimeZoneInfo.FindSystemTimeZoneById("America/New_York")),
                Title = x.DigitalSavingsValue?.Trim() ?? string.Empty,
                IsAdded = clippedSavings?.Any(y => y.CouponID == x.CouponID) ?? false,
                Coupon = new OfferItem(x),
                ItemUPCInc = x.ItemUPCInc ?? new List<string>(),
                CouponMinimumProductSpend = x.CouponMinimumProductSpend ?? string.Empty,
                CouponMinimumQuantity = x.CouponMinimumQuantity ?? string.Empty,
                IsCouponDealActive = clippedSavings?.Any(y => y.Id == x.CouponID) ?? false,
                Type = "Coupon",
                CouponDetails =x
            }).ToList();
        });
    }
   
      private async Task LoadProductCouponsAsync(bool isFromRefresh = true)
    {
        try
        {


            // The default true leaves IsBusy to the caller; false makes this method set it and
            // clear it in the finally block.
            if (!isFromRefresh)
            {
                IsBusy = true;
            }

            if (_allItems.Count > 0)
            {
                // Errors are tracked and not rethrown, so initialization continues to SortList.
                await MapCouponsToProductsAsync(_allItems);
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
        finally
        {
            if (!isFromRefresh)
            {
                IsBusy = false;
            }
        }
    }

    private void ResetCouponVisibility()
    {
        // Closes the coupon panels on the current list's product items; an empty or missing list
        // is skipped.
        if(ShoppingList?.ProductList?.Count > 0)
        {     
            ShoppingList?.ProductList.ForEach(x =>  x.AreCouponsVisible = false);            
        }
    }
}
