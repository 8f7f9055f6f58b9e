/*
 * Builds the row template for a category filter list, where each row is a ViewCell with a checkbox
 * bound to an option's selection state and a label showing its name. Toggling a box sends that
 * option to a command on staExpander's binding context. Styling values come from FindResource.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using DrariNo.ViewModels.Recipes;
using DrariNo.ViewModels.Recipes.Support;

namespace DrariNo.Views.Recipes;

public partial class RecipeCategoryFilterView : ViewBase
{
	public RecipeCategoryFilterView()
	{
		InitializeComponent();
	}

	private DataTemplate CreateCategoryItemTemplate()
	{
		// The factory runs once for each row, so every row gets its own grid, checkbox and
		// behavior instance.
		return new DataTemplate(() =>
		{
			var grid = new Grid
			{
				ColumnDefinitions =
				{
					new ColumnDefinition(new GridLength(15)),
					new ColumnDefinition(GridLength.Star)
				},
				Padding = new Thickness(10, 15)
			};

			var chkCategory = new CheckBox
			{
				StyleId = "chkCategory",
				AutomationId = "chkCategory",
				VerticalOptions = LayoutOptions.Center,
				Color = (Color)FindResource("DarkGreyColor"),
				WidthRequest = 24,
				HeightRequest = 24
			};
			chkCategory.SetBinding(CheckBox.IsCheckedProperty, nameof(RecipeFilterOption.IsSelected));
			Grid.SetRow(chkCategory, 0);
			Grid.SetColumn(chkCategory, 0);

			var selectionChangedBehavior = new EventToCommandBehavior
			{
				EventName = "CheckedChanged"
			};
			// The row's binding context is the option itself, so the command path is resolved
			// against staExpander instead.
			selectionChangedBehavior.SetBinding(EventToCommandBehavior.CommandProperty,
				new Binding("BindingContext.CategorySelectionChangedCommand", source: staExpander));
			// "." passes the whole option object as the parameter, not one of its properties.
			selectionChangedBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
			chkCategory.Behaviors.Add(selectionChangedBehavior);
			grid.Children.Add(chkCategory);

			var lblCategory = new Label
			{
				StyleId = "lblCategory",
				AutomationId = "lblCategory",
				Style = (Style)FindResource("SilverGray14Text"),
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(10, 0, 0, 0)
			};
			lblCategory.SetBinding(Label.TextProperty, nameof(RecipeFilterOption.Name));
			Grid.SetRow(lblCategory, 0);
			Grid.SetColumn(lblCategory, 1);
			grid.Children.Add(lblCategory);

			return new ViewCell { View = grid };
		});
	}

	private object FindResource(string key)
	{
		// Local resources are checked first, so a key defined on this view overrides the same key
		// in the application. A key found in neither gives null.
		if (Resources != null && Resources.TryGetValue(key, out var value))
		{
			return value;
		}

		if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
		{
			return value;
		}

		return null;
	}
}
