/*
 * A page bound to a ChooseShoppingListViewModel from the shared Ioc container, assigned once its
 * XAML is loaded.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.ShoppingLists;

namespace DrariNo.Views.ShoppingLists;

public partial class ChooseShoppingListView : ViewBase
{
	public ChooseShoppingListView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<ChooseShoppingListViewModel>();
	}
}
