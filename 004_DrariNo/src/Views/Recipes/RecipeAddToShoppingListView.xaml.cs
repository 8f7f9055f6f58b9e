using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Recipes;

namespace DrariNo.Views.Recipes;

public partial class RecipeAddToShoppingListView : PopupView
{
	public RecipeAddToShoppingListView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<RecipeAddToShoppingListViewModel>();
	}
}
