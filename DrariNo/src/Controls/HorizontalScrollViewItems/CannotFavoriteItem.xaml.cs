/*
 * Code-behind for a content view whose constructor only loads its XAML-declared layout.
 */
namespace DrariNo.Controls.HorizontalScrollViewItems;

public partial class CannotFavoriteItem : ContentView
{
	public CannotFavoriteItem()
	{
		InitializeComponent();
    }
}
