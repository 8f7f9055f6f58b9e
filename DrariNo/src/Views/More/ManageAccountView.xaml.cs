/*
 * Builds the account management screen from its XAML and attaches a view model taken from the
 * shared service container.
 */
using DrariNo.Controls;
using DrariNo.Controls.View;
using DrariNo.Localization;
using DrariNo.ViewModels.More;

namespace DrariNo.Views.More;

public partial class ManageAccountView : ViewBase
{
	public ManageAccountView()
	{
		InitializeComponent();
		// The view model is attached only after InitializeComponent has built the controls.
		ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<ManageAccountViewModel>();
	}
}
