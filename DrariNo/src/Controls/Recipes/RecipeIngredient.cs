using DrariNo.Models.Recipe;

namespace DrariNo.Views.Recipes.ItemTemplate;

/// <summary>
/// One ingredient line of a recipe: quantity, unit and name. It shows Ingredients, or its binding
/// context when that is the ingredient.
/// </summary>
public class RecipeIngredient : ContentView
{
    public static readonly BindableProperty IngredientsProperty =
        BindableProperty.Create(nameof(Ingredients), typeof(Ingredients), typeof(RecipeIngredient),
            propertyChanged: (b, _, _) => ((RecipeIngredient)b).Show());

    private readonly Label _label = new() { LineBreakMode = LineBreakMode.WordWrap };

    public RecipeIngredient()
    {
        Content = _label;
    }

    public Ingredients Ingredients
    {
        get => (Ingredients)GetValue(IngredientsProperty);
        set => SetValue(IngredientsProperty, value);
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        Show();
    }

    private void Show()
    {
        var ingredient = Ingredients ?? BindingContext as Ingredients;
        _label.Text = ingredient == null
            ? string.Empty
            : string.Join(" ", new[] { ingredient.ItemQuantity, ingredient.ItemUnitOfMeasure, ingredient.ItemName }
                .Where(part => !string.IsNullOrWhiteSpace(part)));
    }
}
