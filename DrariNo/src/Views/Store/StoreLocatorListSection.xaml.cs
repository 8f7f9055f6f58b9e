/*
 * Code-behind for a MAUI content view that loads its XAML layout when constructed.
 */
namespace DrariNo.Views.Store;

public partial class StoreLocatorListSection : global::Microsoft.Maui.Controls.ContentView
{
	public StoreLocatorListSection()
	{
		InitializeComponent();
	}
}
