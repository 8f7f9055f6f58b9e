using DrariNo.Localization;

namespace DrariNo.Views.Recipes.Sections;

/// <summary>
/// The top of a recipe's page (binding context: its SingleRecipeDetailViewModel): the recipe's
/// name, its rating, and its preparation time, cooking time and servings.
/// </summary>
public class RecipeOverviewSection : ContentView
{
    public RecipeOverviewSection()
    {
        var name = new Label { FontSize = 22, FontAttributes = FontAttributes.Bold, AutomationId = "lblRecipeName" };
        name.SetBinding(Label.TextProperty, "SelectedRecipe.RecipeName");
        var rating = new Label();
        rating.SetBinding(Label.TextProperty, "RatingDisplay");
        var prep = new Label();
        prep.SetBinding(Label.TextProperty, new Binding("SelectedRecipe.PrepareTimeMins", stringFormat: AppResources.PrepTime + ": {0}"));
        var cook = new Label();
        cook.SetBinding(Label.TextProperty, new Binding("SelectedRecipe.CookTimeMins", stringFormat: AppResources.CookingTime + ": {0}"));
        var servings = new Label();
        servings.SetBinding(Label.TextProperty, new Binding("SelectedRecipe.Servings", stringFormat: AppResources.ServingSize + ": {0}"));

        Content = new VerticalStackLayout { Spacing = 6, Children = { name, rating, prep, cook, servings } };
    }
}
