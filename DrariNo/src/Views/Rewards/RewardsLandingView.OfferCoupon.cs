/*
 * Builds the row template for offer coupons on the rewards landing page. Each CouponListItem is
 * bound to its row item's Offer fields, while its clip and detail taps go to commands on the
 * page's own binding context.
 */
using DrariNo.Controls.ListItems;
using DrariNo.Localization;
using DrariNo.ViewModels.Rewards;
using DrariNo.ViewModels.Rewards.Support;
using FFImageLoading.Maui;


namespace DrariNo.Views.Rewards;

public partial class RewardsLandingView : ViewBase
{
    private DataTemplate CreateOfferCouponTemplate()
    {
        return new DataTemplate(() =>
        {
            var couponListItem = new CouponListItem();

            couponListItem.SetBinding(CouponListItem.NameProperty, "Offer.CouponDescription");
            couponListItem.SetBinding(CouponListItem.ValueProperty, "Offer.DigitalSavingsValue");
            // Binding with source: this makes the commands resolve against the page's view model
            // rather than the row item. The "." parameter bindings then pass the whole row item to
            // those commands.
            couponListItem.SetBinding(CouponListItem.ClipCommandProperty,
                new Binding("BindingContext.LoadCouponCommand", source: this));
            couponListItem.SetBinding(CouponListItem.DetailCommandProperty,
                new Binding("BindingContext.CouponsDetailsCommandCommand", source: this));
            couponListItem.SetBinding(CouponListItem.ClipCommandParameterProperty, ".");
            couponListItem.SetBinding(CouponListItem.DetailCommandParameterProperty, ".");
            couponListItem.SetBinding(CouponListItem.EndDateProperty, "Offer.CouponEndDate");
            couponListItem.SetBinding(CouponListItem.EndDaysRemainingProperty, "Offer.CouponEndDate");
            // If FindConverter returns null, the binding passes IsLoaded through unconverted.
            couponListItem.SetBinding(CouponListItem.HasClipProperty,
                new Binding("IsLoaded", converter: FindConverter("invertedBoolConverter")));
            couponListItem.SetBinding(CouponListItem.HasLoyaltyProperty, "Offer.IsPointsOffer");
            couponListItem.SetBinding(CouponListItem.HasUnclipProperty, "IsLoaded");
            couponListItem.SetBinding(CouponListItem.ImageSourceProperty, "Offer.CouponImageApp");
            couponListItem.SetBinding(CouponListItem.IsFeaturedProperty, "Offer.IsFeaturedOffer");
            couponListItem.SetBinding(CouponListItem.IsPickedForYouProperty, "Offer.IsForYou");
            // SetValue assigns the text once per created item and, unlike the bindings, does not
            // follow later changes.
            couponListItem.SetValue(CouponListItem.UnclipTextProperty, AppResources.CouponAddedText);

            return couponListItem;
        });
    }

    private IValueConverter FindConverter(string key)
    {
        // The page's own Resources are searched first, and the application's only on a miss. A
        // null Application.Current counts as not found, and a found value that is not an
        // IValueConverter becomes null through the as cast.
        if (Resources.TryGetValue(key, out var value) ||
            (Application.Current?.Resources.TryGetValue(key, out value) ?? false))
        {
            return value as IValueConverter;
        }

        return null;
    }
}
