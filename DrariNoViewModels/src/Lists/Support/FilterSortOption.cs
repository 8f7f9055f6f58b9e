/*
 * Describes one selectable sort choice for favorite items, pairing a display name and sort kind
 * with a bindable selection flag.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace DrariNo.ViewModels.Lists.Support;

public partial class FilterSortOption : ObservableObject
{
    public FilterSortOption(string name, SortFavoriteItems type, bool isSelected = false)
    {
        Name = name;
        FilterSortType = type;
        IsSelected = isSelected;
    }

    [ObservableProperty] private bool _isSelected;

    public string Name { get; set; }

    public SortFavoriteItems FilterSortType { get; set; }
}
