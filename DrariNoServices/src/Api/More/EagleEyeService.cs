using DrariNo.Models.Lists;
using DrariNo.Models.More;
using DrariNo.Models.More.WalletAccountPoints;
using DrariNo.Services.Api.More.Model;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.Services.Api.More;

/// <summary>
/// API helper Service for the Eagle Eye wallet: points, transactions and single offers. The
/// coupon wallet itself is read and changed through CouponService.
/// </summary>
public class EagleEyeService : ApiServiceBase, IEagleEyeService
{
    private readonly ISharedService _sharedService;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="connectivityService">ConnectivityService</param>
    /// <param name="dynatraceService">DynatraceService</param>
    /// <param name="diagnosticsService">DiagnosticsService</param>
    /// <param name="configurationService">ConfigurationService</param>
    /// <param name="identityService">IdentityService</param>
    /// <param name="settingsService">SettingsService</param>
    /// <param name="sharedService">SharedService</param>
    public EagleEyeService(IConnectivityService connectivityService, IDynatraceService dynatraceService,
        IDiagnosticService diagnosticsService, IConfigurationService configurationService,
        IIdentityService identityService, ISettingsService settingsService, ISharedService sharedService) :
        base(connectivityService, dynatraceService, diagnosticsService, configurationService, identityService,
            settingsService)
    {
        _sharedService = sharedService;
    }

    /// <inheritdoc />
    public async Task<WalletTransactions> GetWalletTransactionsAsync(WalletRequest walletServiceRequest)
    {
        string url = "EagleEyeServiceWebAPI/EE/GetWalletTransactions";
        return await PostAsync<WalletTransactions>(url, "DT_GetWalletTransactionsAsync_WebRequestAction", walletServiceRequest);
    }

    /// <inheritdoc />
    public async Task<WalletPoints> GetWalletPointsAsync(WalletRequest walletServiceRequest)
    {
        string url = "EagleEyeServiceWebAPI/EE/GetWalletPoints";
        return await PostAsync<WalletPoints>(url, "DT_GetWalletPointsAsync_WebRequestAction", walletServiceRequest);
    }

    /// <inheritdoc />
    public async Task<YtdPoints> GetAllPoints(WalletRequest walletServiceRequest)
    {
        string url = "EagleEyeServiceWebAPI/EE/GetAllPoints";
        return await PostAsync<YtdPoints>(url, "DT_GetAllPoints_WebRequestAction", walletServiceRequest);
    }

    /// <inheritdoc />
    public async Task<Coupon> GetOfferByIdAsync(string campaignId)
    {
        // No campaign id, no request: the callers treat null as "no such offer".
        if (string.IsNullOrEmpty(campaignId))
        {
            return null;
        }

        string url = "EagleEyeServiceWebAPI/EE/GetOfferById";
        return await PostAsync<Coupon>(url, "DT_GetOfferByIdAsync_WebRequestAction", new
        {
            WalletId = _settingsService.WalletId,
            CampaignId = campaignId,
            MemberId = _sharedService.CustomerMemberId,
            StoreId = _sharedService.CustomerStoreId,
            BannerID = _configurationService.B2C.ChainId
        });
    }
}
