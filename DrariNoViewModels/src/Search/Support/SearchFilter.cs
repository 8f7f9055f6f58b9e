/*
 * Holds the product results a search filter offers as categories, plus a settable flag recording
 * whether the filter changed.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrariNo.Models.More.Receipt;

namespace DrariNo.ViewModels.Search.Support;

public class SearchFilter(IEnumerable<ProductResult> categories) : ObservableObject
{
    public IEnumerable<ProductResult> FilterCategoriesSearchResult { get; set; } = categories;

    public bool IsChanged { get; set; } = false;
}
