/*
 * Builds a one-row header bar: a three-column grid with an optional left image button, a
 * tail-truncated title in the stretching middle column, and a right-hand image button overlaid by
 * an optional text button in the same cell. Each child uses the header itself as its binding
 * context, so the bindable properties below reach the children through name-based bindings set up
 * in the constructor. A property-changed handler restyles the panel and title when DisplayType
 * changes, and derives child AutomationIds from the header's own. The handler stays attached until
 * the control raises Unloaded.
 */
using System.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Graphics;
using DrariNo.Helpers;

namespace DrariNo.Controls.View;

public class ViewHeader : VerticalStackLayout
{
    #region Bindable Properties

    /// <summary>
    /// The string names passed to Create here are also the binding paths used in
    /// CreateHeaderLeftButton and CreateHeaderRightButton, so renaming one without the other leaves
    /// that child silently unbound.
    /// </summary>
    public static readonly BindableProperty PrimaryImageProperty = BindableProperty.Create("PrimaryImage",
        typeof(ImageSource), typeof(ViewHeader), null, BindingMode.OneWay);

    public ImageSource PrimaryImage
    {
        get => (ImageSource)GetValue(PrimaryImageProperty);
        set => SetValue(PrimaryImageProperty, value);
    }

    public static readonly BindableProperty PrimaryCommandProperty = BindableProperty.Create("PrimaryCommand",
        typeof(IRelayCommand), typeof(ViewHeader), null, BindingMode.OneWay);

    public IRelayCommand PrimaryCommand
    {
        get => (IRelayCommand)GetValue(PrimaryCommandProperty);
        set => SetValue(PrimaryCommandProperty, value);
    }

    /// <summary>
    /// Defaults to true, so the left image is visible unless a consumer sets this to false.
    /// </summary>
    public static readonly BindableProperty HasPrimaryProperty = BindableProperty.Create("HasPrimary", typeof(bool),
        typeof(ViewHeader), true, BindingMode.OneWay);

    public bool HasPrimary
    {
        get => (bool)GetValue(HasPrimaryProperty);
        set => SetValue(HasPrimaryProperty, value);
    }

    public static readonly BindableProperty PrimaryCommandParameterProperty = BindableProperty.Create(
        nameof(PrimaryCommandParameter), typeof(object), typeof(ViewHeader), null, BindingMode.OneWay);

    public object PrimaryCommandParameter
    {
        get => GetValue(PrimaryCommandParameterProperty);
        set => SetValue(PrimaryCommandParameterProperty, value);
    }

    public static readonly BindableProperty PrimaryHelpTextProperty = BindableProperty.Create("PrimaryHelpText",
        typeof(string), typeof(NavigableMenuItem), string.Empty, BindingMode.OneWay);

    public string PrimaryHelpText
    {
        get => (string)GetValue(PrimaryHelpTextProperty);
        set => SetValue(PrimaryHelpTextProperty, value);
    }

