using DrariNo.Models.Lists;
using DrariNo.Services.Api.Coupons.Models;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DrariNo.Services.Api.Coupons
{
    /// <summary>
    /// This class implements the ICouponService interface.
    /// </summary>
    public class CouponService : ApiServiceBase, ICouponService
    {
        /// <summary>
        /// Set once in the constructor and read on every call for the customer's member id, store
        /// id, ad id and alcohol eligibility, so each request reflects the values current at call
        /// time.
        /// </summary>
        private readonly ISharedService _sharedService;
        private readonly IDeviceService _deviceService;

        /// <summary>
        /// Initializes a new instance of the <see cref="CouponService"/> class.
        /// </summary>
        /// <param name="connectivityService">The connectivityService for internet connection test.</param>
        /// <param name="dynatraceService">The dynatraceService for network session reporting.</param>
        /// <param name="diagnosticsService">The diagnosticsService for logging.</param>
        /// <param name="configurationService">The configurationService for base url discovery.</param>
        /// <param name="identityService">The secureStorageService for secured setting read/write.</param>
        /// <param name="settingsService">The settingsService for storing settings.</param>
        /// <param name="sharedService">The sharedService for storing shared value between modules in the app..</param>
        /// <param name="deviceService">The deviceService to check the device type.</param>
        public CouponService(
            IConnectivityService connectivityService,
            IDynatraceService dynatraceService,
            IDiagnosticService diagnosticsService,
            IConfigurationService configurationService,
            IIdentityService identityService,
            ISettingsService settingsService,
            ISharedService sharedService,
            IDeviceService deviceService) : base(connectivityService, dynatraceService, diagnosticsService, configurationService, identityService, settingsService)
        {
            _sharedService = sharedService;
            _deviceService = deviceService;
        }

        /// <summary>
        /// Gets all the rewards asynchronously.
        /// </summary>
        /// <returns>A task that represents the asynchronous operation. The task result contains the list of rewards.</returns>
        public async Task<List<Coupon>> GetAllRewardsAsync()
        {
            // The rewards call asks for one fixed page: at most 100 items from offset 0. Rewards
            // beyond the first 100 are not fetched by this method.
            var url = "EagleEyeServiceWebAPI/EE/GetAllMBOCache";
            var walletId = _settingsService.WalletId;
            var memberId = _sharedService.CustomerMemberId;
            var storeId = _sharedService.CustomerStoreId;

            var lstOffers = await PostAsync<CouponResponse>(
                url,
                "DT_Coupons_GetAllRewardsAsync",
                new
                {
                    WalletId = walletId,
                    Limit = 100,
                    Offset = 0,
                    MemberId = memberId,
                    StoreId = storeId,
                    BannerID = _configurationService.B2C.ChainId
                });

            // A null response yields null rather than an empty list, so callers must handle both.
            return lstOffers?.Coupons;
        }

        /// <summary>
        /// Retrieve current surprise point offers and personalized offers.
        /// </summary>
        /// <returns>List of coupons.</returns>
        public async Task<List<Coupon>> GetAllCoupons()
        {
            var url = "EagleEyeServiceWebAPI/EE/GetAllOffersCache";
            var memberId = _sharedService.CustomerMemberId;
            var storeId = _sharedService.CustomerStoreId;
            var walletId = _settingsService.WalletId;

            var lstOffers = await PostAsync<CouponResponse>(
                url,
                "DT_Coupons_GetAllCoupons",
                new
                {
                    WalletId = walletId,
                    MemberId = memberId,
                    StoreId = storeId,
                    BannerID = _configurationService.B2C.ChainId,
                    IsAlcoholPromo = _sharedService.IsAlcoholPromoEligible
                });

            // Returns null when the response is null, and the caller sees no difference between
            // that and a response without coupons.
            return lstOffers?.Coupons;
        }

        /// <summary>
        /// Returns a coupon given the coupon id.
        /// </summary>
        /// <param name="couponId">Coupon Id used to look for the coupon.</param>
        /// <returns>Coupon object.</returns>
        public async Task<Coupon> GetCouponAsync(string couponId)
        {
            // This downloads the full offer list on every lookup and filters it locally, so each
            // call costs one full offers request.
            var coupons = await GetAllCoupons();
            // The match is an exact, case-sensitive string comparison. When several coupons share
            // the id, the first one wins, and null comes back when there is no match or no list.
            return coupons?.FirstOrDefault(c => c.CouponID == couponId);
        }

        /// <summary>
        /// Returns a coupon given the coupon id.
        /// </summary>
        /// <param name="couponId">Coupon Id used to look for the coupon.</param>
        /// <returns>Coupon object.</returns>
        public Task<Coupon> GetCouponAsync(int couponId)
        {
            // The int overload only converts the id to text, so both overloads reach the same
            // lookup.
            return GetCouponAsync(couponId.ToString());
        }

        /// <inheritdoc/>
        /// <remarks>Pulls wallet coupons from Mobile First (Eagle Eye).</remarks>
        public async Task<List<Coupon>> GetWalletAccountAsync(int offset, int limit = 100)
        {
            var url = "EagleEyeServiceWebAPI/EE/GetWalletAccountsCache";
            var memberId = _sharedService.CustomerMemberId;
            var storeId = _sharedService.CustomerStoreId;
            var walletId = _settingsService.WalletId;

            // The offset parameter is a page index, not an item count. The request sends offset
            // times limit, so offset 2 with limit 100 asks for items starting at 200.
            var lstOffers = await PostAsync<CouponResponse>(
                url,
                "DT_GetWalletAccountAsync_WebRequestAction",
                new
                {
                    WalletId = walletId,
                    Limit = limit,
                    Offset = offset * limit,
                    MemberId = memberId,
                    StoreId = storeId,
                    BannerID = _configurationService.B2C.ChainId,
                    ForceSync = false
                });

            return lstOffers?.Coupons;
        }

        /// <summary>
        /// Gets the Recommendation by id.
        /// </summary>
        /// <param name="recommendationId">Recommendationid.</param>
        /// <param name="catalogueId">CatalogueId.</param>
        /// <returns>Task of Return coupon details.</returns>
        public async Task<Coupon> GetRecommendationAsync(string recommendationId, string catalogueId)
        {
            var url = "EagleEyeServiceWebAPI/EE/AcceptRecommendation";
            var walletId = _settingsService.WalletId;
            var memberId = _sharedService.CustomerMemberId;
            var storeId = _sharedService.CustomerStoreId;

            return await PostAsync<Coupon>(
                url,
                "DT_LoadRecommendationAsync_WebRequestAction",
                new
                {
                    WalletId = walletId,
                    MemberId = memberId,
                    BannerID = _configurationService.B2C.ChainId,
                    StoreId = storeId,
                    RecommendationId = recommendationId,
                    CatalogueId = catalogueId
                });
        }

        /// <summary>
        /// Loads a coupon given the campaing id.
        /// </summary>
        /// <param name="campaignId">Campign Id used to look for the coupon.</param>
        /// <returns>Coupon object.</returns>
        public async Task<Coupon> LoadCouponAsync(string campaignId)
        {
            var url = "EagleEyeServiceWebAPI/EE/LoadWalletAccount";
            var walletId = _settingsService.WalletId;
            var storeId = _sharedService.CustomerStoreId;
            string actionType;
            // Every device type other than Android, including unknown ones, falls through to the
            // iOS action type.
            if (_deviceService.GetDeviceType() == DeviceTypes.Android)
            {
                // Both branches send the same ad id value under the same label. Only the platform
                // prefix differs between them.
                actionType = "Mobile-Android,MobileAppleAdvertisingId = " + _sharedService.GoogleAdId;
            }
            else
            {
                actionType = "Mobile-IOS,MobileAppleAdvertisingId = " + _sharedService.GoogleAdId;
            }
            return await PostAsync<Coupon>(url, "DT_LoadWalletAsync_WebRequestAction", new
            {
                WalletId = walletId,
                CampaignId = campaignId,
                StoreId = storeId,
                BannerID = _configurationService.B2C.ChainId,
                ActionType = actionType
            });
        }

        /// <summary>
        /// Reload a coupon given the account id.
        /// </summary>
        /// <param name="accountId">Account Id used to look for the coupon.</param>
        /// <returns>Returns a coupon.</returns>
        public async Task<Coupon> ReloadCouponAsync(string accountId)
        {
            var url = "EagleEyeServiceWebAPI/EE/SetWalletAccountStateToLoaded";
            var walletId = _settingsService.WalletId;
            var storeId = _sharedService.CustomerStoreId;

            return await PostAsync<Coupon>(url, "DT_ReLoadWalletAsync_WebRequestAction", new
            {
                WalletId = walletId,
                AccountId = accountId,
                StoreId = storeId,
                BannerID = _configurationService.B2C.ChainId
            });
        }

        /// <summary>
        /// Unload a coupon given the account id.
        /// </summary>
        /// <param name="accountID">Account Id used to look for the coupon.</param>
        /// <returns>Coupon object.</returns>
        public async Task<Coupon> UnloadCouponAsync(string accountID)
        {
            var url = "EagleEyeServiceWebAPI/EE/UnLoadWalletAccount";
            var storeId = _sharedService.CustomerStoreId;
            var walletId = _settingsService.WalletId;
            // Unlike load and reload, this method does not hand a null response back to the
            // caller.
            var response = await PostAsync<Coupon>(url, "DT_UnLoadWalletAsync_WebRequestAction", new
            {
                WalletId = walletId,
                AccountId = accountID,
                StoreId = storeId,
                BannerID = _configurationService.B2C.ChainId
            });

            // A null response is turned into an exception, so callers get either a coupon or a
            // failure and never null.
            return response ?? throw new Exception("The request returned null.");
        }

        /// <summary>
        /// Look for coupons by wdCodes asynchronously.
        /// </summary>
        /// <param name="wdCodes">WDCodes to look in for coupons.</param>
        /// <returns>Task of CouponSearchResponse.</returns>
        public async Task<CouponSearchResponse> GetCouponsAsync(List<int> wdCodes)
        {
            // This is the only call here that adds the configured base address itself. The other
            // paths are passed to PostAsync as relative paths.
            var url = _configurationService.General.ApiUrlBase + "productsearch/GetCouponsByList";
            var storeId = _sharedService.CustomerStoreId;

            // Call web service only if there is WDCodes to search and the storeId it will use
            if (wdCodes is null or { Count: 0 } || string.IsNullOrEmpty(storeId))
                return null;

            // Removes repeated codes so each one is sent once, and reassigns the parameter so the
            // caller's list is left unchanged.
            wdCodes = wdCodes.Distinct().ToList();

            var parameters = new CouponSearchRequest(_configurationService.B2C.ChainId, storeId, wdCodes);
            return await PostAsync<CouponSearchResponse>(url, "DT_GetCouponsByWDCodesAsync_WebRequestAction", parameters);
        }
    }
}
