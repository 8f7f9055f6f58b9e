/*
 * A page bound to a PickedForYouDealsViewModel from Ioc; ViewBase passes on appearing,
 * disappearing and resume.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.PickedForYouDeals;

namespace DrariNo.Views.PickedForYouDeals;

public partial class PickedForYouDealsView : ViewBase
{
	public PickedForYouDealsView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<PickedForYouDealsViewModel>();
	}
}
