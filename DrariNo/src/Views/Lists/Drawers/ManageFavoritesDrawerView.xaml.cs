/*
 * Popup drawer code-behind that builds its XAML, then fetches its view model from the toolkit's
 * service container.
 */
namespace DrariNo.Views.Lists.Drawers;

public partial class ManageFavoritesDrawerView : PopupView
{
	public ManageFavoritesDrawerView()
	{
		InitializeComponent();

		// GetService yields null when this view model type is unregistered.
		ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<DrariNo.ViewModels.Lists.Drawers.ManageFavoritesDrawerViewModel>();
	}
}
