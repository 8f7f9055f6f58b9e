/*
 * Builds a fixed vertical stack in code. Its image and labels bind to this control's own
 * properties through source: this, so the page's binding context doesn't affect them. Because
 * ContentProperty names ActionButtons, child content written inside the element in XAML lands in
 * the buttons slot rather than in Content, which would replace the whole stack.
 */
namespace DrariNo.Views.Lists;

/// <summary>
/// What a page shows when it has nothing to list: an image, a heading, a line under it and the
/// page's own buttons (ActionButtons) below.
/// </summary>
[ContentProperty(nameof(ActionButtons))]
public class EmptyContent : ContentView
{
    public static readonly BindableProperty HeadingProperty =
        BindableProperty.Create(nameof(Heading), typeof(string), typeof(EmptyContent), string.Empty);

    public static readonly BindableProperty SubHeadingProperty =
        BindableProperty.Create(nameof(SubHeading), typeof(string), typeof(EmptyContent), string.Empty);

    public static readonly BindableProperty ImageProperty =
        BindableProperty.Create(nameof(Image), typeof(ImageSource), typeof(EmptyContent));

    public static readonly BindableProperty ActionButtonsProperty =
        BindableProperty.Create(nameof(ActionButtons), typeof(View), typeof(EmptyContent),
            propertyChanged: (bindable, _, newValue) => ((EmptyContent)bindable)._actions.Content = (View)newValue);

    /// <summary>
    /// Created in the field initializer, so it exists before the constructor places it last in the
    /// stack and before any ActionButtons value arrives.
    /// </summary>
    readonly ContentView _actions = new() { HorizontalOptions = LayoutOptions.Center, Margin = new Thickness(0, 20, 0, 0) };

    public EmptyContent()
    {
        // HeightRequest 120 reserves the image's height whatever its source is.
        var image = new Microsoft.Maui.Controls.Image { AutomationId = "imgEmptyContent", HeightRequest = 120, HorizontalOptions = LayoutOptions.Center };
        image.SetBinding(Microsoft.Maui.Controls.Image.SourceProperty, new Binding(nameof(Image), source: this));

        var heading = new Label { AutomationId = "lblEmptyHeading", FontAttributes = FontAttributes.Bold, FontSize = 18, HorizontalTextAlignment = TextAlignment.Center };
        heading.SetBinding(Label.TextProperty, new Binding(nameof(Heading), source: this));

        var subHeading = new Label { AutomationId = "lblEmptySubHeading", HorizontalTextAlignment = TextAlignment.Center };
        subHeading.SetBinding(Label.TextProperty, new Binding(nameof(SubHeading), source: this));

        Content = new VerticalStackLayout
        {
            Spacing = 10,
            Padding = new Thickness(20),
            VerticalOptions = LayoutOptions.Center,
            Children = { image, heading, subHeading, _actions }
        };
    }

    public string Heading
    {
        get => (string)GetValue(HeadingProperty);
        set => SetValue(HeadingProperty, value);
    }

    public string SubHeading
    {
        get => (string)GetValue(SubHeadingProperty);
        set => SetValue(SubHeadingProperty, value);
    }

    public ImageSource Image
    {
        get => (ImageSource)GetValue(ImageProperty);
        set => SetValue(ImageProperty, value);
    }

    public View ActionButtons
    {
        get => (View)GetValue(ActionButtonsProperty);
        set => SetValue(ActionButtonsProperty, value);
    }
}
