/*
 * A MAUI content view with no logic beyond loading its XAML layout.
 */
using CommunityToolkit.Maui.Converters;
[assembly: Microsoft.Maui.Controls.Xaml.XamlCompilation(Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
namespace DrariNo.Controls.More;

public partial class ReceiptDetailsPriceView : ContentView
{
	public ReceiptDetailsPriceView()
	{
		// Without this generated call the XAML-declared children are never created, so the view
		// stays empty.
		InitializeComponent();
	}
}
