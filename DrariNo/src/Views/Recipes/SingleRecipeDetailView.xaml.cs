/*
 * Recipe detail page that passes its view model to the base view and shows a background box once
 * scrolled.
 */
using DrariNo.ViewModels.Recipes;

namespace DrariNo.Views.Recipes;



public partial class SingleRecipeDetailView : ViewBase
{
    public SingleRecipeDetailView(SingleRecipeDetailViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
    }
    private void OnScrolling(object? sender, ScrolledEventArgs e)
    {
        // Hidden only at exactly zero offset; any other scroll position makes it fully opaque.
        backgroundBoxView.Opacity = e.ScrollY == 0.0 ? 0.0 : 1.0;
    }
}
