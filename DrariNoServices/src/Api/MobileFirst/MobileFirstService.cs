using DrariNo.Services.Api.MobileFirst.Models;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.Services.Api.MobileFirst;

/// <summary>
/// API helper Service for the Mobile First coupon redirect (coupon QR codes).
/// </summary>
public class MobileFirstService : ApiServiceBase, IMobileFirstService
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
    public MobileFirstService(IConnectivityService connectivityService, IDynatraceService dynatraceService,
        IDiagnosticService diagnosticsService, IConfigurationService configurationService,
        IIdentityService identityService, ISettingsService settingsService, ISharedService sharedService) :
        base(connectivityService, dynatraceService, diagnosticsService, configurationService, identityService,
            settingsService)
    {
        _sharedService = sharedService;
    }

    /// <inheritdoc />
    public async Task<string> GetCouponRedirectUrlAsync(string couponUrl)
    {
        if (string.IsNullOrEmpty(couponUrl))
        {
            return null;
        }

        string url = "mobilefirst/api/Customer/GetCouponRedirectUrl?api-version=1.0&chainId=" + _configurationService.B2C.ChainId;
        var response = await PostAsync<CouponRedirectUrlResponse>(url, "DT_GetCouponRedirectUrlAsync_WebRequestAction", new
        {
            MemberId = _sharedService.CustomerMemberId,
            CouponUrl = couponUrl
        });

        // An unknown coupon comes back with IsSuccess false; the caller then shows "no coupon".
        return response?.IsSuccess == true ? response.RedirectedUrl : null;
    }
}
