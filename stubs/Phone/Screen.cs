// Stands in for the phone: its screen and the user's finger. With no platform handlers nothing is
// drawn, so the screen walks the page's element tree and writes what a person would see as text
// (list items are made from their item templates, as a list on the phone makes them); the finger
// finds an element by its text or AutomationId / x:Name (the n-th of those that share it) and taps
// it, or types into an entry.
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Mopups.Pages;
using Mopups.Services;

namespace Phone;

public sealed class Screen
{
    private const int MaxItems = 12;
    private readonly ConditionalWeakTable<object, View> _itemViews = new();
    private Page _base;

    /// <summary>The page on screen under any popup: the top modal page, else the Shell's or the
    /// navigation page's shown page, else the window's page.</summary>
    public static Page BasePage
    {
        get
        {
            var root = Application.Current?.Windows.FirstOrDefault()?.Page;
            var modal = root?.Navigation.ModalStack.LastOrDefault();
            if (modal != null) return Shown(modal);
            return Shown(root);
        }
    }

    private static Page Shown(Page page) => page switch
    {
        Shell shell => shell.CurrentPage
                       ?? (shell.CurrentItem?.CurrentItem?.CurrentItem as IShellContentController)?.GetOrCreateContent(),
        NavigationPage navigation => navigation.CurrentPage,
        _ => page
    };

    /// <summary>What is on top: the top popup of Mopups' stack, else the base page.</summary>
    public static Page TopPage => MopupService.Instance.PopupStack.LastOrDefault() ?? BasePage;

    /// <summary>
    /// As the phone shows a page: the one that took the screen appears, the one it replaced
    /// disappears (a popup appears and goes through Mopups); once it stays, its web views load.
    /// Returns whether anything changed.
    /// </summary>
    public bool ShowCurrent()
    {
        var shown = BasePage;
        if (shown == _base) return Load(TopPage);
        _base?.SendDisappearing();
        _base = shown;
        shown?.SendAppearing();
        if (shown != null && History.LastOrDefault() != shown.GetType().Name) History.Add(shown.GetType().Name);
        return true;
    }

