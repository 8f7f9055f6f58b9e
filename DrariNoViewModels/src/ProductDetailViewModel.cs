/*
 * Drives a product detail screen for one ProductDisplay. Initialization records analytics, fetches
 * the user's store, builds the image list, looks up a coupon for the product, reads the active
 * shopping list and then appends up to five complementary products. Any parameter other than a
 * ProductDisplay navigates back instead. Commands then adjust quantity locally, send updates or
 * deletions to the shopping list service, toggle favorite status and clip the coupon.
 * SelectedShoppingListDisplay links these steps: cross-sell mapping reads it, and the quantity and
 * delete commands do nothing while it is null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Customers;
using DrariNo.Models.Lists;
using DrariNo.Models.Store;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.Coupons.Models;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Helpers;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;
using DrariNo.ViewModels.Rewards.Support;

namespace DrariNo.ViewModels
{
    public partial class ProductDetailViewModel : ProductViewModelBase
    {
        #region Private & Constant Fields

        /// <summary>
        /// Used only to fetch the store for CurrentStoreDisplay during initialization.
        /// </summary>
        private readonly ICustomerService _customerService;
        private readonly IConfigurationService _configurationService;
        private readonly ICouponService _couponService;

        #endregion

        #region Constructor

        /// <summary>
        /// Shared services go to the base class, which exposes the shopping list, settings, device
        /// and localization services used below. ProductImages starts empty so that LoadImages can
        /// only append to it.
        /// </summary>
        public ProductDetailViewModel(
            INavigationService navigationService,
            IConfigurationService configurationService,
            IDynatraceService dynatraceService,
            IShoppingListService shoppingListService,
            ISettingsService settingsService,
            IDeviceService deviceService,
            ICustomerService customerService,
            ILocalizationService localizationService,
            ITimerService timerService,
            ICouponService couponService) :
            base(navigationService, configurationService, dynatraceService, settingsService, shoppingListService, localizationService, timerService, deviceService)
        {
            _customerService = customerService;
            _configurationService = configurationService;
            _couponService = couponService;
            ProductImages = [];
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Runs as async void, so the caller does not wait for the awaited loads; each observable
        /// property fills in as its step completes, in the order written here.
        /// </summary>
        protected override async void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);

            // The type pattern also fails for null, so a null parameter takes the GoBack branch.
            if (parameter is ProductDisplay productDisplay)
            {
                FirebaseExtensions.SendListProductDetailAnalytics(this, productDisplay?.Product?.PrimaryUPC);

                // The store request combines the device application id, the configured app version
                // and the store id saved in settings, with an empty transaction id and
                // IsChildStore false.
                StoreRequest storeRequest = new()
                {
                    Appcode = _deviceService.ApplicationId,
                    TransactionID = string.Empty,
                    AppVer = _configurationService.General.AppVer,
                    StoreID = _settingsService.UserStoreId,
                    IsChildStore = false
                };

                // Set before the first await, so LoadCrossSellProductsAsync later finds a non-null
                // product and does not return early.
                CurrentProductDisplay = productDisplay;
                CurrentStoreDisplay = await _customerService.GetStoreAsync(storeRequest);

                // Images are added synchronously, so the carousel gets its content before the
                // coupon, list and cross-sell calls are awaited.
                LoadImages(productDisplay);
                await LoadProductCoupon(productDisplay);

                ShoppingList selectedList = await _shoppingListService.GetActiveShoppingList();
                // With no active list this stays null, which disables the quantity and delete
                // commands and passes a null list to the cross-sell mapping.
                SelectedShoppingListDisplay = selectedList != null ? new ShoppingListDisplay(selectedList) : null;
                // The cross-sell mapping reads SelectedShoppingListDisplay, so it runs once the
                // active list is fetched.
                await LoadCrossSellProductsAsync();
            }
            else
            {
                // Reached for any parameter that is not a ProductDisplay; nothing else is loaded.
                await GoBack();
            }
        }

        #endregion
        #region Observable Owned Properties
        /// <summary>
        /// To be passed back to favorites page
        /// </summary>
        [ObservableProperty]
        private ProductDisplay _currentProductDisplay;

        /// <summary>
        /// Holds the store returned by GetStoreAsync during initialization.
        /// </summary>
        [ObservableProperty]
        private StoreLocatorDisplay _currentStoreDisplay;

        /// <summary>
        /// Set by LoadImages, true only when more than one image was collected.
        /// </summary>
        [ObservableProperty]
        private bool _isSwipeEnabled;

        /// <summary>
        /// Set only when complements were found, from the size of the whole Products collection
        /// after they are appended.
        /// </summary>
        [ObservableProperty]
        private bool _hasCrossSellProducts;

        /// <summary>
        /// Stays null until LoadProductCoupon finds a coupon. AddCoupon then shows the failure
        /// toast without calling the service.
        /// </summary>
        [ObservableProperty]
        private OfferItem _availableCoupon;

        /// <summary>
        /// Filled in the order right, front, left, with a small generic icon added when the front
        /// image is the "product.png" placeholder.
        /// </summary>
        public ObservableCollection<string> ProductImages { get; }
        #endregion

        #region Commands

        /// <summary>
        /// Sends the product's current quantity to the list named by ShoppingListId, which the
        /// quantity commands stamp. Analytics are sent whatever the result, only success shows a
        /// toast, and loading stops in both cases.
        /// </summary>
        [RelayCommand]
        private async Task UpdateProduct(ProductDisplay productDisplay)
        {
            StartIsLoading(LoadingDataContext.Product);

            bool isProductUpdated = await _shoppingListService.UpdateProductAsync(productDisplay.ShoppingListId.ToString(), productDisplay.Product);
            FirebaseExtensions.SendListProductQuantityUpdateAnalytics(this, productDisplay.Product);

            if (isProductUpdated)
            {
                Console.WriteLine($"Product updated: {productDisplay.ProductName} Quantity {productDisplay.Product.Quantity}");
                // Captured by the toast action so that repeated taps navigate at most once; the
                // flag is set before the await, so a second tap during navigation returns early.
                bool isActionInvoked = false;

                ShowToast(ToastTypes.Success, _localizationService.GetString("ItemUpdatedOnListToastMessage"), _localizationService.GetString("ToastMessageView"),
                    async () =>
                    {
                        if (isActionInvoked)
                            return;

                        isActionInvoked = true;

                        // Opens the selected list's detail page, passing null as the id when no
                        // list is selected.
                        await NavigateTo(NavigationKeys.Lists.ListDetail, SelectedShoppingListDisplay?.ShoppingList.Id);
                    }, 5);
            }

            StopIsLoading(LoadingDataContext.Product);
        }

        /// <summary>
        /// Changes only local state: both counters move together and ShoppingListId is stamped for
        /// the later UpdateProduct call. Nothing reaches the service here.
        /// </summary>
        [RelayCommand]
        private void IncreaseCurrentProductQuantity(ProductDisplay productDisplay)
        {
            if (SelectedShoppingListDisplay != null)
            {
                productDisplay.Quantity++;
                productDisplay.Product.Quantity++;
                productDisplay.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;
            }
        }

        [RelayCommand]
        private void DecreaseCurrentProductQuantity(ProductDisplay productDisplay)
        {
            // Quantity never drops below 1; at 2 it becomes 1, and at 1 nothing changes. Removal
            // goes through the delete command instead.
            if (productDisplay.Quantity > 1 && SelectedShoppingListDisplay != null)
            {
                productDisplay.Quantity--;
                productDisplay.Product.Quantity--;
                productDisplay.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;
            }
        }

        [RelayCommand]
        private async Task DeleteCurrentProductFromShoppingList(ProductDisplay productDisplay)
        {
            if (SelectedShoppingListDisplay != null)
            {
                FirebaseExtensions.SendListProductDetailDeleteAnalytics(this, productDisplay.Product.PrimaryUPC);
                productDisplay.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;

                StartIsLoading(LoadingDataContext.Product);

                // Short-circuits when ProductId is null, so no service call is made and the result
                // counts as failure. The page then stays open and only loading stops.
                bool isSucccess = productDisplay.Product.ProductId != null &&
                    await _shoppingListService.DeleteProductAsync(productDisplay.ShoppingListId.ToString(), productDisplay.Product.ProductId);

                if (isSucccess)
                {
                    // After deletion the id is cleared, every local list entry with the same
                    // ProductWDCode is removed, and listeners are sent the removed display before
                    // the page closes.
                    productDisplay.Product.ProductId = null;
                    SelectedShoppingListDisplay?.ShoppingList?.Products?.RemoveAll(p => p.ProductWDCode == productDisplay.Product.ProductWDCode);
                    WeakReferenceMessenger.Default.Send(new ProductRemovedFromListMessage(productDisplay));
                    await GoBack();
                }

                StopIsLoading(LoadingDataContext.Product);
            }
        }

        /// <summary>
        /// Removes the favorite when the display is marked favorite and has a FavoriteID; otherwise
        /// it adds the product. Loading stops in each branch and in the catch, where exceptions are
        /// only written to the console without a toast.
        /// </summary>
        [RelayCommand]
        private async Task FavoriteItemAction(ProductDisplay productDisplay)
        {
            // Indicate loading start
            try
            {
                StartIsLoading(LoadingDataContext.Product);

                // A favorite without a FavoriteID falls to the add branch rather than removal.
                if (productDisplay != null && productDisplay.IsFavorite && productDisplay.FavoriteID != null)
                {
                    bool removed = await _shoppingListService.RemoveProductFromFavorite(productDisplay.FavoriteID);

                    if (removed)
                    {
                        // After successful API call, update UI state
                        productDisplay.IsFavorite = false;
                        StopIsLoading(LoadingDataContext.Product);
                        ShowToast(ToastTypes.Success, _localizationService.GetString("ItemRemovedFromFavoritesSuccessToastMessage"), 5);
                    }
                    else
                    {
                        StopIsLoading(LoadingDataContext.Product);
                        ShowToast(ToastTypes.Failure, _localizationService.GetString("ItemRemovedFromFavoritesFailedToastMessage"), 5);
                    }
                }
                else
                {
                    // The fresh ProductId becomes FavoriteID on success, which is the id the
                    // removal branch later passes to RemoveProductFromFavorite.
                    var product = productDisplay.Product.Clone();

                    product.ProductId = Guid.NewGuid().ToString();
                    product.CreatedBy = _settingsService.JALVIRIOMemberId;
                    product.CreatedDate = DateTime.Now;

                    List<Product> productsToFavorite = [product];
                    bool added = await _shoppingListService.AddProductsToFavorite(productsToFavorite);

                    if (added)
                    {
                        // After successful API call, update UI state
                        productDisplay.IsFavorite = true;
                        productDisplay.FavoriteID = product.ProductId;
                        StopIsLoading(LoadingDataContext.Product);
                        ShowToast(ToastTypes.Success, _localizationService.GetString("ItemAddedToFavoritesSuccessToastMessage"), 5);
                    }
                    else
                    {
                        StopIsLoading(LoadingDataContext.Product);
                        ShowToast(ToastTypes.Failure, _localizationService.GetString("ItemAddedToFavoritesFailedToastMessage"), 5);
                    }
                }
            }
            catch (Exception ex)
            {
                // Handle exception and ensure loading stops
                StopIsLoading(LoadingDataContext.Product);
                Console.WriteLine(ex.Message);
            }
        }

        [RelayCommand]
        private async Task ChangeShoppingList()
        {
            // Only opens the list chooser; SelectedShoppingListDisplay is not changed here.
            await NavigateTo(NavigationKeys.ShoppingLists.ChooseShoppingList);
        }

        [RelayCommand]
        protected async Task NavigateToAddNoteAsync(ProductDisplay productDisplay)
        {
            await NavigateTo(NavigationKeys.Dialogs.AddNote, productDisplay);
        }

        [RelayCommand]
        private async Task AddCoupon()
        {
            // IsBusy brackets the whole command, including the toast.
            IsBusy = true;

            bool isLoadSuccessful = false;
            if (AvailableCoupon != null)
            {
                isLoadSuccessful = await CouponViewModelExtensions.LoadCouponAsync(this, AvailableCoupon);
                // A successful clip clears CanClipCoupon so the coupon cannot be clipped again; a
                // failed clip leaves it clippable.
                AvailableCoupon.CanClipCoupon = !isLoadSuccessful;
            }

            var toastMessage = isLoadSuccessful ? _localizationService.GetString("CouponAddedToWallet") : _localizationService.GetString("CouponActivateFailedMessage");
            ShowToast(isLoadSuccessful ? ToastTypes.Success : ToastTypes.Failure, toastMessage, 5);

            IsBusy = false;
        }
        #endregion

        #region Image Loading
        private void AddImageIfValid(string imageUrl)
        {
            // Skips null or empty URLs and the two placeholder names, so placeholders never show
            // up as real images.
            if (!string.IsNullOrEmpty(imageUrl) && imageUrl != "product.png" && imageUrl != "icon_generic_item.png")
            {
                ProductImages.Add(imageUrl);
            }
        }

        private void LoadImages(ProductDisplay productDisplay)
        {
            AddImageIfValid(productDisplay.RightImage);
            AddImageIfValid(productDisplay.FrontImage);
            AddImageIfValid(productDisplay.LeftImage);

            // Only the "product.png" front placeholder gets a substitute icon. For example, a
            // front "product.png" with empty side images yields one icon and no swiping.
            if (productDisplay.FrontImage == "product.png")
            {
                ProductImages.Add("icon_generic_item_sm.png");
            }

            // For example, valid right and front images with an empty left give a count of 2, so
            // swiping is enabled.
            IsSwipeEnabled = ProductImages.Count > 1;
        }
        #endregion
        #region Load CrossSell Product
        private async Task LoadCrossSellProductsAsync()
        {
            if (CurrentProductDisplay == null) return;
            // Complements are looked up by the product's ProductWDCode; a null or empty result
            // leaves Products and HasCrossSellProducts untouched.
            var result = await _shoppingListService.GetProductComplementsAsync(CurrentProductDisplay.Product.ProductWDCode);

            if (result != null && result.Count > 0)
            {
                var priceTypes = await _shoppingListService.GetPriceTypes();
                var favoriteProducts = await _shoppingListService.GetFavorites();
                // At most the first five complements are mapped, priced with the fetched price
                // types, and marked against favorites and the selected list.
                var compProducts = ProductResultToProductsHelper.MapToProducts(result.Take(5).ToList(), priceTypes, favoriteProducts, SelectedShoppingListDisplay?.ShoppingList, false, _localizationService);
                // Appends to the base Products collection rather than replacing its contents.
                Products.AddRange(compProducts);
                HasCrossSellProducts = Products.Count > 0;
            }
        }
        #endregion
        #region Load Product Coupon
        private async Task LoadProductCoupon(ProductDisplay currentProduct)
        {
            // Cleared first so that any early return leaves no coupon from an earlier load.
            AvailableCoupon = null;
            int productCode = currentProduct.Product.ProductWDCode;
            CouponSearchResponse coupons = await _couponService.GetCouponsAsync([productCode]);
            // Results are keyed by the code as a string, so code 12345 is looked up under "12345";
            // a missing response, map or key ends the load.
            if (coupons?.ProductWDCodes == null || !coupons.ProductWDCodes.TryGetValue(productCode.ToString(), out List<Coupon> couponList))
            {
                return;
            }

            // Only the first coupon for the product is used; a missing one or one with an empty
            // CouponID ends the load.
            Coupon coupon = couponList.FirstOrDefault();

            if (coupon == null || string.IsNullOrEmpty(coupon.CouponID)) return;

            var offerItem = new OfferItem(coupon);
            // A second lookup by CouponID decides clippability: a non-null result means the coupon
            // can still be clipped.
            var availableCoupon = await _couponService.GetCouponAsync(coupon.CouponID);

            offerItem.CanClipCoupon = availableCoupon != null;
            // For example, when the second lookup returns null and the search coupon has no
            // AccountID, CanClipCoupon is false and IsLoaded is true.
            offerItem.IsLoaded = !offerItem.CanClipCoupon && (coupon.AccountID == null);
            // Overwrites the offer's AccountID with the second lookup's value, which is null when
            // that lookup found nothing.
            offerItem.Offer.AccountID = availableCoupon?.AccountID;

            AvailableCoupon = offerItem;
        }
        #endregion
    }
}
