using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Lists;

namespace DrariNo.Views.Lists;

public partial class ListStartersDetailView : ViewBase
{
	public ListStartersDetailView()
	{
		InitializeComponent();
		// Resolved from the shared Ioc container; stays null if the view model is not registered.
		ViewModel = Ioc.Default.GetService<ListStartersDetailViewModel>();
	}
}
