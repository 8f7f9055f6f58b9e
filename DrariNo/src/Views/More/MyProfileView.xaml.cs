/*
 * Builds the profile page from its markup, then attaches a view model taken from the app-wide
 * service container.
 */
using DrariNo.Controllers;
using DrariNo.Localization;
using DrariNo.ViewModels.More;

namespace DrariNo.Views.More;

public partial class MyProfileView : ViewBase
{
	public MyProfileView()
	{
		InitializeComponent();
        // GetService returns null, not an exception, when no MyProfileViewModel is registered.
        ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<MyProfileViewModel>();
	}
}
