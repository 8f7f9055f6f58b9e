/*
 * A content view carrying two bindable boolean flags, ShowStoreDetails and IsWeeklyAd, for its
 * build-time compiled XAML layout to bind against.
 */
using System.Net.Mail;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using DrariNo.ViewModels.Store;
using DrariNo.Controls;
using DrariNo.Localization;

namespace DrariNo.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class StoreDetailsSection : ContentView
	{
		/// <summary>
		/// Bindings to this property default to one-way, flowing from the source into the view.
		/// </summary>
		public static readonly BindableProperty ShowStoreDetailsProperty =
			BindableProperty.Create("ShowStoreDetails", typeof(bool), typeof(StoreDetailsSection), null, BindingMode.OneWay);

		public bool ShowStoreDetails
		{
			get { return (bool)GetValue(ShowStoreDetailsProperty); }
			set { SetValue(ShowStoreDetailsProperty, value); }
		}

		public static readonly BindableProperty IsWeeklyAdProperty =
			BindableProperty.Create("IsWeeklyAd", typeof(bool), typeof(StoreDetailsSection), null, BindingMode.OneWay);

		public bool IsWeeklyAd
		{
			get { return (bool)GetValue(IsWeeklyAdProperty); }
			set { SetValue(IsWeeklyAdProperty, value); }
		}

		public StoreDetailsSection()
        {
			// Builds the XAML-defined children, so named elements exist only after this call.
			InitializeComponent();
		}
	}
}
