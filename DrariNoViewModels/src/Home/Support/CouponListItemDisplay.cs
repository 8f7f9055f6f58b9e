/*
 * Pairs a horizontal scroll item with an OfferItem built from the given coupon once, in the
 * constructor, for binding in a coupon list row.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrariNo.Models.Home;
using DrariNo.Models.Lists;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Rewards.Support;

namespace DrariNo.ViewModels.Home.Support
{
    public partial class CouponListItemDisplay : ObservableObject
    {
        public HorizontalScrollViewItem Item { get; set; }

        public OfferItem CouponOffer { get; set; }

        public CouponListItemDisplay(HorizontalScrollViewItem horizontalScrollViewItem, Coupon coupon)
        {
            Item = horizontalScrollViewItem;
            CouponOffer = new OfferItem(coupon);
        }
    }
}
