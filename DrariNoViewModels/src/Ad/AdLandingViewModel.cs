/*
 * Backs the weekly ad landing screen. Construction starts LoadDataAsync, which runs four steps in
 * turn: flyers, then up to three picked-for-you products for the active shopping list, then the
 * flip call, then a three-item bogo preview taken from _allBogos. RefreshAsync runs the same
 * sequence again. Each time the page appears, the customer record is checked to decide whether to
 * show the savings tutorial popup. The commands send Firebase analytics events and navigate; some
 * choose their destination from loaded state such as ShowAds or the clipped-savings count.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Ad;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Ads;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Api.Recommendations;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Helpers;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Api.Customers.Models;

namespace DrariNo.ViewModels.Ad;

public partial class AdLandingViewModel : AdViewModelBase
{
    /// <summary>
    /// These services are kept for the lifetime of the view model, and several of them are also
    /// passed to the base constructor.
    /// </summary>
    private readonly IFlippService _flippService;
    private readonly ILocalizationService _localizationService;
    private readonly IShoppingListService _shoppingListService;
    private readonly IRecommendationsService _recommendationsService;
    private readonly ICouponService _couponService;
    private readonly ICustomerService _customerService;
    private readonly ISettingsService _settingsService;

    public ObservableCollection<PickYouDeals> PickYouDeals { get; } = new();
    public ObservableCollection<Bogos> Bogos { get; } = new();
    /// <summary>
    /// Rebuilt on every load by ProcessSelectedBogos, so it holds at most three items.
    /// </summary>
    public ObservableCollection<ProductDisplay> SelectedBogos { get; } = new();

    /// <summary>
    /// Replaced by a new list on each load rather than changed in place, so every load raises a
    /// property change.
    /// </summary>
    [ObservableProperty]
    private List<WeeklyAdFlyerItem> _allWeeklyAdFlyers = new();

    [ObservableProperty]
    private bool _isRefreshing;

    [ObservableProperty]
    public bool _isAnimating;

    /// <summary>
    /// True only when at least one flyer was returned; SeeAllFlyers uses it to choose where to
    /// navigate.
    /// </summary>
    [ObservableProperty]
    private bool _showAds;

    /// <summary>
    /// Written only by HasClippedSavingsAsync, from the Count of the wallet result.
    /// </summary>
    [ObservableProperty]
    private int _clippedSavingsCount = 0;

    [ObservableProperty]
    private bool _hasClippedSavings = false;

    [ObservableProperty]
    private List<WeeklyAdFlyerItem> _allWeeklyAdFlyersData = new();

    public AdLandingViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        IFlippService flippService,
        ILocalizationService localizationService,
        IShoppingListService shoppingListService,
        ISettingsService settingsService,
        IRecommendationsService recommendationsService,
        ICouponService couponService,
        IDeviceService deviceService,
        ITimerService timerService,
        ICustomerService customerService) : base(navigationService, configurationService, dynatraceService, settingsService, shoppingListService, localizationService, timerService, deviceService, flippService)
    {
        _flippService = flippService;
        _localizationService = localizationService;
        _shoppingListService = shoppingListService;
        _recommendationsService = recommendationsService;
        _couponService = couponService;
        _settingsService = settingsService;
        _customerService = customerService;

        // The title comes from the localized string table, not from a literal.
        Title = _localizationService.GetString("WeeklyAd");
        // The returned task is not awaited, so data loading starts during construction; a faulted
        // task has its exception tracked by the continuation.
        LoadDataAsync().ContinueWith(t => t.Exception.TrackError(), TaskContinuationOptions.OnlyOnFaulted);
    }

    /// <summary>
    /// Steps run in sequence: pick-for-you deals need the active shopping list loaded first, and
    /// the bogo preview is taken after the flip call has filled the bogo source. Loading stays on
    /// until every step finishes; StopIsLoading runs even if a step throws.
    /// </summary>
    internal async Task LoadDataAsync()
    {
        StartIsLoading();
        try
        {
            await GetWeeklyAdsAsync();
            await LoadPickForYouDealsAsync();
            await GetFlipAsync();
            ProcessSelectedBogos();
        }
        finally
        {
            StopIsLoading();
        }
    }

    /// <summary>
    /// The base logic runs first; after that, the tutorial check runs on every appearance, not only
    /// the first one.
    /// </summary>
    protected override async void OnAppearingInternal()
    {
        base.OnAppearingInternal();
        await GetTutorialInfo();
    }

    /// <summary>
    /// Clears the preview and refills it with the first three entries, keeping their order; if
    /// _allBogos holds only two entries, both are shown.
    /// </summary>
    internal void ProcessSelectedBogos()
    {
        SelectedBogos.Clear();
        SelectedBogos.AddRange(_allBogos.Take(3));
    }

    /// <summary>
    /// Products is cleared before any await, so the view shows no products while loading. The
    /// shopping list is loaded first because the mapping below needs it. If there is no active
    /// list, the three service calls still run but Products stays empty. When ten products are
    /// mapped, only the first three are added.
    /// </summary>
    internal async Task LoadPickForYouDealsAsync()
    {
        Products.Clear();
        await LoadShoppingListAsync();
        
        var pickedForYouResult = await _recommendationsService.GetMyDeals();
        var priceTypes = await _shoppingListService.GetPriceTypes();
        var favorites = await _shoppingListService.GetFavorites();

        if (SelectedShoppingListDisplay?.ShoppingList != null)
        {
            var pickedForYouProducts = ProductResultToProductsHelper.MapToProducts(pickedForYouResult, priceTypes, favorites, SelectedShoppingListDisplay.ShoppingList, false, _localizationService);

            Products.AddRange(pickedForYouProducts.Take(3));
        }
    }

    internal async Task LoadShoppingListAsync()
    {
        var selectedList = await _shoppingListService.GetActiveShoppingList();
        // Set to null when there is no active list, which makes LoadPickForYouDealsAsync skip the
        // mapping.
        SelectedShoppingListDisplay = selectedList is not null ? new ShoppingListDisplay(selectedList) : null;
    }

    /// <summary>
    /// If the wallet result is null, returns false and leaves the previous count and flag
    /// unchanged. If the result has a Count of 4, the count becomes 4, HasClippedSavings becomes
    /// true and the method returns true.
    /// </summary>
    internal async Task<bool> HasClippedSavingsAsync()
    {
        var walletResult = await _couponService.GetWalletAccountAsync(0, 100);

        if (walletResult != null)
        {
            ClippedSavingsCount = walletResult.Count;
            HasClippedSavings = ClippedSavingsCount > 0;
            return HasClippedSavings;
        }
        return false;
    }

    private async Task GetWeeklyAdsAsync()
    {
        // The analytics event is sent before the request, so it is recorded even if fetching the
        // flyers fails.
        FirebaseExtensions.SendWeeklyAdFlyerViewAnalytics(this);
        var response = await _flippService.GetWeeklyAdFlyerListAsync();
        // A null response becomes an empty list, which makes ShowAds false.
        AllWeeklyAdFlyers = new List<WeeklyAdFlyerItem>(response ?? new List<WeeklyAdFlyerItem>());
        ShowAds = AllWeeklyAdFlyers.Count != 0;
    }

    private async Task GetTutorialInfo()
    {
        // The search uses the member id stored in settings.
        var customerResponse = await _customerService.SearchCustomerAsync(new CustomerSearchRequest
        {
            MemberId = _settingsService.JALVIRIOMemberId
        });

        // The popup is shown only when the call succeeded, returned at least one customer, and the
        // first customer has SavingsTutorialEnabled; any other customers are ignored.
        if (customerResponse?.Customers != null && customerResponse.IsSuccessful && customerResponse.Customers.Count > 0)
        {
            var firstCustomer = customerResponse.Customers.First();
            if (firstCustomer != null)
            {
                if (firstCustomer.SavingsTutorialEnabled)
                    await ShowPopup(NavigationKeys.Ad.AdTutorial, true);
            }
        }
    }
    #region commands

    [RelayCommand]
    private async Task RefreshAsync()
    {
        // The pull-to-refresh indicator is dropped at once and IsAnimating marks the reload
        // instead, cleared after LoadDataAsync finishes or throws.
        IsRefreshing = false;
        IsAnimating = true;
        try
        {
            await LoadDataAsync();
        }
        finally
        {
            IsAnimating = false;
        }
    }

    /// <summary>
    /// Navigates to deal detail without passing a parameter.
    /// </summary>
    [RelayCommand]
    private async Task SelectItem()
    {
        await NavigateTo(NavigationKeys.Ad.DealDetail);
    }

    [RelayCommand]
    private async Task HelpAsync()
    {
        FirebaseExtensions.SendHelpOpenAnalytics(this, "ad help");
        await NavigateTo(NavigationKeys.Help.Landing);
    }

    [RelayCommand]
    private async Task NavigateNotificationPage()
    {
        await NavigateTo(NavigationKeys.Notifications.Home);
    }

    [RelayCommand]
    private async Task SeeAllFlyers()
    {
        // When no flyers are loaded, this opens store selection with a localized title instead of
        // the full flyer list.
        if (ShowAds)
        {
            FirebaseExtensions.SendWeeklyAllAdsAnalytics(this);
            await NavigateTo(NavigationKeys.Ad.All);
        }
        else
        {
            await NavigateTo(NavigationKeys.Store.SelectStore, _localizationService.GetString("FindYourStore"));
        }
    }

    [RelayCommand]
    private async Task SelectAdFlyerAsync(WeeklyAdFlyerItem flyer)
    {
        FirebaseExtensions.SendWeeklyAdAnalytics(this);
        await NavigateTo(NavigationKeys.Ad.Selected, flyer);
    }

    [RelayCommand]
    private async Task SeeAllBogoAsync(string sender)
    {
        // The string "filter" logs the top-nav bogo event; any other value, including null, logs
        // the nav "see all" event.
        if (sender == "filter")
            FirebaseExtensions.SendWeeklyAdTopNavBogosAnalytics(this);
        else
            FirebaseExtensions.SendWeeklyAdNavBogoAllAnalytics(this);

        await NavigateTo(NavigationKeys.Ad.AllBogos);
    }

    [RelayCommand]
    private async Task SeeAllPickedForYouDealsAsync(string sender)
    {
        // Follows the same rule as SeeAllBogoAsync: "filter" logs the top-nav event and any other
        // value logs the nav "see all" event.
        if (sender == "filter")
            FirebaseExtensions.SendWeeklyAdTopNavPfyAnalytics(this);
        else
            FirebaseExtensions.SendWeeklyAdNavPfyAllAnalytics(this);
        await NavigateTo(NavigationKeys.PickedForYouDeals.Landing);
    }

    [RelayCommand]
    private async Task GoToMyClippedSavingsAsync()
    {
        FirebaseExtensions.SendWeeklyAdTopNavClippedAnalytics(this);
        // The wallet is queried when the user taps, not at load time. A positive count opens My
        // Clipped Savings; a zero count or a null wallet result opens the rewards landing page.
        if (await HasClippedSavingsAsync())
            await NavigateTo(NavigationKeys.Rewards.MyClippedSavings, _localizationService.GetString("MyClippedSavings"));
        else
            await NavigateTo(NavigationKeys.Rewards.Landing);
    }

    #endregion
}
