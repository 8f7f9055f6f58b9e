/*
 * Wraps an ingredients model for binding and adds an observable checkbox selection flag. A null
 * constructor argument becomes a new empty model, so IngredientsValue reads a non-null model until
 * the setter assigns one.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrariNo.Models.Recipe;

namespace DrariNo.ViewModels.Recipes.Support
{
    public partial class IngredientsRecipeDisplay(Ingredients ingredients) : ObservableObject
    {
        private Ingredients _ingredients = ingredients ?? new Ingredients();

        public Ingredients Ingredients
        {
            get => _ingredients;
            set => SetProperty(ref _ingredients, value);
        }

        [ObservableProperty]
        private bool _isCheckBoxSelected;

        public string IngredientsValue => _ingredients.IngredientsValue;
    }
}
