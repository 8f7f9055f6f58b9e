/*
 * A popup bound to a ManageAccountViewModel resolved from the shared Ioc container.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.More;

namespace DrariNo.Views.More;

public partial class AccountDeletionView : PopupView
{
	public AccountDeletionView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<ManageAccountViewModel>();
	}
}
