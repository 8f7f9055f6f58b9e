using DrariNo.Models.Lists;
using DrariNo.Services.Api.Coupons.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrariNo.Services.Api.Coupons
{
    /// <summary>
    /// This interface defines the Api Service of the Coupons web service API.
    /// </summary>
    public interface ICouponService
    {
        /// <summary>
        /// Retrieve current surprise point offers and personalized offers.
        /// </summary>
        /// <returns>List of coupons.</returns>
        Task<List<Coupon>> GetAllCoupons();

        /// <summary>
        /// Returns a coupon given the coupon id.
        /// </summary>
        /// <param name="couponId">Coupon Id used to look for the coupon.</param>
        /// <returns>Coupon object.</returns>
        Task<Coupon> GetCouponAsync(string couponId);

        /// <summary>
        /// Returns a coupon given the coupon id.
        /// </summary>
        /// <param name="couponId">Coupon Id used to look for the coupon.</param>
        /// <returns>Coupon object.</returns>
        Task<Coupon> GetCouponAsync(int couponId);

        /// <summary>
        /// Look for coupons by wdCodes asynchronously.
        /// </summary>
        /// <param name="wdCodes">WDCodes to look in for coupons.</param>
        /// <returns>Task of CouponSearchResponse.</returns>
        Task<CouponSearchResponse> GetCouponsAsync(List<int> wdCodes);

        /// <summary>
        /// Retrieve list of offers accepted by the customer.
        /// </summary>
        /// <param name="offset">To check the offset value.</param>
        /// <param name="limit">To check the limit value.</param>
        /// <returns>List of wallet account response.</returns>
        Task<List<Coupon>> GetWalletAccountAsync(int offset, int limit = 100);

        /// <summary>
        /// Gets all the rewards asynchronously.
        /// </summary>
        /// <returns>A task that represents the asynchronous operation. The task result contains the list of rewards.</returns>
        Task<List<Coupon>> GetAllRewardsAsync();

        /// <summary>
        /// Gets the Recommendation by id.
        /// </summary>
        /// <param name="recommendationId">Recommendationid.</param>
        /// <param name="catalogueId">CatalogueId.</param>
        /// <returns>Task of Return coupon details.</returns>
        Task<Coupon> GetRecommendationAsync(string recommendationId, string catalogueId);

        /// <summary>
        /// Reload a coupon given the coupon id.
        /// </summary>
        /// <param name="accountId">Account Id used to look for the coupon.</param>
        /// <returns>Returns a coupon.</returns>
        Task<Coupon> ReloadCouponAsync(string accountId);

        /// <summary>
        /// Loads a coupon given the campaing id.
        /// </summary>
        /// <param name="campaignId">Campign Id used to look for the coupon.</param>
        /// <returns>Coupon object.</returns>
        Task<Coupon> LoadCouponAsync(string campaignId);

        /// <summary>
        /// Unload a coupon given the account id.
        /// </summary>
        /// <param name="accountID">Account Id used to look for the coupon.</param>
        /// <returns>Coupon object.</returns>
        Task<Coupon> UnloadCouponAsync(string accountID);
    }
}
