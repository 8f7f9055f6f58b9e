using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Help;

namespace DrariNo.Views.Help;

public partial class RewardsView : ViewBase
{
	public RewardsView()
	{
		InitializeComponent();
		// Resolved from the shared Ioc container; stays null if the view model is not registered.
		ViewModel = Ioc.Default.GetService<RewardsViewModel>();
	}
}
