/*
 * Builds one coupon row for a data template by hand, as a CouponListItem. Most of its properties
 * bind to the row's own item and that item's Offer. Its two commands bind to the BindingContext of
 * the element named "this" in _scope0. The converter lookup runs before the bindings are created
 * because the clip binding needs it.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using DrariNo.Controls.ListItems;
using DrariNo.Localization;

namespace DrariNo.Views.Rewards;

public partial class RewardsLandingView {
    private sealed partial class CouponItemTemplate {
        /// <summary>
        /// Must be set before LoadDataTemplate runs, since the root element is looked up in it.
        /// </summary>
        internal NameScope _scope0;
        internal object LoadDataTemplate() {
            object rootView = ((INameScope)_scope0).FindByName("this");

            object invertedBoolConverter = null;
            // Page resources come first. The application dictionary is tried only when the root is
            // not a VisualElement or lacks the key, and the converter stays null if both miss.
            if (!(rootView is VisualElement rootElement && rootElement.Resources.TryGetValue("invertedBoolConverter", out invertedBoolConverter)))
            {
                Application.Current?.Resources.TryGetValue("invertedBoolConverter", out invertedBoolConverter);
            }

            var couponListItem = new CouponListItem();
            // Gives each row its own name scope, separate from _scope0.
            NameScope.SetNameScope(couponListItem, new NameScope());

            couponListItem.SetBinding(CouponListItem.NameProperty, new Binding("Offer.CouponDescription"));
            couponListItem.SetBinding(CouponListItem.ValueProperty, new Binding("Offer.DigitalSavingsValue"));
            // Commands come from the root's context, not the row's, because the row's context is
            // the coupon item, which "." then passes as the parameter.
            couponListItem.SetBinding(CouponListItem.ClipCommandProperty, new Binding("BindingContext.LoadCouponCommand", source: rootView));
            couponListItem.SetBinding(CouponListItem.DetailCommandProperty, new Binding("BindingContext.CouponsDetailsCommandCommand", source: rootView));
            couponListItem.SetBinding(CouponListItem.ClipCommandParameterProperty, new Binding("."));
            couponListItem.SetBinding(CouponListItem.DetailCommandParameterProperty, new Binding("."));
            couponListItem.SetBinding(CouponListItem.EndDateProperty, new Binding("Offer.CouponEndDate"));
            // Both end-date properties read the same CouponEndDate value.
            couponListItem.SetBinding(CouponListItem.EndDaysRemainingProperty, new Binding("Offer.CouponEndDate"));
            // The same IsLoaded value feeds HasClip through the converter found above and feeds
            // HasUnclip directly.
            couponListItem.SetBinding(CouponListItem.HasClipProperty, new Binding("IsLoaded", converter: (IValueConverter)invertedBoolConverter));
            couponListItem.SetBinding(CouponListItem.HasLoyaltyProperty, new Binding("Offer.IsPointsOffer"));
            couponListItem.SetBinding(CouponListItem.HasUnclipProperty, new Binding("IsLoaded"));
            couponListItem.SetBinding(CouponListItem.ImageSourceProperty, new Binding("Offer.CouponImageApp"));
            couponListItem.SetBinding(CouponListItem.IsFeaturedProperty, new Binding("Offer.IsFeaturedOffer"));
            couponListItem.SetBinding(CouponListItem.IsPickedForYouProperty, new Binding("Offer.IsForYou"));
            // This is a fixed localized string set once, not a binding, so it does not change per
            // item.
            couponListItem.SetValue(CouponListItem.UnclipTextProperty, AppResources.CouponAddedText);

            return couponListItem;
        }
    }
}
