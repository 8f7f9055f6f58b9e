/*
 * A page bound to an EnrollmentFirstCouponViewModel resolved from the Ioc container after
 * InitializeComponent has built its XAML.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Onboarding;

namespace DrariNo.Views.Onboarding;

public partial class EnrollmentFirstCouponView : ViewBase
{
	public EnrollmentFirstCouponView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<EnrollmentFirstCouponViewModel>();
	}
}
