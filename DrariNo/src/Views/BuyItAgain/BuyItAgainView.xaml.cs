using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.BuyItAgain;

namespace DrariNo.Views.BuyItAgain;

public partial class BuyItAgainView : ViewBase
{
	public BuyItAgainView()
	{
		InitializeComponent();
		// Resolved from the shared Ioc container; stays null if the view model is not registered.
		ViewModel = Ioc.Default.GetService<BuyItAgainViewModel>();
	}
}
