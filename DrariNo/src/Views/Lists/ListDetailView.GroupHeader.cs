/*
 * Supplies the list detail view with a group header template that wraps a ProductFirstGroupHeader
 * in a ViewCell.
 */
namespace DrariNo.Views.Lists;

using CommunityToolkit.Mvvm.Input;
using Controls;
using Controls.List;
using Dynatrace;
using FFImageLoading.Maui;
using Helpers;
using Mopups.Services;
using ViewModels;

public partial class ListDetailView : ViewBase {
    /// <summary>
    /// The template's factory builds a new cell and header on each invocation, so no two groups
    /// share one header view.
    /// </summary>
    private static DataTemplate CreateProductFirstGroupHeaderTemplate() =>
        new DataTemplate(() => new ViewCell {
            View = new ProductFirstGroupHeader()
        });
}
