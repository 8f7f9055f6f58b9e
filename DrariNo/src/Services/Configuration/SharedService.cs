using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.Models.Customers;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels;

namespace DrariNo.Services.Configuration;

/// <summary>
/// The ids the API services put in their calls, read on every access from the settings the view
/// models write: the member from ApplicationSettings.UserMemberNumber (or the signed-in member id),
/// the store from ISettingsService.UserStoreId (the store the member chose, the same key as
/// ApplicationSettings.UserStoreId), the customer from ApplicationSettings.CustomerInfo.
/// </summary>
public class SharedService : ISharedService
{
    private const string DeviceIdKey = "DeviceID";
    private const string GoogleAdIdKey = "GoogleAdId";
    private const string PersonalizedPromosKey = "PersonalizedPromos";
    private const string RewardsHashKey = "RewardsHash";

    private readonly ISettingsService _settingsService;
    private readonly IDeviceService _deviceService;
    private readonly IConnectivityService _connectivityService;
    private readonly IPreferencesService _preferencesService;
    private readonly IBannerService _bannerService = new BannerService();
    private readonly IConfigurationService _configurationService;
    private string _routeEnv;

    public SharedService(
        ISettingsService settingsService,
        IDeviceService deviceService,
        IConnectivityService connectivityService,
        IPreferencesService preferencesService,
        IConfigurationService configurationService)
    {
        _settingsService = settingsService;
        _deviceService = deviceService;
        _connectivityService = connectivityService;
        _preferencesService = preferencesService;
        _configurationService = configurationService;
    }

    public Customer Customer => ApplicationSettings.CustomerInfo?.Customer;

    /// <summary>
    /// The member number the customer search returned, or the member id of the signed-in token
    /// before that search has run.
    /// </summary>
    public string CustomerMemberId => FirstNonEmpty(ApplicationSettings.UserMemberNumber, _settingsService.JALVIRIOMemberId);

    public string CustomerStoreId => _settingsService.UserStoreId ?? string.Empty;

    public string CustomerCRCNumber => FirstNonEmpty(_settingsService.CRCNumber, Customer?.CustomerCRC);

    /// <summary>The advertising id, when the platform code has stored one.</summary>
    public string GoogleAdId => _preferencesService.Get(GoogleAdIdKey, string.Empty);

    /// <summary>The member's card number shown as the coupon QR code.</summary>
    public string CouponQRCode => FirstNonEmpty(CustomerCRCNumber, CustomerMemberId);

    /// <summary>
    /// One id for this installation, made on first use and kept in the preferences.
    /// </summary>
    public string DeviceID
    {
        get
        {
            var id = _preferencesService.Get(DeviceIdKey, string.Empty);
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString();
                _preferencesService.Set(DeviceIdKey, id);
            }
            return id;
        }
    }

    /// <summary>The installation id, tied to the member when one is signed in.</summary>
    public string UserDeviceID => string.IsNullOrEmpty(CustomerMemberId) ? DeviceID : $"{CustomerMemberId}-{DeviceID}";

    public string ApplicationID => _deviceService.ApplicationId;

    /// <summary>
    /// The opt-in the member gave this session, else the one stored from their profile.
    /// </summary>
    public bool IsAlcoholPromoEligible => ApplicationSettings.AlcoholPromoOptInStatus
                                          ?? Customer?.AlcoholPromoOptInStatus
                                          ?? _settingsService.AlcoholOptInStatus;

    public int CurrentBanner => (int)_bannerService.CurrentBanner;

    /// <summary>The banner (chain) id the API knows the store brand by.</summary>
    public string BannerID => _configurationService.B2C?.ChainId ?? string.Empty;

    /// <summary>The major part of the running app's version, 0 when it does not parse.</summary>
    public int AppVersion => Version.TryParse(_deviceService.AppVersion, out var version) ? version.Major : 0;

    /// <summary>
    /// The route environment put in the API paths, from configuration until set.
    /// </summary>
    public string JALVIRIORoutEnv
    {
        get => _routeEnv ?? _configurationService.General?.JalvirioRouteEnv ?? string.Empty;
        set => _routeEnv = value;
    }

    public void SetPersonalizedPromos(string value) => _preferencesService.Set(PersonalizedPromosKey, value ?? string.Empty);

    public void SetRewardsHash(string rewardsHash) => _preferencesService.Set(RewardsHashKey, rewardsHash ?? string.Empty);

    public bool DoIHaveInternet() => _connectivityService.IsConnected;

    public void TrackEvent(string evnt)
    {
        if (!string.IsNullOrEmpty(evnt))
        {
            // Looked up when used: the analytics service is registered after this one.
            Ioc.Default.GetService<IAnalyticService>()?.TrackEvent(evnt);
        }
    }

    /// <summary>
    /// A line for the developers: written to the debug output when the configuration turns debug
    /// information on.
    /// </summary>
    public void AppLoggingToast(string val)
    {
        if (_configurationService.General?.ShowDebugInfo == true)
        {
            System.Diagnostics.Debug.WriteLine(val);
            Console.WriteLine(val);
        }
    }

    private static string FirstNonEmpty(params string[] values) =>
        values.FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? string.Empty;
}
