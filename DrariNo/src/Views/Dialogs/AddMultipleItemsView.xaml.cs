using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Dialogs;

namespace DrariNo.Views.Dialogs;

public partial class AddMultipleItemsView : PopupView
{
	public AddMultipleItemsView()
	{
		InitializeComponent();
		// Resolved from the shared Ioc container; stays null if the view model is not registered.
		ViewModel = Ioc.Default.GetService<AddMultipleItemsViewModel>();
	}
}
