using DrariNo.Models.Store;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Store;

namespace DrariNo.Services.Api.Store;

/// <summary>
/// Place suggestions (cities and zip codes) for the store search, from the Places autocomplete
/// call. The call goes to the configured API base, like every other API service.
/// </summary>
public class GoogleApiService : ApiServiceBase, IGoogleApiService
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="connectivityService">ConnectivityService</param>
    /// <param name="dynatraceService">DynatraceService</param>
    /// <param name="diagnosticsService">DiagnosticsService</param>
    /// <param name="configurationService">ConfigurationService</param>
    /// <param name="identityService">IdentityService</param>
    /// <param name="settingsService">SettingsService</param>
    public GoogleApiService(IConnectivityService connectivityService, IDynatraceService dynatraceService,
        IDiagnosticService diagnosticsService, IConfigurationService configurationService,
        IIdentityService identityService, ISettingsService settingsService) :
        base(connectivityService, dynatraceService, diagnosticsService, configurationService, identityService,
            settingsService)
    {
    }

    /// <inheritdoc />
    public async Task<GooglePlaceAutoCompleteResult> GetSuggestions(string text, string _googleMapsKey)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return null;
        }

        // Regions only (cities and postal codes) in the US, the way the store search reads them.
        string url = "maps/api/place/autocomplete/json?" +
                     $"input={Uri.EscapeDataString(text)}&types=(regions)&components=country:us" +
                     $"&key={Uri.EscapeDataString(_googleMapsKey ?? string.Empty)}";
        return await Get<GooglePlaceAutoCompleteResult>(url, "DT_GetPlaceSuggestions_WebRequestAction");
    }
}
