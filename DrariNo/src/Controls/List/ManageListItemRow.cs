/*
 * A list row control built in code as a two-by-two grid: an image in the stretching first column,
 * a text label in the auto-sized second column, and a one-unit spacer spanning both columns
 * underneath. The row's bindable properties feed the child views through bindings whose source is
 * the row itself. A tap on the image or the label runs Command with CommandParameter. Once the row
 * gets a non-empty AutomationId, the image and label receive ids derived from it.
 */
using System.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Helpers;

namespace DrariNo.Controls.List;

public class ManageListItemRow : Grid
{
    // Using a BindableProperty as the backing store for HeaderText.
    public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(
        nameof(HeaderText),
        typeof(string),
        typeof(ManageListItemRow),
        string.Empty,
        BindingMode.OneWay);

    // Using a BindableProperty as the backing store for ImageSource.
    public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(
        nameof(ImageSource),
        typeof(ImageSource),
        typeof(ManageListItemRow),
        null,
        BindingMode.OneWay);

    // Using a BindableProperty as the backing store for Command.
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(
        nameof(Command),
        typeof(IRelayCommand),
        typeof(ManageListItemRow),
        null,
        BindingMode.OneWay);

    /// <summary>
    /// The same value is passed to both CanExecute and Execute when the row is tapped.
    /// </summary>
    public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
    nameof(CommandParameter),
    typeof(object),
    typeof(ManageListItemRow),
    null,
    BindingMode.OneWay);

    /// <summary>
    /// Becomes true once the child ids are assigned, so later AutomationId changes leave the
    /// children's ids unchanged.
    /// </summary>
    private bool _isConfigured;

    private readonly Image _image;
    private readonly Label _header;

    private readonly BoxView _spacer;

    public ManageListItemRow()
    {
        // Hooked up first so that an AutomationId assigned after construction still reaches
        // SetAutomationIds.
        PropertyChanged += OnPropertyChanged;

        ColumnDefinitions.Add(new ColumnDefinition(new GridLength(1, GridUnitType.Star)));
        ColumnDefinitions.Add(new ColumnDefinition(new GridLength(1, GridUnitType.Auto)));

        RowDefinitions.Add(new RowDefinition(new GridLength(1, GridUnitType.Star)));
        // The second row is fixed at one unit high and holds only the spacer.
        RowDefinitions.Add(new RowDefinition(new GridLength(1, GridUnitType.Absolute)));

        // Setting BindingContext to the row makes the "ImageSource" path resolve against this
        // control's property rather than the inherited page context.
        var image = new Image { BindingContext = this, Style = ResourceHelper.GetResource<Style>("ListItemImage") };
        image.SetBinding(Image.SourceProperty, new Binding("ImageSource"));
        _image = image;

        var header = new Label { BindingContext = this, Style = ResourceHelper.GetResource<Style>("ListItemText") };
        header.SetBinding(Label.TextProperty, new Binding("HeaderText"));
        Grid.SetColumn(_header = header, 1);

        _spacer = new BoxView { Style = ResourceHelper.GetResource<Style>("Spacer") };
        Grid.SetRow(_spacer, 1);
        Grid.SetColumnSpan(_spacer, 2);

        Children.Add(_image);
        Children.Add(_header);
        Children.Add(_spacer);

        // Usually returns early because AutomationId is still empty here; the PropertyChanged
        // handler covers a later assignment.
        SetAutomationIds();

        var gesture = new TapGestureRecognizer();
        gesture.Tapped += OnGestureRecognizerTapped;
        // One recognizer instance is shared by the image and label, so the spacer does not respond
        // to taps.
        _image.GestureRecognizers.Add(gesture);
        _header.GestureRecognizers.Add(gesture);
    }

    public string HeaderText
    {
        get => (string)GetValue(HeaderTextProperty);
        set => SetValue(HeaderTextProperty, value);
    }

    public ImageSource ImageSource
    {
        get => (ImageSource)GetValue(ImageSourceProperty);
        set => SetValue(ImageSourceProperty, value);
    }

    public IRelayCommand Command
    {
        get => (IRelayCommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(AutomationId))
        {
            SetAutomationIds();
        }
    }
    
    private void SetAutomationIds()
    {
        // A null or empty id returns without setting the flag, so a later non-empty id is still
        // applied.
        if (string.IsNullOrEmpty(AutomationId) || _isConfigured)
        {
            return;
        }

        _isConfigured = true;

        // For example, AutomationId "Row1" yields "Row1imgIcon" here and "Row1lblName" below.
        _image.AutomationId = $"{AutomationId}imgIcon";
        _header.AutomationId = $"{AutomationId}lblName";
    }

    private void OnGestureRecognizerTapped(object sender, TappedEventArgs e)
    {
        // With no command bound, or when CanExecute returns false, the tap does nothing.
        if (Command != null && Command.CanExecute(CommandParameter))
        {
            Command.Execute(CommandParameter);
        }
    }
}
