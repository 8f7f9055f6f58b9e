/*
 * Built in code as a Grid with the heading in an Auto row and the search list in a Star row, so
 * the list takes the remaining height. Each item's button uses a Clicked handler instead of a
 * bound Command, so a tap first writes SearchText and then runs the command. Nothing in this
 * control reads or sets SearchState.
 */
using System.Collections;
using System.Windows.Input;
using DrariNo.Localization;

namespace DrariNo.Views.Lists;

/// <summary>
/// The product search's recent searches: a heading and one button per search. Tapping one puts it
/// in SearchText (two-way, so the page's entry shows it) and runs RecentSearchCommand with it.
/// SearchState is the page's search state, kept for the page's bindings.
/// </summary>
public class SearchHistoryView : ContentView
{
    public static readonly BindableProperty SearchTextProperty =
        BindableProperty.Create(nameof(SearchText), typeof(string), typeof(SearchHistoryView), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty SearchStateProperty =
        BindableProperty.Create(nameof(SearchState), typeof(object), typeof(SearchHistoryView));

    public static readonly BindableProperty RecentSearchesProperty =
        BindableProperty.Create(nameof(RecentSearches), typeof(IEnumerable), typeof(SearchHistoryView));

    public static readonly BindableProperty RecentSearchCommandProperty =
        BindableProperty.Create(nameof(RecentSearchCommand), typeof(ICommand), typeof(SearchHistoryView));

    public SearchHistoryView()
    {
        var heading = new Label
        {
            AutomationId = "lblRecentSearches",
            Text = AppResources.RecentSearches,
            FontAttributes = FontAttributes.Bold,
            Margin = new Thickness(20, 10)
        };

        var searches = new CollectionView
        {
            AutomationId = "colRecentSearches",
            ItemTemplate = new DataTemplate(() =>
            {
                var search = new Button { HorizontalOptions = LayoutOptions.Start, BackgroundColor = Colors.Transparent, TextColor = Colors.Black, Margin = new Thickness(10, 0) };
                search.SetBinding(Button.TextProperty, ".");
                // The item's text also becomes its AutomationId, so automation can find each
                // button by what it shows.
                search.SetBinding(AutomationIdProperty, ".");
                // The handler reads the button's Text rather than the bound item, so the value
                // passed on is the displayed string.
                search.Clicked += (sender, _) => OnSearchTapped(((Button)sender).Text);
                return search;
            })
        };
        searches.SetBinding(ItemsView.ItemsSourceProperty, new Binding(nameof(RecentSearches), source: this));

        var grid = new Grid { RowDefinitions = { new(GridLength.Auto), new(GridLength.Star) } };
        grid.Add(heading, 0, 0);
        grid.Add(searches, 0, 1);
        Content = grid;
    }

    public string SearchText
    {
        get => (string)GetValue(SearchTextProperty);
        set => SetValue(SearchTextProperty, value);
    }

    public object SearchState
    {
        get => GetValue(SearchStateProperty);
        set => SetValue(SearchStateProperty, value);
    }

    public IEnumerable RecentSearches
    {
        get => (IEnumerable)GetValue(RecentSearchesProperty);
        set => SetValue(RecentSearchesProperty, value);
    }

    public ICommand RecentSearchCommand
    {
        get => (ICommand)GetValue(RecentSearchCommandProperty);
        set => SetValue(RecentSearchCommandProperty, value);
    }

    void OnSearchTapped(string search)
    {
        // SearchText is set before CanExecute is checked, so the entry shows the search even when
        // the command refuses it or is null.
        SearchText = search;
        // The "== true" test treats a null command and a false CanExecute alike: in neither case
        // does Execute run.
        if (RecentSearchCommand?.CanExecute(search) == true)
        {
            RecentSearchCommand.Execute(search);
        }
    }
}
