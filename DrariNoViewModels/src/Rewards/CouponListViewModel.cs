/*
 * Loads coupon offers from the coupon service, groups them into category chips, and exposes the
 * filtered, sorted list, an available-coupon count and a featured offer for binding. All fetched
 * coupons are held in _allCoupons. Each category change, sort change or refresh rebuilds
 * CouponsByCategory from that list: first filter by the selected category, then sort, then update
 * the count. The sort page shares a CouponSortParameters object that UpdateInternal reads when the
 * view is shown again. Subclasses hook in through OnLoadComplete and CouponLoaded.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Coupons;
using DrariNo.ViewModels.Coupons.Support;
using DrariNo.ViewModels.Messages;
using DrariNo.ViewModels.Rewards.Support;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace DrariNo.ViewModels.Rewards
{
    public abstract partial class CouponListViewModel : ListViewModelBase
    {
        protected readonly ILocalizationService _localizationService;
        protected readonly ICouponService _couponService;
        protected readonly IBannerService _bannerService;


        private Category _selectedCategory;
        private SortTypes _selectedSortType = SortTypes.Relevance;

        /// <summary>
        /// Localized labels are read once in the constructor, so a culture change does not update
        /// them on this instance.
        /// </summary>
        private readonly string _allCouponsFilter;
        private readonly string _pickedForYouFilter;
        private readonly string _couponsAvailableOne;
        private readonly string _couponsAvailableMultiple;

        [ObservableProperty]
        private string availableCoupons;

        /// <summary>
        /// Every coupon from the last successful fetch. CouponsByCategory and the Picked for you
        /// list are always derived from it and never edited directly.
        /// </summary>
        protected readonly List<OfferItem> _allCoupons = new List<OfferItem>();
        internal CouponSortParameters _sortParameters;
        /// <summary>
        /// When this is set and has a CouponId, GetSortedCoupons moves the matching coupon to the
        /// top of every sorted list.
        /// </summary>
        protected AllCouponsParameters _promoCouponParameters;

        /// <summary>
        /// The toolkit generates the CouponsByCategory property. Assigning a new list raises change
        /// notification; changing the list in place would not.
        /// </summary>
        [ObservableProperty]
        private List<OfferItem> _couponsByCategory = new List<OfferItem>();

        public ObservableCollection<Category> AllCategories { get; } = new ObservableCollection<Category>();

        public ObservableCollection<OfferItem> FeaturedOffersCoupons { get; } = new ObservableCollection<OfferItem>();

        public CouponListViewModel(INavigationService navigationService, IConfigurationService configurationService, 
            IDynatraceService dynatraceService,
            ICouponService couponService,
            ILocalizationService localizationService, IBannerService bannerService) : base(navigationService, configurationService, dynatraceService)
        {
            _localizationService = localizationService;
            _couponService = couponService;
            _bannerService = bannerService;

            _allCouponsFilter = _localizationService.GetString("CouponFilterAllCoupons", "All Coupons");
            _pickedForYouFilter = _localizationService.GetString("PickedForYou", "Picked for you");
            _couponsAvailableOne = _localizationService.GetString("CouponsAvailableOne", "1 available coupon");
            _couponsAvailableMultiple = _localizationService.GetString("CouponsAvailableMultiple", "{0} available coupons");
            // The returned task is not awaited, so the constructor returns before the coupons
            // arrive.
            LoadData();

            // The check keeps the handler from being registered twice for this instance.
            // StrongReferenceMessenger holds the recipient strongly.
            if (!StrongReferenceMessenger
                .Default.IsRegistered<NavigateWalletPromoActionMessage>(this))
            {
                StrongReferenceMessenger
                    .Default.Register<NavigateWalletPromoActionMessage>(this, (r, m) =>
                    {
                        // Only the exact literal value triggers the switch; any other message
                        // value is ignored.
                        if (!string.IsNullOrEmpty(m.Value) && m.Value == "All coupons")
                            SetAllCouponsCategory(m.Value);
                    });
            }
        }

        private void SetAllCouponsCategory(string allCouponsCategory)
        {
            // A new Category flagged as All is built here, so SetCouponsByCategory shows every
            // coupon whatever its title. The loop only changes which existing chip appears
            // selected, by exact title match.
            if (!string.IsNullOrEmpty(allCouponsCategory))
            {
                Category selectedAllCategory = new Category(allCouponsCategory, true);
                _selectedCategory = selectedAllCategory;

                foreach (var category in AllCategories)
                {
                    // Find the selected category and mark it as selected
                    if (category.Title == allCouponsCategory)
                        category.IsSelected = true;
                    else category.IsSelected = false;
                }
                // Get coupons based on the updated selected category
                SetCouponsByCategory();
            }
        }

        protected override void UpdateInternal()
        {
            base.UpdateInternal();

            // _sortParameters is non-null only after ShowSortAsync, so this applies the sort
            // chosen on the sort page once and then clears it. The current category is re-sorted
            // here and its count refreshed.
            if (_sortParameters != null)
            {
                _selectedSortType = _sortParameters.SortType;
                _sortParameters = null;
                SetCouponsByCategory();
            }
        }

        /// <summary>
        /// The order of steps matters. GetAllCouponsAsync fills _allCoupons and sets
        /// _selectedCategory before SetCouponsByCategory filters. OnLoadComplete runs while the
        /// loading state is still on.
        /// </summary>
        protected async Task LoadData()
        {
            StartIsLoading();
            await GetAllCouponsAsync();
            SetCouponsByCategory();
            GetFeaturedOffersCoupon();

            OnLoadComplete();
            StopIsLoading();
        }

        [RelayCommand]
        private void GetCouponsByCategory(Category selectedCategory)
        {
            // Because _selectedCategory is replaced before filtering, SetCouponsByCategory uses
            // the tapped chip. The loop leaves exactly that one chip selected.
            _selectedCategory = selectedCategory;

            foreach (var category in AllCategories)
                category.IsSelected = category == selectedCategory;
            FirebaseExtensions.SendRewardsTabCouponCategoryAnalytics(this);
            SetCouponsByCategory();
        }

        [RelayCommand]
        private async Task Refresh()
        {
            IsRefreshing = true;
            try
            {
                var result = await _couponService.GetAllCoupons();
                var allCoupons = result?.Select(coupon => new OfferItem(coupon)).ToList();
                // The list is cleared before the null check, so a null result empties _allCoupons but
                // leaves the shown list and categories as they were. Categories and featured offers
                // are not rebuilt on refresh, and a service exception here is tracked.
                _allCoupons.Clear();
                if (allCoupons != null)
                {
                    _allCoupons.AddRange(allCoupons);
                    SetCouponsByCategory();
                }
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        /// <summary>
        /// The same parameters object is handed to the sort page. UpdateInternal later reads its
        /// SortType and clears it.
        /// </summary>
        [RelayCommand]
        private async Task ShowSortAsync()
        {
            _sortParameters = new CouponSortParameters(_selectedSortType);
            await NavigateTo(NavigationKeys.Rewards.SortBy, _sortParameters);
            // Analytics are sent only after navigation completes, and only when the Rewards tab is
            // current.
            if (CurrentTab == "Tab_Rewards")
                FirebaseExtensions.SendRewardsTabFilterAnalytics(this);
        }

        [RelayCommand]
        protected async Task LoadCoupon(OfferItem coupon)
        {
            // The toast text and the analytics event both depend on the result. CouponLoaded runs
            // afterwards for subclasses whether or not loading succeeded.
            var isLoadSuccessful = await this.LoadCouponAsync(coupon);
            var toastMessage = isLoadSuccessful ? _localizationService.GetString("CouponAddedToWallet") : _localizationService.GetString("CouponActivateFailedMessage");

            if (coupon.Offer.IsFeaturedOffer)
            {
                FirebaseExtensions.SendRewardsTabFeaturedOfferAnalytics(this);
            }
            else
            {
                FirebaseExtensions.SendListCouponClipAnalytics(this, coupon.Offer.CouponID);
            }

            ShowToast(isLoadSuccessful ? ToastTypes.Success : ToastTypes.Error, toastMessage);
            CouponLoaded();
        }

        [RelayCommand]
        private async Task CouponsDetailsCommandAsync(OfferItem coupon)
        {
            await NavigateTo(NavigationKeys.Coupons.CouponDetail, coupon);
        }

        /// <summary>
        /// Exceptions are tracked and swallowed, so LoadData always goes on to filter and show
        /// featured offers. The list it works from may be empty or unchanged.
        /// </summary>
        private async Task GetAllCouponsAsync()
        {
            try
            {
                FirebaseExtensions.SendRewardsTabLoadCouponsAnalytics(this);
                var result = await _couponService.GetAllCoupons();
                var allCoupons = result?.Select(coupon => new OfferItem(coupon)).ToList();
                _allCoupons.Clear();
                if (allCoupons != null)
                {
                    _allCoupons.AddRange(allCoupons);
                    // This sorts before any category exists. SetCouponsByCategory in LoadData then
                    // re-sorts for the selected category.
                    GetSortedCoupons(_selectedSortType, allCoupons);
                }

                SetAvailableCouponCount();

                // Categories are rebuilt only when coupons exist. An empty result leaves the
                // earlier chips and _selectedCategory in place.
                if (_allCoupons.Count > 0)
                {
                    GetAllCategories(_allCoupons);
                }
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
        }

        private void SetCouponsByCategory()
        {
            try
            {
                // A null category or the All category shows every coupon. Picked for you is
                // matched by its localized title. Other categories match JalvirioDigitalGroup by
                // case-insensitive current-culture comparison.
                IEnumerable<OfferItem> couponsByCategory = _selectedCategory is not null && !_selectedCategory.IsAll
                    ? _selectedCategory.Title == _pickedForYouFilter
                        ? GetPickedForYouCoupons(_allCoupons)
                        : _allCoupons.Where(c => string.Equals(c.Offer.JalvirioDigitalGroup, _selectedCategory?.Title, StringComparison.CurrentCultureIgnoreCase)).ToList()
                    : _allCoupons.ToList();



                // ToList copies the filtered sequence, so the sorting never reorders _allCoupons.
                GetSortedCoupons(_selectedSortType, couponsByCategory.ToList());

                // Called after the sort because the count reads CouponsByCategory, which
                // GetSortedCoupons has just replaced.
                SetAvailableCouponCount();
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
        }

        /// <summary>
        /// A coupon counts as picked only if both CatalogueGuid and RecommendationGuid are
        /// non-empty. A coupon with only one of them is left out.
        /// </summary>
        private static List<OfferItem> GetPickedForYouCoupons(List<OfferItem> allCoupons)
        {
            return allCoupons.Where(o => !string.IsNullOrEmpty(o.Offer.CatalogueGuid) && !string.IsNullOrEmpty(o.Offer.RecommendationGuid)).ToList();
        }

        /// <summary>
        /// Every branch except Relevance orders first by ForceRanked, then by IsForYou, both
        /// descending, before applying its own key. The default branch matches Newest.
        /// </summary>
        private void GetSortedCoupons(SortTypes sortBy, List<OfferItem> _couponsByCategory)
        {
            var sortedCoupons = sortBy switch
            {
                SortTypes.Relevance => GetCouponsByRelevance(_couponsByCategory),

                SortTypes.Newest => _couponsByCategory
                    .OrderByDescending(x => x.Offer.ForceRanked)
                    .ThenByDescending(x => x.Offer.IsForYou)
                    .ThenByDescending(x => x.Offer.CouponBeginDate)
                    .ToList(),

                SortTypes.ExpiringSoon => _couponsByCategory
                    .OrderByDescending(x => x.Offer.ForceRanked)
                    .ThenByDescending(x => x.Offer.IsForYou)
                    .ThenBy(x => x.Offer.CouponEndDate)
                    .ToList(),

                SortTypes.Value => ToSortBasedOnValue(_couponsByCategory)
                    .OrderByDescending(x => x.Offer.ForceRanked)
                    .ThenByDescending(x => x.Offer.IsForYou)
                    .ThenByDescending(x => x.ValueSort)
                    .ToList(),

                SortTypes.AlphabeticalAscending => _couponsByCategory
                    .OrderByDescending(x => x.Offer.ForceRanked)
                    .ThenByDescending(x => x.Offer.IsForYou)
                    .ThenBy(x => x.Offer.DigitalSavingsValue)
                    .ToList(),

                SortTypes.AlphabeticalDescending => _couponsByCategory
                    .OrderByDescending(x => x.Offer.ForceRanked)
                    .ThenByDescending(x => x.Offer.IsForYou)
                    .ThenByDescending(x => x.Offer.DigitalSavingsValue)
                    .ToList(),

                _ => _couponsByCategory
                    .OrderByDescending(x => x.Offer.ForceRanked)
                    .ThenByDescending(x => x.Offer.IsForYou)
                    .ThenByDescending(x => x.Offer.CouponBeginDate)
                    .ToList(),
            };

            // Promo example: with a sorted order of A, B, C and CouponId matching C, the list
            // becomes C, A, B. If no coupon matches, the order is unchanged.
            if (sortedCoupons != null)
            {
                if (_promoCouponParameters != null && !string.IsNullOrEmpty(_promoCouponParameters.CouponId))
                {
                    OfferItem featuredCoupon = sortedCoupons.FirstOrDefault(item => item.Offer.CouponID == _promoCouponParameters.CouponId);

                    if(featuredCoupon is not null)
                    {
                        sortedCoupons.Remove(featuredCoupon);
                        sortedCoupons.Insert(0, featuredCoupon);
                    }
                }

                CouponsByCategory = sortedCoupons;
            }
            else
                CouponsByCategory = new List<OfferItem>();
        }

        /// <summary>
        /// Categories are the distinct non-empty JalvirioDigitalGroup values, sorted, with the All
        /// filter first and Picked for you inserted second. For example, the groups Snacks, Dairy,
        /// Dairy and an empty one give All Coupons, Picked for you, Dairy, Snacks.
        /// </summary>
        private void GetAllCategories(List<OfferItem> offersItems)
        {
            try
            {
                var values = offersItems.Select(c => c.Offer.JalvirioDigitalGroup)
                     .Where(item => !string.IsNullOrEmpty(item))
                     .ToList();

                values = values.Distinct().OrderBy(item => item).Prepend(_allCouponsFilter).ToList();

                var categoryList = values
                    .Select(item => new Category(item, item == _allCouponsFilter))
                    .ToList();

                // Index 1 always exists here because the All entry was prepended, so Insert does
                // not throw.
                categoryList.Insert(1, new Category(_pickedForYouFilter, false));

                // Whichever chip the Category constructor marks selected wins. Otherwise the first
                // chip, All, is selected. Each reload therefore resets the user's category choice.
                Category selectedCategory = categoryList.FirstOrDefault(c => c.IsSelected);

                if (selectedCategory is null)
                {
                    selectedCategory = categoryList.FirstOrDefault();

                    if (selectedCategory is not null)
                        selectedCategory.IsSelected = true;
                }

                _selectedCategory = selectedCategory;

                AllCategories.Clear();
                AllCategories.AddRange(categoryList);
                // This must run after AllCategories is filled, because it looks up the Picked for
                // you chip by title in that collection.
                AddPickedForYouCoupons();
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
        }

        /// <summary>
        /// The picked list is stored on the chip itself. The analytics event is sent every time
        /// categories are rebuilt, even if the chip is missing.
        /// </summary>
        private void AddPickedForYouCoupons()
        {
            var pickedForYou = GetPickedForYouCoupons(_allCoupons);
            var pickForYouCategory = AllCategories.FirstOrDefault(c => c.Title == _pickedForYouFilter);
            if (pickForYouCategory is not null)
            {
                pickForYouCategory.Coupons = pickedForYou;
            }
            FirebaseExtensions.SendAnalytics(this, FirebaseEvents.PFY_SeeAll);
        }

        private static List<OfferItem> GetCouponsByRelevance(List<OfferItem> allCoupons)
        {
            try
            {
                // Only coupons with both GUIDs and a weight are ranked by weight, lowest first
                // after ForceRanked. For example, weights "2" and "1" give the "1" coupon first. A
                // weight that is not an integer string makes Convert.ToInt32 throw, which ends in
                // the empty list below.
                var offerList = allCoupons
                    .Where(o => !string.IsNullOrEmpty(o.Offer.CatalogueGuid) && !string.IsNullOrEmpty(o.Offer.RecommendationGuid) && !string.IsNullOrEmpty(o.Offer.CouponWeight))
                    .OrderByDescending(o => o.Offer.ForceRanked)
                    .ThenBy(o => Convert.ToInt32(o.Offer.CouponWeight))
                    .ToList();

                // The weighted coupons lead in their weight order; the rest follow, sorted by
                // ForceRanked, IsForYou and end date.
                var recentList =
                    offerList.Concat(allCoupons.Except(offerList)
                    .OrderByDescending(o => o.Offer.ForceRanked)
                    .ThenByDescending(o => o.Offer.IsForYou) 
                    .ThenBy(e => e.Offer.CouponEndDate))
                    .ToList();

                return recentList;
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
            return new List<OfferItem>();
        }

        /// <summary>
        /// ValueSort is written on the shared OfferItem objects, so _allCoupons items carry the
        /// value too. The same list instance is returned.
        /// </summary>
        private static List<OfferItem> ToSortBasedOnValue(List<OfferItem> offer)
        {
            offer.ForEach(c => c.ValueSort = GetDiscount(c.Offer));
            return offer;
        }

        private static double GetDiscount(Coupon item)
        {
            if ((item.DiscountProductFree ?? "0") != "0")
                return Convert.ToDouble(item.DiscountProductFree);
            else if ((item.DiscountBasketAmount ?? "0") != "0")
                return Convert.ToDouble(item.DiscountBasketAmount);
            else if ((item.DiscountProductAmount ?? "0") != "0")
                return Convert.ToDouble(item.DiscountProductAmount);
            else if ((item.DiscountProductFixedAmount ?? "0") != "0")
                return Convert.ToDouble(item.DiscountProductFixedAmount);
            else
                return 0;
        }

        private void SetAvailableCouponCount()
        {
            // Only coupons not yet loaded are counted, from the filtered list. For example, 1
            // gives the singular text, while 0 or 3 fill {0} in the plural text.
            var availableCoupons = CouponsByCategory?.Count(x => !x.IsLoaded) ?? 0;
            AvailableCoupons = availableCoupons == 1
                ? _couponsAvailableOne
                : string.Format(_couponsAvailableMultiple, availableCoupons);
        }

        private void GetFeaturedOffersCoupon()
        {
            // When IsFenreLia is true nothing is changed, including any featured coupon already
            // shown.
            if(!_bannerService.IsFenreLia)
                {
                // The first unloaded coupon tagged featuredoffer is chosen, with the tag compared
                // case-insensitively through ToLower. Null tags are skipped. At most one coupon is
                // shown.
                var featuredOffersCoupons = _allCoupons.FirstOrDefault(c =>
                   !c.IsLoaded &&
                   (c.Offer.PromoTags?.Any(p => p?.ToLower() == "featuredoffer") ?? false));
                FeaturedOffersCoupons.Clear();

                // Add the first offer to the FeaturedOffersCoupons collection
                if (featuredOffersCoupons != null)
                    FeaturedOffersCoupons.Add(featuredOffersCoupons);
            }
        }

        /// <summary>
        /// Runs once per LoadData, after coupons, categories and featured offers are set and before
        /// loading stops.
        /// </summary>
        protected virtual void OnLoadComplete()
        {

        }

        /// <summary>
        /// Runs after every LoadCoupon call, once the toast has been shown, whatever the result.
        /// </summary>
        protected virtual void CouponLoaded()
        {

        }
    }
}
