using DrariNo.Models.Lists;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrariNo.Services.Api.Ads
{
    /// <summary>
    /// This class defines the Flipp Api Service to retrieve Flipp ads and weekly flyer.
    /// </summary>
    public class FlippService : ApiServiceBase, IFlippService
    {
        /// <summary>
        /// This field holds the same settings service that is passed to the base class, stored
        /// again here for the store id lookups.
        /// </summary>
        private readonly ISettingsService _settingsService;

        /// <summary>
        /// Initializes a new instance of the <see cref="FlippService"/> class.
        /// </summary>
        /// <param name="connectivityService">The connectivityService for internet connection test.</param>
        /// <param name="dynatraceService">The dynatraceService for network session reporting.</param>
        /// <param name="diagnosticsService">The diagnosticsService for logging.</param>
        /// <param name="configurationService">The configurationService for base url discovery.</param>
        /// <param name="identityService">The secure storage for secured setting read/write.</param>
        /// <param name="settingsService">The settingsService for storing settings.</param>
        public FlippService(
            IConnectivityService connectivityService,
            IDynatraceService dynatraceService,
            IDiagnosticService diagnosticsService,
            IConfigurationService configurationService,
            IIdentityService identityService,
            ISettingsService settingsService)
            : base(connectivityService, dynatraceService, diagnosticsService, configurationService, identityService, settingsService)
        {
            _settingsService = settingsService;
        }

        /// <summary>
        /// Gets the weekly ad coupons.
        /// </summary>
        /// <param name="publicationId">The publication identifier.</param>
        /// <returns>List of <see cref="WeeklyAdCouponItem"/>.</returns>
        public async Task<List<WeeklyAdCouponItem>> GetWeeklyAdCoupons(long publicationId)
        {
            var storeId = GetStoreId(_settingsService.UserStoreId);
            var locale = _configurationService.Services?.FlyerKit?.Locale;
            var accessToken = _configurationService.Services?.FlyerKit?.AccessToken;
            // The publication id, store code, locale and access token all go into the query
            // string. A missing FlyerKit configuration produces empty values instead of an
            // exception.
            var url = $"flippadflyer/publication/{publicationId}/products?display_type=1,5,3,25,7,15&store_code={storeId}&locale={locale}&access_token={accessToken}";

            return await Get<List<WeeklyAdCouponItem>>(url, "DT_GetWeeklyAdCouponsListAsync_WebRequestAction");
        }

        /// <summary>
        /// GetFlipAdListAsync: Get list of weekly circular flyer  ads from Flipp Api Service.
        /// </summary>
        /// <returns>List of weekly circular flyer ads.</returns>
        public async Task<List<WeeklyAdFlyerItem>> GetWeeklyAdFlyerListAsync()
        {
            // Both flyer calls pad the store id in the same way, so any change to the store id
            // format must work for both requests.
            var storeId = GetStoreId(_settingsService.UserStoreId);
            var locale = _configurationService.Services?.FlyerKit?.Locale;
            var accessToken = _configurationService.Services?.FlyerKit?.AccessToken;
            var merchantId = _configurationService.Services?.FlyerKit?.MerchandIdentifier;
            // If the merchant id is missing, the path segment is empty, and the request still goes
            // out.
            var url = $"flippadflyer/publications/{merchantId}?store_code={storeId}&locale={locale}&access_token={accessToken}";

            return await Get<List<WeeklyAdFlyerItem>>(url, "DT_GetWeeklyAdFlyerListAsync_WebRequestAction");
        }

        private static string GetStoreId(string storeId)
        {
            // Left-pads the id with zeros to four characters, so "12" becomes "0012". Longer ids
            // are left unchanged, and a null store id throws here.
            return storeId.PadLeft(4, '0');
        }
    }
}
