/*
 * Content view whose code only loads its XAML-defined layout.
 */
namespace DrariNo.Views.Recipes.ItemTemplate;

public partial class FavoriteEmptyItem : ContentView
{
	public FavoriteEmptyItem()
	{
		// Without this call, the view shows none of its XAML content.
		InitializeComponent();
	}
}
