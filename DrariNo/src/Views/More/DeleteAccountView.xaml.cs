/*
 * A page whose view model is a ManageAccountViewModel from Ioc, the same type AccountDeletionView
 * resolves.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.More;

namespace DrariNo.Views.More;

public partial class DeleteAccountView : ViewBase
{
	public DeleteAccountView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<ManageAccountViewModel>();
	}
}
