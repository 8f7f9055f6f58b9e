namespace DrariNo.Controls.List;

/// <summary>
/// The cell of a shopping-list row. Its coupons show only when the row has coupons
/// (IsCouponVisible) and the page lets them show (IsShowCouponEnabled): ShowCoupons is both.
/// </summary>
public class ShoppingListItemViewCell : ViewCell
{
    public static readonly BindableProperty IsCouponVisibleProperty =
        BindableProperty.Create(nameof(IsCouponVisible), typeof(bool), typeof(ShoppingListItemViewCell), false,
            propertyChanged: (b, _, _) => ((ShoppingListItemViewCell)b).OnPropertyChanged(nameof(ShowCoupons)));

    public static readonly BindableProperty IsShowCouponEnabledProperty =
        BindableProperty.Create(nameof(IsShowCouponEnabled), typeof(bool), typeof(ShoppingListItemViewCell), false,
            propertyChanged: (b, _, _) => ((ShoppingListItemViewCell)b).OnPropertyChanged(nameof(ShowCoupons)));

    public bool IsCouponVisible
    {
        get => (bool)GetValue(IsCouponVisibleProperty);
        set => SetValue(IsCouponVisibleProperty, value);
    }

    public bool IsShowCouponEnabled
    {
        get => (bool)GetValue(IsShowCouponEnabledProperty);
        set => SetValue(IsShowCouponEnabledProperty, value);
    }

    public bool ShowCoupons => IsCouponVisible && IsShowCouponEnabled;
}
