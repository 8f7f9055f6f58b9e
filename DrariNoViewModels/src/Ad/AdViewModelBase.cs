/*
 * Loads the current weekly ad flyers, fetches their coupons in parallel and derives
 * buy-one-get-one products for derived pages. GetFlipAsync drives the sequence: GetFlyers picks
 * flyers and records their ids in request order, GetAllDeals pairs each fetched result with those
 * ids and flattens the deals, and LoadBogoAsync turns the matching deals into ProductDisplay items
 * in _allBogos. Because pairing relies on _requestedFlyerIds matching the order of the started
 * tasks, GetFlyers must run immediately before GetAllDeals.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Ads;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.ViewModels.Ad
{
    public abstract partial class AdViewModelBase : ProductViewModelBase
    {
        [ObservableProperty]
        private List<WeeklyAdFlyerItem> _allWeeklyAdFlyersData;
        private readonly ISettingsService _settingsService;
        private readonly IShoppingListService _shoppingListService;
        private readonly ILocalizationService _localizationService;
        private readonly IFlippService _flippService;
        /// <summary>
        /// Holds flyer ids in the same order as the tasks GetFlyers returns, so GetAllDeals can
        /// match results to ids by position.
        /// </summary>
        private readonly List<long> _requestedFlyerIds = new List<long>();
        /// <summary>
        /// Maps flyer id to that flyer's coupons keyed by coupon id; cleared at the start of every
        /// GetFlipAsync.
        /// </summary>
        private readonly Dictionary<long, Dictionary<long, WeeklyAdCouponItem>> _allWeeklyAdFlyerItems;
        /// <summary>
        /// Filled by GetFlipAsync for derived classes to display.
        /// </summary>
        protected readonly List<ProductDisplay> _allBogos;

        protected AdViewModelBase(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, ISettingsService settingsService,
                                  IShoppingListService shoppingListService, ILocalizationService localizationService, ITimerService timerService, IDeviceService deviceService, IFlippService flippService) : 
            base(navigationService, configurationService, dynatraceService, settingsService, shoppingListService, localizationService, timerService, deviceService)
        {
            _settingsService = settingsService;
            _shoppingListService = shoppingListService;
            _localizationService = localizationService;
            _flippService = flippService;
            _allWeeklyAdFlyerItems = new Dictionary<long, Dictionary<long, WeeklyAdCouponItem>>();
            _allBogos = new List<ProductDisplay>();
            _allWeeklyAdFlyersData = new List<WeeklyAdFlyerItem>();
        }

        protected async Task GetFlipAsync()
        {
            try
            {
                _allWeeklyAdFlyerItems.Clear();
                // With no WD_Address nothing is fetched, and _allBogos keeps whatever it already
                // held.
                if (!string.IsNullOrEmpty(ApplicationSettings.WD_Address))
                {
                    AllWeeklyAdFlyersData = await _flippService.GetWeeklyAdFlyerListAsync();
                    // Starts at the default value, so the first valid flyer always passes the
                    // ValidFrom comparison in GetFlyers.
                    DateTimeOffset Latest = new DateTimeOffset();

                    List<WeeklyAdCouponItem> alldeals = new List<WeeklyAdCouponItem>();
                    List<Task<List<WeeklyAdCouponItem>>> flyers = GetFlyers(ref Latest);

                    // All coupon requests run concurrently; WhenAll returns results in the order
                    // of the task list, not in completion order.
                    List<WeeklyAdCouponItem>[] _allFlyerItems = await Task.WhenAll(flyers);
                    GetAllDeals(alldeals, _allFlyerItems);

                    _allBogos.Clear();
                    List<ProductDisplay> productDisplays = await LoadBogoAsync(alldeals);
                    _allBogos.AddRange(productDisplays);
                }
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
        }
        /// <summary>
        /// A flyer is requested only if it is still valid, is one of the four weekly types and has
        /// a ValidFrom later than every flyer accepted before it in list order. For example,
        /// ValidFrom days 1, 3, 2 in that order requests the first two and skips the third.
        /// </summary>
        internal List<Task<List<WeeklyAdCouponItem>>> GetFlyers(ref DateTimeOffset Latest)
        {
            List<Task<List<WeeklyAdCouponItem>>> flyers = new List<Task<List<WeeklyAdCouponItem>>>();
            _requestedFlyerIds.Clear();
            foreach (WeeklyAdFlyerItem item in AllWeeklyAdFlyersData)
            {
                if (item != null && item.ValidTo >= DateTimeOffset.Now)
                {
                    if (item.FlyerType == "weeklyad" || item.FlyerType == "weeklycircular" || item.FlyerType == "weekly" || item.FlyerType == "liquorstore")
                    {
                        if (item.ValidFrom > Latest)
                        {
                            Latest = item.ValidFrom;
                            flyers.Add(_flippService.GetWeeklyAdCoupons(item.Id));
                            _requestedFlyerIds.Add(item.Id);
                        }
                    }
                }
            }
            return flyers;
        }
        /// <summary>
        /// Each flyer's coupons are stored by id in _allWeeklyAdFlyerItems and also appended to
        /// alldeals after DealAndCouponHelper.AddDeals has seen them. A null result contributes an
        /// empty dictionary and no deals.
        /// </summary>
        internal void GetAllDeals(List<WeeklyAdCouponItem> alldeals, List<WeeklyAdCouponItem>[] allFlyerItems)
        {
            this.SendRewardsDotwAnalytics();
            int i = 0;
            // Select runs lazily and reads i for each element after the loop body has advanced it,
            // so result k is paired with the k-th flyer id requested in GetFlyers.
            foreach ((List<WeeklyAdCouponItem> flyerItems, long flyerID) in allFlyerItems.Select(flyer => (flyer, _requestedFlyerIds[i])))
            {
                i++;
                Dictionary<long, WeeklyAdCouponItem> weeklyAdItems = GetWeeklyAdItems(flyerItems);
                //store flyer item id as reference
                if (!_allWeeklyAdFlyerItems.TryAdd(flyerID, weeklyAdItems))
                {
                    _allWeeklyAdFlyerItems[flyerID] = weeklyAdItems;
                }
                // The flyer's coupons are copied into a new list, so the list passed to AddDeals
                // is separate from the one stored in the dictionary.
                List<WeeklyAdCouponItem> items = new List<WeeklyAdCouponItem>();
                if (flyerItems != null)
                {
                    items.AddRange(flyerItems);
                }
                DealAndCouponHelper.AddDeals(items);
                alldeals.AddRange(items);
            }
        }
        /// <summary>
        /// Null input yields an empty dictionary.
        /// </summary>
        public static Dictionary<long, WeeklyAdCouponItem> GetWeeklyAdItems(List<WeeklyAdCouponItem>? weeklyAdFlyerItems)
        {
            Dictionary<long, WeeklyAdCouponItem> weeklyAdItem = new Dictionary<long, WeeklyAdCouponItem>();
            if (weeklyAdFlyerItems != null)
            {
                foreach (WeeklyAdCouponItem weeklyAdFlyerItem in weeklyAdFlyerItems)
                {
                    // Add throws on a repeated coupon id; within GetFlipAsync that exception is
                    // caught and tracked, which ends the run before the bogo list is rebuilt.
                    weeklyAdItem.Add(weeklyAdFlyerItem.Id, weeklyAdFlyerItem);
                }
            }

            return weeklyAdItem;
        }
        /// <summary>
        /// Selects deals whose PrePriceText contains the phrase in any letter case, keeps one
        /// ProductDisplay per deal id and marks it as already added when the active shopping list
        /// holds an adhoc product with that DealId. Errors are tracked, and whatever was built so
        /// far is returned.
        /// </summary>
        internal async Task<List<ProductDisplay>> LoadBogoAsync(List<WeeklyAdCouponItem>? weeklyAdCouponItems)
        {
            List<ProductDisplay> productDisplayList = new List<ProductDisplay>();
            try
            {
                ShoppingList? shoppingList = await _shoppingListService.GetActiveShoppingList();

                List<WeeklyAdCouponItem>? bogos = weeklyAdCouponItems?.Where(x => x.PrePriceText != null && x.PrePriceText.ToLower().Contains("buy one get one")).ToList();
                if (bogos?.Count > 0)
                {
                    foreach (var item in bogos)
                    {
                        string dealId = item.Id.ToString();
                        // Skips repeated deal ids, so duplicate deals across flyers produce a
                        // single product.
                        if (!productDisplayList.Any(x => x.DealId == dealId))
                        {
                            Product? found = shoppingList?.AdhocProducts?.FirstOrDefault(x => x.DealId == dealId);
                            // An existing list product is cloned so the display copy does not
                            // change the shopping list's instance; otherwise a new adhoc product
                            // is built from the deal.
                            Product tempProduct = found != null ? found.Clone() : GetAdhocProductFromDeal(item);

                            var productDisplay = new ProductDisplay(tempProduct, _localizationService);
                            if (found != null)
                            {
                                productDisplay.IsAddedInCurrentShoppingList = true;
                            }
                            productDisplayList.Add(productDisplay);
                            found = null;
                            tempProduct = null;
                            productDisplay = null;
                        }
                    }

                }
                shoppingList = null; bogos = null;
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }

            return productDisplayList;
        }
        /// <summary>
        /// Builds a one-unit adhoc product under the generic category with a fresh GUID id, the
        /// deal id as DealId, and a fallback image when the deal has no large image.
        /// </summary>
        internal Product GetAdhocProductFromDeal(WeeklyAdCouponItem deal)
        {
            Product tempProduct = new Product
            {
                ProductId = Guid.NewGuid().ToString(),
                CatDesc = "Generic Items",
                CreatedBy = _settingsService.JALVIRIOMemberId,
                TagLine1 = deal.Title,
                TagLine2 = deal.Name,
                CreatedDate = DateTime.Now,
                ProductWDCode = 0,
                IsAdhoc = true,
                Quantity = 1,
                FrontImage = string.IsNullOrEmpty(deal.LargeImageUrl) ? "product.png" : deal.LargeImageUrl,
                FrontThumbImage = string.IsNullOrEmpty(deal.LargeImageUrl) ? "product.png" : deal.LargeImageUrl,
                DealId = deal.Id.ToString(),
                RetailSize = 1,
                RetailUOM = string.Empty
            };
            return tempProduct;
        }
    }
}
