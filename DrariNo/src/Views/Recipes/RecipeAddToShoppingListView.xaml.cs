using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Recipes;
using DrariNo.ViewModels.Recipes.Support;

namespace DrariNo.Views.Recipes;

public partial class RecipeAddToShoppingListView : PopupView
{
	public RecipeAddToShoppingListView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<RecipeAddToShoppingListViewModel>();
	}

	/// <summary>
	/// The box is bound one way. A change that agrees with the item came from the view model (Check
	/// all, Uncheck all, or the row being bound) and is left alone; a change that differs is the
	/// shopper's tap: it is written to the item, then the view model updates its count.
	/// </summary>
	private void OnIngredientCheckedChanged(object sender, CheckedChangedEventArgs e)
	{
		if (sender is BindableObject { BindingContext: IngredientsRecipeDisplay item }
			&& item.IsCheckBoxSelected != e.Value
			&& BindingContext is RecipeAddToShoppingListViewModel viewModel)
		{
			item.IsCheckBoxSelected = e.Value;
			viewModel.UpdateThisItemCommand.Execute(item);
		}
	}
}
