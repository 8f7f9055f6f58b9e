/*
 * A MAUI content view whose constructor builds its XAML-declared layout.
 */
using Microsoft.Maui.Controls;

namespace DrariNo.Views.Recipes.ItemTemplate;

public partial class RecipeCarouselComponent : ContentView
{
	public RecipeCarouselComponent()
	{
		InitializeComponent();
	}
}
