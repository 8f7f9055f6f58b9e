using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using DrariNo.ViewModels.Rewards.Support;

namespace DrariNo.ViewModels.Coupons.Support;

public partial class Category : ObservableObject //  Coupon category.
{
    [ObservableProperty]
    private bool _isSelected; // Indicate if the category is selected.
    public Category(string title, bool isAll)
    {
        Title = title;
        IsAll = isAll;
        // Starts empty rather than null so callers can add to it directly.
        Coupons = new List<OfferItem>();
    }

    public string Title { get; } // Coupon category title.

    public bool IsAll { get; } // Indicate category does not needs a filter.

    public List<OfferItem> Coupons { get; set; }  // List of coupons.
}
