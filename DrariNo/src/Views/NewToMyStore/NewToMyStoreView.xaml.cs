/*
 * A page bound to a NewToMyStoreViewModel from Ioc; a missing registration leaves ViewModel null.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.NewToMyStore;

namespace DrariNo.Views.NewToMyStore;

public partial class NewToMyStoreView : ViewBase
{
	public NewToMyStoreView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<NewToMyStoreViewModel>();
	}
}
