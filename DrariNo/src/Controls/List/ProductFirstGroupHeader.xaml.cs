/*
 * A content view whose constructor only builds its layout from the paired XAML markup.
 */
namespace DrariNo.Controls.List;

public partial class ProductFirstGroupHeader : ContentView
{
	public ProductFirstGroupHeader () {
		InitializeComponent();
	}
}
