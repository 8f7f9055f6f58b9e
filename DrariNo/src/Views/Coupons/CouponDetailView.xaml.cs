using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Coupons;

namespace DrariNo.Views.Coupons;

public partial class CouponDetailView : ViewBase
{
	public CouponDetailView()
	{
		InitializeComponent();
		// Resolved from the shared Ioc container; stays null if the view model is not registered.
		ViewModel = Ioc.Default.GetService<CouponDetailViewModel>();
	}
}
