/*
 * Drives the product search screen. The constructor starts loading the recent searches, the
 * selected shopping list, the price types and the buy-again recommendations, in that order. As
 * text is typed, suggestions are built in two groups: the top categories and the products. A full
 * text search or a category filter replaces Products with results that are unique by
 * ProductWDCode, preferring the customer's store. Each result is mapped to a ProductDisplay
 * against the selected list and _priceTypes, with a generic ad-hoc item named after SearchText
 * placed first.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.More.Receipt;
using DrariNo.Models.Lists.ProductDetails;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.Services.Misc;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.ViewModels.Search.Support;
using DrariNo.ViewModels.More;

using System.Linq;
using System.Collections.ObjectModel;
using DrariNo.ViewModels.Lists;
using DrariNo.ViewModels.Helpers;
using ProductResult = DrariNo.Models.Lists.ProductResult;

namespace DrariNo.ViewModels.Search
{
    public partial class ProductSearchViewModel : ProductViewModelBase
    {
        private readonly ISharedService _sharedService;
        /// <summary>
        /// Every search requests page 1 with this many results, and no later pages are requested
        /// here.
        /// </summary>
        private const int PAGE_SIZE = 100;
        /// <summary>
        /// Image names for the generic ad-hoc item that AddProductToResults puts at the top of the
        /// results.
        /// </summary>
        private const string GENERIC_IMAGE = "product.png";
        private const string GENERIC_IMAGE_THUMB = "icon_generic_item_sm.png";
        /// <summary>
        /// Filled by ProcessTopSuggestionCategories from the latest suggestions. It stays null
        /// until suggestions have been shown, and NavigateToFilterAsync does nothing while it is
        /// null.
        /// </summary>
        private List<ProductResult>? _categories;
        [ObservableProperty]
        bool _hasBuyItAgainResults;
        [ObservableProperty]
        SearchFilter? _filter;
        [ObservableProperty]
        int _totalBuyItAgainCount;

        public ObservableCollection<GroupedProductCollection> SearchSuggestions { get; } = new ObservableCollection<GroupedProductCollection>();
        public ObservableCollection<string> RecentSearches { get; } = new ObservableCollection<string>();
        public ObservableCollection<ProductDisplay> BuyItAgainItems { get; } = new ObservableCollection<ProductDisplay>();
        [ObservableProperty]
        private string _searchText = string.Empty;
        [ObservableProperty]
        string _searchTabText = string.Empty;
        [ObservableProperty]
        private SearchStates _searchState = SearchStates.RecentSearches;
        /// <summary>
        /// Filled once during initialization. While it is empty, UpdateProductPricingProperties
        /// leaves every display's price flags untouched.
        /// </summary>
        private readonly List<PriceType> _priceTypes = new List<PriceType>();
        #region Constructor

        public ProductSearchViewModel(INavigationService navigationService, IConfigurationService configurationService,
            IDynatraceService dynatraceService, ILocalizationService localizationService, ISharedService sharedService,
            IShoppingListService shoppingListService, ISettingsService settingsService, IDeviceService deviceService,
             ITimerService timerService)
            : base(navigationService, configurationService, dynatraceService, settingsService, shoppingListService, localizationService, timerService, deviceService)
        {

            _sharedService = sharedService;

            // The async void call is not awaited, so the constructor returns before any data has
            // loaded. Failures are caught and tracked inside InitializeData.
            InitializeData();
        }

        #endregion

        private async void InitializeData()
        {
            // Searches use the same PageInitialization key, so one loading indicator covers both.
            StartIsLoading((int)LoadDataObjects.PageInitialization);
            try
            {
                SetRecentSearches();
                SearchTabText = _localizationService.GetString("RecentSearches");

                // The shopping list and the price types load first because the buy-again mapping
                // reads SelectedShoppingListDisplay and _priceTypes.
                await LoadShoppingList();

                // Clearing first keeps a repeated call from doubling the list. A null reply from
                // the service leaves the list empty.
                _priceTypes.Clear();
                List<PriceType> priceTypes = await _shoppingListService.GetPriceTypes();
                if (priceTypes != null)
                    _priceTypes.AddRange(priceTypes);

                await GetRecommendedProductAsync();
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
            finally
            {
                StopIsLoading((int)LoadDataObjects.PageInitialization);
            }
        }
        /// <summary>
        /// Reruns whatever produced the current results: the filter when one is set, otherwise the
        /// text search.
        /// </summary>
        protected override async void UpdateInternal()
        {
            base.UpdateInternal();

            // FilterSearchProductsAsync acts only when Filter.IsChanged, so an unchanged filter
            // leaves the results as they are.
            if (Filter != null)
                await FilterSearchProductsAsync();
            else
                await SearchProductsAsync(SearchText);
        }
        protected override void ProductSelected(Product product)
        {
            base.ProductSelected(product);
            // Detail analytics are sent only when the search was opened from the "Tab_List" tab.
            if (CurrentTab == "Tab_List")
                FirebaseExtensions.SendListProductDetailSearchAnalytics(this, product.PrimaryUPC);
        }

        [RelayCommand]
        public async Task SearchAsync()
        {
            await SearchProductsAsync(SearchText);
        }
        [RelayCommand]
        public async Task ProductSearchAsync(string searchProduct)
        {
            await SearchProductsAsync(searchProduct);
        }
        [RelayCommand]
        public async Task RecentSearchAsync(string selectedRecentSearch)
        {
            if (!string.IsNullOrEmpty(selectedRecentSearch))
            {
                // SearchText is set before searching because StoreSearchText and
                // InsertGenericItemIntoResults read SearchText, not the argument.
                SearchText = selectedRecentSearch;
                await SearchProductsAsync(selectedRecentSearch);
            }
        }

        [RelayCommand]
        private async Task NavigateToScannerAsync()
        {
            // Without camera permission nothing happens and no message is shown here.
            if (await _deviceService.HasCameraPermission())
            {
                BarcodeScannerParameters? parameters = new BarcodeScannerParameters(NavigationKeys.Search.SearchPage);
                await NavigateTo(NavigationKeys.Search.BarcodeScanner, parameters);
            }
        }

        [RelayCommand]
        private async Task NavigateToFilterAsync()
        {

            // Categories exist only after suggestions have been processed at least once.
            if (_categories == null)
            {
                return;
            }

            // An existing filter is reused so earlier selections survive a return to the filter
            // page.
            Filter ??= new SearchFilter(_categories);

            await NavigateTo(NavigationKeys.Search.SearchFilterPage, Filter);
        }

        [RelayCommand]
        internal void ClearEntry()
        {
            SearchText = string.Empty;
            SearchState = SearchStates.RecentSearches;
        }
        private void SetRecentSearches()
        {
            RecentSearches.Clear();
            RecentSearches.AddRange(ApplicationSettings.RecentSearches);
        }

        public async Task GetSearchSuggestionsAsync(string searchProduct)
        {

            // Clearing before the await removes stale suggestions while the request runs.
            // ProcessSearchSuggestionResults clears again for callers that reach it another way.
            SearchSuggestions.Clear();

            PagedProductSearchResult searchResults = await _shoppingListService.ProductSearchAsync(searchProduct,
                page: 1,
                pageSize: PAGE_SIZE);

            ProcessSearchSuggestionResults(searchResults);
        }

        private void ProcessSearchSuggestionResults(PagedProductSearchResult? searchResults)
        {
            SearchSuggestions.Clear();

            // A null or empty result adds no groups, so the state below becomes
            // ProductSearchResults.
            if (searchResults?.Result?.Count > 0)
            {
                // The category group is added first, so it appears above the product group.
                ProcessTopSuggestionCategories(searchResults);

                // Keeps one result per ProductWDCode and prefers the customer's store, because
                // OrderBy ranks that store 0 and others 1 and is stable. Example: code 5 at store
                // 7, then code 5 at store 3, with customer store 3, keeps the store 3 entry.
                List<ProductResult>? searchResultFromCurrentStore = searchResults.Result?
                    .GroupBy(p => p.ProductWDCode)
                    .Select(g => g.OrderBy(p => p.StoreId == Convert.ToInt64(_sharedService.CustomerStoreId) ? 0 : 1).First()).ToList();

                var suggestions = new GroupedProductCollection(_localizationService.GetString("SearchProduct", "Product"));

                if (searchResultFromCurrentStore != null)
                    suggestions.AddRange(searchResultFromCurrentStore);

                SearchSuggestions.Add(suggestions);
            }


            // Suggestions are shown whenever any group was added, even if the category group is
            // empty.
            SearchState = SearchSuggestions.Count > 0 ? SearchStates.SearchSuggestions : SearchStates.ProductSearchResults;
        }
        /// <summary>
        /// Results with a blank CatDesc are ignored. The rest are counted per category and the
        /// topCount largest are kept. Example: Dairy 4, Bakery 2, Produce 2, Snacks 1 gives Dairy,
        /// Bakery, Produce, with ties kept in first-seen order. Each kept category becomes a
        /// placeholder ProductResult carrying the name in TagLine1 and ItemType "Category".
        /// </summary>
        private void ProcessTopSuggestionCategories(PagedProductSearchResult searchResults, int topCount = 3)
        {
            if (searchResults.Result == null)
                return;

            var suggestions = new GroupedProductCollection(_localizationService.GetString("SearchCategory", "Category"));

            List<ProductResult> topCategories = searchResults.Result.Where(r => !string.IsNullOrWhiteSpace(r.CatDesc))
                .GroupBy(r => r.CatDesc)
                .OrderByDescending(g => g.Count())
                .Take(topCount)
                .Select(g =>
                {
                    ProductResult newRes = new ProductResult();
                    newRes.TagLine1 = g.Key;
                    newRes.ItemType = "Category";
                    return newRes;
                }).ToList();

            suggestions.AddRange(topCategories);

            SearchSuggestions.Add(suggestions);

            // This snapshot is what NavigateToFilterAsync hands to a new SearchFilter.
            _categories = suggestions.ToList();
        }

        private async Task SearchProductsAsync(string searchProduct)
        {
            // Whitespace-only text returns before the loading indicator starts.
            if (string.IsNullOrEmpty(searchProduct.Trim()))
                return;

            StartIsLoading((int)LoadDataObjects.PageInitialization);

            // Clearing the filter makes UpdateInternal rerun this text search later.
            Filter = null;

            PagedProductSearchResult products = await _shoppingListService.ProductSearchAsync(searchProduct,
                page: 1,
                pageSize: PAGE_SIZE);

            // With no result, Products keep their previous content, but the state still switches
            // to ProductSearchResults.
            if (products?.Result != null)
            {
                List<ProductResult>? productResult = GetUniqueProducts(products);

                SetDisplayProductsAsync(productResult!);
            }

            SearchState = SearchStates.ProductSearchResults;

            StoreSearchText();

            StopIsLoading((int)LoadDataObjects.PageInitialization);
            FirebaseExtensions.SendListSearchAnalytics(this, searchProduct);
        }
        internal async Task FilterSearchProductsAsync()
        {
            if (Filter != null && Filter.IsChanged)
            {
                StartIsLoading((int)LoadDataObjects.PageInitialization);
                // Category names are lowercased. When none are selected, the lowercased SearchText
                // is sent instead, so the list is never empty.
                List<string> selectedCategoryNames = Filter.FilterCategoriesSearchResult.Where(c => c.IsSelected).Select(x => x.Name.ToLower()).ToList();

                if (selectedCategoryNames.Count == 0)
                    selectedCategoryNames = new List<string>() { SearchText.ToLower() };

                // Products are cleared before the request, so old results disappear even if the
                // reply has no result.
                Products.Clear();
                PagedProductSearchResult products = await _shoppingListService.ProductSearchListAsync(selectedCategoryNames, 1, PAGE_SIZE);

                if (products?.Result != null)
                {
                    List<ProductResult>? productResult = GetUniqueProducts(products);

                    SetDisplayProductsAsync(productResult!);
                }

                StopIsLoading((int)LoadDataObjects.PageInitialization);
                // Joins the terms with ", ", so ["dairy", "bakery"] is sent as "dairy, bakery".
                // Aggregate is safe here because the list has at least one entry.
                FirebaseExtensions.SendListSearchAnalytics(this, selectedCategoryNames.Aggregate((searchTerm, next) => searchTerm + ", " + next));
            }
        }
        /// <summary>
        /// Applies the same one-per-ProductWDCode rule as the suggestions, preferring entries whose
        /// StoreID equals CustomerStoreId. It returns null only when the result list is null.
        /// </summary>
        private List<ProductResult>? GetUniqueProducts(PagedProductSearchResult products)
        {
            if (products?.Result == null)
                return null;

            var productResult = products.Result.GroupBy(p => p.ProductWDCode)
                        .Select(g => g.OrderBy(p => p.StoreID == _sharedService.CustomerStoreId ? 0 : 1).First()).ToList();

            return productResult;
        }
        /// <summary>
        /// The count text includes the generic item. Example: three unique results produce four
        /// displays, and the count is formatted with "4".
        /// </summary>
        private void SetDisplayProductsAsync(List<ProductResult> products)
        {
            List<ProductDisplay>? displayedProducts = MapProductResultToProductDisplayForSelectedShoppingList(products);

            InsertGenericItemIntoResults(ref displayedProducts);
            Products.Clear();
            Products.AddRange(displayedProducts);
            HasBuyItAgainResults = false; // the results take the place of "buy it again"
            TotalProductsCount = String.Format(_localizationService.GetString("NumberOfResultsText"), Products.Count.ToString());
            SetProductDisplaysSettings();
        }

        private void SetProductDisplaysSettings()
        {
            // The tab reads "AllProducts" whenever Products holds anything, which includes the
            // generic item.
            SearchTabText = _localizationService.GetString(Products.Count > 0 ? "AllProducts" : "RecentSearches");
        }

        /// <summary>
        /// Puts SearchText at the front of the stored recent searches, skipping exact,
        /// case-sensitive duplicates. Example: ["milk", "eggs"] plus "bread" gives ["bread",
        /// "milk", "eggs"], while "milk" again changes nothing. RecentSearches is then reloaded
        /// from settings.
        /// </summary>
        private void StoreSearchText()
        {
            if (string.IsNullOrWhiteSpace(SearchText.Trim()))
                return;

            var recentSearch = ApplicationSettings.RecentSearches;
            if (recentSearch.Contains(SearchText))
                return;

            var items = new List<string>(recentSearch);
            items.Insert(0, SearchText);

            ApplicationSettings.RecentSearches = items.ToArray();

            SetRecentSearches();
        }
        public async Task GetRecommendedProductAsync()
        {
            // Cleared first so a repeated call replaces the recommendations instead of appending
            // to them.
            BuyItAgainItems.Clear();
            //Recommend Product
            List<DrariNo.Models.Lists.ProductResult> recommendedProductList = await _shoppingListService.GetMyUsualsAsync();
            // May be null when no list is selected. It is passed unchanged to the mapping helper
            // along with the current favorites and _priceTypes.
            ShoppingList selectedShoppingList = SelectedShoppingListDisplay?.ShoppingList;
            var favorites = await _shoppingListService.GetFavorites();
            List<ProductDisplay> buyItAgainItems = DrariNo.ViewModels.Helpers.ProductResultToProductsHelper.MapToProducts(recommendedProductList, _priceTypes, favorites, selectedShoppingList, false, _localizationService);
            BuyItAgainItems.AddRange(buyItAgainItems);

            HasBuyItAgainResults = BuyItAgainItems.Count > 0;
            TotalBuyItAgainCount = BuyItAgainItems.Count;
        }

        internal List<ProductDisplay> MapProductResultToProductDisplayForSelectedShoppingList(List<ProductResult>? productResults)
        {
            var selectedList = SelectedShoppingListDisplay?.ShoppingList;

            // The customer's coupon flag is read once for the whole batch, not once per product.
            bool showCouponFlagForAlcohol = SetCouponFlag();

            var productDisplays = new List<ProductDisplay>();

            // A null or empty input yields an empty list, not null.
            if (!(productResults?.Count > 0))
                return productDisplays;

            foreach (var result in productResults)
            {
                // A product already on the selected list is shown from the list's own Product so
                // its state carries over and it is flagged as added. Without a selected list every
                // result is built from the search result.
                var matchingTypeProduct = selectedList?.Products?.FirstOrDefault(x => x.ProductWDCode == result.ProductWDCode);

                ProductDisplay model;

                if (matchingTypeProduct == null)
                {
                    matchingTypeProduct = new Product(result);

                    model = new ProductDisplay(matchingTypeProduct, _localizationService);
                }
                else
                {
                    model = new ProductDisplay(matchingTypeProduct, _localizationService)
                    {
                        IsAddedInCurrentShoppingList = true
                    };
                }

                // Pricing flags follow the product's own PriceType id.
                UpdateProductPricingProperties(model.Product.PriceType, model, showCouponFlagForAlcohol);

                productDisplays.Add(model);
            }

            return productDisplays;
        }
        /// <summary>
        /// Returns false without a customer. A birth year of 1901 returns true regardless of
        /// opt-in. Otherwise the alcohol promo opt-in status decides, with null counted as false.
        /// </summary>
        internal static bool SetCouponFlag()
        {
            var customerInfo = ApplicationSettings.CustomerInfo;

            if (customerInfo?.Customer == null)
                return false;

            var birthDate = customerInfo?.Customer?.BirthDate;

            if (birthDate != null && birthDate.Value.Year.ToString() == "1901")
            {
                return true;
            }
            else
            {
                var alcoholPromoOptInStatus = customerInfo?.Customer?.AlcoholPromoOptInStatus;
                return alcoholPromoOptInStatus != null ? alcoholPromoOptInStatus.Value : false;
            }
        }

        internal void UpdateProductPricingProperties(int pricingType, ProductDisplay productDisplay, bool showCouponFlagForAlcohol)
        {
            if (_priceTypes.Count <= 0)
                return;

            // An unknown price type id falls back to RegularPricing. If neither is found, price
            // and full price are shown and offer text is hidden.
            var priceType = _priceTypes.FirstOrDefault(x => x.Id == pricingType);

            priceType ??= _priceTypes.FirstOrDefault(x => x.Id == (int)PricingTypes.RegularPricing);

            if (priceType != null)
            {
                SetProductDisplayValue(productDisplay, showCouponFlagForAlcohol, priceType);
            }
            else if (productDisplay != null)
            {
                productDisplay.IsPriceVisible = true;
                productDisplay.IsFullPriceVisible = true;
                productDisplay.IsOfferTextVisible = false;
            }
        }

        /// <summary>
        /// Copies the banner and visibility flags from the price type. The complete price shows
        /// only when both sales price and full price are on.
        /// </summary>
        internal static void SetProductDisplayValue(ProductDisplay productDisplay, bool showCouponFlagForAlcohol, PriceType? priceType)
        {
            if (productDisplay == null)
                return;


            if (priceType != null)
            {
                productDisplay.IsDealAvailable = priceType.Banner;
                productDisplay.IsPriceVisible = !priceType.HidePrice;
                productDisplay.IsSalePriceVisible = priceType.SalesPrice;
                productDisplay.IsFullPriceVisible = priceType.FullPrice;
                productDisplay.IsCompletePriceVisible = priceType != null && priceType.SalesPrice && priceType.FullPrice;
            }

            // Coupons never show for the Alcohol category when the customer flag is off.
            // Otherwise they follow HasCoupons, with null treated as false.
            if (!showCouponFlagForAlcohol && productDisplay.Category.Equals("alcohol", StringComparison.CurrentCultureIgnoreCase))
                productDisplay.IsCouponAvailable = false;
            else
                productDisplay.IsCouponAvailable = productDisplay.Product.HasCoupons.GetValueOrDefault();

            // Without copy text, IsOfferTextVisible and OfferText keep whatever values they
            // already had.
            if (string.IsNullOrWhiteSpace(priceType?.Copy))
                return;

            productDisplay.IsOfferTextVisible = true;
            productDisplay.OfferText = priceType.Copy;
        }

        /// <summary>
        /// An ad-hoc product on the selected list whose TagLine1 equals SearchText is reused and
        /// shown as already added. Otherwise a new generic item is offered.
        /// </summary>
        private void InsertGenericItemIntoResults(ref List<ProductDisplay>? productDisplays)
        {
            var list = SelectedShoppingListDisplay?.ShoppingList;
            var existingGenericProduct = list?.AdhocProducts?.FirstOrDefault(item => item.TagLine1 == SearchText);

            if (existingGenericProduct != null)
            {
                this.AddProductToResults(existingGenericProduct.ProductId, ref productDisplays, true);
            }
            else
            {
                this.AddProductToResults(null, ref productDisplays, false);
            }
        }

        /// <summary>
        /// An existing item keeps its ProductId and leaves CatDesc and CreatedBy null with
        /// CreatedDate at MinValue. A new item gets a fresh GUID, the "GenericItems" category,
        /// JALVIRIOMemberId and the current time.
        /// </summary>
        private void AddProductToResults(string? productId, ref List<ProductDisplay> productDisplays, bool isExisting)
        {
            var product = new Product()
            {
                ProductId = isExisting ? productId : Guid.NewGuid().ToString(),
                Quantity = 1,
                FrontImage = GENERIC_IMAGE,
                CatDesc = isExisting ? null : _localizationService.GetString("GenericItems"),
                ProductWDCode = 0,
                IsAdhoc = true,
                CreatedBy = isExisting ? null : _settingsService.JALVIRIOMemberId,
                CreatedDate = isExisting ? DateTime.MinValue : DateTime.Now,
                FrontThumbImage = GENERIC_IMAGE_THUMB
            };            

            // Inserted at index 0, so the generic item always leads the results, with price and
            // offer text hidden.
            productDisplays.Insert(0, new ProductDisplay(product, _localizationService)
            {
                ProductName = SearchText,
                IsFullPriceVisible = false,
                IsPriceVisible = false,
                IsAdhoc = true,
                IsOfferTextVisible = false,
                IsAddedInCurrentShoppingList = isExisting
            });
        }
    }
}
