/*
 * Loads an offer's coupon through the coupon service and records the outcome on the offer item.
 * The service call is chosen by which identifiers the offer carries, and the service itself is
 * resolved lazily from the Ioc container and cached.
 */
using System.Threading.Tasks;
using DrariNo.Services.Api.Coupons;
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Rewards.Support;

namespace DrariNo.ViewModels
{
    public static class CouponViewModelExtensions
    {
        private static ICouponService _couponService;

        private static ICouponService CouponService
        {
            get
            {
                _couponService ??= Ioc.Default.GetService<ICouponService>();

                return _couponService;
            }
        }

        public static async Task<bool> LoadCouponAsync(this ViewModelBase viewModel, OfferItem coupon)
        {
            bool isLoadSuccessful = false;
            // With no registered service, or with none of the identifiers set, the result stays
            // false.
            if (CouponService != null)
            {
                // Precedence is recommendation plus catalogue pair, then account ID, then coupon
                // ID. For example, an offer with both AccountID and CouponID set is only reloaded
                // by account.
                if (!string.IsNullOrEmpty(coupon.Offer.RecommendationGuid) && !string.IsNullOrEmpty(coupon.Offer.CatalogueGuid))
                {
                    // Success means only a non-null response. A thrown exception propagates to the
                    // caller without IsLoaded being set.
                    isLoadSuccessful = (await CouponService.GetRecommendationAsync(coupon.Offer.RecommendationGuid, coupon.Offer.CatalogueGuid)) != null;
                }
                else if (!string.IsNullOrEmpty(coupon.Offer.AccountID))
                {
                    isLoadSuccessful = (await CouponService.ReloadCouponAsync(coupon.Offer.AccountID)) != null;
                }
                else if (!string.IsNullOrEmpty(coupon.Offer.CouponID))
                {
                    isLoadSuccessful = (await CouponService.LoadCouponAsync(coupon.Offer.CouponID)) != null;
                }
            }

            // IsLoaded is overwritten even on failure, so an item that loaded earlier is marked
            // not loaded.
            coupon.IsLoaded = isLoadSuccessful;

            return isLoadSuccessful;
        }
    }
}
