/*
 * Builds in code a header over a VerticalStackLayout of product rows. Products reaches the rows
 * through a property-changed callback that hands it to BindableLayout, which builds one row per
 * item with no virtualization, so a long list creates all its rows at once. The header parts bind
 * to this control through source: this. Each row reads its commands from this control's
 * BindingContext, so those commands resolve only when that context is a view model that has them.
 */
using System.Collections;
using System.Windows.Input;
using DrariNo.Controls.ListItems;
using DrariNo.Localization;

namespace DrariNo.Views.Lists;

/// <summary>
/// Products found by a search, one PickedForYouListItem row each, under the list they are added to
/// (CurrentShoppingList) and a button that runs ChangeListCommand. The rows run the commands of the
/// page's view model (a ProductViewModelBase: add, quantity, delete, details) with their product.
/// The rows stand in a plain layout because the page scrolls them (ExternalScroller); IsBuyItAgain
/// heads them as items bought before.
/// </summary>
public class ProductCollectionView : ContentView
{
    /// <summary>
    /// Setting Products replaces the layout's items source, and null clears the rows. If the value
    /// is an observable collection, BindableLayout also adds or removes rows as the collection
    /// changes.
    /// </summary>
    public static readonly BindableProperty ProductsProperty =
        BindableProperty.Create(nameof(Products), typeof(IEnumerable), typeof(ProductCollectionView),
            propertyChanged: (bindable, _, newValue) => BindableLayout.SetItemsSource(((ProductCollectionView)bindable)._rows, (IEnumerable)newValue));

    public static readonly BindableProperty CurrentShoppingListProperty =
        BindableProperty.Create(nameof(CurrentShoppingList), typeof(string), typeof(ProductCollectionView), string.Empty);

    public static readonly BindableProperty ChangeListCommandProperty =
        BindableProperty.Create(nameof(ChangeListCommand), typeof(ICommand), typeof(ProductCollectionView));

    public static readonly BindableProperty ExternalScrollerProperty =
        BindableProperty.Create(nameof(ExternalScroller), typeof(ScrollView), typeof(ProductCollectionView));

    public static readonly BindableProperty IsBuyItAgainProperty =
        BindableProperty.Create(nameof(IsBuyItAgain), typeof(bool), typeof(ProductCollectionView), false);

    /// <summary>
    /// The one layout that holds the product rows; both the Products callback and the item template
    /// are attached to it.
    /// </summary>
    readonly VerticalStackLayout _rows = new() { AutomationId = "stkProducts" };

    public ProductCollectionView()
    {
        var buyItAgain = new Label { AutomationId = "lblBuyItAgain", Text = AppResources.SearchBuyItAgainItemsPrimary, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 10, 20, 0) };
        buyItAgain.SetBinding(IsVisibleProperty, new Binding(nameof(IsBuyItAgain), source: this));

        var currentList = new Label { AutomationId = "lblCurrentShoppingList", VerticalOptions = LayoutOptions.Center, LineBreakMode = LineBreakMode.TailTruncation };
        // The format is the localized SelectedList text plus ": {0}", so a list named Weekly shows
        // as that text followed by ": Weekly".
        currentList.SetBinding(Label.TextProperty, new Binding(nameof(CurrentShoppingList), source: this, stringFormat: AppResources.SelectedList + ": {0}"));

        // The style is looked up by key in the app resources. The indexer throws if SubButtonStyle
        // is missing, and with no Application.Current the cast simply yields null.
        var changeList = new Button { AutomationId = "btnChangeShoppingList", Text = AppResources.ChangeShoopingList, Style = (Style)Application.Current?.Resources["SubButtonStyle"] };
        changeList.SetBinding(Button.CommandProperty, new Binding(nameof(ChangeListCommand), source: this));

        // The Star column takes the rest of the width, so a long list name is cut at its tail
        // while the Auto column keeps the button whole.
        var listRow = new Grid { ColumnDefinitions = { new(GridLength.Star), new(GridLength.Auto) }, ColumnSpacing = 10, Padding = new Thickness(20, 10) };
        listRow.Add(currentList, 0, 0);
        listRow.Add(changeList, 1, 0);

        // Set once here; BindableLayout calls LoadProductTemplate for each item in Products.
        BindableLayout.SetItemTemplate(_rows, new DataTemplate(LoadProductTemplate));

        Content = new VerticalStackLayout { Children = { buyItAgain, listRow, _rows } };
    }

    public IEnumerable Products
    {
        get => (IEnumerable)GetValue(ProductsProperty);
        set => SetValue(ProductsProperty, value);
    }

    public string CurrentShoppingList
    {
        get => (string)GetValue(CurrentShoppingListProperty);
        set => SetValue(CurrentShoppingListProperty, value);
    }

    public ICommand ChangeListCommand
    {
        get => (ICommand)GetValue(ChangeListCommandProperty);
        set => SetValue(ChangeListCommandProperty, value);
    }

    public ScrollView ExternalScroller
    {
        get => (ScrollView)GetValue(ExternalScrollerProperty);
        set => SetValue(ExternalScrollerProperty, value);
    }

    public bool IsBuyItAgain
    {
        get => (bool)GetValue(IsBuyItAgainProperty);
        set => SetValue(IsBuyItAgainProperty, value);
    }

    /// <summary>
    /// One product row. The commands are read from this view's binding context (the page's view
    /// model); the row's own binding context is its product, which each command gets.
    /// </summary>
    object LoadProductTemplate()
    {
        var item = new PickedForYouListItem();
        // The paths start with BindingContext and use source: this because the row's own context
        // is its product. If this control's binding context lacks a named command, that binding
        // resolves to nothing.
        item.SetBinding(PickedForYouListItem.AddProductCommandProperty, new Binding("BindingContext.AddProductToShoppingListCommand", source: this));
        item.SetBinding(PickedForYouListItem.DecreaseProductCountCommandProperty, new Binding("BindingContext.DecreaseProductQuantityCommand", source: this));
        item.SetBinding(PickedForYouListItem.DeleteProductCommandProperty, new Binding("BindingContext.DeleteProductFromShoppingListCommand", source: this));
        item.SetBinding(PickedForYouListItem.DetailCommandProperty, new Binding("BindingContext.NavigateToProductDetailsCommand", source: this));
        item.SetBinding(PickedForYouListItem.IncreaseProductCountCommandProperty, new Binding("BindingContext.IncreaseProductQuantityCommand", source: this));
        item.SetBinding(PickedForYouListItem.QuantityAdjustedCommandProperty, new Binding("BindingContext.QuantityAdjustedCommand", source: this));
        item.SetBinding(PickedForYouListItem.QuantityTappedCommandProperty, new Binding("BindingContext.QuantityTappedCommand", source: this));
        item.SetBinding(PickedForYouListItem.AddNoteCommandProperty, new Binding("BindingContext.NavigateToAddNoteAsyncCommand", source: this));
        // Only the add and detail commands get the product through a parameter binding; no
        // parameter is bound here for the other commands.
        item.SetBinding(PickedForYouListItem.AddProductCommandParameterProperty, new Binding("."));
        item.SetBinding(PickedForYouListItem.DetailCommandParameterProperty, new Binding("."));
        // A fixed value rather than a binding, so every row has aisle display on.
        item.SetValue(PickedForYouListItem.IsAisleActiveProperty, true);
        return item;
    }
}
