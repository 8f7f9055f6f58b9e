using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels;

namespace DrariNo.Views;

public partial class SplashView : ViewBase
{
	public SplashView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<SplashViewModel>();
		ViewModel?.Initialize(null); // the start waits for this and for the page to appear
	}
}
