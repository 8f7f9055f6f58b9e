using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Coupons;

namespace DrariNo.Views.Coupons;

public partial class AllCouponsView : ViewBase
{
	public AllCouponsView()
	{
		InitializeComponent();
		// Resolved from the shared Ioc container; stays null if the view model is not registered.
		ViewModel = Ioc.Default.GetService<AllCouponsViewModel>();
	}
}
