using DrariNo.Models.Lists;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrariNo.Services.Api.Ads
{
    /// <summary>
    /// This interface defines the Api service for flipp Ad.
    /// </summary>
    public interface IFlippService
    {
        /// <summary>
        /// Gets the weekly ad coupons for specific publication asynchronously.
        /// </summary>
        /// <param name="publicationId">The publication identifier.</param>
        /// <returns>List of weekly ad coupon items.</returns>
        Task<List<WeeklyAdCouponItem>> GetWeeklyAdCoupons(long publicationId);

        /// <summary>
        /// GetFlipAdListAsync: Get list of weekly circular flyer  ads from Flipp Api Service.
        /// </summary>
        /// <returns>List of weekly circular flyer ads.</returns>
        Task<List<WeeklyAdFlyerItem>> GetWeeklyAdFlyerListAsync();
    }
}
