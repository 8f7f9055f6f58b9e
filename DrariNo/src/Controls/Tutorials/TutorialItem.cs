/*
 * Lays out a tutorial point as a two-column grid: an auto-width icon column and a star column that
 * stacks the header over the body. Every element binds to the item's own HeaderText, BodyText or
 * ImageSource with the item as source, which leaves the item's binding context free for callers
 * that bind those properties. The public constructor uses a 40-unit icon and zero padding, while
 * SectionTile passes 48 and 8 units of vertical padding.
 */
namespace DrariNo.Controls.Tutorials;

/// <summary>
/// One point of a tutorial popup: an icon beside a header and a body text.
/// </summary>
public class TutorialItem : ContentView
{
    public static readonly BindableProperty HeaderTextProperty =
        BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(TutorialItem));

    public static readonly BindableProperty BodyTextProperty =
        BindableProperty.Create(nameof(BodyText), typeof(string), typeof(TutorialItem));

    public static readonly BindableProperty ImageSourceProperty =
        BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(TutorialItem));

    /// <summary>
    /// default here is a Thickness of zero on every side.
    /// </summary>
    public TutorialItem() : this(40, default)
    {
    }

    /// <summary>The layout with an icon of the given size, for tiles built on this one.</summary>
    protected TutorialItem(double imageSize, Thickness padding)
    {
        // Start keeps the icon at the top when a long body makes the row taller than the icon.
        var image = new Image { WidthRequest = imageSize, HeightRequest = imageSize, VerticalOptions = LayoutOptions.Start };
        image.SetBinding(Image.SourceProperty, new Binding(nameof(ImageSource), source: this));
        var header = new Label { FontAttributes = FontAttributes.Bold };
        header.SetBinding(Label.TextProperty, new Binding(nameof(HeaderText), source: this));
        var body = new Label();
        body.SetBinding(Label.TextProperty, new Binding(nameof(BodyText), source: this));

        // The auto column takes the icon's width, and the star column gives the texts the rest,
        // where they wrap.
        var grid = new Grid { ColumnDefinitions = { new(GridLength.Auto), new(GridLength.Star) }, ColumnSpacing = 12, Padding = padding };
        grid.Add(image, 0, 0);
        grid.Add(new VerticalStackLayout { Spacing = 4, Children = { header, body } }, 1, 0);
        Content = grid;
    }

    public string HeaderText
    {
        get => (string)GetValue(HeaderTextProperty);
        set => SetValue(HeaderTextProperty, value);
    }

    public string BodyText
    {
        get => (string)GetValue(BodyTextProperty);
        set => SetValue(BodyTextProperty, value);
    }

    public string ImageSource
    {
        get => (string)GetValue(ImageSourceProperty);
        set => SetValue(ImageSourceProperty, value);
    }
}
