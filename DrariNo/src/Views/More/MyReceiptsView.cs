/*
 * Builds the view's UI, then attaches a view model from the shared container.
 */
using DrariNo.ViewModels.More;

namespace DrariNo.Views.More;

public partial class MyReceiptsView : ViewBase
{
	public MyReceiptsView()
	{
		InitializeComponent();
		// GetService gives null if the view model isn't registered.
		ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<MyReceiptsViewModel>();
	}
}
