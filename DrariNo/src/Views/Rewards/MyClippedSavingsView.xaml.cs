/*
 * A page bound to a MyClippedSavingsViewModel from Ioc; setting ViewModel also sets
 * BindingContext.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Rewards;

namespace DrariNo.Views.Rewards;

public partial class MyClippedSavingsView : ViewBase
{
	public MyClippedSavingsView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<MyClippedSavingsViewModel>();
	}
}
