/*
 * Runs the home landing page. It fills observable collections and flags for a promo carousel,
 * promo tiles, an alert bar, coupons, three product rows and recommended recipes, and it builds a
 * points and savings summary. The constructor, UpdateInternal, ResetInternal and the refresh
 * command all call LoadData. LoadData first loads the active shopping list and then starts the
 * other loaders together, so product mapping can be handed that list. OnAppearingInternal sets a
 * time-of-day greeting, may show onboarding or store prompts, reloads points and starts a
 * five-second carousel timer, which OnDisappearingInternal stops. Messenger handlers keep the
 * selected list and the row markers in step with other pages, and relay commands route taps to
 * navigation, favorites, coupon loading and list edits.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Customers;
using DrariNo.Models.Home;
using DrariNo.Models.Lists;
using DrariNo.Models.Messages;
using DrariNo.Models.More;
using DrariNo.Models.More.WalletAccountPoints;
using DrariNo.Models.Recipe;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Api.More;
using DrariNo.Services.Api.More.Model;
using DrariNo.Services.Api.Recipes;
using DrariNo.Services.Api.Recommendations;
using DrariNo.Services.Api.Shared;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Coupons;
using DrariNo.ViewModels.Helpers;
using DrariNo.ViewModels.Home.Support;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;
using DrariNo.ViewModels.Recipes;
using DrariNo.ViewModels.Recipes.Support;
using DrariNo.ViewModels.Rewards.Support;
using DrariNo.ViewModels.Search;
using DrariNo.ViewModels.Store;
using System.Collections.ObjectModel;
using System.Globalization;

namespace DrariNo.ViewModels.Home;

/// <summary>
/// Home landing page view model class.
/// </summary>
public partial class HomeLandingViewModel : StoreSelectorViewModel
{
    /// <summary>
    /// Collection for Horizontal Scroll view.
    /// </summary>
    public ObservableCollection<HomeCarouselItem> CarouselItems { get; } = new ObservableCollection<HomeCarouselItem>();

    /// <summary>
    /// Collection for Promotion Tiles.
    /// </summary>
    public ObservableCollection<HomeCarouselItem> PromoTiles { get; } = new ObservableCollection<HomeCarouselItem>();

    /// <summary>
    /// Collection for Coupons list item on the page.
    /// </summary>
    public ObservableCollection<CouponListItemDisplay> CouponSectionItems { get; } = new ObservableCollection<CouponListItemDisplay>();

    /// <summary>
    /// Collection for Picked For You horizontal scroll view item on the page.
    /// </summary>
    public ObservableCollection<CanFavoriteItemDisplay> PickedForYouSectionItems { get; } = new ObservableCollection<CanFavoriteItemDisplay>();

    /// <summary>
    /// Collection for New To My Store horizontal scroll view item on the page.
    /// </summary>
    public ObservableCollection<CanFavoriteItemDisplay> NewToMyStoreSectionItems { get; } = new ObservableCollection<CanFavoriteItemDisplay>();

    /// <summary>
    /// Collection for Buy It Again horizontal scroll view item on the page.
    /// </summary>
    public ObservableCollection<CanFavoriteItemDisplay> BuyItAgainSectionItems { get; } = new ObservableCollection<CanFavoriteItemDisplay>();

    /// <summary>
    /// Contains the recipes recommended for the user.
    /// </summary>
    [ObservableProperty]
    private List<RecipeDisplay> _recommendedRecipeList = [];

    /// <summary>
    /// Services injected through the constructor and kept for the loaders and commands; none of
    /// them is reassigned after construction.
    /// </summary>
    private readonly IDeviceService _deviceService;
    private readonly ISettingsService _settingsService;
    private readonly ILocalizationService _localizationService;
    private readonly ICouponService _couponService;
    private readonly ICustomerService _customerService;
    private readonly IRecommendationsService _recommendationsService;
    private readonly IShoppingListService _shoppingListService;
    private readonly IWalletService _walletService;
    private readonly IEagleEyeService _eagleEyeService;
    private readonly IBannerService _bannerService;
    private readonly IRecipeService _recipeService;
    private readonly ISharedService _sharedService;
    private readonly IIdentityService _identityService;
    /// <summary>
    /// Localized texts looked up once in the constructor and reused for every product tile built by
    /// the three product-row loaders.
    /// </summary>
    private readonly string _addToList;
    private readonly string _pickedForYouFlag;

    /// <summary>
    /// Icon choices for SetTitle; each greeting branch picks one entry of its three-item array at
    /// random through _random.
    /// </summary>
    private readonly string[] _morningIcons = new string[] { "☕", "🥞", "🍩" };
    private readonly string[] _afternoonIcons = new string[] { "🥪", "🍕", "🌭" };
    private readonly string[] _eveningIcons = new string[] { "🍝", "🥗", "🌮" };
    /// <summary>
    /// Seeded with the millisecond part of the current time, so the seed is always between 0 and
    /// 999.
    /// </summary>
    private readonly Random _random = new Random(DateTime.Now.Millisecond);
    /// <summary>
    /// Handle returned by _deviceService.StartTimer for the carousel timer, or null when no timer
    /// is running. OnAppearingInternal sets it, and OnDisappearingInternal and SeeAllCouponsAsync
    /// stop the timer and clear it.
    /// </summary>
    private Guid? _carouselTimerIndex;

    /// <summary>
    /// A coupon whose CouponDaysLeft is 7 or less is marked as expiring in LoadCouponsAsync;
    /// GetDaysRemainingText uses LastDayRemaining to choose the singular "DayLeft" text.
    /// </summary>
    private const int MaxExpiringDays = 7;
    private const int LastDayRemaining = 1;
    private readonly IRegisterMobilePush _registerMobilePush;
    /// <summary>
    /// Busy flag read and written only by LoadPointsBalance.
    /// </summary>
    private bool _isLoadingPoints = false;

    // Flag to show Find Your Store prompt once
    private bool _hasShownStorePrompt = false;

    // Flag to prevent double navigation from rapid taps
    private bool _isNavigationInProgress = false;

    /// <summary>
    /// Position of the carousel item on screen. SetCarouselItems resets it to 0, and
    /// UpdateCarouselIndex advances it on each timer tick, wrapping back to 0.
    /// </summary>
    [ObservablePropertyAttribute]
    private int _carouselIndex;

    /// <summary>
    /// RefreshAsync clears IsRefreshing as soon as it starts and sets IsAnimating only while
    /// LoadData is running.
    /// </summary>
    [ObservablePropertyAttribute]
    private bool _isRefreshing;

    [ObservablePropertyAttribute]
    public bool _isAnimating;

    /// <summary>
    /// The list that AddProductToListAsync writes into and that the product rows are compared
    /// against. LoadActiveShoppingListAsync sets it, and so does a SelectShoppingListMessage.
    /// </summary>
    [ObservablePropertyAttribute]
    private ShoppingListDisplay? _selectedShoppingListDisplay;

    /// <summary>
    /// Wallet points and the same balance shown as money, both written by
    /// GetWalletTransactionsDetailsAsync.
    /// </summary>
    [ObservablePropertyAttribute]
    private string _totalPoints = null!;

    [ObservablePropertyAttribute]
    private string _savingsStore = null!;

    /// <summary>
    /// Year-to-date savings text written by GetWalletYtdTransactionsDetailsAsync.
    /// </summary>
    [ObservablePropertyAttribute]
    private string _ytdSavingsPoints = null!;

    /// <summary>
    /// Expiring-points flag, amount and date text, all written by
    /// GetWalletPointExpiredTransactionsDetailsAsync.
    /// </summary>
    [ObservablePropertyAttribute]
    private bool _hasExpiringPoints;

    [ObservablePropertyAttribute]
    private string _expiringPoints = null!;

    [ObservablePropertyAttribute]
    private string _expiringDate = null!;

    /// <summary>
    /// Row visibility flags; each is recomputed from its collection's count after that row loads.
    /// </summary>
    [ObservablePropertyAttribute]
    private bool _hasRecipes;

    [ObservablePropertyAttribute]
    private bool _HasBuyItAgain;

    /// <summary>
    /// Alert bar text and its link. SetAlertBarMessage fills them from a promo, and
    /// ViewAlertDetailsAsync opens the link.
    /// </summary>
    [ObservablePropertyAttribute]
    private string _alertBarText = null!;

    [ObservablePropertyAttribute]
    private string _alertBarAction = null!;

    [ObservablePropertyAttribute]
    private bool _hasAlertBar;

    [ObservablePropertyAttribute]
    private bool _hasCarouselItems;

    [ObservablePropertyAttribute]
    private bool _hasPickedForYouProducts;

    [ObservablePropertyAttribute]
    private bool _hasNewToMyStoreItems;

    [ObservablePropertyAttribute]
    private bool _hasCoupons;

    /// <summary>
    /// Set on each appearing from connectivity and the banner; while ConnectivityService is null it
    /// keeps its last value.
    /// </summary>
    [ObservablePropertyAttribute]
    private bool _showRewardsSection;

    /// <summary>
    /// The main constructor.
    /// </summary>
    /// <param name="navigationService">Navigation Service instance.</param>
    /// <param name="configurationService">Configuration Service instance.</param>
    /// <param name="dynatraceService">Dynatrace Service instance.</param>
    /// <param name="deviceService">Device Service instance.</param>
    /// <param name="settingsService">Settings service instance.</param>
    /// <param name="localizationService">Localization service instance.</param>
    /// <param name="recommendationsService">Recommendation service instance.</param>
    /// <param name="walletService">Wallet service instance.</param>
    /// <param name="eagleEyeService">Eagleeye login service reference.</param>
    /// <param name="couponService">Coupon service reference.</param>
    /// <param name="customerService">Customer service reference.</param>
    /// <param name="shoppingListService">ShoppingList service reference.</param>
    /// <param name="bannerService">BannerService reference.</param>
    /// <param name="sharedService">SharedService reference.</param>
    /// <param name="recipeService">RecipeService reference.</param>
    /// <param name="registerMobilePush">MobilePushService reference.</param>
    public HomeLandingViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        IDeviceService deviceService,
        ISettingsService settingsService,
        ILocalizationService localizationService,
        ICouponService couponService,
        ICustomerService customerService,
        IRecommendationsService recommendationsService,
        IShoppingListService shoppingListService,
        IWalletService walletService,
        IEagleEyeService eagleEyeService,
        IBannerService bannerService,
        ISharedService sharedService,
        IRecipeService recipeService,
        IRegisterMobilePush registerMobilePush,
        IIdentityService identityService)
            : base(navigationService, configurationService, dynatraceService, localizationService, deviceService, settingsService)
    {
        _deviceService = deviceService;
        _settingsService = settingsService;
        _localizationService = localizationService;
        _couponService = couponService;
        _customerService = customerService;
        _recommendationsService = recommendationsService;
        _shoppingListService = shoppingListService;
        _walletService = walletService;
        _eagleEyeService = eagleEyeService;
        _bannerService = bannerService;
        _sharedService = sharedService;
        _recipeService = recipeService;
        _registerMobilePush = registerMobilePush;
        _identityService = identityService;
        // Both texts are looked up here once, so a language change afterwards does not reach tiles
        // built later.
        _addToList = _localizationService.GetString("AddToListText");
        _pickedForYouFlag = _localizationService.GetString("PickedForYouFlagText");

        // LoadData is started without being awaited, so the constructor returns while the loads
        // continue. The push setup and the messenger registrations run right after the loads
        // begin.
        LoadData();
        InitializeMobilePushService();
        RegisterMessageHandlers();
    }

    /// <summary>
    /// Internal method called when the page is updated.
    /// </summary>
    protected override async void UpdateInternal()
    {
        // The base update runs first, then the store prompt flag, the push identifiers and the
        // data are refreshed.
        base.UpdateInternal();

        // Reset prompt flag if user hasn't selected a store
        if (string.IsNullOrEmpty(_settingsService.UserStoreId) && _hasShownStorePrompt)
        {
            // Clearing the flag lets TryShowFindYourStore show the prompt again on the next
            // appearing while there is still no store.
            _hasShownStorePrompt = false;
        }

        // Sends the current member id and CRC number again on every update.
        InitializeMobilePushService();
        // UpdateInternal is async void, so exceptions from LoadData here are tracked rather than
        // passed to the caller.
        try
        {
            await LoadData();
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }

    /// <summary>
    /// Internal method called when the page is reset.
    /// </summary>
    protected override void ResetInternal()
    {
        base.ResetInternal();
        // Reloads the page after the base reset. The returned task is not awaited, so
        // ResetInternal returns before the data arrives.
        LoadData();
    }

    /// <summary>
    /// Registers the push subscriber under the customer's member id and sets its CRC number
    /// attribute, passing true as the second argument.
    /// </summary>
    private void InitializeMobilePushService()
    {
        _registerMobilePush.UpdateSubscriberKey(_sharedService.CustomerMemberId);
        _registerMobilePush.SetAttributes(_sharedService.CustomerCRCNumber, true);
    }

    private void RegisterMessageHandlers()
    {
        // With the strong messenger, the view model stays referenced until it is unregistered. The
        // handler stores the chosen list and then re-marks the product rows against it.
        StrongReferenceMessenger.Default.Register<HomeLandingViewModel, SelectShoppingListMessage>(this, (r, message) =>
        {
            SelectedShoppingListDisplay = message.Value;
            UpdateProductsInShoppingList();
        });

        // Updates only the local copy of the selected list, removing every product with the same
        // ProductWDCode. It then re-marks the rows and shows a success toast.
        WeakReferenceMessenger.Default.Register<HomeLandingViewModel, ProductRemovedFromListMessage>(this, (r, message) =>
        {
            // Remove it from the selected shopping list.
            SelectedShoppingListDisplay?.ShoppingList?.Products?.RemoveAll(p => p.ProductWDCode == message.Value.Product.ProductWDCode);
            UpdateProductsInShoppingList();
            ShowToast(ToastTypes.Success, _localizationService.GetString("ItemRemovedFromShoppingListSuccessToastMessage"));
        });

        // After a logout, ResetData blanks the page so the next user never sees the previous
        // user's points, coupons or lists.
        WeakReferenceMessenger.Default.Register<UserLoggedOutMessage>(this, (r, message) =>
        {
            ResetData();
        });

        // This handler only shows a toast. Reloading for the new store happens through the update
        // path.
        WeakReferenceMessenger.Default.Register<StoreSelectedMessage>(this, (r, message) =>
        {
            // Show success toast to user
            ShowToast(ToastTypes.Success, _localizationService.GetString("StoreSelected"));
        });
    }

    /// <summary>
    /// OnAppearingInternal method override.
    /// </summary>
    protected override async void OnAppearingInternal()

    {
        // The base handler runs first. The greeting is then rebuilt on every appearing so it
        // follows the time of day and birthdays.
        base.OnAppearingInternal();
        SetTitle();

        // Reset prompt flag if user hasn't selected a store
        if (string.IsNullOrEmpty(_settingsService.UserStoreId) && _hasShownStorePrompt)
        {
            // Same reset as in UpdateInternal, so a user who still has no store is prompted again.
            _hasShownStorePrompt = false;
        }

        // Awaited so that the enrollment-coupon check, which may navigate to onboarding, runs
        // before the store prompt is considered.
        await TestNewUserEnrollmentCouponStatusAsync();
        // TryShowFindYourStore is async void and is not awaited, so the code below runs while it
        // is still fetching e-receipt preferences.
        TryShowFindYourStore();

        // The rewards section is shown only when the device is online and the banner is not
        // IsFenreLia.
        if (ConnectivityService != null)
        {
            // The rewards section needs connectivity and a banner that is not IsFenreLia. When
            // ConnectivityService is null, the previous value is kept.
            ShowRewardsSection = ConnectivityService.IsConnected && !_bannerService.IsFenreLia;
        }

        try
        {
            // A failed points load is tracked here so the carousel timer below still starts.
            await LoadPointsBalance();
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
        // Calls UpdateCarouselIndex every five seconds. The handle is stored so that
        // OnDisappearingInternal and SeeAllCouponsAsync can stop the timer.
        _carouselTimerIndex = _deviceService.StartTimer(TimeSpan.FromSeconds(5), UpdateCarouselIndex);
    }

    /// <summary>
    /// Method trigger when user move to other tab.
    /// </summary>
    protected override void OnDisappearingInternal()
    {
        // Stops the carousel timer when the page leaves, so the index does not keep moving in the
        // background.
        base.OnDisappearingInternal();

        if (_carouselTimerIndex.HasValue)
        {
            _deviceService.StopTimer(_carouselTimerIndex.Value);
            _carouselTimerIndex = null;
        }
    }

    /// <summary>
    /// Returns the page to its empty state: the carousel, coupon and product collections are
    /// cleared, points and alert texts become empty, and every visibility flag is set to false.
    /// </summary>
    private void ResetData()
    {
        CarouselItems.Clear();
        CouponSectionItems.Clear();
        PickedForYouSectionItems.Clear();
        NewToMyStoreSectionItems.Clear();
        BuyItAgainSectionItems.Clear();
        CarouselIndex = 0;
        IsRefreshing = false;
        IsAnimating = false;
        SelectedShoppingListDisplay = null;
        TotalPoints = string.Empty;
        SavingsStore = string.Empty;
        YtdSavingsPoints = string.Empty;
        HasExpiringPoints = false;
        ExpiringPoints = string.Empty;
        ExpiringDate = string.Empty;
        HasPickedForYouProducts = false;
        HasCoupons = false;
        HasNewToMyStoreItems = false;
        HasBuyItAgain = false;
        HasRecipes = false;
        // A new empty list is assigned rather than cleared, so the property change is raised for
        // bindings.
        RecommendedRecipeList = [];
        AlertBarText = string.Empty;
        AlertBarAction = string.Empty;
        HasAlertBar = false;
        HasCarouselItems = false;
    }

    /// <summary>
    /// The flag is set before the navigation is awaited, so a second tap while the first navigation
    /// is pending returns at once. The finally block clears the flag even if navigation throws.
    /// </summary>
    [RelayCommand]
    private async Task NavigateToProductDetailsAsync(ProductDisplay productDisplay)
    {
        // Prevent double navigation from rapid taps
        if (_isNavigationInProgress || productDisplay == null)
            return;

        _isNavigationInProgress = true;
        try
        {
            await NavigateTo(NavigationKeys.ProductDetail.Landing, productDisplay);
        }
        finally
        {
            _isNavigationInProgress = false;
        }
    }

    /// <summary>
    /// Sends an analytics event first. Only an absolute http or https address is opened; a relative
    /// path, a mailto link or an empty action shows the failure toast instead.
    /// </summary>
    [RelayCommand]
    private async Task ViewAlertDetailsAsync(string alertAction)
    {
        FirebaseExtensions.SendRewardsAlertAnalytics(this);

        if (Uri.TryCreate(alertAction, UriKind.Absolute, out Uri? alertUrl)
            && (alertUrl.Scheme == Uri.UriSchemeHttp || alertUrl.Scheme == Uri.UriSchemeHttps))
        {
            await NavigateToUrl(alertUrl.ToString());
        }
        else
        {
            ShowToast(ToastTypes.Failure, _localizationService.GetString("AlertBarActionFailedToastMessage"));
        }
    }

    /// <summary>
    /// The pull indicator flag is cleared at once, and IsAnimating marks the reload from start to
    /// finish.
    /// </summary>
    [RelayCommand]
    private async Task RefreshAsync()
    {
        IsRefreshing = false;
        IsAnimating = true;
        await LoadData();
        IsAnimating = false;
    }

    /// <summary>
    /// Stops the carousel timer before leaving for the coupons page.
    /// </summary>
    [RelayCommand]
    private async Task SeeAllCouponsAsync(string sectionName)
    {
        if (_carouselTimerIndex.HasValue)
        {
            _deviceService.StopTimer(_carouselTimerIndex.Value);
            _carouselTimerIndex = null;
        }

        FirebaseExtensions.SendRewardsSeeAllCouponsAnalytics(this);
        await NavigateTo(NavigationKeys.Coupons.Landing);
    }

    /// <summary>
    /// These "See all" commands each send their own analytics event and then open the matching
    /// landing page.
    /// </summary>
    [RelayCommand]
    private async Task SeeAllPickedForYouDealsAsync(string sectionName)
    {
        FirebaseExtensions.SendRewardsSeeAllPickedForYouAnalytics(this);
        await NavigateTo(NavigationKeys.PickedForYouDeals.Landing);
    }

    [RelayCommand]
    private async Task SeeAllNewToMyStoreAsync()
    {
        FirebaseExtensions.SendRewardsSeeAllNewToStoreAnalytics(this);
        await NavigateTo(NavigationKeys.NewToMyStore.Landing);
    }

    [RelayCommand]
    private async Task SeeAllBuyItAgainAsync()
    {
        FirebaseExtensions.SendRewardsSeeAllBuyAgainAnalytics(this);
        await NavigateTo(NavigationKeys.BuyItAgain.Landing);
    }

    /// <summary>
    /// Sends three analytics events carrying the button action, the promo heading and the current
    /// CarouselIndex, then chooses a destination from BtnAction. The match is case-sensitive and
    /// exact, so "buyitagain" must be lower case while the other names are written as shown. Any
    /// unmatched action opens the home landing page. Exceptions from any branch are tracked rather
    /// than rethrown.
    /// </summary>
    [RelayCommand]
    private async Task RewardPromoButtonActionAsync(HomeCarouselItem item)
    {
        string btnAction = item.BtnAction;
        string actionValue = item.ActionValue;
        string tag = FirebaseEvents.HomePage_Slider_engaged.ToString();
        FirebaseExtensions.SendAnalytics(this, tag, btnAction, string.Empty, actionValue);
        FirebaseExtensions.SendRewardsSliderAnalytics(this, btnAction, CarouselIndex);
        FirebaseExtensions.SendHomePromoTilesAnalytics(this, CarouselIndex.ToString(), item.Heading);

        try
        {
            switch (btnAction)
            {
                case "WeeklyAd":
                    FirebaseExtensions.SendNavWeeklyAdAnalytics(this);
                    await NavigateTo(NavigationKeys.Ad.All);
                    break;
                // The wallet page is told through the strong messenger to show all coupons, and
                // the same value is then passed as the navigation parameter.
                case "Coupon":
                    StrongReferenceMessenger.Default.Send(new NavigateWalletPromoActionMessage("All coupons"));
                    await NavigateTo(NavigationKeys.Rewards.Landing, "All coupons");
                    break;
                case "ActivateCoupon":
                // Both activation actions share one path, which checks the offer and the wallet
                // before opening coupons.
                case "ActivateOffer":
                    FirebaseExtensions.SendNavRewardsAnalytics(this);
                    await ActivatePromoCouponAsync(item);
                    break;

                // With an ActionValue, the list starters are fetched and the one whose
                // ListStarterID equals the value, ignoring case, is opened in detail. If the fetch
                // returns null, a new empty ListStarter is passed instead. With no ActionValue,
                // the starters overview opens.
                case "ListStarter":
                    FirebaseExtensions.SendNavSmartShoppingListAnalytics(this);
                    if (!string.IsNullOrEmpty(actionValue))
                    {
                        var listStarter = new ListStarter();
                        var result = await _shoppingListService.GetListStarter(null);
                        if (result != null && result.ListStarters != null)
                        {
                            listStarter = result.ListStarters
                                            .Where(x => !string.IsNullOrEmpty(x.ListStarterID)
                                                && x.ListStarterID.Equals(actionValue, StringComparison.CurrentCultureIgnoreCase))
                                            .First();
                        }

                        await NavigateTo(NavigationKeys.Lists.ListStartersDetail, listStarter);
                    }
                    else
                    {
                        await NavigateTo(NavigationKeys.Lists.ListStarters);
                    }

                    break;
                case "URL":
                // Both URL actions hand ActionValue to NavigateToUrl unchanged; no scheme check is
                // made here, unlike ViewAlertDetailsAsync.
                case "ExternalURL":
                    await NavigateToUrl(actionValue!);
                    break;

                case "buyitagain":
                    await NavigateTo(NavigationKeys.BuyItAgain.Landing);
                    break;

                // Opens the details of the saved store when there is one; otherwise opens store
                // selection with the "FindYourStore" title.
                case "Address":
                    if (!string.IsNullOrEmpty(_settingsService.UserStoreId))
                    {
                        await NavigateTo(NavigationKeys.Store.StoreDetails, _settingsService.UserStoreId);
                    }
                    else
                    {
                        await NavigateTo(NavigationKeys.Store.SelectStore, _localizationService.GetString("FindYourStore"));
                    }

                    break;
                case "ChangePassword":
                    await _identityService.ChangePasswordAsync().ConfigureAwait(false);
                    break;
                case "ForYou":
                    await NavigateTo(NavigationKeys.PickedForYouDeals.Landing);
                    break;
                // ActionValue picks the help page: "Rewards" opens rewards help, "WeeklyAd" opens
                // digital help, and any other value, or none, opens the help landing page.
                case "HelpPages":
                    if (!string.IsNullOrEmpty(actionValue))
                    {
                        if (actionValue == "Rewards")
                        {
                            await NavigateTo(NavigationKeys.Help.Rewards);
                        }
                        else if (actionValue == "WeeklyAd")
                        {
                            await NavigateTo(NavigationKeys.Help.Digital);
                        }
                        else
                        {
                            await NavigateTo(NavigationKeys.Help.Landing);
                        }
                    }
                    else
                    {
                        await NavigateTo(NavigationKeys.Help.Landing);
                    }

                    break;

                case "MysteryBonus":
                    await NavigateTo(NavigationKeys.Rewards.Landing);
                    break;
                case "PointsHistory":
                    await NavigateTo(NavigationKeys.More.PointsHistory);
                    break;

                case "Preferences":
                    await NavigateTo(NavigationKeys.More.MyPreference);
                    break;

                case "StoreLocator":
                    await NavigateTo(NavigationKeys.Store.SelectStore, _localizationService.GetString("FindYourStore"));
                    break;

                case "Recipes":
                    // Recipe tiles search the recipe catalogue for ActionValue before navigating,
                    // in NavigateToRecipeTileAsync.
                    await NavigateToRecipeTileAsync(item);
                    break;

                case "ShoppingList":
                    // ActionValue, when present, is passed as the list to open in list detail.
                    if (!string.IsNullOrEmpty(actionValue))
                    {
                        await NavigateTo(NavigationKeys.Lists.ListDetail, actionValue);
                    }
                    else
                    {
                        await NavigateTo(NavigationKeys.Lists.Landing);
                    }

                    break;

                case "ViewClippedSavings":
                    await NavigateTo(NavigationKeys.Rewards.MyClippedSavings, _localizationService.GetString("MyClippedSavings"));
                    break;

                case "WalletPages":
                    // Wallet pages send only the message and do no navigation here; the wallet
                    // drawer listens on the weak messenger.
                    WeakReferenceMessenger.Default.Send(new NavigateWalletPromoActionMessage(btnAction));
                    break;

                // Unknown actions open the home landing page.
                default:
                    await NavigateTo(NavigationKeys.Home.Landing);
                    break;
            }
        }
        catch (Exception exception)
        {
            exception.TrackError();
        }
    }

    /// <summary>
    /// Toggles the product's favorite state. The product is removed only when it is marked favorite
    /// and has a FavoriteID; in every other case it is added. The displayed state changes only when
    /// the service reports success, and each outcome shows its own toast.
    /// </summary>
    [RelayCommand]
    private async Task FavoriteItemActionAsync(CanFavoriteItemDisplay item)
    {
        try
        {
            if (item.ProductDisplay.IsFavorite && item.ProductDisplay.FavoriteID != null)
            {
                var result = await _shoppingListService.RemoveProductFromFavorite(item.ProductDisplay.FavoriteID);
                if (result)
                {
                    item.ProductDisplay.IsFavorite = false;
                    ShowToast(ToastTypes.Success, _localizationService.GetString("ItemRemovedFromFavoritesSuccessToastMessage"));
                }
                else { ShowToast(ToastTypes.Failure, _localizationService.GetString("ItemRemovedFromFavoritesFailedToastMessage")); }
            }
            else
            {
                // A clone is sent so the displayed product keeps its own ProductId. The clone gets
                // a new id, the JALVIRIOMemberId as creator and the current time.
                var product = item.ProductDisplay.Product.Clone();
                product.ProductId = Guid.NewGuid().ToString();
                product.CreatedBy = _settingsService.JALVIRIOMemberId;
                product.CreatedDate = DateTime.Now;
                List<Product> productsToFavorite =
                [
                    product
                ];
                var result = await _shoppingListService.AddProductsToFavorite(productsToFavorite);
                if (result)
                {
                    item.ProductDisplay.IsFavorite = true;
                    // The new id is stored as FavoriteID so that the next tap can remove this
                    // favorite.
                    item.ProductDisplay.FavoriteID = product.ProductId;
                    ShowToast(ToastTypes.Success, _localizationService.GetString("ItemAddedToFavoritesSuccessToastMessage"));
                }
                else { ShowToast(ToastTypes.Failure, _localizationService.GetString("ItemAddedToFavoritesFailedToastMessage")); }
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
            // The exception message is also written to the console.
            Console.WriteLine(ex.Message);
        }
    }

    [RelayCommand]
    private async Task ChangeShoppingListAsync()
    {
        await NavigateTo(NavigationKeys.ShoppingLists.ChooseShoppingList);
    }

    /// <summary>
    /// Fills in the product before sending it: a new ProductId if it has none, the member id,
    /// quantity 1 and the current time. These are set on the displayed product object itself. When
    /// no list is selected, nothing is sent and no toast appears.
    /// </summary>
    [RelayCommand]
    private async Task AddProductToListAsync(ProductDisplay productDisplay)
    {
        try
        {
            if (string.IsNullOrEmpty(productDisplay.Product.ProductId))
                productDisplay.Product.ProductId = Guid.NewGuid().ToString();

            productDisplay.Product.CreatedBy = _settingsService.JALVIRIOMemberId;
            productDisplay.Product.Quantity = productDisplay.Product.Quantity = 1;
            productDisplay.Product.CreatedDate = DateTime.Now;

            var shoppingList = SelectedShoppingListDisplay?.ShoppingList;
            if (shoppingList is not null)
            {
                var result = await _shoppingListService.AddProductToShoppingList(productDisplay.Product, shoppingList.Id.ToString());
                if (result)
                {
                    // The analytics event carries the product's PrimaryUPC.
                    FirebaseExtensions.SendRewardsNewToStoreProductAddAnalytics(this, productDisplay.Product.PrimaryUPC);

                    bool isActionInvoked = false;
                    // Adds the product to the local copy of the list so the row markers update
                    // without a reload.
                    SelectedShoppingListDisplay?.ShoppingList?.Products?.Add(productDisplay.Product);
                    ShowToast(
                        ToastTypes.Success,
                        _localizationService.GetString("ItemAddedToShoppingListSuccessToastMessage"),
                        _localizationService.GetString("ToastMessageView"),
                        async () =>
                        {
                            // The toast's "View" action can fire more than once; the flag makes
                            // sure only the first tap navigates to the list.
                            if (isActionInvoked)
                                return;

                            isActionInvoked = true;
                            await NavigateTo(NavigationKeys.Lists.ListDetail, shoppingList.Id);
                        });

                    UpdateProductsInShoppingList();
                }
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
            // The failure toast formats the exception message into the localized text.
            ShowToast(
                ToastTypes.Failure,
                string.Format(_localizationService.GetString("ItemAddedToShoppingListFailedToastMessage"), ex.Message));
        }
    }

    [RelayCommand]
    private async Task NavigateToRewardPageAsync()
    {
        FirebaseExtensions.SendRewardsViewRewardsAnalytics(this);
        FirebaseExtensions.SendRewardsRecipesAllAnalytics(this);
        await NavigateTo(NavigationKeys.Rewards.Landing);
    }

    /// <summary>
    /// Search and scanning need a store. Without one, the select-favorite-store popup is shown;
    /// with one, the scanner opens only if camera permission is granted, and returns to the home
    /// landing page afterwards.
    /// </summary>
    [RelayCommand]
    private async Task NavigateToScannerAsync()
    {
        // Check if store is selected before allowing scanner access
        if (string.IsNullOrEmpty(_settingsService.UserStoreId))
        {
            // Show the select favorite store dialog to prompt user to select a store
            await ShowPopup(NavigationKeys.Dialogs.SelectFavoriteStore, true);
        }
        else if (await _deviceService.HasCameraPermission())
        {
            BarcodeScannerParameters parameters = new BarcodeScannerParameters(NavigationKeys.Home.Landing);
            await NavigateTo(NavigationKeys.Search.BarcodeScanner, parameters);
        }
    }

    [RelayCommand]
    private async Task ViewRecipeAsync()
    {
        FirebaseExtensions.SendRewardsRecipesAnalytics(this);
        await NavigateTo(NavigationKeys.Recipes.Landing);
    }

    [RelayCommand]
    private async Task GetRecipeDetailsAsync(RecipeDisplay recipeDisplay)
    {
        // Wraps the tapped recipe in detail parameters for the recipe details page.
        SingleRecipeDetailParameters getRecipeDetail = new(recipeDisplay);
        await NavigateTo(NavigationKeys.Recipes.Details, getRecipeDetail);
    }

    /// <summary>
    /// Picks a load path from the ids the offer carries, in this order: recommendation plus
    /// catalogue ids, then account id, then coupon id. For example, an offer with only a CouponID
    /// goes to LoadCouponAsync. Any non-null response counts as success. When none of the ids is
    /// set, the result is false and the failure toast is shown. IsLoaded is set from the result in
    /// every case.
    /// </summary>
    [RelayCommand]
    private async Task AddCouponToWalletAsync(OfferItem couponOffer)
    {
        bool isLoadSuccessful = false;

        if (!string.IsNullOrEmpty(couponOffer.Offer.RecommendationGuid) && !string.IsNullOrEmpty(couponOffer.Offer.CatalogueGuid))
        {
            isLoadSuccessful = await _couponService.GetRecommendationAsync(couponOffer.Offer.RecommendationGuid,
                couponOffer.Offer.CatalogueGuid) != null;
        }
        else if (!string.IsNullOrEmpty(couponOffer.Offer.AccountID))
        {
            isLoadSuccessful = await _couponService.ReloadCouponAsync(couponOffer.Offer.AccountID) != null;
        }
        else if (!string.IsNullOrEmpty(couponOffer.Offer.CouponID))
        {
            isLoadSuccessful = await _couponService.LoadCouponAsync(couponOffer.Offer.CouponID) != null;
        }

        couponOffer.IsLoaded = isLoadSuccessful;
        string toastMessage = isLoadSuccessful ? _localizationService.GetString("CouponAddedToWallet") : _localizationService.GetString("CouponActivateFailedMessage");
        ShowToast(isLoadSuccessful ? ToastTypes.Success : ToastTypes.Failure, toastMessage);
    }

    [RelayCommand]
    private async Task ViewCouponAsync(OfferItem couponOffer)
    {
        await NavigateTo(NavigationKeys.Coupons.CouponDetail, couponOffer);
    }

    /// <summary>
    /// Same store gate as the scanner: the store popup is shown when no store is saved.
    /// </summary>
    [RelayCommand]
    private async Task NavigateToSearchPage()
    {
        if (string.IsNullOrEmpty(_settingsService.UserStoreId))
        {
            await ShowPopup(NavigationKeys.Dialogs.SelectFavoriteStore, true);
        }
        else
        {
            await NavigateTo(NavigationKeys.Search.SearchPage);
        }
    }

    [RelayCommand]
    private async Task NavigateToNotificationsPage()
    {
        await Task.CompletedTask;
        await NavigateTo(NavigationKeys.Notifications.Home);
    }

    /// <summary>
    /// Works out the status being asked for first, then marks the recipe only when the service
    /// returns exactly "Success". Any other reply shows an add or remove failure toast, depending
    /// on that requested status. A null recipe is ignored.
    /// </summary>
    [RelayCommand]
    private async Task FavoriteRecipeAsync(RecipeDisplay recipe)
    {
        if (recipe == null) return;

        bool newFavoriteStatus = !recipe.RecipeFavorite;

        SaveRecipeFavorites favorites = new()
        {
            RecipeFavorite = newFavoriteStatus,
            RecipeID = recipe.RecipeId,
            MemberID = _sharedService.CustomerMemberId,
            RecipeFavoritesDate = DateTime.Now
        };

        try
        {
            var result = await _recipeService.SaveRecipeFavoritesAsync(favorites);

            if (result == "Success")
            {
                recipe.RecipeFavorite = newFavoriteStatus;
            }
            else
            {
                string message = newFavoriteStatus ? _localizationService.GetString("ItemAddedToFavoritesFailedToastMessage")
                    : _localizationService.GetString("ItemRemovedFromFavoritesFailedToastMessage");
                ShowToast(ToastTypes.Failure, message);
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }

    /// <summary>
    /// The active list is loaded first because LoadProducts passes SelectedShoppingListDisplay into
    /// product mapping. The seven loaders then start together, and WhenAll finishes once all of
    /// them have completed, rethrowing an exception if any of them failed.
    /// </summary>
    private async Task LoadData()
    {
        await LoadActiveShoppingListAsync();

        List<Task> tasks =
        [
            LoadPointsBalance(),
            LoadRecommendedRecipesAsync(),
            LoadPromosAsync(),
            LoadCouponsAsync(),
            LoadPickedForYouAsync(),
            LoadNewToMyStoreAsync(),
            LoadBuyItAgainAsync(),
        ];

        await Task.WhenAll(tasks.ToArray());
    }

    /// <summary>
    /// Skipped for the IsFenreLia banner.
    /// </summary>
    internal async Task LoadPointsBalance()
    {
        // The busy flag stops overlapping loads, since both OnAppearingInternal and LoadData call
        // this. It is cleared when the calls finish, whether or not one of them throws.
        if (_bannerService.IsFenreLia || _isLoadingPoints)
        {
            return;
        }

        _isLoadingPoints = true;
        try
        {
            // The three wallet reads run one after another; if one throws, the ones after it are
            // skipped for that load.
            await GetWalletTransactionsDetailsAsync();
            await GetWalletYtdTransactionsDetailsAsync();
            await GetWalletPointExpiredTransactionsDetailsAsync();
        }
        finally
        {
            _isLoadingPoints = false;
        }
    }

    /// <summary>
    /// A null result becomes an empty list. At most the first 10 recipes are kept, and HasRecipes
    /// follows the count.
    /// </summary>
    internal async Task LoadRecommendedRecipesAsync()
    {
        RecipeListResult? recommendedRecipeList = await _recipeService.GetRecommendedRecipesAsync();
        RecommendedRecipeList = ConvertRecipesToRecipesDisplays(recommendedRecipeList?.Recipes).Take(10).ToList();
        HasRecipes = RecommendedRecipeList.Count > 0;
    }

    internal async Task LoadPromosAsync()
    {
        // When no promos come back, the alert bar, carousel and tiles keep what they had before.
        List<RewardPromo>? rewardPromoResult = await _customerService.GetRewardPromos();
        if (rewardPromoResult != null)
        {
            SetAlertBarMessage(rewardPromoResult);
            SetCarouselItems(rewardPromoResult);
            AddPromotionTiles(rewardPromoResult);
        }
    }

    /// <summary>
    /// Clears the row, then builds tiles for the first 10 coupons. An end date becomes "Exp: " plus
    /// the date as MM/dd/yyyy, a missing image falls back to "product.png", and CouponDaysLeft of 7
    /// or less marks the coupon as expiring; 8 or a null value does not.
    /// </summary>
    internal async Task LoadCouponsAsync()
    {
        var addCoupon = _localizationService.GetString("AddCouponButtonText");

        List<Coupon>? couponsResult = await _couponService.GetAllCoupons();
        CouponSectionItems.Clear();
        if (couponsResult != null && couponsResult.Count > 0)
        {
            couponsResult.Take(10).Select(c =>
            {
                string price = c.DigitalSavingsValue;
                string expiredDateText = c.CouponEndDate == null ? string.Empty : $"Exp: {c.CouponEndDate:MM/dd/yyyy}";
                string imageUrl = !string.IsNullOrEmpty(c.CouponImageApp) ? c.CouponImageApp : "product.png";
                string description = c.CouponName;
                string callToAction = addCoupon;
                bool isExpiring = c.CouponDaysLeft != null && c.CouponDaysLeft <= MaxExpiringDays;
                string daysRemaining = GetDaysRemainingText(c.CouponDaysLeft);

                var horizontalScrollViewItem = new HorizontalScrollViewItem(
                    price,
                    expiredDateText,
                    imageUrl,
                    description,
                    callToAction,
                    isExpiring,
                    daysRemaining,
                    HorizontalScrollViewItemType.HomeCoupon);

                var couponItemDisplay = new CouponListItemDisplay(horizontalScrollViewItem, c);

                return couponItemDisplay;
            }).ToList().ForEach(CouponSectionItems.Add);
        }

        HasCoupons = CouponSectionItems.Count > 0;
    }

    /// <summary>
    /// A null active list leaves SelectedShoppingListDisplay null, so product rows are then mapped
    /// without a list and adding to a list does nothing.
    /// </summary>
    internal async Task LoadActiveShoppingListAsync()
    {
        ShoppingList? selectedList = await _shoppingListService.GetActiveShoppingList();
        SelectedShoppingListDisplay = selectedList != null ? new ShoppingListDisplay(selectedList) : null;
    }

    /// <summary>
    /// Hides and clears the row before loading, so stale deals are not shown while the request
    /// runs. At most 10 deals are shown, each flagged with the Picked For You text and priced with
    /// "$" before the promo and regular prices.
    /// </summary>
    internal async Task LoadPickedForYouAsync()
    {
        HasPickedForYouProducts = false;
        PickedForYouSectionItems.Clear();

        // The customer's deals, the same products the Picked For You page lists.
        var products = await LoadProducts(() => _recommendationsService.GetMyDeals());

        if (products != null && products.Count > 0)
        {
            products.Take(10).Select(d =>
            {
                var horizontalScrollViewItem = new HorizontalScrollViewItem(
                    $"${d.PromoPrice}",
                    d.Product.ProductDesc,
                    d.FrontImage,
                    d.ProductSizeDesc,
                    _addToList,
                    true,
                    _pickedForYouFlag,
                    HorizontalScrollViewItemType.HomePickedForYou);
                return new CanFavoriteItemDisplay(horizontalScrollViewItem, d.IsFavorite, d.OfferText, $"${d.RegularPrice}", d);
            }).ToList().ForEach(PickedForYouSectionItems.Add);
        }

        HasPickedForYouProducts = PickedForYouSectionItems.Count > 0;
    }

    /// <summary>
    /// Requests new products with the arguments 1 and 25, then shows at most 10, with no flag and
    /// empty flag text.
    /// </summary>
    internal async Task LoadNewToMyStoreAsync()
    {
        HasNewToMyStoreItems = false;
        NewToMyStoreSectionItems.Clear();

        List<ProductDisplay>? newToMyStoreProducts = await LoadProducts(() => _shoppingListService.GetNewProductsAsync(1, 25));

        if (newToMyStoreProducts != null && newToMyStoreProducts.Count > 0)
        {
            newToMyStoreProducts.Take(10).Select(d =>
            {
                var horizontalScrollViewItem = new HorizontalScrollViewItem(
                    $"${d.PromoPrice}",
                    d.Product.ProductDesc,
                    d.FrontImage,
                    d.ProductSizeDesc,
                    _addToList,
                    false,
                    string.Empty,
                    HorizontalScrollViewItemType.HomeNewToMyStore);

                return new CanFavoriteItemDisplay(horizontalScrollViewItem, d.IsFavorite, d.OfferText, $"${d.RegularPrice}", d);
            }).ToList().ForEach(NewToMyStoreSectionItems.Add);
        }

        HasNewToMyStoreItems = NewToMyStoreSectionItems.Count > 0;
    }

    /// <summary>
    /// Unlike the other rows, every product returned is added, with no limit of 10, and each tile's
    /// flag follows the product's IsDealAvailable.
    /// </summary>
    internal async Task LoadBuyItAgainAsync()
    {
        HasBuyItAgain = false;
        var buyItAgainProducts = await LoadProducts(() => _shoppingListService.GetMyUsualsAsync());
        if (buyItAgainProducts != null && buyItAgainProducts.Count > 0)
        {
            BuyItAgainSectionItems.Clear();
            BuyItAgainSectionItems.AddRange(buyItAgainProducts.Select(d =>
            {
                var horizontalScrollViewItem = new HorizontalScrollViewItem(
                    $"${d.PromoPrice}",
                    d.Product.ProductDesc,
                    d.FrontImage,
                    d.ProductSizeDesc,
                    _addToList,
                    d.IsDealAvailable,
                    _pickedForYouFlag,
                    HorizontalScrollViewItemType.HomeBuyItAgain);
                return new CanFavoriteItemDisplay(horizontalScrollViewItem, d.IsFavorite, d.OfferText, $"${d.RegularPrice}", d);
            }));

            HasBuyItAgain = BuyItAgainSectionItems.Count > 0;
        }
    }

    /// <summary>
    /// Uses the first promo whose TileDescription is "Default" and whose ActionDescription is
    /// "AlertBar", both compared ignoring case. ActionValue becomes the text and ActionValue2 the
    /// link. With no such promo the bar is hidden and its texts are emptied.
    /// </summary>
    private void SetAlertBarMessage(List<RewardPromo> result)
    {
        if (result == null)
            return;

        var alertBar = result.Find(promo =>
            string.Equals(promo.TileDescription, "Default", StringComparison.OrdinalIgnoreCase)
                && string.Equals(promo.ActionDescription, "AlertBar", StringComparison.OrdinalIgnoreCase));

        if (alertBar != null)
        {
            AlertBarText = alertBar.ActionValue;
            AlertBarAction = alertBar.ActionValue2;
            HasAlertBar = true;
        }
        else
        {
            AlertBarText = string.Empty;
            AlertBarAction = string.Empty;
            HasAlertBar = false;
        }
    }

    /// <summary>
    /// Keeps the promos that have a SliderTitle, a "Default" TileDescription, and an
    /// ActionDescription containing any configured action, ignoring case. Because this is a
    /// substring test, a configured "Coupon" also admits "ActivateCoupon". The index is reset
    /// before the items are replaced so it never points past the new list.
    /// </summary>
    private void SetCarouselItems(List<RewardPromo> result)
    {
        if (result == null)
            return;

        CarouselIndex = 0;
        var carouselItems = result
            .Where(promo =>
                !string.IsNullOrEmpty(promo.SliderTitle) &&
                    string.Equals(promo.TileDescription, "Default", StringComparison.OrdinalIgnoreCase) &&
                        ConfigurationService.General.Actions.Any(action => promo.ActionDescription.Contains(action, StringComparison.OrdinalIgnoreCase)))
            .Select(card => new HomeCarouselItem(card.ImageUrl, card.SliderTitle, card.SliderSubtitle, card.SliderCTA, card.ActionDescription, card.ActionValue))
            .ToList();

        CarouselItems.Clear();
        if (carouselItems.Count > 0)
        {
            HasCarouselItems = true;
            carouselItems.ForEach(CarouselItems.Add);
        }
        else
        {
            HasCarouselItems = false;
        }
    }

    /// <summary>
    /// Keeps the promos whose TileDescription contains one of the four tile names and whose
    /// ActionDescription contains a configured action. Both are substring tests ignoring case, so
    /// "InfiniteTile1" also matches "InfiniteTile10". No SliderTitle is required here.
    /// </summary>
    private void AddPromotionTiles(List<RewardPromo> result)
    {
        List<string> promoTileItems =
        [
            "InfiniteTile1",
            "InfiniteTile2",
            "InfiniteTile3",
            "InfiniteTile4",
        ];

        var promoCarouselItems = result
            .Where(promo =>
                promoTileItems.Any(tiles => promo.TileDescription.Contains(tiles, StringComparison.OrdinalIgnoreCase)) &&
                    ConfigurationService.General.Actions.Any(action => promo.ActionDescription.Contains(action, StringComparison.OrdinalIgnoreCase)))
            .Select(card => new HomeCarouselItem(card.ImageUrl, card.SliderTitle, card.SliderSubtitle, card.SliderCTA, card.ActionDescription, card.ActionValue))
            .ToList();

        PromoTiles.Clear();
        promoCarouselItems.ForEach(PromoTiles.Add);
    }

    /// <summary>
    /// Sets each item's in-list marker from set membership: true when its ProductWDCode is in the
    /// set, false otherwise.
    /// </summary>
    private void UpdateCollectionWithShoppingListStatus<T>(ObservableCollection<T> collection, HashSet<int> productCodes)
        where T : CanFavoriteItemDisplay
    {
        foreach (var item in collection)
        {
            item.ProductDisplay.IsAddedInCurrentShoppingList = productCodes.Contains(item.ProductDisplay.ProductWDCode);
        }
    }

    /// <summary>
    /// Returns early when there is no selected list or it has no products. Otherwise the list's
    /// codes go into a HashSet for quick lookups, and the three product rows are re-marked against
    /// it.
    /// </summary>
    private void UpdateProductsInShoppingList()
    {
        List<Product>? selectedListProducts = SelectedShoppingListDisplay?.ShoppingList.Products;
        if (selectedListProducts is not { Count: > 0 })
            return;

        var productCodesInSelectedList = new HashSet<int>(SelectedShoppingListDisplay.ShoppingList.Products.Select(p => p.ProductWDCode));
        this.UpdateCollectionWithShoppingListStatus(PickedForYouSectionItems, productCodesInSelectedList);
        this.UpdateCollectionWithShoppingListStatus(NewToMyStoreSectionItems, productCodesInSelectedList);
        this.UpdateCollectionWithShoppingListStatus(BuyItAgainSectionItems, productCodesInSelectedList);
    }

    /// <summary>
    /// Runs the given product request, then fetches price types and favorites one after another,
    /// and maps everything with the selected list. Any exception along the way is tracked and null
    /// is returned, which each caller treats as an empty row.
    /// </summary>
    private async Task<List<ProductDisplay>?> LoadProducts(Func<Task<List<ProductResult>?>> getProducts)
    {
        try
        {
            List<ProductResult>? productResults = await getProducts();
            List<PriceType> priceTypes = await _shoppingListService.GetPriceTypes();
            List<Favorite> favorites = await _shoppingListService.GetFavorites();

            return ProductResultToProductsHelper.MapToProducts(
                productResults,
                priceTypes,
                favorites,
                SelectedShoppingListDisplay?.ShoppingList,
                false,
                _localizationService);
        }
        catch (Exception ex)
        {
            this.TrackError(ex);
        }

        return null;
    }

    private void SetTitle()
    {
        var currentTime = DateTime.Now;
        var currentTimeOfDay = currentTime.TimeOfDay;

        // Customer is null-checked through ?., so a missing customer is never a birthday. Only day
        // and month are compared, so the year of birth does not matter.
        var isBirthday = _sharedService.Customer is var customer
            && customer?.BirthDate.Day == DateTime.Today.Day
            && customer.BirthDate.Month == DateTime.Today.Month;

        // A birthday overrides the time-of-day greeting. The localized format receives the cake
        // icon and FirstName.
        if (isBirthday)
        {
            Title = string.Format(_localizationService.GetString("HomeGreetingBirthday"), "🎂", _settingsService.FirstName);
        }
        else if (currentTimeOfDay > new TimeSpan(5, 0, 0) && currentTimeOfDay <= new TimeSpan(11, 59, 59))
        {
            int morningIndex = _random.Next(0, _morningIcons.Length);
            Title = string.Format(_localizationService.GetString("HomeGreetingMorning"), _morningIcons[morningIndex], _settingsService.FirstName);
        }
        else if (currentTimeOfDay > new TimeSpan(12, 0, 0) && currentTimeOfDay <= new TimeSpan(17, 59, 59))
        {
            int afternoonIndex = _random.Next(0, _afternoonIcons.Length);
            Title = string.Format(_localizationService.GetString("HomeGreetingAfternoon"), _afternoonIcons[afternoonIndex], _settingsService.FirstName);
        }
        else if ((currentTimeOfDay > new TimeSpan(18, 0, 0) && currentTimeOfDay <= new TimeSpan(23, 59, 59))
            || currentTimeOfDay <= new TimeSpan(4, 59, 59))
        {
            int eveningIndex = _random.Next(0, _eveningIcons.Length);
            Title = string.Format(_localizationService.GetString("HomeGreetingEvening"), _eveningIcons[eveningIndex], _settingsService.FirstName);
        }
    }

    /// <summary>
    /// With 3 items, an index of 2 wraps to 0. With no items, the index is left unchanged.
    /// </summary>
    private void UpdateCarouselIndex()
    {
        if (CarouselItems.Any())
            CarouselIndex = (CarouselIndex + 1) % CarouselItems.Count;
    }

    /// <summary>
    /// Copies the e-mail, paperless and tutorial settings into ApplicationSettings when a
    /// preference comes back; otherwise the settings are left as they are.
    /// </summary>
    private async Task GetEReceiptPreferenceAsync()
    {
        var eReceiptPreference = await _customerService.GetEReceiptPreference();
        if (eReceiptPreference != null && eReceiptPreference.CustomerPreference != null)
        {
            ApplicationSettings.EReceiptEmailOptInStatus = eReceiptPreference.CustomerPreference.EmailOptInStatus;
            ApplicationSettings.EReceiptPaperLessOptInStatus = eReceiptPreference.CustomerPreference.PaperLessOptInStatus;
            ApplicationSettings.DisplayEReceiptTutorial = eReceiptPreference.CustomerPreference.TutorialEnabled;
        }
    }

    /// <summary>
    /// Preferences are fetched first. The store prompt then appears only when it has not been
    /// shown, no store is saved and the enrollment coupon is disabled. The flag is set after the
    /// popup returns.
    /// </summary>
    private async void TryShowFindYourStore()
    {
        await GetEReceiptPreferenceAsync();
        if (!_hasShownStorePrompt && string.IsNullOrEmpty(_settingsService.UserStoreId) && !ApplicationSettings.EnableEnrollmentCoupon)
        {
            await ShowPopup(NavigationKeys.Dialogs.FindYourStoreDialog, true);
            _hasShownStorePrompt = true;
        }
    }

    /// <summary>
    /// Method to get the Wallet Transactions Points and Balance Summary.
    /// </summary>
    internal async Task GetWalletTransactionsDetailsAsync()
    {
        // A negative balance shows "0" and "$0.00". Otherwise the points use group separators and
        // the money value is the balance divided by 100, both in invariant culture; for example,
        // 12345 gives "12,345" and "$123.45".
        int usableBalance = await _walletService.GetWalletBalance();
        TotalPoints = usableBalance >= 0 ? usableBalance.ToString("N0", CultureInfo.InvariantCulture) : "0";
        SavingsStore = usableBalance >= 0 ? "$" + (usableBalance / 100m).ToString("N", CultureInfo.InvariantCulture) : "$0.00";
    }

    internal async Task GetWalletYtdTransactionsDetailsAsync()
    {
        // TotalSavings is read as cents. For example, "2599" gives "$25.99", while a null result
        // or "0" gives "$0.00".
        WalletRequest walletService = new WalletRequest() { WalletId = _settingsService.WalletId };
        YtdPoints? walletYtdTransactions = await _eagleEyeService.GetAllPoints(walletService);

        var ytdBalance = walletYtdTransactions?.TotalSavings ?? "0";
        YtdSavingsPoints = ytdBalance != "0" ? $"${(Convert.ToDecimal(ytdBalance) / 100):F2}" : "$0.00";
    }

    internal async Task GetWalletPointExpiredTransactionsDetailsAsync()
    {
        WalletRequest walletService = new WalletRequest() { WalletId = _settingsService.WalletId };
        // Only the first PointsInfo of the first result is used.
        WalletPoints? walletPointsTransaction = await _eagleEyeService.GetWalletPointsAsync(walletService);
        WalletPointsInfo? expiringPoints = walletPointsTransaction?.Results?.FirstOrDefault()?.PointsInfo?.FirstOrDefault();

        if (expiringPoints != null)
        {
            var validToDate = expiringPoints.ValidTo;
            // TimeSpan.Days truncates toward zero, so a ValidTo 10 days and 5 hours away gives 10.
            // The points are flagged when that value is between 0 and 30 inclusive.
            var daysToExpired = (validToDate - DateTime.Now).Days;

            HasExpiringPoints = daysToExpired <= 30 && (daysToExpired >= 0);

            // The date is formatted as MM/dd/yy in invariant culture and placed into the localized
            // template. A past date leaves the points text empty.
            var formattedDate = validToDate.ToString("MM/dd/yy", CultureInfo.InvariantCulture);
            ExpiringDate = string.Format(CultureInfo.InvariantCulture, _localizationService.GetString("ExpiringPointsDate"), formattedDate);
            ExpiringPoints = daysToExpired < 0 ? string.Empty : expiringPoints.Points.ToString("N0");
        }
    }

    /// <summary>
    /// Runs only when the enrollment coupon is enabled. If the wallet accounts, fetched with the
    /// arguments 0 and 100, come back null or none has the enrollment offer's CouponID, the user is
    /// sent to the first-coupon onboarding page and an analytics event follows.
    /// </summary>
    internal async Task TestNewUserEnrollmentCouponStatusAsync()
    {
        if (ApplicationSettings.EnableEnrollmentCoupon)
        {
            var result = await _couponService.GetWalletAccountAsync(0, 100);

            var newEnrollmentCouponId = await _customerService.GetEnrollmentOfferAsync();
            if (result == null || !result.Any(x => x.CouponID == newEnrollmentCouponId))
            {
                await NavigateTo(NavigationKeys.Onboarding.FirstCoupon);
                FirebaseExtensions.SendSignUpFirstCouponAnalytics(this);
            }
        }
    }

    /// <summary>
    /// A null or empty input gives a new empty list. Otherwise each detail is wrapped with the
    /// configured recipe image base URL.
    /// </summary>
    internal List<RecipeDisplay> ConvertRecipesToRecipesDisplays(List<RecipeDetail>? recipes)
    {
        return recipes == null || recipes.Count == 0
            ? []
            : recipes.Select(x => new RecipeDisplay(x, ConfigurationService.General.RecipeImageUrlBase)).ToList();
    }

    private async Task NavigateToRecipeTileAsync(HomeCarouselItem promo)
    {
        try
        {
            // Check if an Action Value was supplied
            if (!string.IsNullOrEmpty(promo.ActionValue))
            {
                // Pages through the recipe listing until a RecipeId equals ActionValue, ignoring
                // case, and opens that recipe. The offset grows by each page's ResultCount, and
                // the loop stops at TotalCount or when a page returns no recipes. For example,
                // with a TotalCount of 45 and 20 recipes per page, the offsets are 0, 20 and 40,
                // and then 60 ends the loop. With no match, the recipes landing page opens.
                int offset = 0;
                int totalCount = 0;
                do
                {
                    var recipeItems = await _recipeService.GetRecipesByCategoryAsync(offset, null, null, default);
                    if (recipeItems?.Recipes == null)
                    {
                        break;
                    }

                    totalCount = recipeItems.TotalCount;

                    var recipeTileItem = recipeItems.Recipes.Where(x => !string.IsNullOrEmpty(x.RecipeId)
                        && x.RecipeId.Equals(promo.ActionValue, StringComparison.CurrentCultureIgnoreCase)).ToList();
                    if (recipeTileItem.Count > 0)
                    {
                        var recipeDisplays = ConvertRecipesToRecipesDisplays(recipeTileItem);
                        SingleRecipeDetailParameters getRecipeDetail = new(recipeDisplays.First());
                        await NavigateTo(NavigationKeys.Recipes.Details, getRecipeDetail);
                        return;
                    }

                    offset += recipeItems.ResultCount;
                }
                while (offset < totalCount);

                await NavigateTo(NavigationKeys.Recipes.Landing);
            }
            else
            {
                await NavigateTo(NavigationKeys.Recipes.Landing);
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }

    private async Task ActivatePromoCouponAsync(HomeCarouselItem promo)
    {
        // This check runs outside the try block. A missing ActionValue, or an offer id that
        // _eagleEyeService cannot find, shows the invalid-coupon dialog and stops.
        if (promo?.ActionValue == null || await _eagleEyeService.GetOfferByIdAsync(promo.ActionValue) == null)
        {
            // Show an error message if no CouponCode is given
            await _deviceService.ShowDialog(_localizationService.GetString("CouponStatus"),
                _localizationService.GetString("InvalidPromoCoupon"),
                _localizationService.GetString("OK"));

            return;
        }

        try
        {
            // If the wallet already holds a coupon with this id, a toast is shown instead of
            // navigating. When the wallet read returns null, the coupons page opens with the id as
            // a parameter.
            var walletResult = await _couponService.GetWalletAccountAsync(0, 100);
            if (walletResult != null)
            {
                var promoCouponAlreadyExist = walletResult.Where(x => x.CouponID == promo.ActionValue).ToList();
                if (promoCouponAlreadyExist.Count == 0)
                {
                    AllCouponsParameters allCouponsParameters = new(promo.ActionValue);
                    await NavigateTo(NavigationKeys.Coupons.Landing, allCouponsParameters);
                }
                else
                {
                    ShowToast(ToastTypes.Success, _localizationService.GetString("BarcodeSearchCouponClippedBody"));
                }
            }
            else
            {
                AllCouponsParameters allCouponsParameters = new(promo.ActionValue);
                await NavigateTo(NavigationKeys.Coupons.Landing, allCouponsParameters);
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }

    /// <summary>
    /// Null gives empty text and 0 gives the "ExpiresToday" text. 1 gives "1" followed by the
    /// singular text, and any other count, such as 5, gives the number followed by the plural text.
    /// </summary>
    private string GetDaysRemainingText(int? daysLeft)
    {
        if (daysLeft == null)
        {
            return string.Empty;
        }

        if (daysLeft == 0)
        {
            return _localizationService.GetString("ExpiresToday");
        }

        var daysLeftText = daysLeft == LastDayRemaining
            ? _localizationService.GetString("DayLeft")
            : _localizationService.GetString("DaysLeft");
        return $"{daysLeft} {daysLeftText}";
    }
    /// <summary>
    /// Follows a deep link the home page was opened with: its "deeplink" (or "link") parameter is
    /// routed by the DeepLinkRouter; without one nothing happens.
    /// </summary>
    public async void ProcessDeeplink(Dictionary<string, string> queryParams)
    {
        // The || short-circuits once TryGetValue succeeds, so a "deeplink" key that is present but
        // blank is not replaced by "link", and nothing is routed.
        if (queryParams != null &&
            (queryParams.TryGetValue("deeplink", out var link) || queryParams.TryGetValue("link", out link)) &&
            !string.IsNullOrWhiteSpace(link))
        {
            await DeepLinkRouter.RouteLink(link);
        }
    }

    /// <summary>
    /// The navigation query the home page received, handled as a deep link's parameters.
    /// </summary>
    public void ProcessQuery(Dictionary<string, object> query)
        => ProcessDeeplink(query?.ToDictionary(pair => pair.Key, pair => pair.Value?.ToString()));
}
