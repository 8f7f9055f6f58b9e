/*
 * Opens the coupon list with a coupon ID, for example one found by barcode search, and acts on
 * that coupon once the list is available. AllCouponsParameters carries the ID, and the view model
 * stores it. TryClipCoupon runs from InitializeInternal or OnLoadComplete, and only the later of
 * the two gets past its checks. It matches the ID against the inherited coupon list and either
 * passes the match to LoadCoupon or shows a toast saying why it could not.
 */
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Messages;
using DrariNo.ViewModels.Rewards;
using DrariNo.ViewModels.Rewards.Support;

namespace DrariNo.ViewModels.Coupons
{
    public class AllCouponsParameters
    {
        public AllCouponsParameters(string couponId)
        {
            CouponId = couponId;
        }

        /// <summary>
        /// The integer is turned into text so later matching compares strings; 4521 becomes "4521"
        /// and matches an offer whose CouponID is "4521".
        /// </summary>
        public AllCouponsParameters(int couponId)
        {
            CouponId = couponId.ToString();
        }

        public string CouponId { get; set; }
    }
}

namespace DrariNo.ViewModels.Coupons
{
    public class AllCouponsViewModel : CouponListViewModel
    {
        private AllCouponsParameters _parameters;

        /// <summary>
        /// Only OnLoadComplete sets this, and TryClipCoupon does nothing until it is true. A call
        /// from InitializeInternal before loading finishes does nothing, and OnLoadComplete makes
        /// the attempt later.
        /// </summary>
        private bool _hasLoaded = false;

        //  Constructors

        public AllCouponsViewModel(
            INavigationService navigationService,
            IConfigurationService configurationService,
            IDynatraceService dynatraceService,
            ICouponService couponService,
            ILocalizationService localizationService,
            IBannerService bannerService) : base(navigationService, configurationService, dynatraceService, couponService, localizationService, bannerService)
        {
        }

        protected override void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);

            // Check if launched via barcode search, and if so, clip specified offer if found
            if (parameter is AllCouponsParameters couponParameters && !string.IsNullOrEmpty(couponParameters.CouponId))
            {
                _parameters = couponParameters;
                // The ID is copied into the inherited field as well, so the base class sees the
                // same request; both fields are cleared together after a successful match.
                _promoCouponParameters = couponParameters;

                // If allCoupons has already been loaded, then don't wait until LoadComplete to clip coupon
                if (_allCoupons != null && _allCoupons.Count > 0)
                {
                    TryClipCoupon();
                }
            }
        }

        protected override void OnLoadComplete()
        {
            _hasLoaded = true;
            TryClipCoupon();
        }

        private async void TryClipCoupon()
        {
            // If we've been launched via barcode search, and we've finished trying to load all coupons
            if (_parameters != null && _hasLoaded)
            {
                if (_allCoupons != null && _allCoupons.Count > 0)
                {
                    // If several offers share the ID, the first one wins; the comparison is exact
                    // and case-sensitive.
                    OfferItem coupon = _allCoupons.FirstOrDefault(c => c.Offer.CouponID == _parameters.CouponId);

                    //Search for coupon in allcoupons and clip if found
                    if (coupon != null)
                    {
                        await LoadCoupon(coupon);

                        // Clear parameters
                        _parameters = null;
                        _promoCouponParameters = null;
                    }
                    //If not found locally, check if already clipped in couponservice
                    else
                    {

                        // When the ID is not in the list, the service lookup picks the failure
                        // toast: a non-null result is reported as already clipped, a null one as
                        // not found.
                        if ((await _couponService.LoadCouponAsync((_parameters).CouponId)) != null)
                        {
                            ShowToast(ToastTypes.Failure, _localizationService.GetString("BarcodeSearchCouponClippedBody", "Coupon has already been clipped"), 5);
                        }
                        else
                        {
                            ShowToast(ToastTypes.Failure, _localizationService.GetString("BarcodeSearchCouponNotFoundToastBody", "Coupon not found"), 5);
                        }

                    }
                }
            }
        }
    }
}
