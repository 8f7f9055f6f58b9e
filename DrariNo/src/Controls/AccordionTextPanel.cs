/*
 * Builds a collapsible panel: a header with HTML-formatted text and an arrow image sits above an
 * Expander, and an optional black divider sits below it. The Expander's body holds either a view
 * supplied through Content or a label built from BodyText, and setting either one clears what the
 * other put there. Body text is parsed with HtmlAgilityPack into spans: top-level anchors become
 * link spans, strong elements become bold spans, and the rest stays plain text. Tapping the body
 * label opens the first top-level link through the navigation service's native browser route.
 */
using CommunityToolkit.Maui.Views;
using HtmlAgilityPack;
using DrariNo.Helpers;
using DrariNo.Services.Device;
using DrariNo.ViewModels;
using DrariNo.ViewModels.More;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using CommunityToolkit.Mvvm.DependencyInjection;

namespace DrariNo.Controls;

public partial class AccordionTextPanel : Grid
{
    public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(
        nameof(HeaderText),
        typeof(string),
        typeof(AccordionTextPanel),
        defaultValue: string.Empty,
        defaultBindingMode: BindingMode.OneWay);

    /// <summary>
    /// Holds a resource key, not a Style; changing it looks the style up again and applies it to
    /// the header label.
    /// </summary>
    public static readonly BindableProperty HeaderTextStyleKeyProperty = BindableProperty.Create(
        nameof(HeaderTextStyleKey),
        typeof(string),
        typeof(AccordionTextPanel),
        defaultValue: "AccordianHeaderText",
        propertyChanged: OnHeaderTextStyleKeyChanged,
        defaultBindingMode: BindingMode.OneWay);

    /// <summary>
    /// Setting BodyText or HasStandardLinks rebuilds the body label through OnBodySettingsChanged.
    /// Because the default is empty, the body stays empty until one of them is set.
    /// </summary>
    public static readonly BindableProperty BodyTextProperty = BindableProperty.Create(
        nameof(BodyText),
        typeof(string),
        typeof(AccordionTextPanel),
        defaultValue: string.Empty,
        propertyChanged: OnBodySettingsChanged,
        defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty HasSpacerProperty = BindableProperty.Create(
        nameof(HasSpacer),
        typeof(bool),
        typeof(AccordionTextPanel),
        defaultValue: true,
        defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty HasStandardLinksProperty = BindableProperty.Create(
        nameof(HasStandardLinks),
        typeof(bool),
        typeof(AccordionTextPanel),
        defaultValue: true,
        propertyChanged: OnBodySettingsChanged,
        defaultBindingMode: BindingMode.OneWay);

    /// <summary>
    /// A new Content view replaces the generated body label; null just empties the body.
    /// </summary>
    public static readonly BindableProperty ContentProperty = BindableProperty.Create(
        nameof(Content),
        typeof(Microsoft.Maui.Controls.View),
        typeof(AccordionTextPanel),
        defaultValue: null,
        propertyChanged: OnContentChanged,
        defaultBindingMode: BindingMode.OneWay);

    readonly Expander _expander;
    readonly Grid _header;
    readonly Label _headerText;
    /// <summary>
    /// Shared holder for either the generated body label or the Content view.
    /// </summary>
    readonly StackLayout _body;
    readonly Image _indicator;

    public AccordionTextPanel()
    {
        RowSpacing = 0;

        // Row 0 holds the expander and row 1 holds the divider.
        RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        RowDefinitions.Add(new RowDefinition(GridLength.Auto));

        _header = new Grid();

        _header.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        _header.RowDefinitions.Add(new RowDefinition(GridLength.Auto));

        _header.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        _header.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));

        // The binding context is the control itself, so the HeaderText binding reads this
        // control's property rather than an inherited context.
        _headerText = new Label
        {
            BindingContext = this,
            AutomationId = "lblQuestion",
            Margin = new Thickness(5, 0, 0, 0),
            TextType = TextType.Html
        };

        // Property-changed callbacks do not run for a default value, so without this call the
        // default style key would never be applied.
        SetHeaderStyle();

        _headerText.SetBinding(
            Label.TextProperty,
            new Binding(
                nameof(HeaderText),
                BindingMode.Default));

        _header.Children.Add(_headerText);

        _indicator = new Image
        {
            BindingContext = this,
            AutomationId = "imgDownArrow",
            WidthRequest = 16,
            HeightRequest = 16,
        };

        // Column 1 is Auto-sized, so the arrow keeps its 16-pixel width and the star column gives
        // the text the rest.
        Grid.SetColumn(_indicator, 1);

        _header.Children.Add(_indicator);

        _body = new StackLayout();

        _expander = new Expander
        {
            Header = _header,
            Content = _body
        };

        Children.Add(_expander);

        // Keeps the arrow image in step with each expand or collapse.
        _expander.PropertyChanged += OnExpanderPropertyChanged;

        var divider = new BoxView
        {
            BindingContext = this,
            HeightRequest = 1,
            Margin = new Thickness(0, 21, 0, 21),
            BackgroundColor = Colors.Black
        };

        // The divider shows or hides as HasSpacer changes.
        divider.SetBinding(
            BoxView.IsVisibleProperty,
            new Binding(
            nameof(HasSpacer),
                BindingMode.OneWay));

        Grid.SetRow(divider, 1);
        Grid.SetColumnSpan(divider, 2);

        Children.Add(divider);

        // Sets the starting arrow image, since no IsExpanded change has fired yet.
        SetExapnsionState();
    }

