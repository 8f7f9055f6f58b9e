/*
 * Holds the display state of one coupon or weekly-ad deal shown in a list. A few fields are
 * observable and raise change notifications for binding; the rest are plain properties filled in
 * by whatever builds the item.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrariNo.Models.Lists;
using DrariNo.ViewModels.Rewards.Support;

namespace DrariNo.ViewModels.Lists.Support;

public partial class CouponDealDisplay : ObservableObject
{
    public long Id { get; set; }

    [ObservableProperty] private string _description = string.Empty;

    [ObservableProperty] private string _title = string.Empty;

    [ObservableProperty] private bool _isResetSwipe;

    [ObservableProperty] private bool _isAdded;

    [ObservableProperty] private string _couponMinimumQuantity = string.Empty;

    [ObservableProperty] private string _couponMinimumProductSpend = string.Empty;

    public WeeklyAdFlyerItem? DealData { get; set; }

    public DateTime ExpiryDate { get; set; }

    public object? SaleStory { get; set; }

    /// <summary>
    /// Any Type other than exactly "Coupon", including the default empty string, counts as a deal.
    /// The comparison is case-sensitive.
    /// </summary>
    public bool IsDeal
    {
        get => Type != "Coupon";
    }

    public bool IsCouponDealActive { get; set; }

    public bool IsFromWeeklyAD { get; set; }

    public OfferItem? Coupon { get; set; }

    public Coupon? CouponDetails { get; set; }

    public string CouponID { get; set; } = string.Empty;

    public string AccountID { get; set; } = string.Empty;

    public string ImageUrl { get; set; } = string.Empty;

    public string PrePriceText { get; set; } = string.Empty;

    public string PriceValue { get; set; } = string.Empty;

    public string Name { get; set; } = string.Empty;

    public string Validity { get; set; } = string.Empty;

    public string Disclaimer { get; set; } = string.Empty;

    public string Type { get; set; } = string.Empty;

    public List<string> ItemUPCInc { get; set; } = [];

    /// <summary>
    /// MemberwiseClone makes a shallow copy. Value fields are duplicated, but ItemUPCInc, DealData,
    /// Coupon, CouponDetails and SaleStory stay shared with the original, so adding to the clone's
    /// ItemUPCInc also changes the original's list.
    /// </summary>
    public CouponDealDisplay Clone()
    {
        return (CouponDealDisplay)MemberwiseClone();
    }
}
