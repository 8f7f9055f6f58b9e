/*
 * Backs the rewards landing screen: it lists reward offers that can be switched on, counts clipped
 * savings and routes to help, notifications, the scanner and tutorials. The constructor starts
 * LoadLandingData, which fills AvailableMboOffers from GetAllRewardsAsync and then refreshes
 * ClippedSavingsCount. Each appearance checks the tutorial flag and recounts clipped savings.
 * ToggleMbo keeps at most one offer active by unloading the item at index 0 before loading
 * another. A successful load then moves the new item to index 0.
 */
namespace DrariNo.ViewModels.Rewards;

public partial class RewardsLandingViewModel : CouponListViewModel
{
    private readonly ICustomerService _customerService;
    private readonly ISettingsService _settingsService;
    private readonly IDeviceService _deviceService;

    [ObservableProperty]
    private bool _isRefreshing;

    [ObservableProperty]
    private int _clippedSavingsCount;

    [ObservableProperty]
    private bool _isAnimating;

    /// <summary>
    /// Loaded offers are kept first: GetAllMbos sorts loaded items to the front, and ToggleMbo
    /// moves a newly loaded item to index 0, which is the only slot it checks for one to unload.
    /// </summary>
    public ObservableCollection<OfferItem> AvailableMboOffers { get; } = [];

