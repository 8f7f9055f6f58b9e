/*
 * Builds the recipe category filter page in code. The page has a header bound to GoBackCommand and
 * ResetCommand, a label showing the active group and category, a scrolling stack with one
 * collapsible section per CategoryGroups item, a show-recipes button, and an activity mask over
 * all seven rows. InitializeComponent adds the converters to Resources before any binding looks
 * them up. A missing style key throws KeyNotFoundException.
 */
using System.Collections.Generic;
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using DrariNo.Controls;
using DrariNo.Controls.View;
using DrariNo.Converters;
using DrariNo.Localization;

namespace DrariNo.Views.Recipes;

public partial class RecipeCategoryFilterView : DrariNo.Views.ViewBase
{
    /// <summary>
    /// InitializeComponent sets these fields and registers each control in the page's name scope
    /// under the same name.
    /// </summary>
    private ViewHeader hdrRecipeSort;
    private VerticalStackLayout staExpander;
    private Button btnShowRecipes;

    /// <summary>
    /// Lets the stack's DataTemplate build each group section by calling LoadCategoryGroupTemplate
    /// on the page.
    /// </summary>
    private sealed class CategoryGroupTemplate
    {
        internal NameScope _scope0, _scope1, _scope2, _scope3, _scope4, _scope5, _scope6, _scope7, _scope8, _scope9, _scope10, _scope11, _scope12, _scope13, _scope14, _scope15, _scope16, _scope17, _scope18, _scope19, _scope20, _scope21, _scope22, _scope23, _scope24, _scope25, _scope26, _scope27, _scope28, _scope29, _scope30, _scope31, _scope32, _scope33, _scope34, _scope35, _scope36, _scope37, _scope38, _scope39, _scope40, _scope41, _scope42, _scope43, _scope44, _scope45, _scope46, _scope47, _scope48, _scope49, _scope50, _scope51, _scope52, _scope53, _scope54, _scope55, _scope56, _scope57, _scope58, _scope59, _scope60, _scope61, _scope62, _scope63, _scope64, _scope65, _scope66, _scope67, _scope68, _scope69, _scope70, _scope71, _scope72, _scope73, _scope74, _scope75, _scope76, _scope77, _scope78, _scope79, _scope80, _scope81, _scope82, _scope83, _scope84, _scope85, _scope86, _scope87, _scope88, _scope89, _scope90, _scope91, _scope92, _scope93, _scope94, _scope95, _scope96, _scope97, _scope98, _scope99, _scope100, _scope101, _scope102, _scope103, _scope104, _scope105, _scope106;
        internal object[] parentValues;
        /// <summary>
        /// InitializeComponent sets this to the page itself before assigning LoadDataTemplate to
        /// the template.
        /// </summary>
        internal RecipeCategoryFilterView root;
        internal object LoadDataTemplate() => root.LoadCategoryGroupTemplate();
    }

    /// <summary>
    /// Builds the filter page in code. The trigger compares FilteredRecipesCount to the string "0",
    /// so zero matches dim the button and make it ignore taps.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull(nameof(hdrRecipeSort))]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull(nameof(staExpander))]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull(nameof(btnShowRecipes))]
    private void InitializeComponent()
    {
        object StaticResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }

        var header = new ViewHeader();
        var categoryStack = new VerticalStackLayout();
        var showRecipesButton = new Button();

        var nameScope = NameScope.GetNameScope(this) as NameScope ?? new NameScope();
        NameScope.SetNameScope(this, nameScope);
        ((INameScope)nameScope).RegisterName("hdrRecipeSort", header);
        if (header.StyleId is null)
            header.StyleId = "hdrRecipeSort";
        ((INameScope)nameScope).RegisterName("staExpander", categoryStack);
        if (categoryStack.StyleId is null)
            categoryStack.StyleId = "staExpander";
        ((INameScope)nameScope).RegisterName("btnShowRecipes", showRecipesButton);
        if (showRecipesButton.StyleId is null)
            showRecipesButton.StyleId = "btnShowRecipes";
        hdrRecipeSort = header;
        staExpander = categoryStack;
        btnShowRecipes = showRecipesButton;

        Resources.Add("inverseBooleanConverter", new InvertedBoolConverter());
        Resources.Add("stringToTitleCaseConverter", new StringToTitleCaseConverter());
        Resources.Add("isNotNullConverter", new IsNotNullConverter());

