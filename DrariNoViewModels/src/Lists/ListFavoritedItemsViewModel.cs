/*
 * Loads the user's favorites from the shopping-list service and turns each one into a
 * ProductDisplay with pricing applied. It publishes them in ProductsGrouped as sections sorted by
 * aisle, category, name or date added. Loading runs when the view model is built and again each
 * time the page appears. While the page is visible, an UpdateFavoritedItemsMessage handler either
 * opens the filter-and-sort page or enters a multi-select mode for adding favorites to a list or
 * removing them. In that mode, each display's IsCheckBoxSelected holds the selection, and a group
 * of paired flags tracks which action the confirm command will run.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Helpers;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;
using System.Collections.ObjectModel;

namespace DrariNo.ViewModels.Lists
{
    public partial class ListFavoritedItemsViewModel : ViewModelBase
    {
        #region Fields

        private readonly IShoppingListService _shoppingListService;
        protected readonly ISettingsService _settingsService;
        private readonly ILocalizationService _localizationService;
        private readonly ISharedService _sharedService;

        /// <summary>
        /// Null until an add or remove mode message arrives; until then SelectFavoriteItem cannot
        /// record picks and keeps IsAddToListOrRemove false.
        /// </summary>
        private List<ProductDisplay> _addOrRemoveFavoritedItemList;

        private SortFavoriteItems _sortType;

        private bool _isFavoriteItemAdded;
        private bool _isFavoriteItemRemoved;

        /// <summary>
        /// Set only when InitializeInternal receives a ListFavoritedItemsParameter; otherwise it
        /// stays null.
        /// </summary>
        private ListFavoritedItemsParameter _parameters;

        /// <summary>
        /// Null until the filter-and-sort page is first opened. While it is null, every load picks
        /// the sort type again from the data.
        /// </summary>
        private FilterAndSortParameters _filterSortParameters;

        private bool _hideFavoriteImages = false;

        #endregion

        #region Properties

        [ObservableProperty]
        private ObservableCollection<ProductGrouping> _productsGrouped = new();

        /// <summary>
        /// True when the service returned null or no favorites, so it marks the empty state despite
        /// its name.
        /// </summary>
        [ObservableProperty]
        public bool _isFavoriteItemExits = false;

        [ObservableProperty]
        private bool _isLoading = false;

        [ObservableProperty]
        private bool _isRefreshing = false;

        [ObservableProperty]
        private bool _isFavoritedItemsAdded = false;

        [ObservableProperty]
        private bool _isAddToListOrRemove = false;

        [ObservableProperty]
        private bool _isRemoveItem = false;

        #endregion

        #region Constructor
        public ListFavoritedItemsViewModel(
            INavigationService navigationService,
            IConfigurationService configurationService,
            ISettingsService settingsService,
            IDynatraceService dynatraceService,
            IShoppingListService shoppingListService,
            ILocalizationService localizationService,
            ISharedService sharedService)
            : base(
                  navigationService,
                  configurationService,
                  dynatraceService)
        {
            _shoppingListService = shoppingListService;
            _settingsService = settingsService;
            _localizationService = localizationService;
            _sharedService = sharedService;
            // Loading also runs again in OnAppearingInternal, so a page shown right after
            // construction fetches favorites twice.
            LoadFavoriteData();
        }
        #endregion
        #region Overrides

        protected override void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);
            if (parameter is ListFavoritedItemsParameter favoriteParameter)
            {
                _parameters = favoriteParameter;
                // Coming from the add-to-list drawer gives an "AddFavoritedItems" title; any other
                // source gives an empty title.
                Title = _parameters.Source.Equals(NavigationKeys.Lists.DialogAddToListDrawer) ? _localizationService.GetString("AddFavoritedItems", "") : string.Empty;
            }
            else
            {
                Title = _localizationService.GetString("FavoritedItems", "");
            }
        }

        protected override void OnDisappearingInternal()
        {
            base.OnDisappearingInternal();
            // Pairs with the guarded registration in OnAppearingInternal, so the handler only
            // reacts while the page is visible.
            StrongReferenceMessenger.Default.Unregister<UpdateFavoritedItemsMessage>(this);
        }

        protected override void UpdateInternal()
        {
            base.UpdateInternal();
            // Reads back the sort type and image setting from the same instance handed to the
            // filter-and-sort page, so the next load uses them.
            if (_filterSortParameters != null)
            {
                _sortType = _filterSortParameters.SortType;
                _hideFavoriteImages = _filterSortParameters.HideImages;
            }
        }
        protected override void OnAppearingInternal()
        {
            base.OnAppearingInternal();
            LoadFavoriteData();
            // The guard keeps the handler from being registered a second time if
            // OnAppearingInternal runs again before OnDisappearingInternal.
            if (!StrongReferenceMessenger.Default.IsRegistered<UpdateFavoritedItemsMessage>(this))
            {
                StrongReferenceMessenger.Default.Register<UpdateFavoritedItemsMessage>(this, async (r, m) =>
                {
                    switch (m?.Value)
                    {
                        case UpdateFavoritedItemsMessageTypes.NavigateToFilterAndSort:
                            // Passes the current image and sort settings so the filter page opens
                            // with them; this instance is what UpdateInternal later reads from.
                            _filterSortParameters = new FilterAndSortParameters(null, false, _hideFavoriteImages, _sortType, true);
                            await NavigateTo(NavigationKeys.Lists.ShoppingListFilterAndSort, _filterSortParameters);
                            break;
                        case UpdateFavoritedItemsMessageTypes.AddFavoritesList:
                            // A fresh list drops any picks left over from an earlier selection
                            // session.
                            _addOrRemoveFavoritedItemList = new List<ProductDisplay>();
                            _isFavoriteItemAdded = true;
                            _isFavoriteItemRemoved = false;
                            IsFavoritedItemsAdded = true;
                            IsRemoveItem = false;
                            IsAddToListOrRemove = false;
                            _hideFavoriteImages = false;
                            // Clears every checkbox and hides the quantity adjusters so the
                            // session starts with nothing selected.
                            FavoriteItemsAisleList(false);
                            break;
                        case UpdateFavoritedItemsMessageTypes.RemoveFavoritesList:
                            _addOrRemoveFavoritedItemList = new List<ProductDisplay>();
                            // _isFavoriteItemAdded is not reset here. AddorRemoveFavoriteItemAsync
                            // checks the remove flag first, so removal still wins if both are set.
                            _isFavoriteItemRemoved = true;
                            IsFavoritedItemsAdded = true;
                            IsRemoveItem = true;
                            IsAddToListOrRemove = false;
                            _hideFavoriteImages = false;
                            FavoriteItemsAisleList(false);
                            break;
                    }
                });
            }
        }
        #endregion

        #region Commands & Methods

        /// <summary>
        /// Runs as async void, so callers continue as soon as it reaches its first await. IsLoading
        /// is the only signal that the load has finished. ProductsGrouped is cleared first, so an
        /// empty or null result leaves the list empty.
        /// </summary>
        private async void LoadFavoriteData()
        {
            IsLoading = true;
            ProductsGrouped?.Clear();
            var results = await _shoppingListService.GetFavorites();
            IsFavoriteItemExits = results?.Count > 0 ? false : true;
            if (results != null && results.Count > 0)
            {
                List<ProductDisplay>? favoriteProducts = new List<ProductDisplay>();
                List<Models.Lists.PriceType>? priceTypes = await _shoppingListService.GetPriceTypes();
                // Read once per load and applied to every item's pricing.
                var showCouponFlag = _sharedService.IsAlcoholPromoEligible;
                foreach (var item in results)
                {
                    var favoriteproduct = ProductResultToProductsHelper.MapFavoriteResultToProduct(item);
                    var favoriteDisplay = new ProductDisplay(favoriteproduct, _localizationService);
                    ProductResultToProductsHelper.UpdatePricingProperties(favoriteDisplay.Product.PriceType, favoriteDisplay, priceTypes, showCouponFlag);
                    // Uses the image setting as it stands at load time; changing
                    // _hideFavoriteImages later does not update displays already built.
                    favoriteDisplay.ShowImages = !_hideFavoriteImages;
                    favoriteDisplay.IsFavoritesList = true;
                    favoriteProducts.Add(favoriteDisplay);
                }

                if (_filterSortParameters == null)
                    _sortType = IsAisleAvailableOnProducts(favoriteProducts) ? SortFavoriteItems.Aisle : SortFavoriteItems.Name;
                var groupedProducts = SortFavorite(favoriteProducts);
                ProductsGrouped = new ObservableCollection<ProductGrouping>(groupedProducts);
            }
            IsLoading = false;
        }

        /// <summary>
        /// Registers the toast handler before navigating, so the shopping-list selection made on
        /// the next page can be caught.
        /// </summary>
        [RelayCommand]
        internal async Task AddFavoriteItemAsync(ProductDisplay favoriteDisplay)
        {
            HandleDisplayToast();
            this.SendListAddFavoriteAnalytics(favoriteDisplay.Product);
            await NavigateTo(NavigationKeys.ShoppingLists.ChooseShoppingList, favoriteDisplay);
        }

        [RelayCommand]
        internal async Task ShowFavoriteItemDetailsAsync(ProductDisplay favoriteProductDisplay)
        {
            // While a selection mode is active, tapping an item does not open its details.
            if (!IsFavoritedItemsAdded)
                await NavigateTo(NavigationKeys.ProductDetail.Landing, favoriteProductDisplay);
        }

        [RelayCommand]
        internal async Task ShowManageFavoritesDrawerAsync()
        {
            await ShowPopup(NavigationKeys.Lists.DialogManageFavoritesDrawer, true);
        }

        [RelayCommand]
        internal void CancelManageFavoritesDrawer()
        {
            // Leaves selection mode by resetting all mode flags. It then clears every checkbox and
            // sets each item's add-or-remove and quantity-adjuster flags to true.
            AddToListOrRemoveFavoriteItems(false);
            FavoriteItemsAisleList(true);
        }

        [RelayCommand]
        internal void SelectFavoriteItem(ProductDisplay favoriteProductDisplay)
        {
            if (favoriteProductDisplay != null)
            {
                if (!favoriteProductDisplay.IsCheckBoxSelected)
                {
                    // Removes by product id, so one uncheck drops every entry for that product in
                    // the pick list.
                    _addOrRemoveFavoritedItemList?.RemoveAll(i => i.Product.Id == favoriteProductDisplay.Product.Id && !favoriteProductDisplay.IsCheckBoxSelected);
                }
                else
                {
                    _addOrRemoveFavoritedItemList?.Add(favoriteProductDisplay);
                }
            }
            // The button flag follows the pick list, not the checkboxes, and it is recomputed even
            // when the argument is null.
            if (_addOrRemoveFavoritedItemList != null && _addOrRemoveFavoritedItemList.Count > 0)
                IsAddToListOrRemove = true;
            else
                IsAddToListOrRemove = false;
        }

        [RelayCommand]
        internal void SelectAllAddOrRemove()
        {
            foreach (var product in ProductsGrouped)
            {
                foreach (var favoritedItem in product)
                {
                    favoritedItem.IsCheckBoxSelected = true;
                }
            }
            IsAddToListOrRemove = true;
        }

        [RelayCommand]
        internal async Task AddorRemoveFavoriteItemAsync()
        {
            // The pick list is rebuilt from IsCheckBoxSelected on every displayed item, so the
            // checkboxes are the source of truth at confirm time.
            _addOrRemoveFavoritedItemList?.Clear();
            List<string> removeFavoriteIds = new List<string>();
            foreach (var product in ProductsGrouped)
            {
                foreach (var favoritedItem in product)
                {
                    if (favoritedItem.IsCheckBoxSelected)
                    {
                        // The add-to-list analytics event is sent for each checked item in both
                        // add and remove modes.
                        this.SendListFavoriteAddToListAnalytics(favoritedItem?.Product?.PrimaryUPC);
                        _addOrRemoveFavoritedItemList?.Add(favoritedItem);
                        removeFavoriteIds.Add(favoritedItem.FavoriteID);
                    }
                }
            }
            if (_isFavoriteItemRemoved)
            {
                // Removal uses each item's FavoriteID, not its product id. On failure the mode
                // flags stay set, so the user can retry.
                bool result = await _shoppingListService.RemoveFavoritesAsync(removeFavoriteIds);
                if (result)
                {
                    AddToListOrRemoveFavoriteItems(false);
                    LoadFavoriteData();
                }
            }
            else if (_isFavoriteItemAdded)
            {
                AddToListOrRemoveFavoriteItems(false);
                // The mode flags are reset before navigating, but the pick list itself is passed
                // on intact.
                await NavigateTo(NavigationKeys.ShoppingLists.ChooseShoppingList, _addOrRemoveFavoritedItemList);
            }

        }
        [RelayCommand]
        internal async Task RemoveFavoriteItemAsync(ProductDisplay? favoriteDisplay)
        {
            // Favorites with no product id are ignored, so no service call or toast happens.
            if (string.IsNullOrEmpty(favoriteDisplay?.Product?.Id)) return;
            try
            {
                IsLoading = true;
                var isRemoved = await _shoppingListService.RemoveProductFromFavorite(favoriteDisplay?.Product?.Id);
                if (isRemoved)
                {
                    // Reloads the list so the removed item disappears; the success toast appears
                    // without waiting for that load to finish.
                    RefreshFavoriteItems();
                    ShowToast(ToastTypes.Success, _localizationService.GetString("ItemRemovedFromFavoritesSuccessToastMessage", ""), 5);
                }
                else
                {
                    ShowToast(ToastTypes.Failure, _localizationService.GetString("ItemRemovedFromFavoritesFailedToastMessage", ""), 5);
                }
                // This is not reached when the service throws; the catch block clears IsLoading
                // after an exception.
                IsLoading = false;
            }
            catch (Exception ex)
            {
                ex.TrackError();
                IsLoading = false;
                ShowToast(ToastTypes.Failure, _localizationService.GetString("ItemRemovedFromFavoritesFailedToastMessage", ""), 5);
            }
        }

        [RelayCommand]
        private void RefreshFavoriteItems()
        {
            try
            {
                IsRefreshing = true;
                // Because LoadFavoriteData is async void, IsRefreshing returns to false once it
                // hits its first await, while IsLoading covers the rest of the load.
                LoadFavoriteData();
            }
            catch (Exception ex)
            {
                ex.TrackError();
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private static bool IsAisleAvailableOnProducts(List<ProductDisplay> favoriteList)
        {
            // An empty list gives false, so LoadFavoriteData falls back to sorting by Name.
            if (favoriteList == null || favoriteList.Count == 0)
            {
                return false;
            }
            return favoriteList.Any(x => !string.IsNullOrEmpty(x.Aisle));
        }

        private List<ProductGrouping> SortFavorite(List<ProductDisplay> favoriteList)
        {
            var sortedFavoriteList = new List<ProductGrouping>();
            switch (_sortType)
            {
                // Sorting comes before grouping, and GroupBy keeps first-appearance order, so
                // sections follow aisle string order. Blank or "NA" aisles (case-insensitive)
                // share one "Generic Items" section. Example: aisles "3", "NA", "", "12" sort as
                // "", "12", "3", "NA", giving sections Generic Items, 12, 3.
                case SortFavoriteItems.Aisle: sortedFavoriteList = favoriteList.OrderBy(p => p.Aisle).GroupBy(p => !string.IsNullOrWhiteSpace(p.Aisle) && !p.Aisle.Equals("NA", StringComparison.CurrentCultureIgnoreCase) ? p.Aisle : "Generic Items").Select(g => new ProductGrouping(g.Key, g)).ToList(); break;
                case SortFavoriteItems.Category: sortedFavoriteList = favoriteList.OrderBy(p => p.Category).GroupBy(p => p.Category.ToString()).Select(g => new ProductGrouping(g.Key, g)).ToList(); break;
                // Name and RecentlyAdded both give a single section with an empty key. A sort type
                // outside these four cases returns an empty list.
                case SortFavoriteItems.Name: sortedFavoriteList = favoriteList.OrderBy(p => p.ProductName).GroupBy(p => string.Empty).Select(g => new ProductGrouping(g.Key, g)).ToList(); break;
                case SortFavoriteItems.RecentlyAdded: sortedFavoriteList = favoriteList.OrderByDescending(p => p.CreatedDate).GroupBy(p => string.Empty).Select(g => new ProductGrouping(g.Key, g)).ToList(); break;
            }
            return sortedFavoriteList;
        }
        private void HandleDisplayToast()
        {
            // The handler stays registered until the toast's action runs, and the guard stops
            // repeated add taps from registering it twice.
            if (!StrongReferenceMessenger.Default.IsRegistered<SelectShoppingListMessage>(this))
            {
                StrongReferenceMessenger.Default.Register<SelectShoppingListMessage>(this, (r, message) =>
                {
                    ShowToast(ToastTypes.Success, _localizationService.GetString("ItemAddedToShoppingListSuccessToastMessage", ""), _localizationService.GetString("ToastMessageView", ""), async () =>
                    {
                        StrongReferenceMessenger.Default.Unregister<SelectShoppingListMessage>(this);
                        // Unregisters before navigating, so the next AddFavoriteItemAsync
                        // registers a fresh handler.
                        await NavigateTo(NavigationKeys.Lists.ListDetail, message.Value.ShoppingList.Id);
                    }, 5);
                });
            }
        }

        /// <summary>
        /// Sets the page-level and private mode flags together, so the page is either fully in a
        /// selection mode or fully out of it.
        /// </summary>
        private void AddToListOrRemoveFavoriteItems(bool isItemAddOrRemove)
        {
            IsFavoritedItemsAdded = isItemAddOrRemove;
            _isFavoriteItemAdded = isItemAddOrRemove;
            _isFavoriteItemRemoved = isItemAddOrRemove;
            IsAddToListOrRemove = isItemAddOrRemove;
            IsRemoveItem = isItemAddOrRemove;
        }

        /// <summary>
        /// The argument sets both per-item visibility flags, and every checkbox is always cleared
        /// whatever the argument.
        /// </summary>
        private void FavoriteItemsAisleList(bool isItemSelected)
        {
            foreach (var product in ProductsGrouped)
            {
                foreach (var favoritedItem in product)
                {
                    favoritedItem.IsFavoriteItemsAddOrRemove = isItemSelected;
                    favoritedItem.IsQuantityAdjusterVisible = isItemSelected;
                    favoritedItem.IsCheckBoxSelected = false;
                }
            }
        }
        #endregion
    }
}