    /// <summary>
    /// Parses BodyText again on every tap and acts only on the first top-level anchor that has an
    /// href. A tap anywhere on the label counts, not only on the link span.
    /// </summary>
    void OnBodyTapped(object sender, TappedEventArgs e)
    {
        HtmlDocument doc = new HtmlDocument();
        doc.LoadHtml(BodyText);

        // The relative XPath "a" matches only anchors that are direct children of the document
        // root, so an anchor nested inside a p or div is not found.
        HtmlNodeCollection htmlNodeCollection = doc.DocumentNode.SelectNodes("a");

        if(htmlNodeCollection != null && htmlNodeCollection.Count != 0)
        {
            HtmlNode node = htmlNodeCollection.FirstOrDefault();

            if (node is not null)
            {
                HtmlAttribute titleAttribute = node.Attributes["title"];
                HtmlAttribute hrefAttribute = node.Attributes["href"];

                if (hrefAttribute is not null)
                {
                    // A relative or malformed href opens nothing, because no base URI is given.
                    if (!Uri.TryCreate(hrefAttribute.Value, UriKind.Absolute, out var uri))
                    {
                        return;
                    }
                    // With no title attribute, the host part of the href becomes the title. Any
                    // tags are then removed, so a title of "<b>Help</b>" becomes "Help".
                    var title = titleAttribute?.Value ?? uri.Host;
                    title = HtmlTags().Replace(title, string.Empty);

                    // If no navigation service is registered in the default container, the tap
                    // does nothing.
                    var navService = Ioc.Default.GetService<INavigationService>();

                    navService?.NavigateTo(
                        NavigationKeys.More.NativeBrowser,
                        new NativeBrowserParameters(hrefAttribute.Value, title));
                }
            }
        }
    }

    void SetHeaderStyle()
    {
        // If no Style is returned for the key, the label keeps whatever style it already has.
        if (ResourceHelper.GetResource<Style>(HeaderTextStyleKey) is not { } style)
        {
            return;
        }

        _headerText.Style = style;
    }

