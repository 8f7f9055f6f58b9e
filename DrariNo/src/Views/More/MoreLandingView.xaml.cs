/*
 * Builds the More landing screen from its XAML and attaches a view model taken from the shared
 * service container.
 */
using DrariNo.Controls;
using DrariNo.Controls.View;
using DrariNo.Localization;
using DrariNo.ViewModels.More;

namespace DrariNo.Views.More;

public partial class MoreLandingView : ViewBase
{
	public MoreLandingView()
	{
		InitializeComponent();
		// Uses the same container lookup as the other More screens, after the controls are built.
		ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<MoreLandingViewModel>();
	}
}
