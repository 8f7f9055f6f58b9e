using DrariNo.Models.Lists;
using DrariNo.Services.Api.AppStatus.Models;
using DrariNo.Services.Api.Customers.Models;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using System;
using System.Threading.Tasks;

namespace DrariNo.Services.Api.AppStatus
{
    /// <summary>
    /// This class defines the App Status Api Service to retrieve app version and update details.
    /// </summary>
    public class AppStatusService : ApiServiceBase, IAppStatusService
    {
        private readonly ISharedService _sharedService;
        private readonly IDeviceService _deviceService;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppStatusService"/> class.
        /// </summary>
        /// <param name="connectivityService">The connectivityService for internet connection test.</param>
        /// <param name="dynatraceService">The dynatraceService for network session reporting.</param>
        /// <param name="diagnosticsService">The diagnosticsService for logging.</param>
        /// <param name="configurationService">The configurationService for base url discovery.</param>
        /// <param name="identityService">The secureStorageService for secured setting read/write.</param>
        /// <param name="settingsService">The settingsService for storing settings.</param>
        /// <param name="sharedService">The sharedService for storing shared value between modules in the app.</param>
        /// <param name="deviceService">The device service for determining the device.</param>
        public AppStatusService(
            IConnectivityService connectivityService,
            IDynatraceService dynatraceService,
            IDiagnosticService diagnosticsService,
            IConfigurationService configurationService,
            IIdentityService identityService,
            ISettingsService settingsService,
            ISharedService sharedService,
            IDeviceService deviceService)
            : base(connectivityService, dynatraceService, diagnosticsService, configurationService, identityService, settingsService)
        {
            _sharedService = sharedService;
            _deviceService = deviceService;
        }

        /// <summary>
        /// Gets the app version details, including the minimum supported versions for android and ios.
        /// </summary>
        /// <returns>The App version.</returns>
        public async Task<AppVersionsResponse> GetAppVersion()
        {
            // The member id is the only search field set here. Every other field keeps its
            // default, which is an empty string, or zero for the result count.
            var customer = _sharedService.CustomerMemberId;
            var searchObject = new CustomerSearchRequest
            {
                MemberId = customer,
            };
            // The chain id travels in the query string, while the member id travels in the posted
            // body.
            var url = "mobilefirst/api/Customer/GetAppVersion?api-version=2.0&chainId=" + _configurationService.B2C.ChainId;

            return await PostAsync<AppVersionsResponse>(url, "DT_GetAppVersion_WebRequestAction", searchObject);
        }

        /// <summary>
        /// Gets information about available updates from the server.
        /// </summary>
        /// <returns>An object containing information about the available updates.</returns>
        public async Task<UpdateStatus> GetUpdateStatus()
        {
            // Starts from "no update" with every version field null, so any failure path returns a
            // result that never blocks the user.
            var results = new UpdateStatus
            {
                AvailableUpdate = AvailableUpdate.None,
                InstalledVersion = null,
                MinimumVersion = null,
                LatestVersion = null,
                StoreUrl = null,
                DebugMessage = null
            };

            var device = _deviceService.GetDeviceType();

            AppVersionsResponse appVersion = await GetAppVersion();
            if (appVersion != null)
            {
                string installedVersionString = _deviceService.AppVersion;
                string minimumVersionString;
                string latestVersionString;

                // Every device type that is not iOS, including unknown ones, uses the Android
                // version fields.
                if (device == DeviceTypes.Ios)
                {
                    minimumVersionString = appVersion.IosMinimumVersion;
                    latestVersionString = appVersion.IosLatestVersion;
                }
                else
                {
                    minimumVersionString = appVersion.AndroidMinimumVersion;
                    latestVersionString = appVersion.AndroidLatestVersion;
                }

                // All three versions must parse or none of them is used. A missing or malformed
                // value, such as an empty string, leaves AvailableUpdate at None.
                bool curVerParsePassed = Version.TryParse(installedVersionString, out Version installedVersion);
                bool minVerParsePassed = Version.TryParse(minimumVersionString, out Version minimumVersion);
                bool latestVerParsePassed = Version.TryParse(latestVersionString, out Version latestVersion);
                if (curVerParsePassed && minVerParsePassed && latestVerParsePassed)
                {
                    // The minimum is checked first, so an install below both thresholds is
                    // reported as Required. For example, installed 1.2 with minimum 1.5 and latest
                    // 2.0 gives Required, and installed 1.6 gives Suggested.
                    results.AvailableUpdate =
                        installedVersion < minimumVersion ? AvailableUpdate.Required :
                        installedVersion < latestVersion ? AvailableUpdate.Suggested :
                            AvailableUpdate.None;

                    // The version and store fields are filled in only when parsing succeeds, so
                    // callers can treat a null version as a sign that no comparison was made.
                    results.InstalledVersion = installedVersionString;
                    results.LatestVersion = latestVersionString;
                    results.MinimumVersion = minimumVersionString;

                    if (device == DeviceTypes.Ios)
                        results.StoreUrl = appVersion.IosStoreUrl;
                    else
                        results.StoreUrl = appVersion.AndroidStoreUrl;

                    results.DebugMessage = "Successfully parsed version information";
                }
                else
                {
                    results.DebugMessage = "Failed to parse versions";
                }
            }
            else
            {
                results.DebugMessage = "App Version returned NULL. API Failed";
            }

            return results;
        }
    }
}
