using System.Windows.Input;

namespace DrariNo.Controls.Help;

/// <summary>
/// A tile of the help page: image, header and body; tapping it runs Command with CommandParameter.
/// </summary>
public class SectionTile : ContentView
{
    public static readonly BindableProperty HeaderTextProperty =
        BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(SectionTile));

    public static readonly BindableProperty BodyTextProperty =
        BindableProperty.Create(nameof(BodyText), typeof(string), typeof(SectionTile));

    public static readonly BindableProperty ImageSourceProperty =
        BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(SectionTile));

    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SectionTile));

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SectionTile));

    public SectionTile()
    {
        var image = new Image { WidthRequest = 48, HeightRequest = 48, VerticalOptions = LayoutOptions.Start };
        image.SetBinding(Image.SourceProperty, new Binding(nameof(ImageSource), source: this));
        var header = new Label { FontAttributes = FontAttributes.Bold };
        header.SetBinding(Label.TextProperty, new Binding(nameof(HeaderText), source: this));
        var body = new Label();
        body.SetBinding(Label.TextProperty, new Binding(nameof(BodyText), source: this));

        var grid = new Grid { ColumnDefinitions = { new(GridLength.Auto), new(GridLength.Star) }, ColumnSpacing = 12, Padding = new Thickness(0, 8) };
        grid.Add(image, 0, 0);
        grid.Add(new VerticalStackLayout { Spacing = 4, Children = { header, body } }, 1, 0);

        var tap = new TapGestureRecognizer();
        tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
        tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(CommandParameter), source: this));
        GestureRecognizers.Add(tap);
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

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }
}