    public RewardsLandingViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ICouponService couponService,
        ILocalizationService localizationService,
        ISettingsService settingsService,
        ICustomerService customerService,
        IBannerService bannerService,
        IDeviceService deviceService)
        : base(
              navigationService,
              configurationService,
              dynatraceService,
              couponService,
              localizationService,
              bannerService)
    {
        Title = _localizationService.GetString("Rewards", "Rewards");
        _settingsService = settingsService;
        _customerService = customerService;
        _deviceService = deviceService;
        // Not awaited, so the constructor returns before the offers and the count arrive.
        LoadLandingData();

        FirebaseExtensions.SendNavRewardsTabAnalytics(this);
    }

    protected async override void OnAppearingInternal()
    {
        base.OnAppearingInternal();
        // The tutorial check runs first, so its popup may appear before the count refresh
        // finishes.
        await GetTutorialInfo();
        await GetClippedSavingsAsync();
    }

    private async Task LoadLandingData()
    {
        await GetAllMbos();
        await GetClippedSavingsAsync();
    }

    private async Task GetClippedSavingsAsync()
    {
        // A null result sets the count to 0 rather than leaving the old value.
        var walletResult = await _couponService.GetWalletAccountAsync(0, 100);
        if (walletResult != null)
            ClippedSavingsCount = walletResult.Count;
        else
            ClippedSavingsCount = 0;
    }

    [RelayCommand]
    private async Task RefreshRewardsPageData()
    {
        // The refresh flag is cleared at once, and IsAnimating alone stays true while both loads
        // run.
        IsRefreshing = false;
        IsAnimating = true;
       
        await LoadLandingData();
        // LoadData belongs to the base list and runs after the offers and count are reloaded.
        await LoadData();
        IsAnimating = false;
    }

    [RelayCommand]
    private async Task ToggleMbo(OfferItem item)
    {
        try
        {
            // The index is taken before any await, and it is used by Move if the load succeeds.
            var selectedMboIndex = AvailableMboOffers.IndexOf(item);

            FirebaseExtensions.SendRewardsTabSwitchMultiplierAnalytics(this);

            if (!item.IsLoaded)
            {
                var firstMbo = AvailableMboOffers.FirstOrDefault();
                // Relies on a loaded offer sitting at index 0. An empty list or an unloaded first
                // item skips the unload.
                if (firstMbo?.IsLoaded ?? false)
                {
                    firstMbo.IsLoaded = false;

                    var unloadResult = await _couponService.UnloadCouponAsync(firstMbo.Offer.AccountID);
                    if (unloadResult == null)
                    {
                        // Restores the first item's flag and stops, so no second offer is loaded
                        // while the first is still active.
                        firstMbo.IsLoaded = true;

                        ShowToast(ToastTypes.Failure, "Failed !");
                        return;
                    }
                }

                bool isLoadSuccessful = false;

                // The load path is picked in order. An offer with both GUIDs goes through the
                // recommendation call. One with only an AccountID is reloaded. One with neither is
                // loaded fresh by CouponID.
                if (!string.IsNullOrEmpty(item.Offer.RecommendationGuid) && !string.IsNullOrEmpty(item.Offer.CatalogueGuid))
                {
                    isLoadSuccessful = await _couponService.GetRecommendationAsync(item.Offer.RecommendationGuid, item.Offer.CatalogueGuid) != null;
                }
                else if (!string.IsNullOrEmpty(item.Offer.AccountID))
                {
                    isLoadSuccessful = await _couponService.ReloadCouponAsync(item.Offer.AccountID) != null;
                }
                else
                {
                    // The wallet account the load creates is the one a later tap unloads.
                    item.Offer.AccountID = (await _couponService.LoadCouponAsync(item.Offer.CouponID))?.AccountID;
                    isLoadSuccessful = item.Offer.AccountID != null;
                }

                if (isLoadSuccessful)
                {
                    item.IsLoaded = true;
                    // Putting the new active item at index 0 lets the next toggle find it for
                    // unloading.
                    AvailableMboOffers.Move(selectedMboIndex, 0);

                    ShowToast(ToastTypes.Success, string.Format(_localizationService.GetString("MboActivatedToast"), item.Offer.DigitalSavingsValue));

                    FirebaseExtensions.SendRewardsTabActivateMultiplierAnalytics(this);
                }
                else
                {
                    ShowToast(ToastTypes.Failure, _localizationService.GetString("MboNotActivatedToast"));
                }
            }
            else
            {
                // Unloading uses the stored AccountID. On failure, IsLoaded stays true.
                var unloadResult = await _couponService.UnloadCouponAsync(item.Offer.AccountID);
                if (unloadResult != null)
                {
                    item.IsLoaded = false;

                    ShowToast(ToastTypes.Success, string.Format(_localizationService.GetString("MboDeactivatedToast"), item.Offer.DigitalSavingsValue));

                    FirebaseExtensions.SendRewardsTabDeactivateMultiplierAnalytics(this);
                }
                else
                {
                    ShowToast(ToastTypes.Failure, "Failed !");
                }
            }
        }
        catch (Exception ex)
        {
            // Every failure in the toggle ends here, so no toast is shown for it.
            ex.TrackError();
        }
    }

    [RelayCommand]
    private async Task ShowHelp()
    {
        await NavigateTo(NavigationKeys.Help.Rewards);
    }

    [RelayCommand]
    private async Task NavigateNotificationPage()
    {
        await NavigateTo(NavigationKeys.Notifications.Home);
    }

    [RelayCommand]
    internal async Task GoToMyClippedSavingsAsync()
    {
        await NavigateTo(NavigationKeys.Rewards.MyClippedSavings, _localizationService.GetString("MyClippedSavings"));
        FirebaseExtensions.SendRewardsTabMyClippedAnalytics(this);
    }

    [RelayCommand]
    private async Task NavigateToScanner()
    {
        // With no store saved, the favorite-store picker opens instead of the scanner. The scanner
        // opens only if camera permission is granted.
        if (string.IsNullOrEmpty(_settingsService.UserStoreId))
        {
            await ShowPopup(NavigationKeys.Dialogs.SelectFavoriteStore, isFromUserTap: true);
        }
        else
        {
            if (await _deviceService.HasCameraPermission())
            {
                // The landing key is passed so the scanner knows which screen it came from.
                var parameters = new BarcodeScannerParameters(NavigationKeys.Rewards.Landing);

                await NavigateTo(NavigationKeys.Search.BarcodeScanner, parameters);
            }
        }
        // Runs after every branch, including the picker and a denied permission.
        FirebaseExtensions.SendRewardsTabScannerAnalytics(this);
    }

    [RelayCommand]
    private async Task NavigateToPercentBackOffersTutorialAsync()
    {
        await ShowPopup(NavigationKeys.Dialogs.PercentBackOffersTutorial, true);
    }

    private async Task GetAllMbos()
    {
        try
        {
            var result = await _couponService.GetAllRewardsAsync();
            // A null result becomes an empty list, and the Clear below then empties the screen. An
            // exception thrown by the fetch skips Clear and keeps the old items.
            var mbos = result?.Select(coupon => new OfferItem(coupon)).ToList() ?? [];

            AvailableMboOffers.Clear();

            if (mbos.Count != 0)
            {
                // The state match ignores case, so both "loaded" and "LOADED" count as active.
                mbos.ForEach(item => item.IsLoaded = string.Equals(item.Offer.State, "LOADED", StringComparison.OrdinalIgnoreCase));
                // Descending on a bool puts true first, and the sort is stable. For example,
                // states AVAILABLE, LOADED, AVAILABLE become LOADED, AVAILABLE, AVAILABLE.
                var sortedOffers = mbos.OrderByDescending(offer => offer.IsLoaded).ToList();
                AvailableMboOffers.AddRange(sortedOffers);
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }

    private async Task GetTutorialInfo()
    {
        // Looks up the current member. The popup shows only for a successful response with at
        // least one customer whose RewardsTutorialEnabled flag is set.
        var cusResponse = await _customerService.SearchCustomerAsync(new CustomerSearchRequest { MemberId = _settingsService.JALVIRIOMemberId });
        if (cusResponse?.Customers != null && cusResponse.IsSuccessful && cusResponse.Customers.Count > 0)
        {
            var firstCustomer = cusResponse.Customers.First();
            if (firstCustomer is not null)
            {
                if (firstCustomer.RewardsTutorialEnabled)
                    await ShowPopup(NavigationKeys.Rewards.RewardsTutorial, isFromUserTap: true);
            }
        }
    }

    protected async override void CouponLoaded()
    {
        base.CouponLoaded();
        FirebaseExtensions.SendRewardsTabCouponClippedAnalytics(this);

        // Recounts after a clip so the badge follows the wallet.
        await GetClippedSavingsAsync();
    }
}
