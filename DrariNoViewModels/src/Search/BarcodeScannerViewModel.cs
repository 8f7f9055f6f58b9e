/*
 * Drives a barcode scanner screen. Initialization sets the target shopping list and loads price
 * types and favorites; after that, each scan passed to Search is processed once until Scan re-arms
 * scanning. QR codes go down one of two paths: if their host is one of the configured deep-link
 * domains they are routed as deep links, otherwise they are resolved as coupon links whose id
 * query value loads a coupon. Other barcode types are looked up as UPCs for the customer's store.
 * Scan clears the result flags and Search sets one of them, which drives the view.
 * OnAppearingInternal re-arms scanning on each appearance, except right after
 * ChangeShoppingListAsync.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Lists.ProductDetails;
using DrariNo.Models.More.Receipt;
using DrariNo.Services;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Api.MobileFirst;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Helpers;
using DrariNo.ViewModels.Rewards.Support;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DrariNo.ViewModels.Search
{
    public partial class BarcodeScannerViewModel : ProductViewModelBase
    {
        readonly ILocalizationService _localizationService;
        readonly ISharedService _sharedService;
        readonly IShoppingListService _shoppingListService;
        readonly IMobileFirstService _mobileFirstService;
        readonly ICouponService _couponService;
        readonly IDeviceService _deviceService;
        /// <summary>
        /// Set only when InitializeInternal receives BarcodeScannerParameters, so it can stay null;
        /// InitializeData and Search check for that before reading it.
        /// </summary>
        BarcodeScannerParameters _parameters;
        /// <summary>
        /// Cleared and refilled by InitializeData and passed to the pricing helper for each found
        /// product; stays empty if the service returns null or loading has not finished yet.
        /// </summary>
        private readonly List<Models.Lists.PriceType> _priceTypes = new();
        /// <summary>
        /// Can be null if loading failed, has not finished, or the service returned null; Search
        /// guards with a null-conditional count check before matching favorites.
        /// </summary>
        List<Models.Lists.Favorite> _favoriteProducts;
        /// <summary>
        /// One-shot flag: set by ChangeShoppingListAsync so the next OnAppearingInternal skips Scan
        /// once, then cleared.
        /// </summary>
        bool _preventReset = false;

        [ObservableProperty]
        bool _hasResult;

        [ObservableProperty]
        bool _hasProduct;

        [ObservableProperty]
        bool _hasNoProduct;

        [ObservableProperty]
        bool _hasNoCoupon;

        [ObservableProperty]
        bool _hasClippedCoupon;

        [ObservableProperty]
        bool _hasError;

        /// <summary>
        /// Set to false when the caller supplies a list with a non-empty Id, which locks the scan
        /// to that list.
        /// </summary>
        [ObservableProperty]
        private bool _canChangeList = true;

        /// <summary>
        /// Starts true so the first scan is accepted; Search turns it off on entry and only Scan
        /// turns it back on, so repeated camera callbacks are ignored in between.
        /// </summary>
        [ObservableProperty]
        private bool _isScanning = true;

        /// <summary>
        /// Holds the last found product display; Scan does not clear it, only the flags that show
        /// it.
        /// </summary>
        [ObservableProperty]
        private Lists.Support.ProductDisplay _searchResult;

        public BarcodeScannerViewModel(
            INavigationService navigationService,
            IConfigurationService configurationService,
            IDynatraceService dynatraceService,
            ILocalizationService localizationService,
            ISharedService sharedService,
            IShoppingListService shoppingListService,
            ISettingsService settingsService,
            IMobileFirstService mobileFirstService,
            ICouponService couponService,
            IDeviceService deviceService,
            ITimerService timerService)
            : base(
                  navigationService,
                  configurationService,
                  dynatraceService,
                  settingsService,
                  shoppingListService,
                  localizationService,
                  timerService,
                  deviceService)
        {
            _localizationService = localizationService;
            _sharedService = sharedService;
            _shoppingListService = shoppingListService;
            _mobileFirstService = mobileFirstService;
            _couponService = couponService;
            _deviceService = deviceService;
        }

        /// <summary>
        /// Base initialization runs first, then the parameters are captured, and only then is
        /// InitializeData started, because InitializeData reads _parameters. InitializeData is
        /// async void, so this method returns before the list, price types and favorites are
        /// loaded.
        /// </summary>
        protected override void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);

            if (parameter is BarcodeScannerParameters parameters)
            {
                _parameters = parameters;
            }

            InitializeData();
        }

        /// <summary>
        /// Returning from the list picker (after ChangeShoppingListAsync) keeps the current result
        /// visible; every other appearance resets the flags and re-arms scanning.
        /// </summary>
        protected override void OnAppearingInternal()
        {
            base.OnAppearingInternal();
            if (_preventReset)
            {
                _preventReset = false;
            }
            else
                Scan();
        }

        /// <summary>
        /// Fire-and-forget loader: every exception is caught and tracked here, and StopIsLoading in
        /// finally always pairs with the StartIsLoading call even on failure.
        /// </summary>
        private async void InitializeData()
        {
            StartIsLoading();
            try
            {
                // A supplied list with an empty Guid counts as no list, so the user can pick one
                // and the list is loaded instead.
                if (_parameters?.SelectedShoppingList != null && _parameters?.SelectedShoppingList.Id != Guid.Empty)
                {
                    SelectedShoppingListDisplay = new(_parameters.SelectedShoppingList);
                    CanChangeList = false;
                }
                else
                {
                    CanChangeList = true;
                    await LoadShoppingList();
                }

                // Cleared before refilling so repeated initialization does not duplicate price
                // types.
                _priceTypes.Clear();
                var priceTypes = await _shoppingListService.GetPriceTypes();
                if (priceTypes != null) _priceTypes.AddRange(priceTypes);

                _favoriteProducts = await _shoppingListService.GetFavorites();
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
            finally
            {
                StopIsLoading();
            }
        }

        /// <summary>
        /// The RelayCommand attribute generates a ScanCommand for the view. Clearing every flag
        /// hides any previous result, and setting IsScanning reopens the gate that Search checks.
        /// </summary>
        [RelayCommand]
        private void Scan()
        {
            HasResult = false;
            HasProduct = false;
            HasError = false;
            HasNoProduct = false;
            HasNoCoupon = false;
            HasClippedCoupon = false;
            IsScanning = true;
        }

        /// <summary>
        /// Called with each decoded barcode. Because the method is async void, callers cannot await
        /// it; the IsScanning check is what drops scans that arrive while one is still being
        /// handled.
        /// </summary>
        public async void Search(string value, BarcodeTypes barcodeType)
        {
            if (IsScanning)
            {
                IsScanning = false;  // Stop scanning to prevent spam scans

                // Marks that the deep-link branch was taken; the finally block uses it to skip the
                // generic scanner event, since that branch sends its own event.
                var qrScanURLPath = false;
                var analyticsParams = new Dictionary<string, string>();

                try
                {
                    IsBusy = true;

                    switch(barcodeType)
                    {
                        case BarcodeTypes.QrCode:

                            // New qr code
                            if (!string.IsNullOrEmpty(value))
                            {
                                // Lowercased so the host compares consistently against the
                                // configured domains. A value that is not an absolute URI throws
                                // here and ends in HasError. Because the query parsed later comes
                                // from this lowercased URI, the coupon id passed on is lowercase
                                // too.
                                var uri = new Uri(value.ToLower());

                                if (ConfigurationService?.Services?.Branch?.DeepLinkDomains != null)
                                {
                                    // Only an exact host match counts; without configured domains,
                                    // every QR code takes the coupon path.
                                    qrScanURLPath = ConfigurationService.Services.Branch.DeepLinkDomains.Contains(uri.Host);
                                }

                                if (qrScanURLPath)
                                {
                                    // The original, non-lowercased value is resolved and logged,
                                    // not the lowercased URI.
                                    var deeplink = await DeepLinkRouter.GetDeepLinkUrl(value);

                                    analyticsParams.Add("SL_ScanBranch_CurrentUrl", value);
                                    analyticsParams.Add("SL_ScanBranch_BranchUrl", deeplink);
                                    analyticsParams.Add("crc_ID", _sharedService.CustomerCRCNumber);
                                    analyticsParams.Add("member_ID", _sharedService.CustomerMemberId);
                                    analyticsParams.Add("store_ID", _sharedService.CustomerStoreId);

                                    // Scans started from the rewards landing page report the
                                    // savings event; all other sources report the shopping-list
                                    // event.
                                    if (_parameters != null && _parameters.Source.Equals(NavigationKeys.Rewards.Landing))
                                        FirebaseExtensions.SendAnalytics(this, FirebaseEvents.Savings_ScanBranch, analyticsParams);
                                    else
                                        FirebaseExtensions.SendAnalytics(this, FirebaseEvents.SL_ScanBranch, analyticsParams);

                                    if (!string.IsNullOrEmpty(deeplink))
                                    {
                                        // Routing runs on the main thread because it navigates the
                                        // UI.
                                        await _deviceService.RunOnMainThread(async () => await DeepLinkRouter.RouteLink(deeplink));
                                    }
                                    else
                                    {
                                        // An unresolved deep link shows the no-coupon state rather
                                        // than an error.
                                        HasNoCoupon = true;
                                    }
                                }
                                else
                                {
                                    // An empty or null redirect URL means the code is not a coupon
                                    // link, which leads to the no-coupon state below.
                                    var couponUrl = await _mobileFirstService.GetCouponRedirectUrlAsync(value);

                                    if (!string.IsNullOrEmpty(couponUrl))
                                    {
                                        // The id comes from the scanned URI's query, not from the
                                        // resolved redirect URL.
                                        var couponParams = HttpParser.ParseQueryString(uri.Query);

                                        if (couponParams.TryGetValue("id", out string couponId))
                                        {
                                            var coupon = await _couponService.GetCouponAsync(couponId);

                                            if (coupon is not null)
                                            {
                                                var offerItem = new OfferItem(coupon);

                                                // An offer that reports as loaded shows the
                                                // already-clipped state instead of opening its
                                                // detail page.
                                                if (offerItem.IsLoaded)
                                                {
                                                    HasClippedCoupon = true;
                                                }
                                                else
                                                {
                                                    await _deviceService.RunOnMainThread(
                                                        async () => await NavigateTo(NavigationKeys.Coupons.CouponDetail, offerItem));
                                                }
                                                
                                            }
                                            else
                                            {
                                                HasNoCoupon = true;
                                                analyticsParams.Add("SL_ScanQRCode_CouponStatus", "Unavailable");
                                            }
                                        }
                                        else
                                        {
                                            HasNoCoupon = true;
                                            analyticsParams.Add("SL_ScanQRCode_CouponStatus", "Unavailable");
                                        }

                                        // Both URLs are logged whether the coupon was found or
                                        // not, along with any unavailable status added above.
                                        analyticsParams.Add("SL_ScanQRCode_CurrentUrl", value);
                                        analyticsParams.Add("SL_ScanQRCode_CouponUrl", couponUrl);
                                    }
                                    else
                                    {
                                        HasNoCoupon = true;
                                        analyticsParams.Add("SL_ScanQRCode_CouponStatus", "Unavailable");
                                    }
                                }
                            }
                            else
                            {
                                // An empty scan value is treated as no coupon and reported with
                                // the coupon-clip event in addition to the generic one.
                                HasNoCoupon = true;
                                analyticsParams.Add("SL_ScanQRCode_CouponStatus", "Unavailable");
                                FirebaseExtensions.SendAnalytics(this, FirebaseEvents.ShoppingList_CouponAvailable_Clip_engaged, analyticsParams);
                            }

                            break;

                        default:
                            // Product lookup needs a numeric store id; if it does not parse, no
                            // API call is made and the no-product state is shown.
                            var isStoreIdInt = int.TryParse(_sharedService.CustomerStoreId, out int storeId);
                            if (isStoreIdInt)
                            {
                                // UPCs shorter than 14 characters are left-padded with zeros, e.g.
                                // "012345678905" (12 digits) becomes "00012345678905"; a
                                // 14-character value pads to itself and longer values are sent
                                // unchanged.
                                var searchCriteria = new SearchCriteria()
                                {
                                    UPCs = new List<string>() { value.Length > 14 ? value : value.PadLeft(14, '0') },
                                    StoreID = storeId,
                                };

                                // Get products from API
                                PagedProductSearchResult searchResult = await _shoppingListService.GetProductDetails(searchCriteria);

                                // Map Product
                                List<ProductResult> productResults = searchResult?.Result;

                                // A null response, null result list or empty list all lead to the
                                // no-product state.
                                if (productResults?.Count > 0)
                                {
                                    // Only the first match is shown even if the API returns
                                    // several.
                                    var productResult = productResults.FirstOrDefault();

                                    var product = productResult.MapToProduct(_sharedService.CustomerMemberId);

                                    if (product is not null)
                                    {
                                        var isAlcoholPromoEligible = _sharedService.IsAlcoholPromoEligible;

                                        var productDisplay = new Lists.Support.ProductDisplay(product, _localizationService);

                                        // If the product is already in the selected list, that
                                        // list's display item is reused and marked, so the result
                                        // reflects the list's existing entry; matching is by WD
                                        // code.
                                        var exisitngProd = SelectedShoppingListDisplay?.ProductList.FirstOrDefault(x => x.ProductWDCode == productDisplay.ProductWDCode);

                                        if (exisitngProd != null)
                                        {
                                            productDisplay = exisitngProd;
                                            productDisplay.IsAddedInCurrentShoppingList = true;
                                            analyticsParams.Add("SL_ScanUPC_Exiting_Product", "true");
                                        }

                                        analyticsParams.Add("SL_ScanUPC_Product_Status", "Available");
                                        analyticsParams.Add("SL_ScanUPC_Product_WDCODE", productDisplay.ProductWDCode.ToString());

                                        // Links the result to the current list so actions on it
                                        // target that list.
                                        if (SelectedShoppingListDisplay != null) productDisplay.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;
                                        productDisplay.IsBottomLineVisible = false;

                                        // Calculate available display prices and infensentir status
                                        ProductResultToProductsHelper.UpdatePricingProperties(productDisplay.Product.PriceType, productDisplay, _priceTypes, isAlcoholPromoEligible);

                                        //We only want to show one result
                                        Products.Clear();
                                        Products.Add(productDisplay);

                                        // Set after Products is replaced so the single displayed
                                        // item and SearchResult refer to the same object.
                                        SearchResult = productDisplay;

                                        // Favorites loaded during initialization are matched by WD
                                        // code; when there is a match, the result shows as a
                                        // favorite with its id, which allows it to be removed.
                                        if (_favoriteProducts?.Count > 0)
                                        {
                                            var fav = _favoriteProducts.FirstOrDefault(x => x.ProductWDCode == productDisplay.ProductWDCode);

                                            if (fav != null)
                                            {
                                                productDisplay.IsFavorite = true;
                                                productDisplay.FavoriteID = fav.Id;
                                            }
                                        }

                                        HasProduct = true;
                                    }
                                }
                                else
                                {
                                    // Also covers an API response with no products for this UPC at
                                    // the customer's store.
                                    HasNoProduct = true;
                                }
                            }
                            else
                            {
                                HasNoProduct = true;
                            }

                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure from parsing, services or navigation ends in the error state
                    // rather than escaping the async void method.
                    this.TrackError(ex);
                    HasError = true;
                }
                finally
                {
                    // Runs even after an exception, so failed scans are still reported with
                    // whatever parameters were collected.
                    if (!qrScanURLPath) FirebaseExtensions.SendAnalytics(this, FirebaseEvents.ProductSearch_ShoppingList_Scanner_engaged, analyticsParams);
                }
                

                // Reached on every path because the catch swallows exceptions; scanning stays off
                // until Scan is called.
                IsBusy = false;
            }
        }

        /// <summary>
        /// The flag is set before delegating so that, when the screen reappears after the list
        /// change, OnAppearingInternal keeps the current result instead of resetting it.
        /// </summary>
        protected override Task ChangeShoppingListAsync()
        {
            _preventReset = true;
            this.SendAnalytics(FirebaseEvents.ListStarter_ChangeList);
            return base.ChangeShoppingListAsync();
        }
    }
}
