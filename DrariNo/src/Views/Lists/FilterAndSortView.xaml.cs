using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Lists;

namespace DrariNo.Views.Lists;

public partial class FilterAndSortView : ViewBase
{
	public FilterAndSortView()
	{
		InitializeComponent();
		// Resolved from the shared Ioc container; stays null if the view model is not registered.
		ViewModel = Ioc.Default.GetService<FilterAndSortViewModel>();
	}
}
