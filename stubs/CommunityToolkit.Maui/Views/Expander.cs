// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Views;

/// <summary>
/// A header that is always shown and a content that is shown only while IsExpanded is true.
/// Tapping the header opens or closes it.
/// </summary>
[ContentProperty(nameof(Content))]
public class Expander : ContentView
{
    public static readonly BindableProperty HeaderProperty =
        BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander),
            propertyChanged: (bindable, oldValue, newValue) => ((Expander)bindable).OnHeaderChanged((View?)oldValue, (View?)newValue));

    public static new readonly BindableProperty ContentProperty =
        BindableProperty.Create(nameof(Content), typeof(View), typeof(Expander),
            propertyChanged: (bindable, oldValue, newValue) => ((Expander)bindable).OnContentChanged((View?)oldValue, (View?)newValue));

    public static readonly BindableProperty IsExpandedProperty =
        BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
            propertyChanged: (bindable, _, _) => ((Expander)bindable).OnIsExpandedChanged());

    /// <summary>
    /// Header always comes first and content below it; unlike the toolkit's Expander, this stub has
    /// no Direction property to put the content above the header.
    /// </summary>
    readonly VerticalStackLayout _layout = new() { Spacing = 0 };
    readonly TapGestureRecognizer _headerTap = new();

    public Expander()
    {
        _headerTap.Tapped += (_, _) => IsExpanded = !IsExpanded;
        base.Content = _layout;
    }

    public event EventHandler<ExpandedChangedEventArgs>? ExpandedChanged;

    public View? Header
    {
        get => (View?)GetValue(HeaderProperty);
        set => SetValue(HeaderProperty, value);
    }

    public new View? Content
    {
        get => (View?)GetValue(ContentProperty);
        set => SetValue(ContentProperty, value);
    }

    public bool IsExpanded
    {
        get => (bool)GetValue(IsExpandedProperty);
        set => SetValue(IsExpandedProperty, value);
    }

    void OnHeaderChanged(View? oldHeader, View? newHeader)
    {
        if (oldHeader is not null)
        {
            oldHeader.GestureRecognizers.Remove(_headerTap);
            _layout.Children.Remove(oldHeader);
        }

        if (newHeader is not null)
        {
            newHeader.GestureRecognizers.Add(_headerTap);
            _layout.Children.Insert(0, newHeader);
        }
    }

    void OnContentChanged(View? oldContent, View? newContent)
    {
        if (oldContent is not null)
        {
            _layout.Children.Remove(oldContent);
        }

        if (newContent is not null)
        {
            newContent.IsVisible = IsExpanded;
            _layout.Children.Add(newContent);
        }
    }

    void OnIsExpandedChanged()
    {
        if (Content is not null)
        {
            Content.IsVisible = IsExpanded;
        }

        // Only the event is raised here; the toolkit's Expander also runs its Command with
        // CommandParameter, which this stub lacks.
        ExpandedChanged?.Invoke(this, new ExpandedChangedEventArgs(IsExpanded));
    }
}

public class ExpandedChangedEventArgs(bool isExpanded) : EventArgs
{
    public bool IsExpanded { get; } = isExpanded;
}