    /// <summary>
    /// Rebuilds the body from scratch with a single label, which also removes any view that was set
    /// through Content.
    /// </summary>
    void SetBodyText()
    {
        _body.Children.Clear();

        FormattedString formattedText = new FormattedString();

        var body = new Label
        {
            BindingContext = this,
            CharacterSpacing = -0.23,
            LineHeight = 1.3,
            Margin = new Thickness(5, 16, 0, 16),
            FormattedText = formattedText
        };

        // A new recognizer is created on each rebuild, and it belongs to the new label only.
        var tapGestureRecognizer = new TapGestureRecognizer();
        tapGestureRecognizer.Tapped += OnBodyTapped;

        body.GestureRecognizers.Add(tapGestureRecognizer);

        ProcessLinks(formattedText.Spans, BodyText);

        _body.Children.Add(body);
    }

    /// <summary>
    /// Splits the content around top-level anchors and passes each plain piece through
    /// ProcessStrong. For example, "See &lt;a href=x&gt;here&lt;/a&gt;." gives the spans "See ", a
    /// link span "here", and ".".
    /// </summary>
    void ProcessLinks(IList<Span> spans, string content)
    {
        // Null body text is treated as empty, which yields a single empty plain span.
        var modifiedContent = content ?? string.Empty;

        HtmlDocument doc = new HtmlDocument();
        doc.LoadHtml(modifiedContent);

        HtmlNodeCollection htmlNodeCollection = doc.DocumentNode.SelectNodes("a");

        if (htmlNodeCollection != null && htmlNodeCollection.Count > 0)
        {
            var links = new List<string>();

            foreach (HtmlNode node in htmlNodeCollection)
            {
                // Each anchor's markup becomes a marker, and its inner HTML is kept in document
                // order, so link i belongs after piece i.
                modifiedContent = modifiedContent.Replace(node.OuterHtml, "{{urlsplit}}");
                links.Add(node.InnerHtml);
            }

            // With n markers, splitting gives n+1 pieces, so the last piece has no link after it;
            // the i < links.Count check handles that.
            var split = modifiedContent.Split("{{urlsplit}}");

            for (int i = 0; i < split.Length; i++)
            {
                var part = split[i];

                // Bold markup inside the text between links is still turned into bold spans.
                ProcessStrong(spans, part);

                if (i < links.Count)
                {
                    // HasStandardLinks chooses between two link styles; both use BrandTextColor as
                    // the text color.
                    string linkTextStyle = HasStandardLinks
                        ? "AccordianBodyLinkText"
                        : "AccordianBodyLinkPlainText";

                    // The link span's text is the anchor's raw inner HTML, and any tags inside it
                    // are not removed.
                    spans.Add(new Span
                    {
                        Text = links[i],
                        Style = ResourceHelper.GetResource<Style>(linkTextStyle),
                        TextColor = ResourceHelper.GetResource<Color>("BrandTextColor")
                    });
                }
            }

            return;
        }

        // With no top-level anchors, the whole content goes to ProcessStrong as one piece.
        ProcessStrong(spans, modifiedContent);
    }

