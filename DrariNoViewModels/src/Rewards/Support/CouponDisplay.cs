/*
 * Pairs a clipped coupon with an observable flag marking its removal.
 */
namespace DrariNo.ViewModels.Rewards.Support;

public partial class CouponDisplay : ObservableObject
{
    public Coupon ClippedSavingsItem { get; set; }
    [ObservableProperty]
    private bool _isRemoved;
}
