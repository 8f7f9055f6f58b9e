/*
 * Builds the view's XAML controls, then fetches its view model from the app-wide service
 * container.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.More;

namespace DrariNo.Views.More;

public partial class UpdateProfileInfoView
{
	public UpdateProfileInfoView()
	{
		InitializeComponent();
        // GetService returns null instead of throwing when the view model was never registered.
        ViewModel = Ioc.Default.GetService<UpdateProfileInfoViewModel>();
    }
}