    /// <summary>
    /// As the phone's web views load their address: the app hears of the navigation (and may cancel
    /// it), then of the page loaded (no page is fetched here). Returns whether one loaded.
    /// </summary>
    private bool Load(Page page)
    {
        var loaded = false;
        foreach (var web in ((IVisualTreeElement)page)?.GetVisualTreeDescendants().OfType<WebView>() ?? [])
        {
            if (web.Source is not UrlWebViewSource { Url: { } url } || _loaded.TryGetValue(web, out var was) && was == url) continue;
            _loaded.AddOrUpdate(web, url);
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, web.Source, url);
            ((IWebViewController)web).SendNavigating(navigating);
            if (!navigating.Cancel) ((IWebViewController)web).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, web.Source, url, WebNavigationResult.Success));
            loaded = true;
        }
        return loaded;
    }

    private readonly ConditionalWeakTable<WebView, string> _loaded = new();

    /// <summary>The pages that took the screen, in order.</summary>
    public List<string> History { get; } = new();

    public string Render()
    {
        var page = TopPage;
        var text = new StringBuilder();
        text.Append("== ").Append(page?.GetType().Name ?? "(nothing)");
        if (!string.IsNullOrEmpty(page?.Title)) text.Append(" \"").Append(page.Title).Append('"');
        if (page is PopupPage) text.Append(" (popup over ").Append(BasePage?.GetType().Name).Append(')');
        text.AppendLine(" ==");
        if (Application.Current?.Windows.FirstOrDefault()?.Page is Shell shell && shell.CurrentItem is { } tabs && page is not PopupPage)
        {
            text.AppendLine("tabs: " + string.Join("  ", tabs.Items.Select((t, i) =>
                $"[{i} {t.Title}{(t == tabs.CurrentItem ? "*" : "")}]")));
        }
        foreach (var toolbarItem in page?.ToolbarItems ?? [])
            text.AppendLine($"[{toolbarItem.Text}]");
        if (page != null) Walk(page, 0, (depth, line, _) => { if (depth >= 0) text.Append(' ', depth * 2).AppendLine(line); });
        return text.ToString();
    }

    // The walk: every visible element with something to show calls back with its line.
    private void Walk(Element element, int depth, Action<int, string, Element> show)
    {
        if (element is VisualElement { IsVisible: false }) return;
        var id = Id(element);
        switch (element)
        {
            case Label label:
                var labelText = Text(label);
                if (!string.IsNullOrWhiteSpace(labelText)) show(depth, Quote(labelText) + id, label);
                return;
            case Button button:
                show(depth, $"[{button.Text}]{id}", button);
                return;
            case ImageButton imageButton:
                show(depth, id.Length > 0 ? $"[image button]{id}" : $"[tap {FileName(imageButton.Source)}]", element);
                return;
            case WebView web:
                show(depth, $"[web {(web.Source as UrlWebViewSource)?.Url}]{id}", web);
                return;
            case Maui.GoogleMaps.Map map:
                // The pins the map shows, each clicked by its label.
                foreach (var pin in map.VisiblePins) show(depth, $"[pin \"{pin.Label}\"]", map);
                return;
            case ZXing.Net.Maui.Controls.CameraBarcodeReaderView:
                show(depth, $"[camera]{id}", element);
                return;
            case InputView input:
                var placeholder = (input as Entry)?.Placeholder ?? (input as Editor)?.Placeholder ?? (input as SearchBar)?.Placeholder;
                show(depth, $"[{input.GetType().Name.ToLowerInvariant()} \"{placeholder}\": {input.Text}]{id}", input);
                return;
            case CheckBox checkBox:
                show(depth, $"[{(checkBox.IsChecked ? "x" : " ")}]{id}", checkBox);
                return;
            case Switch toggle:
                show(depth, $"[switch {(toggle.IsToggled ? "on" : "off")}]{id}", toggle);
                return;
            case RadioButton radio:
                show(depth, $"({(radio.IsChecked ? "•" : " ")}) {radio.Content}{id}", radio);
                return;
            case ItemsView or ListView:
                WalkItems((VisualElement)element, depth, show);
                return;
            case Layout layout when BindableLayout.GetItemsSource(layout) != null:
                // Items the layout made from its BindableLayout.ItemTemplate: one line each.
                show(depth, $"list{id}: {layout.Count} items", layout);
                foreach (var child in layout.OfType<Element>().Take(MaxItems)) ShowItem(child, depth + 1, show);
                if (layout.Count > MaxItems) show(depth + 1, $"... {layout.Count - MaxItems} more", layout);
                return;
        }

        // A tappable picture with no name goes by its image's file name.
        if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() && (id.Length > 0 || view is Image))
            show(depth, id.Length > 0 ? $"[tap]{id}" : $"[tap {FileName(((Image)view).Source)}]", view);
        foreach (var child in ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>())
            Walk(child, element is Page || id.Length > 0 ? depth + 1 : depth, show);
    }

    /// <summary>A list: one line per item (its template's texts joined), the empty view when none.</summary>
    private void WalkItems(VisualElement list, int depth, Action<int, string, Element> show)
    {
        var source = (list as ItemsView)?.ItemsSource ?? (list as ListView)?.ItemsSource;
        var items = source?.Cast<object>().ToList() ?? [];
        if ((list as ItemsView)?.GetType().GetProperty("IsGrouped")?.GetValue(list) is true || list is ListView { IsGroupingEnabled: true })
            items = items.SelectMany(group => (group as IEnumerable)?.Cast<object>().Prepend(new GroupHeader(group)) ?? [group]).ToList();
        show(depth, $"list{Id(list)}: {items.Count(i => i is not GroupHeader)} items", list);
        if (items.Count == 0 && list is ItemsView { EmptyView: { } empty })
        {
            if (empty is Element emptyView) Walk(emptyView, depth + 1, show);
            else show(depth + 1, Quote(empty.ToString()), list);
        }
        foreach (var item in items.Take(MaxItems))
        {
            // A group's header is drawn like a row, from the list's group header template.
            var header = item as GroupHeader;
            var view = header != null
                ? ItemView(list, header.Group, (list as GroupableItemsView)?.GroupHeaderTemplate ?? (list as ListView)?.GroupHeaderTemplate)
                : ItemView(list, item);
            if (view != null) ShowItem(view, depth + 1, show);
            else if (header != null) show(depth + 1, $"-- {header.Group} --", list);
            else show(depth + 1, "• " + Quote(item?.ToString()), list);
        }
        if (items.Count > MaxItems) show(depth + 1, $"... {items.Count - MaxItems} more", list);
    }

    /// <summary>An item on one line: its texts joined.</summary>
    private void ShowItem(Element view, int depth, Action<int, string, Element> show)
    {
        var parts = new List<(string Line, Element Element)>();
        Walk(view, 0, (_, line, e) => parts.Add((line, e)));
        if (parts.Count == 0) return;
        show(depth, "• " + string.Join(" | ", parts.Select(p => p.Line)), view);
        foreach (var part in parts) show(-1, part.Line, part.Element); // found by the finger, not printed
    }

    private sealed record GroupHeader(object Group);

    /// <summary>The item's view from the list's item template (or the template given: a group's
    /// header), made once per item.</summary>
    private View ItemView(VisualElement list, object item, DataTemplate template = null)
    {
        if (item == null) return null;
        if (_itemViews.TryGetValue(item, out var made) && made.Parent == list) return made;
        template ??= (list as ItemsView)?.ItemTemplate ?? (list as ListView)?.ItemTemplate;
        if (template is DataTemplateSelector selector) template = selector.SelectTemplate(item, list);
        if (template == null) return null;
        try
        {
            var content = template.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View
                       ?? (content is TextCell cell ? new Label { Text = cell.Text } : null);
            if (view == null) return null;
            view.BindingContext = item;
            view.Parent = list;
            _itemViews.AddOrUpdate(item, view);
            return view;
        }
        catch (Exception ex)
        {
            return new Label { Text = $"{item} (template failed: {ex.GetType().Name})" };
        }
    }

    /// <summary>The elements of that kind on screen, in the order it prints them.</summary>
    public List<T> Showing<T>() where T : Element
    {
        var found = new List<T>();
        if (TopPage is { } page) Walk(page, 0, (_, _, e) => { if (e is T t && !found.Contains(t)) found.Add(t); });
        return found;
    }

    // The finger.

    /// <summary>Taps the element with that AutomationId / x:Name, else that text (whole, then part);
    /// "target @n" taps the n-th of them, in the order the screen prints them.</summary>
    public string Tap(string target)
    {
        var (name, nth, at) = (target, 1, target.LastIndexOf(" @", StringComparison.Ordinal));
        if (at > 0 && int.TryParse(target[(at + 2)..], out var n) && n > 0) (name, nth) = (target[..at].TrimEnd(), n);
        var (line, found) = Find(name, e => true, nth: nth);
        if (found == null) return $"nothing to tap: {target}";
        for (var element = found; element != null; element = element.Parent)
        {
            switch (element)
            {
                case Maui.GoogleMaps.Map map when map.VisiblePins.FirstOrDefault(p => line == $"[pin \"{p.Label}\"]") is { } pin:
                    map.SendPinClicked(pin);
                    return null;
                case Button button:
                    button.SendClicked();
                    return null;
                case ImageButton imageButton:
                    ((IButtonController)imageButton).SendClicked();
                    return null;
                case CheckBox checkBox:
                    checkBox.IsChecked = !checkBox.IsChecked;
                    return null;
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    return null;
                case RadioButton radio:
                    radio.IsChecked = true;
                    return null;
                case View view when view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() is { Count: > 0 } taps:
                    foreach (var tap in taps) SendTapped(tap, view);
                    return null;
                case SelectableItemsView list when found.BindingContext != list.BindingContext:
                    list.SelectedItem = found.BindingContext;
                    return null;
                case ListView listView when found.BindingContext != listView.BindingContext:
                    listView.SelectedItem = found.BindingContext;
                    typeof(ListView).GetMethod("NotifyRowTapped", [typeof(int), typeof(Cell)])?
                        .Invoke(listView, [listView.ItemsSource.Cast<object>().ToList().IndexOf(found.BindingContext), null]);
                    return null;
                case Page:
                    return $"{target} is not something to tap";
            }
        }
        return $"{target} is not something to tap";
    }

    private static void SendTapped(TapGestureRecognizer tap, View view)
    {
        var send = typeof(TapGestureRecognizer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .FirstOrDefault(m => m.Name == "SendTapped");
        if (send != null) send.Invoke(tap, send.GetParameters().Length == 1 ? [view] : [view, null]);
        else if (tap.Command?.CanExecute(tap.CommandParameter) == true) tap.Command.Execute(tap.CommandParameter);
    }

    /// <summary>Types into the entry with that AutomationId / x:Name or placeholder, then presses return.</summary>
    public string Type(string targetAndText)
    {
        var space = targetAndText.IndexOf(' ');
        var (target, text) = space < 0 ? (targetAndText, "") : (targetAndText[..space], targetAndText[(space + 1)..]);
        var input = Find(target, e => e is InputView, exactOnly: true).Element as InputView;
        if (input == null)
        {
            // A placeholder may hold spaces: the longest one the line starts with.
            var inputs = new List<InputView>();
            Walk(TopPage, 0, (_, _, e) => { if (e is InputView i) inputs.Add(i); });
            input = inputs.Where(i => Placeholder(i) is { Length: > 0 } p && targetAndText.StartsWith(p, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(i => Placeholder(i).Length).FirstOrDefault();
            if (input == null) return $"nothing to type into: {targetAndText}";
            text = targetAndText[Placeholder(input).Length..].TrimStart();
        }
        input.Text = text;
        switch (input)
        {
            case Entry entry: entry.SendCompleted(); break;
            case Editor editor: editor.SendCompleted(); break;
            case SearchBar searchBar: ((ISearchBarController)searchBar).OnSearchButtonPressed(); break;
        }
        return null;
    }

    private static string Placeholder(InputView input) => (input as Entry)?.Placeholder ?? (input as Editor)?.Placeholder ?? (input as SearchBar)?.Placeholder;

    /// <summary>The nth element shown with that AutomationId / x:Name, else that text (whole, then
    /// part of a printed line), with its line.</summary>
    private (string Line, Element Element) Find(string target, Func<Element, bool> fits, bool exactOnly = false, int nth = 1)
    {
        var shown = new List<(string Text, Element Element, bool Printed)>();
        var page = TopPage;
        if (page == null) return default;
        Walk(page, 0, (depth, line, e) => { if (fits(e)) shown.Add((line, e, depth >= 0)); });
        bool Named(Element e) => string.Equals(e.AutomationId, target, StringComparison.OrdinalIgnoreCase)
                                 || string.Equals(e.StyleId, target, StringComparison.OrdinalIgnoreCase);
        string Plain(Element e) => e switch
        {
            Label l => Text(l), Button b => b.Text, InputView i => Placeholder(i),
            Image i when Id(i) == "" => FileName(i.Source), ImageButton i when Id(i) == "" => FileName(i.Source), _ => null
        };
        var matches = shown.Where(s => Named(s.Element)).DistinctBy(s => s.Element).ToList();
        if (matches.Count == 0 && !exactOnly)
            matches = shown.Where(s => string.Equals(Plain(s.Element)?.Trim(), target, StringComparison.OrdinalIgnoreCase)).DistinctBy(s => s.Element).ToList();
        if (matches.Count == 0 && !exactOnly)
            matches = shown.Where(s => s.Printed && s.Text.Contains(target, StringComparison.OrdinalIgnoreCase)).ToList();
        var match = matches.ElementAtOrDefault(nth - 1);
        return (match.Text, match.Element);
    }

    private static string Text(Label label) =>
        label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;

    /// <summary>An image's file name, without its extension.</summary>
    private static string FileName(ImageSource source) => source switch
    {
        FileImageSource file => Path.GetFileNameWithoutExtension(file.File),
        UriImageSource uri => Path.GetFileNameWithoutExtension(uri.Uri?.AbsolutePath),
        _ => "image"
    };

    private static string Quote(string text) => "\"" + text?.ReplaceLineEndings(" ").Trim() + "\"";

    private static string Id(Element element)
    {
        var id = !string.IsNullOrEmpty(element.AutomationId) ? element.AutomationId : element.StyleId;
        return string.IsNullOrEmpty(id) ? "" : " #" + id;
    }
}
