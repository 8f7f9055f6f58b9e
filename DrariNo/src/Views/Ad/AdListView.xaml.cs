using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Ad;

namespace DrariNo.Views.Ad;

public partial class AdListView : ViewBase
{
	public AdListView()
	{
		InitializeComponent();
		// Resolved from the shared Ioc container; stays null if the view model is not registered.
		ViewModel = Ioc.Default.GetService<AdListViewModel>();
	}
}