    public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string),
        typeof(ViewHeader), string.Empty, BindingMode.OneWay);

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    /// <summary>
    /// Defaults to Dark; the constructor applies the matching styles and OnPropertyChanged
    /// reapplies them on each later change.
    /// </summary>
    public static readonly BindableProperty DisplayTypeProperty = BindableProperty.Create("DisplayType",
        typeof(DisplayTypes), typeof(ViewHeader), DisplayTypes.Dark, BindingMode.OneWay);

    public DisplayTypes DisplayType
    {
        get => (DisplayTypes)GetValue(DisplayTypeProperty);
        set => SetValue(DisplayTypeProperty, value);
    }

    public static readonly BindableProperty SecondaryImageProperty = BindableProperty.Create("SecondaryImage",
        typeof(ImageSource), typeof(ViewHeader), null, BindingMode.OneWay);

    public ImageSource SecondaryImage
    {
        get => (ImageSource)GetValue(SecondaryImageProperty);
        set => SetValue(SecondaryImageProperty, value);
    }

    public static readonly BindableProperty SecondaryTextProperty = BindableProperty.Create("SecondaryText",
        typeof(string), typeof(NavigableMenuItem), string.Empty, BindingMode.OneWay);

    public string SecondaryText
    {
        get => (string)GetValue(SecondaryTextProperty);
        set => SetValue(SecondaryTextProperty, value);
    }

    public static readonly BindableProperty SecondaryCommandProperty = BindableProperty.Create("SecondaryCommand",
        typeof(IRelayCommand), typeof(ViewHeader), null, BindingMode.OneWay);

    public IRelayCommand SecondaryCommand
    {
        get => (IRelayCommand)GetValue(SecondaryCommandProperty);
        set => SetValue(SecondaryCommandProperty, value);
    }

    /// <summary>
    /// Defaults to true while HasSecondaryText defaults to false, so by default the right cell
    /// shows the image and hides the text button.
    /// </summary>
    public static readonly BindableProperty HasSecondaryProperty = BindableProperty.Create("HasSecondary",
        typeof(bool), typeof(ViewHeader), true, BindingMode.OneWay);

    public bool HasSecondary
    {
        get => (bool)GetValue(HasSecondaryProperty);
        set => SetValue(HasSecondaryProperty, value);
    }

    /// <summary>
    /// The text button sits in the same grid cell as the secondary image, so setting this and
    /// HasSecondary both true draws the two on top of each other.
    /// </summary>
    public static readonly BindableProperty HasSecondaryTextProperty = BindableProperty.Create("HasSecondaryText",
        typeof(bool), typeof(ViewHeader), false, BindingMode.OneWay);

    public bool HasSecondaryText
    {
        get => (bool)GetValue(HasSecondaryTextProperty);
        set => SetValue(HasSecondaryTextProperty, value);
    }
    
    public static readonly BindableProperty SecondaryCommandParameterProperty = BindableProperty.Create(
        nameof(SecondaryCommandParameter), typeof(object), typeof(ViewHeader), null, BindingMode.OneWay);

    public object SecondaryCommandParameter
    {
        get => GetValue(SecondaryCommandParameterProperty);
        set => SetValue(SecondaryCommandParameterProperty, value);
    }

    public static readonly BindableProperty SecondaryHelpTextProperty = BindableProperty.Create("SecondaryHelpText",
        typeof(string), typeof(NavigableMenuItem), string.Empty, BindingMode.OneWay);

    public string SecondaryHelpText
    {
        get => (string)GetValue(SecondaryHelpTextProperty);
        set => SetValue(SecondaryHelpTextProperty, value);
    }

    #endregion Bindable Properties
    
    /// <summary>
    /// Any value other than Dark, including an undefined cast integer, is styled as Light by
    /// SetDisplayStyle.
    /// </summary>
    public enum DisplayTypes
    {
        Dark,
        Light
    }
    
    /// <summary>
    /// Protected so derived headers can reach the grid, for example from an overridden
    /// SetAutomationId.
    /// </summary>
    protected readonly Grid _content;
    private readonly CommandableImage _primaryImage;
    private readonly Label _headerLabel;
    private readonly CommandableImage _secondaryImage;
    private readonly CommandableLabel _secondaryLabel;
    
    /// <summary>
    /// Set by SetAutomationId, so only the first AutomationId change renames the children; later
    /// changes leave the earlier ids in place.
    /// </summary>
    private bool _isConfigured;

    /// <summary>
    /// Order matters here: _content must exist before InitializeContainer adds it, and each child
    /// field is assigned before the Create method that binds and places it.
    /// </summary>
    public ViewHeader()
    {
        PropertyChanged += OnPropertyChanged;
        Unloaded += OnUnloaded;
        
        _content = new Grid();
        
        InitializeContainer();

        _primaryImage = new CommandableImage
        {
            HeightRequest = 24,
            WidthRequest = 24,
            BindingContext = this,
            HorizontalOptions = LayoutOptions.Start
        };
        CreateHeaderLeftButton();

        _headerLabel = new Label
        {
            BindingContext = this,
            Style = ResourceHelper.GetResource<Style>("AccordianBodyBoldText"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        CreateHeaderTitle();
        
        _secondaryImage = new CommandableImage
        {
            HeightRequest = 24,
            WidthRequest = 24,
            BindingContext = this,
            HorizontalOptions = LayoutOptions.End
        };
        _secondaryLabel = new CommandableLabel
        {
            BindingContext = this,
            Style = ResourceHelper.GetResource<Style>("SemiBold14LabelStyle"),
            TextColor = ResourceHelper.GetResource("BrandTextColor", Colors.Black),
            HorizontalTextAlignment = TextAlignment.End,
            HorizontalOptions = LayoutOptions.End
        };
        CreateHeaderRightButton();

        // Runs last because it assigns _headerLabel.Style and so needs that field already set; it
        // applies the default Dark styles before any binding changes DisplayType.
        SetDisplayStyle();
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // AutomationId is tested first, so a change to it never falls through to the restyling
        // branch.
        if (e.PropertyName == nameof(AutomationId) && !_isConfigured)
        {
            SetAutomationId();
        }
        else if (e.PropertyName == nameof(DisplayType))
        {
            SetDisplayStyle();
        }
    }

    private void OnUnloaded(object sender, EventArgs e)
    {
        // After the first Unloaded, later DisplayType or AutomationId changes no longer restyle
        // the header or rename its children, even if it is loaded again.
        PropertyChanged -= OnPropertyChanged;
        Unloaded -= OnUnloaded;
    }

    /// <summary>
    /// Virtual so a derived header can assign ids to children it adds; an override that skips the
    /// base call must set _isConfigured itself or it runs on every AutomationId change.
    /// </summary>
    protected virtual void SetAutomationId()
    {
        _isConfigured = true;

        // For an AutomationId of "Header" the children become "Header_content",
        // "Header_imgPrimary", "Header_lblHeader" and "Header_imgSecondary".
        var id = AutomationId + "_";
        
        _content.AutomationId = id + "content";
        _primaryImage.AutomationId = id + "imgPrimary";
        _headerLabel.AutomationId = id + "lblHeader";
        _secondaryImage.AutomationId = id + "imgSecondary";
    }

    private void SetDisplayStyle()
    {
        // Sets both the header's own Style and the title label's Style, so panel and text always
        // switch together.
        switch (DisplayType)
        {
            case DisplayTypes.Dark:
                Style = ResourceHelper.GetResource<Style>("ViewHeaderDarkPanel");
                _headerLabel.Style = ResourceHelper.GetResource<Style>("ViewHeaderDarkText");
                break;
            case DisplayTypes.Light:
            // The default label shares the Light branch, so unknown values get the Light resources
            // rather than leaving the previous style in place.
            default:
                Style = ResourceHelper.GetResource<Style>("ViewHeaderLightPanel");;
                _headerLabel.Style = ResourceHelper.GetResource<Style>("ViewHeaderLightText");;
                break;
        }
    }

    private void InitializeContainer()
    {
        // The outer Auto columns size to the left and right buttons, and the Star column gives the
        // title all remaining width, which is why the title truncates instead of pushing the
        // buttons out.
        _content.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(1, GridUnitType.Auto)));
        _content.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(1, GridUnitType.Star)));
        _content.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(1, GridUnitType.Auto)));

        // The grid is the only direct child of this stack layout; every other element lives inside
        // it.
        Children.Add(_content);
    }

    private void CreateHeaderLeftButton()
    {
        // Paths resolve against the header because the image's BindingContext was set to this in
        // the constructor; changing that context would break all five bindings.
        _primaryImage.SetBinding(Image.SourceProperty,
            new Binding("PrimaryImage", BindingMode.OneWay));
        _primaryImage.SetBinding(CommandableImage.CommandProperty, 
            new Binding("PrimaryCommand", BindingMode.OneWay));
        _primaryImage.SetBinding(CommandableImage.CommandParameterProperty, 
            new Binding("PrimaryCommandParameter", BindingMode.OneWay));
        _primaryImage.SetBinding(IsVisibleProperty, 
            new Binding("HasPrimary", BindingMode.OneWay));
        // The help text is exposed as the accessibility hint rather than as visible text.
        _primaryImage.SetBinding(Microsoft.Maui.Controls.SemanticProperties.HintProperty, 
            new Binding("PrimaryHelpText", BindingMode.OneWay));
            
        // Column 0 is the left Auto column.
        _content.Add(_primaryImage, 0, 0);
    }

    private void CreateHeaderRightButton()
    {
        // Mirrors the left button but reads the Secondary properties and lands in the right-hand
        // column.
        _secondaryImage.SetBinding(Image.SourceProperty,
            new Binding("SecondaryImage", BindingMode.OneWay));
        _secondaryImage.SetBinding(CommandableImage.CommandProperty, 
            new Binding("SecondaryCommand", BindingMode.OneWay));
        _secondaryImage.SetBinding(CommandableImage.CommandParameterProperty, 
            new Binding("SecondaryCommandParameter", BindingMode.OneWay));
        _secondaryImage.SetBinding(IsVisibleProperty, 
            new Binding("HasSecondary", BindingMode.OneWay));
        _secondaryImage.SetBinding(Microsoft.Maui.Controls.SemanticProperties.HintProperty, 
            new Binding("SecondaryHelpText", BindingMode.OneWay));

        _content.Add(_secondaryImage, 2, 0);
        
        // Secondary Text
        _secondaryLabel.SetBinding(Label.TextProperty,new Binding("SecondaryText", BindingMode.OneWay));
        // The text button runs the same SecondaryCommand as the secondary image, so either control
        // triggers one action.
        _secondaryLabel.SetBinding(CommandableLabel.CommandProperty, new Binding("SecondaryCommand", BindingMode.OneWay));
        _secondaryLabel.SetBinding(IsVisibleProperty, new Binding("HasSecondaryText", BindingMode.OneWay));
            
        // Added after the image into the same cell, so when both are visible the label is drawn on
        // top.
        _content.Add(_secondaryLabel, 2, 0);
    }

    private void CreateHeaderTitle()
    {
        // Text defaults to an empty string, so an unset title renders an empty label rather than
        // null.
        _headerLabel.SetBinding(Label.TextProperty,
            new Binding("Text", BindingMode.OneWay));
            
        // Column 1 is the Star column that takes the leftover width.
        _content.Add(_headerLabel, 1, 0);
    }
}
