/*
 * A page bound to an OnboardingLandingViewModel from the shared Ioc container, set after its XAML
 * is loaded.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Onboarding;

namespace DrariNo.Views.Onboarding;

public partial class OnboardingLandingView : ViewBase
{
	public OnboardingLandingView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<OnboardingLandingViewModel>();
	}
}
