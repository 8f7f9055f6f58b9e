/*
 * Shows a recipe step in two labels that are filled in code rather than through bindings: each
 * change of StepsList calls Show with the new value, which rewrites both texts.
 */
using DrariNo.Localization;
using DrariNo.Models.Recipe;

namespace DrariNo.Views.Recipes.ItemTemplate;

/// <summary>
/// One preparation step of a recipe: "Step n" over its description.
/// </summary>
public class RecipeStepsInstructions : ContentView
{
    /// <summary>
    /// The callback runs only on a change of value, so the labels stay empty until a step is set.
    /// </summary>
    public static readonly BindableProperty StepsListProperty =
        BindableProperty.Create(nameof(StepsList), typeof(Steps), typeof(RecipeStepsInstructions),
            propertyChanged: (b, _, n) => ((RecipeStepsInstructions)b).Show((Steps)n));

    private readonly Label _title = new() { FontAttributes = FontAttributes.Bold };
    private readonly Label _description = new() { LineBreakMode = LineBreakMode.WordWrap };

    public RecipeStepsInstructions()
    {
        Content = new VerticalStackLayout { Spacing = 4, Children = { _title, _description } };
    }

    public Steps StepsList
    {
        get => (Steps)GetValue(StepsListProperty);
        set => SetValue(StepsListProperty, value);
    }

    private void Show(Steps step)
    {
        // A null step clears both labels; otherwise the localized Step format receives StepID as
        // its first argument.
        _title.Text = step == null ? string.Empty : string.Format(AppResources.Step, step.StepID);
        _description.Text = step?.StepDescription ?? string.Empty;
    }
}
