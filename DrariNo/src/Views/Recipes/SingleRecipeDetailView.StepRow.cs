/*
 * Builds in code the visual row for one recipe step: a vertical stack with a bold step-number
 * label, a description label under it, and a thin gray rule below. Both labels get their text
 * through bindings, so the row shows whichever item becomes its binding context.
 */
namespace DrariNo.Views.Recipes;

public partial class SingleRecipeDetailView : ViewBase
{
    #region private methods

    /// <summary>
    /// Each call builds a separate view tree and returns it typed as object, so no two rows share
    /// controls.
    /// </summary>
    private object LoadStepDataTemplate()
    {
        var viewTemplate = new StackLayout();
        viewTemplate.HorizontalOptions = LayoutOptions.FillAndExpand;
        viewTemplate.VerticalOptions = LayoutOptions.FillAndExpand;

        var stepID = new Label();
        stepID.AutomationId = "lblStepId";
        // The style is looked up by key in the application resources; the cast throws if the value
        // is not a Style.
        stepID.Style = (Style)(Application.Current.Resources["BlackBoldText"]);
        stepID.HorizontalOptions = LayoutOptions.FillAndExpand;
        stepID.HorizontalTextAlignment = TextAlignment.Start;
        // The format turns a StepID of 3 into the text "Step 3".
        stepID.SetBinding(Label.TextProperty, new Binding
        {
            Path = "StepID",
            StringFormat = "Step {0}"
        });
        viewTemplate.Children.Add(stepID);

        var stepDescrption = new Label();
        stepDescrption.AutomationId = "lblStepDescription";
        stepDescrption.Style = (Style)(Application.Current.Resources["Black16Regular"]);
        stepDescrption.HorizontalOptions = LayoutOptions.FillAndExpand;
        stepDescrption.HorizontalTextAlignment = TextAlignment.Start;
        // The top margin of 8 sets the description apart from the step number.
        stepDescrption.Margin = new Thickness(0, 8, 0, 0);
        stepDescrption.SetBinding(Label.TextProperty, new Binding
        {
            Path = "StepDescription"
        });
        viewTemplate.Children.Add(stepDescrption);

        // The one-unit-high rule, with 16 above and below, separates consecutive steps.
        BoxView seperatorView = new BoxView
        {
            BackgroundColor = Colors.LightGray,
            HeightRequest = 1,
            Margin = new Thickness(0, 16, 0, 16)
        };
        viewTemplate.Children.Add(seperatorView);
        return viewTemplate;
    }
    #endregion
}
