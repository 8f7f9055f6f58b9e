/*
 * Builds the recipe detail page and supplies an image template that fills its space and loads each
 * item's picture from the item's absolute URL.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using DrariNo.Models.Recipe;

namespace DrariNo.Views.Recipes;


[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SingleRecipeDetailView : ViewBase
{
	public SingleRecipeDetailView()
	{
		InitializeComponent();
	}

	private static DataTemplate CreateRecipeImageTemplate()
	{
		// The factory runs once per displayed item, so each item gets its own Image.
		return new DataTemplate(() =>
		{
			var imgRecipe = new Image
			{
				StyleId = "imgRecipe",
				AutomationId = "imgRecipe",
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill,
				Aspect = Aspect.AspectFill
			};
			// The path resolves against each item's binding context, which must expose this
			// property.
			imgRecipe.SetBinding(Image.SourceProperty, nameof(RecipeImage.RecipeImageAbsoluteURL));
			return imgRecipe;
		});
	}
}
