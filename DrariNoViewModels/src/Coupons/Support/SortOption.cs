using DrariNo.ViewModels.Coupons.Support;
using CommunityToolkit.Mvvm.ComponentModel;

namespace DrariNo.ViewModels.Coupons.Support;

public partial class SortOption : ObservableObject// - Sort option
{
    public SortTypes Type { get; set; } = SortTypes.Other;

    [ObservableProperty]
    private bool _isSelected; // Indicate if the filter is selected

    /// <summary>
    /// Only one option in the list is meant to be created selected; the sort page later keeps a
    /// single selection.
    /// </summary>
    public SortOption(string caption, SortTypes type, bool isSelected = false)
    {
        Caption = caption;
        Type = type;
        IsSelected = isSelected;
    }

    public string Caption { get; set; } // Sort option caption
}
