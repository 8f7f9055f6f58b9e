/*
 * Builds the row template for the ingredient list: each row is a stack holding a label bound to
 * the item's IngredientsValue and a thin gray separator line below it.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using DrariNo.Models.Recipe;

namespace DrariNo.Views.Recipes;

/// <summary>
/// Class representing the details view of a single recipe.
/// </summary>
public partial class SingleRecipeDetailView : ViewBase
{
	/// <summary>
	/// Creates the template for one row of the ingredient list.
	/// </summary>
	/// <returns>The row template.</returns>
	private DataTemplate LoadDataTemplate()
	{
		// The factory runs once per created row, so every row gets its own controls.
		return new DataTemplate(() =>
		{
			StackLayout stack = new StackLayout() { };

			// A separate name scope per row lets every row register the same label name without a
			// clash.
			NameScope.SetNameScope(stack, new NameScope());

			object labelStyle = null;
			// View resources are checked first, then application resources; if neither has the
			// key, the style stays null and the label is unstyled.
			if (!this.Resources.TryGetValue("Black16SemiBold", out labelStyle))
			{
				Application.Current?.Resources.TryGetValue("Black16SemiBold", out labelStyle);
			}

			var lblIngredientsValue = new Label
			{
				AutomationId = "lblIngredientsValue",
				Style = labelStyle as Style,
				HorizontalTextAlignment = TextAlignment.Start,
				Margin = new Thickness(0, 10)
			};
			// The path resolves against each row's binding context.
			lblIngredientsValue.SetBinding(Label.TextProperty, nameof(Ingredients.IngredientsValue));
			NameScope.GetNameScope(stack).RegisterName("lblIngredientsValue", lblIngredientsValue);

			if (lblIngredientsValue.StyleId == null)
			{
				lblIngredientsValue.StyleId = "lblIngredientsValue";
			}

			stack.Children.Add(lblIngredientsValue);

			var separatorLine = new BoxView
			{
				BackgroundColor = Colors.LightGray,
				HeightRequest = 1,
				Margin = new Thickness(0, 15)
			};

			stack.Children.Add(separatorLine);

			return stack;
		});
	}
}
