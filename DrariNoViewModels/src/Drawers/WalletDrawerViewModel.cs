/*
 * Backs a wallet drawer that shows a barcode number for the member, a summary of clipped coupons
 * with their total value, rewards points with a dollar balance, money-back offers the user can
 * activate or switch, and a note on points that expire soon. The constructor starts Initialize.
 * Initialize sets the title, member ID and barcode number, then calls LoadDataAsync.
 * UpdateInternal and SelectMoneyBackOffer reload through that same method. LoadDataAsync always
 * reads clipped coupons, and reads points, offers and expiry only while the banner service's
 * IsFenreLia flag is false. Activating or deactivating an offer changes its IsLoaded flag locally,
 * and the reload that follows rebuilds both offer collections from the server state.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Customers;
using DrariNo.Models.Lists;
using DrariNo.Models.More.WalletAccountPoints;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.More;
using DrariNo.Services.Api.More.Model;
using DrariNo.Services.Api.Shared;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Rewards.Support;

namespace DrariNo.ViewModels.Drawers;

public partial class WalletDrawerViewModel : ViewModelBase
{
    /// <summary>
    /// GetBarCodeNumber uses the customer alias as the barcode only when it begins with this
    /// prefix. Otherwise it falls back to the loyalty card number.
    /// </summary>
    private const string BarcodeStartNumber = "722";
    /// <summary>
    /// For chain IDs 1 and 4 this is put in front of the CRC number when it is not already there,
    /// so "12345" becomes "980012345".
    /// </summary>
    private const string CardPrefix = "9800";
    /// <summary>
    /// Used as constant patterns in GetCustomerAliasNumber to pick the first alias with this type
    /// and status.
    /// </summary>
    private const int AliasType = 2;
    private const int AliasStatus = 0;
    
    private readonly IIdentityService _identityService;
    private readonly ILocalizationService _localizationService;
    private readonly IWalletService _walletService;
    private readonly ICouponService _couponService;
    private readonly IBannerService _bannerService;
    private readonly ISettingsService _settingsService;
    private readonly IEagleEyeService _eagleEyeService;

    /// <summary>
    /// These fields are written only as side effects of GetRewardsExpirationText, each time it
    /// builds the expiry text.
    /// </summary>
    private bool _hasExpiringPoints;
    private string _expiringPoints;
    private string _expiringDate;

    /// <summary>
    /// ShowMoneyBackOffers and ShowSummary switch this state. SelectMoneyBackOffer activates or
    /// deactivates only while it is MoneyBackOffers, and a successful deactivation resets it to
    /// Summary.
    /// </summary>
    [ObservableProperty] private WalletDisplayStates _displayState = WalletDisplayStates.Summary;

    [ObservableProperty] private string _memberId = string.Empty;
    [ObservableProperty] private string _aliasNumber = string.Empty;
    /// <summary>
    /// Raw point count from the wallet balance. LoadDataAsync treats 100 points as one dollar when
    /// it builds RewardsBalanceText.
    /// </summary>
    [ObservableProperty] private int _rewardsPoints;
    [ObservableProperty] private string _rewardsBalanceText = string.Empty;
    [ObservableProperty] private string _clippedSavingsTitle = string.Empty;
    [ObservableProperty] private string _clippedSavingsHelp = string.Empty;
    [ObservableProperty] private int _clippedSavingsCount;
    /// <summary>
    /// Sum in dollars of GetSavingsAmount over every clipped coupon returned. It is updated only
    /// when the count is above zero.
    /// </summary>
    [ObservableProperty] private double _clippedSavingsValue;
    [ObservableProperty] private string _clippedSavingsCtaText = string.Empty;
    /// <summary>
    /// Total offers returned by GetAllRewardsAsync. The active count below counts only those whose
    /// state is LOADED.
    /// </summary>
    [ObservableProperty] private int _moneyBackOfferCount;
    [ObservableProperty] private int _moneyBackOfferActiveCount;

    /// <summary>
    /// Both collections are cleared and refilled on every load, and the active collection always
    /// holds a subset of the full list.
    /// </summary>
    public ObservableCollection<OfferItem> MoneyBackOffers { get; } = new();
    public ObservableCollection<OfferItem> ActiveMoneyBackOffers { get; } = new();

    [ObservableProperty] private string _moneyBackOfferTitle = string.Empty;
    [ObservableProperty] private string _moneyBackOfferText = string.Empty;
    [ObservableProperty] private string _moneyBackOfferCtaText = string.Empty;
    [ObservableProperty] private bool _hasMoneyBackOffer;

    [ObservableProperty] private string _rewardsExpirationText = string.Empty;
    [ObservableProperty] private string _rewardsPointsText = string.Empty;
    
    public WalletDrawerViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        IIdentityService identityService,
        ILocalizationService localizationService,
        IWalletService walletService,
        ICouponService couponService,
        IBannerService bannerService,
        ISettingsService settingsService,
        IEagleEyeService eagleEyeService)
        : base(navigationService, configurationService, dynatraceService)
    {
        _identityService = identityService;
        _localizationService = localizationService;
        _walletService = walletService;
        _couponService = couponService;
        _bannerService = bannerService;
        _settingsService = settingsService;
        _eagleEyeService = eagleEyeService;
        
        Initialize();
    }

    /// <summary>
    /// Calls the base update first, then reloads all wallet data.
    /// </summary>
    protected override async void UpdateInternal()
    {
        base.UpdateInternal();
        await LoadDataAsync();
    }

    /// <summary>
    /// Sends exactly one analytics event, chosen by the navigation key of the screen that opened
    /// the drawer. Any other sender sends nothing.
    /// </summary>
    public void Open(string sender)
    {
        if (sender == NavigationKeys.Home.Landing)
            this.SendHomeWalletAnalytics();
        else if (sender == NavigationKeys.Ad.Landing)
            this.SendWeeklyAdWalletAnalytics();
        else if (sender == NavigationKeys.Rewards.Landing)
            this.SendRewardsWalletAnalytics();
        else if (sender == NavigationKeys.Lists.ListDetail)
            this.SendListWalletAnalytics();
    }
    
    [RelayCommand]
    internal async Task GoToMyClippedSavingsAsync()
    {
        FirebaseExtensions.SendWalletViewSavingsAnalytics(this);
        // When coupons are clipped, this opens the clipped-savings list with a localized title.
        // When none are clipped, it opens the rewards landing page so the user can clip some.
        if (ClippedSavingsCount > 0)
            await NavigateTo(NavigationKeys.Rewards.MyClippedSavings, _localizationService.GetString("MyClippedSavings"));
        else
            await NavigateTo(NavigationKeys.Rewards.Landing);
    }

    [RelayCommand]
    internal void ShowMoneyBackOffers()
    {
        DisplayState = WalletDisplayStates.MoneyBackOffers;
    }

    [RelayCommand]
    internal void ShowSummary()
    {
        DisplayState = WalletDisplayStates.Summary;
    }

    [RelayCommand]
    internal async Task SelectMoneyBackOffer(OfferItem offer)
    {
        FirebaseExtensions.SendWalletSwitchMBAnalytics(this);
        // Outside the offer list state nothing is activated or deactivated, but the analytics
        // event and the reload still run.
        if (DisplayState == WalletDisplayStates.MoneyBackOffers)
        {
            // Tapping an offer that is not loaded switches to it: every active offer is unloaded
            // first, then the tapped one is loaded. With A active and B tapped, A is unloaded, B
            // is loaded, and after the reload the summary shows B as selected. The state returns
            // to Summary even if activation fails.
            if (offer != null && !offer.IsLoaded)
            {
                if (ActiveMoneyBackOffers.Count > 0)
                {
                    // DeactivateOffer changes IsLoaded and DisplayState but does not change
                    // ActiveMoneyBackOffers; enumerating a snapshot keeps the loop valid if a
                    // reload rebuilds the collection while awaiting.
                    foreach (var item in ActiveMoneyBackOffers.ToList())
                        await DeactivateOffer(item);
                }

                await ActivateOffer(offer);
                DisplayState = WalletDisplayStates.Summary;
            }
            else if (offer != null && offer.IsLoaded)
            {
                // Tapping an offer that is already loaded only unloads it. DeactivateOffer returns
                // to Summary only on success.
                await DeactivateOffer(offer);
            }
        }

        // The reload rebuilds the offers from the server in every case, including a null offer, so
        // local IsLoaded changes are replaced by the server state.
        await LoadDataAsync();
    }

    private async void Initialize()
    {
        // The WalletTitle template receives the localized brand name as its single argument.
        Title = string.Format(_localizationService.GetString("WalletTitle"), _localizationService.GetString("Brand"));
        MemberId = await _identityService.GetMemberId();
        AliasNumber = GetBarCodeNumber();
        
        await LoadDataAsync();
        // The open analytics event is sent only after the first load has finished, so it runs
        // after the loaded values are set.
        FirebaseExtensions.SendNavWalletOpenAdAnalytics(this);
    }

    /// <summary>
    /// Checks four discount fields in a fixed order and uses only the first non-empty one, dividing
    /// it by 100: "250" gives 2.5. If that field fails to parse, the method returns 0 without
    /// trying the later fields. Parsing uses the current culture.
    /// </summary>
    private static double GetSavingsAmount(Coupon item)
    {
        if (!string.IsNullOrEmpty(item.DiscountProductAmount))
        {
            if (double.TryParse(item.DiscountProductAmount, out var prodAmount))
                return prodAmount / 100;
        }
        else if (!string.IsNullOrEmpty(item.DiscountProductFixedAmount))
        {
            if (double.TryParse(item.DiscountProductFixedAmount, out var fixedAmount))
                return fixedAmount / 100;
        }
        else if (!string.IsNullOrEmpty(item.DiscountBasketAmount))
        {
            if (double.TryParse(item.DiscountBasketAmount, out var bskAmount))
                return bskAmount / 100;
        }
        else if (!string.IsNullOrEmpty(item.DiscountProductIntervalAmount))
        {
            if (double.TryParse(item.DiscountProductIntervalAmount, out var itvAmount))
                return itvAmount / 100;
        }
        
        return 0;
    }
    
    private async Task LoadDataAsync()
    {
        var walletResult = await _couponService.GetWalletAccountAsync(0, 100);
        if (walletResult != null)
        {
            // The count is the number of coupons actually returned by the call with 0 and 100, not
            // a separate total.
            ClippedSavingsCount = walletResult.Count;
            if (ClippedSavingsCount > 0)
            {
                var totalValue = 0d;
                foreach (var item in walletResult)
                    totalValue += GetSavingsAmount(item);
                
                ClippedSavingsValue = totalValue;
                ClippedSavingsTitle = string.Format(_localizationService.GetString("WalletClippedSavingsTitle"), ClippedSavingsCount);
                ClippedSavingsHelp = string.Format(_localizationService.GetString("WalletClippedSavingsHelp"), ClippedSavingsValue);
            }
            else
            {
                ClippedSavingsTitle = _localizationService.GetString("WalletClippedSavingsTitleNone");
                ClippedSavingsHelp = _localizationService.GetString("WalletClippedSavingsHelpNone");
            }
            
            // With no clipped coupons the call to action invites adding some; otherwise it invites
            // viewing them.
            ClippedSavingsCtaText = ClippedSavingsCount == 0
                ? _localizationService.GetString("WalletClippedSavingsAdd")
                : _localizationService.GetString("WalletClippedSavingsView");
            
            this.SendRewardsCouponsClippedAnalytics();
        }
        else
        {
            // A null result shows the same texts as zero coupons, but ClippedSavingsCount and
            // ClippedSavingsValue keep their earlier values.
            ClippedSavingsTitle = _localizationService.GetString("WalletClippedSavingsTitleNone");
            ClippedSavingsHelp = _localizationService.GetString("WalletClippedSavingsHelpNone");
            ClippedSavingsCtaText = _localizationService.GetString("WalletClippedSavingsAdd");
        }

        // Points, money-back offers and expiry are loaded only when IsFenreLia is false;
        // otherwise those properties keep their defaults or earlier values.
        if (!_bannerService.IsFenreLia)
        {
            RewardsPoints = await _walletService.GetWalletBalance();
            // Points are divided by 100 as a decimal and formatted with group separators and two
            // decimals in the invariant culture. For example, 1234 gives "$12.34" and 150000 gives
            // "$1,500.00". Negative balances show "$0.00".
            RewardsBalanceText = RewardsPoints >= 0 
                ? "$" + ((decimal)RewardsPoints / 100).ToString("N", CultureInfo.InvariantCulture) 
                : "$0.00";
            RewardsPointsText = string.Format(_localizationService.GetString("WalletRewardsPointsValueWithDollarAmount"),
                RewardsPoints, RewardsBalanceText);
            
            var offersResult = await _couponService.GetAllRewardsAsync();
            // A null offers result is treated the same as an empty one.
            MoneyBackOfferCount = offersResult != null ? offersResult.Count : 0;
            HasMoneyBackOffer = (MoneyBackOfferCount > 0);
            if (MoneyBackOfferCount == 0)
            {
                MoneyBackOfferTitle = _localizationService.GetString("WalletPercentBackNone");
                MoneyBackOfferText = _localizationService.GetString("WalletPercentBackBodyNone");
                MoneyBackOfferCtaText = string.Empty;
                MoneyBackOffers.Clear();
                ActiveMoneyBackOffers.Clear();
                MoneyBackOfferActiveCount = 0;
            }
            else
            {
                MoneyBackOffers.Clear();
                ActiveMoneyBackOffers.Clear();
                    
                // Clearing both collections and rebuilding them from the server state keeps
                // IsLoaded and the active list in step after activation or deactivation. With
                // zero offers both collections are emptied instead.
                var moneyBackOffers = offersResult?.Select(coupon => new OfferItem(coupon)).ToList() ?? [];
                // An offer counts as active only when its State equals "LOADED", ignoring case.
                moneyBackOffers.ForEach(item => item.IsLoaded = string.Equals(item.Offer.State, "LOADED", StringComparison.OrdinalIgnoreCase));
                // This is a deferred query over the local list. The Count and AddRange calls below
                // each enumerate it, and both see the same IsLoaded values set above.
                var activeOffers = moneyBackOffers.Where(item => item.IsLoaded);

                MoneyBackOfferActiveCount = activeOffers.Count();
                MoneyBackOffers.AddRange(moneyBackOffers);
                ActiveMoneyBackOffers.AddRange(activeOffers);
                    
                if (MoneyBackOfferActiveCount == 0)
                {
                    // Both templates receive the offer count and the active count, which is always
                    // 0 on this branch. Only the template depends on whether there is one offer or
                    // several.
                    if (MoneyBackOfferCount == 1)
                        MoneyBackOfferTitle = string.Format(_localizationService.GetString("WalletPercentBackSingle"), MoneyBackOfferCount, MoneyBackOfferActiveCount);
                    else
                        MoneyBackOfferTitle = string.Format(_localizationService.GetString("WalletPercentBackMultiple"), MoneyBackOfferCount, MoneyBackOfferActiveCount);
                    
                    MoneyBackOfferText = _localizationService.GetString("WalletPercentBackBodyUnselected");
                    MoneyBackOfferCtaText = _localizationService.GetString("WalletPercentBackSelectAction");
                }
                else
                {
                    // When several offers are active, only the first one in server order supplies
                    // the title and body value.
                    var selectedOffer = ActiveMoneyBackOffers.FirstOrDefault();
                    if (selectedOffer != null)
                    {
                        MoneyBackOfferTitle = string.Format(_localizationService.GetString("WalletPercentBackTitleSelected"), selectedOffer.Offer.DigitalSavingsValue);
                        MoneyBackOfferText = string.Format(_localizationService.GetString("WalletPercentBackBodySelected"), selectedOffer.Offer.DigitalSavingsValue);
                        MoneyBackOfferCtaText = _localizationService.GetString("WalletPercentBackSwitchAction");
                    }
                }
            }

            await GetExpiringPointsDetailsAsync();
        }
    }

    private async Task GetExpiringPointsDetailsAsync()
    {
        // The request carries only the wallet ID stored in settings.
        var walletService = new WalletRequest()
        {
            WalletId = _settingsService.WalletId
        };
        
        var walletPoints = await _eagleEyeService.GetWalletPointsAsync(walletService);
        RewardsExpirationText = GetRewardsExpirationText(walletPoints);
    }

    /// <summary>
    /// Reads only the first result and its points entry with the earliest ValidTo. The days left
    /// are whole days truncated by TimeSpan.Days, and text is returned only when more than zero. An
    /// expiry 3.5 days away gives 3 and shows the note. An expiry 12 hours away gives 0 and returns
    /// an empty string. A missing result or entry also returns an empty string.
    /// </summary>
    internal string GetRewardsExpirationText(WalletPoints? walletPoints)
    {
        var walletPointsResult = walletPoints?.Results?.FirstOrDefault();
        var walletPointsInfo = walletPointsResult?.PointsInfo?.OrderBy(x => x.ValidTo).FirstOrDefault();

        if (walletPointsInfo == null)
            return string.Empty;
        
        var validTo = walletPointsInfo.ValidTo;
        var daysLeft = (validTo - DateTime.Now).Days;
        _hasExpiringPoints = daysLeft > 0;
        var formattedValidTo = validTo.ToString("MM/dd/yy", CultureInfo.InvariantCulture);
        // When the days left are exactly 0 the points are still formatted, but no text is returned
        // because _hasExpiringPoints is false. Points use the current culture with no decimals, so
        // 1500 becomes "1,500" in en-US.
        _expiringPoints = daysLeft < 0 ? string.Empty : walletPointsInfo.Points.ToString("N0");
        
        return _hasExpiringPoints ? string.Format(_localizationService.GetString("RewardsPointsExpirationHelp"), _expiringPoints, formattedValidTo) : string.Empty;
    }

    private async Task ActivateOffer(OfferItem? item)
    {
        if (item == null)
            return;
        
        try
        {
            bool isLoadSuccessful;
            // The call depends on the identifiers present. Both recommendation and catalogue GUIDs
            // mean the recommendation call, an account ID means reload, and otherwise the coupon
            // is loaded by its coupon ID. In every case a non-null response counts as success.
            if (!string.IsNullOrEmpty(item.Offer.RecommendationGuid) && !string.IsNullOrEmpty(item.Offer.CatalogueGuid))
                isLoadSuccessful = await _couponService.GetRecommendationAsync(item.Offer.RecommendationGuid, item.Offer.CatalogueGuid) != null;
            else if (!string.IsNullOrEmpty(item.Offer.AccountID))
                isLoadSuccessful = await _couponService.ReloadCouponAsync(item.Offer.AccountID) != null;
            else
                isLoadSuccessful = await _couponService.LoadCouponAsync(item.Offer.CouponID) != null;
            
            if (isLoadSuccessful)
            {
                FirebaseExtensions.SendWalletActivateMBAnalytics(this);
                item.IsLoaded = true;
                ShowToast(ToastTypes.Success, string.Format(_localizationService.GetString("MboActivatedToast"), item.Offer.DigitalSavingsValue), 5);
            }
            else
            {
                ShowToast(ToastTypes.Failure, _localizationService.GetString("MboNotActivatedToast"), 5);
            }
        }
        catch (Exception ex)
        {
            // An exception is tracked but shows no toast and leaves IsLoaded unchanged.
            ex.TrackError();
        }
    }

    private async Task DeactivateOffer(OfferItem? item)
    {
        if (item == null)
            return;
        
        try
        {
            // Unloading always uses the account ID, whichever call activated the offer.
            var unloadResult = await _couponService.UnloadCouponAsync(item.Offer.AccountID);
            if (unloadResult != null)
            {
                FirebaseExtensions.SendWalletDeactivateMBAnalytics(this);
                item.IsLoaded = false;
                ShowToast(ToastTypes.Success, string.Format(_localizationService.GetString("MboDeactivatedToast"), item.Offer.DigitalSavingsValue), 5);
                DisplayState = WalletDisplayStates.Summary;
            }
            else
            {
                ShowToast(ToastTypes.Failure, "Failed !", 5);
            }
        }
        catch (Exception ex)
        {
            // As in ActivateOffer, an exception is only tracked; IsLoaded and DisplayState stay as
            // they were.
            ex.TrackError();
        }
    }
    
    private string GetBarCodeNumber()
    {
        var barCodeNumber = GetCustomerAliasNumber();

        try
        {
            // An empty alias, or one without the 722 prefix, falls back to the loyalty card
            // number. Because GetCustomerAliasNumber itself falls back to the CRC number setting,
            // that value can also reach this check.
            if (string.IsNullOrEmpty(barCodeNumber)
                || !barCodeNumber.StartsWith(BarcodeStartNumber))
            {
                barCodeNumber = GetCustomerLoyaltyCardNumber();
            }
            else
            {
                barCodeNumber = GetCustomerAliasNumber();
            }
        }
        catch (Exception e)
        {
            e.TrackError();
        }

        return barCodeNumber;
    }

    private string GetCustomerAliasNumber()
    {
        try
        {
            if (ApplicationSettings.CustomerInfo == null)
                return string.Empty;
            
            var customerAlias = ApplicationSettings.CustomerInfo.Customer?.CustomerAlias
                ?.FirstOrDefault(x => x is { AliasType: AliasType, AliasStatus: AliasStatus });
            
            // When no alias matches, the CRC number from settings is returned instead.
            return customerAlias?.AliasNumber ?? _settingsService.CRCNumber;
        }
        catch (Exception ex)
        {
            ex.TrackError();
            return string.Empty;
        }
    }

    private string GetCustomerLoyaltyCardNumber()
    {
        try
        {
            if (ApplicationSettings.CustomerInfo == null)
                return string.Empty;
            
            // The customer's CRC entry must exist, but the number itself is read from settings,
            // trimmed.
            if (ApplicationSettings.CustomerInfo.Customer?.CustomerCRC == null)
                return string.Empty;
            
            var crcNumber = _settingsService.CRCNumber.Trim();
            // A ChainId that is not an integer makes int.Parse throw. The catch below then returns
            // an empty string.
            var chainId = int.Parse(ConfigurationService.B2C.ChainId);
            if (chainId is 1 or 4)
                return crcNumber.StartsWith(CardPrefix) ? crcNumber : CardPrefix + crcNumber;
            
            return crcNumber;
        }
        catch (Exception ex)
        {
            ex.TrackError();
            return string.Empty;
        }
    }
}
