/*
 * Sets up a help page's XAML content and takes its view model from the app-wide service container.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Help;

namespace DrariNo.Views.Help;

public partial class DigitalCouponsAndWeeklyAdFaqView : ViewBase
{
	public DigitalCouponsAndWeeklyAdFaqView()
	{
		InitializeComponent();
		// GetService returns null for an unregistered type, which would leave ViewModel empty.
		ViewModel = Ioc.Default.GetService<DigitalCouponsAndWeeklyAdFaqViewModel>();
	}
}