        var mainGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(1)),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(1)),
                new RowDefinition(GridLength.Star),
                new RowDefinition(new GridLength(1)),
                new RowDefinition(GridLength.Auto)
            },
            RowSpacing = 0,
            ColumnSpacing = 0
        };

        header.AutomationId = "hdrRecipeSort";
        header.SetValue(ViewHeader.TextProperty, AppResources.Filter);
        header.SetBinding(ViewHeader.PrimaryCommandProperty, new Binding("GoBackCommand"));
        header.SetBinding(ViewHeader.SecondaryCommandProperty, new Binding("ResetCommand"));
        header.SetValue(ViewHeader.DisplayTypeProperty, ViewHeader.DisplayTypes.Light);
        header.SetValue(ViewHeader.HasSecondaryProperty, false);
        header.SetValue(ViewHeader.HasSecondaryTextProperty, true);
        header.SetValue(ViewHeader.PrimaryImageProperty, ImageSource.FromFile("icon_brand_close"));
        header.SetValue(ViewHeader.SecondaryTextProperty, AppResources.Reset);
        mainGrid.Children.Add(header);

        var topSpacer = new BoxView { Style = (Style)StaticResource("Spacer") };
        Grid.SetRow(topSpacer, 1);
        mainGrid.Children.Add(topSpacer);

        var selectionLabel = new Label();
        selectionLabel.SetBinding(VisualElement.IsVisibleProperty,
            new Binding("ActiveCategory", converter: (IValueConverter)StaticResource("isNotNullConverter")));
        Grid.SetRow(selectionLabel, 2);
        selectionLabel.Margin = new Thickness(24, 15, 24, 5);
        var groupSpan = new Span();
        groupSpan.SetBinding(Span.TextProperty, new Binding("ActiveGroup.Name"));
        groupSpan.Style = (Style)StaticResource("SilverGray14TextBold");
        var separatorSpan = new Span { Text = ": " };
        separatorSpan.Style = (Style)StaticResource("SilverGray14TextBold");
        var categorySpan = new Span();
        categorySpan.SetBinding(Span.TextProperty, new Binding("ActiveCategory.CategoryName"));
        categorySpan.Style = (Style)StaticResource("SilverGray14Text");
        selectionLabel.FormattedText = new FormattedString { Spans = { groupSpan, separatorSpan, categorySpan } };
        mainGrid.Children.Add(selectionLabel);

        var selectionDivider = new BoxView();
        selectionDivider.SetBinding(VisualElement.IsVisibleProperty,
            new Binding("ActiveCategory", converter: (IValueConverter)StaticResource("isNotNullConverter")));
        selectionDivider.Style = (Style)StaticResource("Spacer");
        selectionDivider.HorizontalOptions = LayoutOptions.FillAndExpand;
        Grid.SetRow(selectionDivider, 3);
        selectionDivider.Margin = new Thickness(24, 20, 24, 0);
        mainGrid.Children.Add(selectionDivider);

        var categoryScroll = new ScrollView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0, 20)
        };
        Grid.SetRow(categoryScroll, 4);
        categoryStack.AutomationId = "staExpander";
        categoryStack.VerticalOptions = LayoutOptions.FillAndExpand;
        categoryStack.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("CategoryGroups"));

        var groupTemplate = new DataTemplate();
        var groupTemplateLoader = new RecipeCategoryFilterView.CategoryGroupTemplate
        {
            _scope0 = nameScope,
            _scope1 = nameScope,
            _scope2 = nameScope,
            _scope3 = nameScope,
            _scope4 = nameScope,
            _scope5 = nameScope,
            _scope6 = nameScope,
            _scope7 = nameScope,
            _scope8 = nameScope,
            _scope9 = nameScope,
            _scope10 = nameScope,
            _scope11 = nameScope,
            _scope12 = nameScope,
            _scope13 = nameScope,
            _scope14 = nameScope,
            _scope15 = nameScope,
            _scope16 = nameScope,
            _scope17 = nameScope,
            _scope18 = nameScope,
            _scope19 = nameScope,
            _scope20 = nameScope,
            _scope21 = nameScope,
            _scope22 = nameScope,
            _scope23 = nameScope,
            _scope24 = nameScope,
            _scope25 = nameScope,
            _scope26 = nameScope,
            _scope27 = nameScope,
            _scope28 = nameScope,
            _scope29 = nameScope,
            _scope30 = nameScope,
            _scope31 = nameScope,
            _scope32 = nameScope,
            _scope33 = nameScope,
            _scope34 = nameScope,
            _scope35 = nameScope,
            _scope36 = nameScope,
            _scope37 = nameScope,
            _scope38 = nameScope,
            _scope39 = nameScope,
            _scope40 = nameScope,
            _scope41 = nameScope,
            _scope42 = nameScope,
            _scope43 = nameScope,
            _scope44 = nameScope,
            _scope45 = nameScope,
            _scope46 = nameScope,
            _scope47 = nameScope,
            _scope48 = nameScope,
            _scope49 = nameScope,
            _scope50 = nameScope,
            _scope51 = nameScope,
            _scope52 = nameScope,
            _scope53 = nameScope,
            _scope54 = nameScope,
            _scope55 = nameScope,
            _scope56 = nameScope,
            _scope57 = nameScope,
            _scope58 = nameScope,
            _scope59 = nameScope,
            _scope60 = nameScope,
            _scope61 = nameScope,
            _scope62 = nameScope,
            _scope63 = nameScope,
            _scope64 = nameScope,
            _scope65 = nameScope,
            _scope66 = nameScope,
            _scope67 = nameScope,
            _scope68 = nameScope,
            _scope69 = nameScope,
            _scope70 = nameScope,
            _scope71 = nameScope,
            _scope72 = nameScope,
            _scope73 = nameScope,
            _scope74 = nameScope,
            _scope75 = nameScope,
            _scope76 = nameScope,
            _scope77 = nameScope,
            _scope78 = nameScope,
            _scope79 = nameScope,
            _scope80 = nameScope,
            _scope81 = nameScope,
            _scope82 = nameScope,
            _scope83 = nameScope,
            _scope84 = nameScope,
            _scope85 = nameScope,
            _scope86 = nameScope,
            _scope87 = nameScope,
            _scope88 = nameScope,
            _scope89 = nameScope,
            _scope90 = nameScope,
            _scope91 = nameScope,
            _scope92 = nameScope,
            _scope93 = nameScope,
            _scope94 = nameScope,
            _scope95 = nameScope,
            _scope96 = nameScope,
            _scope97 = nameScope,
            _scope98 = nameScope,
            _scope99 = nameScope,
            _scope100 = nameScope,
            _scope101 = nameScope,
            _scope102 = nameScope,
            _scope103 = nameScope,
            _scope104 = nameScope,
            _scope105 = nameScope,
            _scope106 = nameScope
        };
        groupTemplateLoader.parentValues = new object[] { groupTemplate, categoryStack, categoryScroll, mainGrid, this };
        groupTemplateLoader.root = this;
        groupTemplate.LoadTemplate = groupTemplateLoader.LoadDataTemplate;
        BindableLayout.SetItemTemplate(categoryStack, groupTemplate);
        categoryScroll.Content = categoryStack;
        mainGrid.Children.Add(categoryScroll);

        var bottomSpacer = new BoxView { Style = (Style)StaticResource("Spacer") };
        Grid.SetRow(bottomSpacer, 5);
        mainGrid.Children.Add(bottomSpacer);

        showRecipesButton.AutomationId = "btnShowRecipes";
        showRecipesButton.SetBinding(Button.TextProperty, new Binding("ShowRecipesText"));
        showRecipesButton.SetBinding(Button.CommandProperty, new Binding("ApplyFilterCommand"));
        showRecipesButton.Style = (Style)StaticResource("SolidBrandedButton");
        showRecipesButton.HorizontalOptions = LayoutOptions.Fill;
        showRecipesButton.VerticalOptions = LayoutOptions.EndAndExpand;
        Grid.SetRow(showRecipesButton, 6);
        showRecipesButton.HeightRequest = 48;
        showRecipesButton.Margin = new Thickness(24);
        var noRecipesTrigger = new DataTrigger(typeof(Button))
        {
            Value = "0",
            Binding = new Binding("FilteredRecipesCount")
        };
        noRecipesTrigger.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.5 });
        noRecipesTrigger.Setters.Add(new Setter { Property = VisualElement.InputTransparentProperty, Value = true });
        showRecipesButton.Triggers.Add(noRecipesTrigger);
        mainGrid.Children.Add(showRecipesButton);

        var activityMask = new ActivityMask();
        activityMask.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy"));
        Grid.SetRowSpan(activityMask, 7);
        mainGrid.Children.Add(activityMask);

        SetValue(ContentPage.ContentProperty, mainGrid);
    }
}