    /// <summary>
    /// Works like ProcessLinks but splits on top-level strong elements. For example, "a
    /// &lt;strong&gt;b&lt;/strong&gt; c" becomes "a {{strongsplit}} c", which splits into "a " and
    /// " c", giving the spans "a ", bold "b", and " c".
    /// </summary>
    static void ProcessStrong(IList<Span> spans, string content)
    {
        var modifiedContent = content;

        HtmlDocument doc = new HtmlDocument();
        doc.LoadHtml(modifiedContent);

        HtmlNodeCollection htmlNodeCollection = doc.DocumentNode.SelectNodes("strong");

        if (htmlNodeCollection != null && htmlNodeCollection.Count != 0)
        {
            var strongTexts = new List<string>();

            foreach (HtmlNode node in htmlNodeCollection)
            {
                modifiedContent = modifiedContent.Replace(node.OuterHtml, "{{strongsplit}}");
                strongTexts.Add(node.InnerHtml);
            }

            var split = modifiedContent.Split("{{strongsplit}}");

            for (int i = 0; i < split.Length; i++)
            {
                var part = split[i];

                // A plain span is added even when the piece is empty, for example when the text
                // starts with a strong element.
                var textSpan = new Span
                {
                    Text = part,
                    Style = ResourceHelper.GetResource<Style>("AccordianBodyText")
                };

                spans.Add(textSpan);

                if (i < strongTexts.Count)
                {
                    var boldTextSpan = new Span
                    {
                        Text = strongTexts[i],
                        Style = ResourceHelper.GetResource<Style>("AccordianBodyBoldText")
                    };

                    spans.Add(boldTextSpan);
                }
            }

            return;
        }

        // With no strong elements, the whole text becomes one plain span, and any other markup
        // stays in it as literal text.
        var spanText = new Span
        {
            Text = modifiedContent,
            Style = ResourceHelper.GetResource<Style>("AccordianBodyText")
        };

        spans.Add(spanText);
    }

    void OnExpanderPropertyChanged(
        object sender,
        PropertyChangedEventArgs e)
    {
        // Only IsExpanded changes affect the arrow image; other Expander property changes are
        // ignored.
        if (e.PropertyName is nameof(Expander.IsExpanded))
        {
            SetExapnsionState();
        }
    }

    void SetExapnsionState()
    {
        if (_expander.IsExpanded)
        {
            // The image files are resolved by name as app image resources.
            _indicator.Source = "icon_expanded.png";
        }
        else
        {
            _indicator.Source = "arrow_down_grey.png";
        }
    }

    public string HeaderText
    {
        get => (string)GetValue(HeaderTextProperty);
        set => SetValue(HeaderTextProperty, value);
    }

    static void OnHeaderTextStyleKeyChanged(
        BindableObject bindable,
        object oldValue,
        object newValue)
    {
        // The cast holds because the property is registered on AccordionTextPanel.
        var control = (AccordionTextPanel)bindable;
        control.SetHeaderStyle();
    }

    public string HeaderTextStyleKey
    {
        get => (string)GetValue(HeaderTextStyleKeyProperty);
        set => SetValue(HeaderTextStyleKeyProperty, value);
    }

    public string BodyText
    {
        get => (string)GetValue(BodyTextProperty);
        set => SetValue(BodyTextProperty, value);
    }

    public bool HasSpacer
    {
        get => (bool)GetValue(HasSpacerProperty);
        set => SetValue(HasSpacerProperty, value);
    }

    public bool HasStandardLinks
    {
        get => (bool)GetValue(HasStandardLinksProperty);
        set => SetValue(HasStandardLinksProperty, value);
    }

    public Microsoft.Maui.Controls.View Content
    {
        get => (Microsoft.Maui.Controls.View)GetValue(ContentProperty);
        set => SetValue(ContentProperty, value);
    }

    static void OnContentChanged(
        BindableObject bindable,
        object oldValue,
        object newValue)
    {
        AccordionTextPanel accordionTextPanel = (AccordionTextPanel)bindable;
        // Clearing first means that assigning null leaves the body empty.
        accordionTextPanel._body.Children.Clear();

        if (newValue is Microsoft.Maui.Controls.View view)
        {
            accordionTextPanel._body.Children.Add(view);
        }
    }

    static void OnBodySettingsChanged(
        BindableObject bindable,
        object oldValue,
        object newValue)
    {
        AccordionTextPanel accordionTextPanel = (AccordionTextPanel)bindable;
        // Both BodyText and HasStandardLinks route here, so a change to the link style also
        // rebuilds every span.
        accordionTextPanel.SetBodyText();
    }

    /// <summary>
    /// The lazy ".*?" matches each tag separately, so only the tags are removed and the text
    /// between them stays.
    /// </summary>
    [GeneratedRegex("<.*?>")]
    private static partial Regex HtmlTags();
}
