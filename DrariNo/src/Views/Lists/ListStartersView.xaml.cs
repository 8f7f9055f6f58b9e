/*
 * Builds the view's XAML content, then takes its view model from the default service container.
 */
using DrariNo.ViewModels.Lists;

namespace DrariNo.Views.Lists;

public partial class ListStartersView : ViewBase
{
	public ListStartersView()
	{
		InitializeComponent();
		// GetService gives null when the view model is not registered.
		ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<ListStartersViewModel>();
	}
}
