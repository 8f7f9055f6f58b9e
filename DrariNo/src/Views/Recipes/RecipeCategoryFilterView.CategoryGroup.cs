/*
 * Builds in code the view for one category group of the recipe category filter: an expander whose
 * tappable header shows the group name, how many categories are selected and an arrow, and whose
 * body lists the group's categories. Every binding without an explicit source resolves against the
 * element's binding context, whose property names are taken from RecipeCategoryGroupDisplay. Rows
 * come from CreateCategoryItemTemplate, and styles and colours come from FindResource.
 */
using CommunityToolkit.Maui.Views;
using DrariNo.Controls;
using DrariNo.Services;
using DrariNo.ViewModels.Recipes.Support;

namespace DrariNo.Views.Recipes;

public partial class RecipeCategoryFilterView : ViewBase
{
    /// <summary>
    /// Each call creates a new, unshared control tree, so every group gets its own expander state.
    /// </summary>
    private object LoadCategoryGroupTemplate()
    {
        var expFilter = new Expander
        {
            AutomationId = "expFilter",
            StyleId = "expFilter",
            Margin = new Thickness(24, 12)
        };
        // Hides the whole group, header and list alike, when the group's IsVisible is false.
        expFilter.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(RecipeCategoryGroupDisplay.IsVisible)));

        // Row 0 holds the name, the count and the arrow; row 1 holds only the spacer, which acts
        // as a divider under them.
        var header = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)
            },
            RowSpacing = 15,
            ColumnSpacing = 0
        };

        var lblCategoryTypeName = new Label
        {
            AutomationId = "lblCategoryTypeName",
            StyleId = "lblCategoryTypeName",
            Style = (Style)FindResource("SilverGray14TextBold")
        };
        lblCategoryTypeName.SetBinding(Label.TextProperty, new Binding(nameof(RecipeCategoryGroupDisplay.Name)));
        Grid.SetColumn(lblCategoryTypeName, 0);
        header.Children.Add(lblCategoryTypeName);

        var lblSelectedCategoriesCount = new Label
        {
            AutomationId = "lblSelectedCategoriesCount",
            StyleId = "lblSelectedCategoriesCount",
            Style = (Style)FindResource("Black14Regular"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(5, 3, 0, 3)
        };
        // A Count of 3 is shown as "(3)".
        lblSelectedCategoriesCount.SetBinding(Label.TextProperty, new Binding(nameof(RecipeCategoryGroupDisplay.Count), stringFormat: "({0})"));
        Grid.SetColumn(lblSelectedCategoriesCount, 1);
        // Hides the count label while Count equals 0, so an empty selection shows no "(0)".
        var noSelectionTrigger = new DataTrigger(typeof(Label))
        {
            Binding = new Binding(nameof(RecipeCategoryGroupDisplay.Count)),
            Value = 0
        };
        noSelectionTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
        lblSelectedCategoriesCount.Triggers.Add(noSelectionTrigger);
        header.Children.Add(lblSelectedCategoriesCount);

        var imgArrowDown = new Image
        {
            AutomationId = "imgArrowDown",
            StyleId = "imgArrowDown",
            Source = ImageSource.FromFile("arrow_down_grey.png"),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            WidthRequest = 24,
            HeightRequest = 24
        };
        Grid.SetColumn(imgArrowDown, 3);
        // This binding's source is the expander itself, not the binding context. While it is
        // expanded the icon switches to icon_expanded.png, and collapsing restores
        // arrow_down_grey.png because the trigger's setter is undone.
        var expandedTrigger = new DataTrigger(typeof(Image))
        {
            Binding = new Binding(nameof(Expander.IsExpanded), source: expFilter),
            Value = true
        };
        expandedTrigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("icon_expanded.png") });
        imgArrowDown.Triggers.Add(expandedTrigger);
        header.Children.Add(imgArrowDown);

        var spacer = new BoxView
        {
            Style = (Style)FindResource("Spacer")
        };
        Grid.SetRow(spacer, 1);
        // Spanning three columns stretches the spacer across the width of the header row.
        Grid.SetColumnSpan(spacer, 3);
        header.Children.Add(spacer);

        expFilter.Header = header;

        // With SelectionMode None, tapping a row leaves no selected item, and the scroll bar is
        // hidden.
        var categoryList = new ListView
        {
            SelectionMode = ListViewSelectionMode.None,
            SeparatorColor = (Color)FindResource("Gray100"),
            SeparatorVisibility = SeparatorVisibility.Default,
            VerticalScrollBarVisibility = ScrollBarVisibility.Never,
            ItemTemplate = CreateCategoryItemTemplate()
        };
        // The list shows the Categories collection of the same group object that supplies the
        // header's name and count.
        categoryList.SetBinding(ListView.ItemsSourceProperty, new Binding(nameof(RecipeCategoryGroupDisplay.Categories)));

        expFilter.Content = categoryList;

        return expFilter;
    }
}
