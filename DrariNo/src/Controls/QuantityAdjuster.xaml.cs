/*
 * A reusable quantity stepper view whose count, colors, button images and button actions are all
 * supplied through bindable properties, so a page or template binds its own values and commands
 * into it. Each public property is a thin wrapper that reads and writes its matching static
 * BindableProperty through GetValue and SetValue, so bindings, styles and direct assignments share
 * one stored value. Default colors are looked up from app resources once, when the type's static
 * fields initialize. Setting AutomationId on the view also gives its inner parts derived ids.
 */
using System.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Helpers;

namespace DrariNo.Controls;

public partial class QuantityAdjuster : ContentView
{
	/// <summary>
	/// InitializeComponent must run before the subscription, because the handler writes to the
	/// named child elements that InitializeComponent assigns.
	/// </summary>
	public QuantityAdjuster()
	{
		InitializeComponent();
        PropertyChanged += OnPropertyChanged; 
	}

	/// <summary>
	/// Only an AutomationId change is acted on; every other property change passes through
	/// untouched. The view's id becomes a prefix so UI automation can address each inner part: an
	/// AutomationId of "Cart" yields "Cart_Delete", "Cart_Quantity", "Cart_Increase" and
	/// "Cart_Decrease", and a later change overwrites all four with the new prefix.
	/// </summary>
	private void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		// The name is compared as a literal string, so it must match the inherited property's name
		// exactly.
		if (e.PropertyName == "AutomationId")
		{
            imgDelete.AutomationId = $"{AutomationId}_Delete";
            lblQuantity.AutomationId = $"{AutomationId}_Quantity";
            imgIncrease.AutomationId = $"{AutomationId}_Increase";
            imgDecrease.AutomationId = $"{AutomationId}_Decrease";
        }
	}

    /// <summary>
    /// Starts at 1, the default given to QuantityProperty, until a binding or assignment replaces
    /// it; the getter unboxes the stored object as an int.
    /// </summary>
    public int Quantity
    {
        get => (int)GetValue(QuantityProperty);
        set => SetValue(QuantityProperty, value);
    }

    public bool HasItemInList
    {
        get => (bool)GetValue(HasItemInListProperty);
        set => SetValue(HasItemInListProperty, value);
    }

    /// <summary>
    /// Each color property falls back to a default taken from the static fields below; a value set
    /// on one instance overrides only that instance.
    /// </summary>
    public Color BorderColor
    {
        get => (Color)GetValue(BorderColorProperty);
        set => SetValue(BorderColorProperty, value);
    }

    public Color BackgroundColor
    {
        get => (Color)GetValue(BackgroundColorProperty);
        set => SetValue(BackgroundColorProperty, value);
    }

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    public Color DecreaseIconColor
    {
        get => (Color)GetValue(DecreaseIconColorProperty);
        set => SetValue(DecreaseIconColorProperty, value);
    }

    public Color IncreaseIconColor
    {
        get => (Color)GetValue(IncreaseIconColorProperty);
        set => SetValue(IncreaseIconColorProperty, value);
    }

    public Color DeleteIconColor
    {
        get => (Color)GetValue(DeleteIconColorProperty);
        set => SetValue(DeleteIconColorProperty, value);
    }

    /// <summary>
    /// Image sources are held as plain strings and start empty until a caller supplies a value.
    /// </summary>
    public string DeleteButtonImageSource
    {
        get => (string)GetValue(DeleteButtonImageSourceProperty);
        set => SetValue(DeleteButtonImageSourceProperty, value);
    }

    public string IncreaseButtonImageSource
    {
        get => (string)GetValue(IncreaseButtonImageSourceProperty);
        set => SetValue(IncreaseButtonImageSourceProperty, value);
    }

    public string DecreaseButtonImageSource
    {
        get => (string)GetValue(DecreaseButtonImageSourceProperty);
        set => SetValue(DecreaseButtonImageSourceProperty, value);
    }

    /// <summary>
    /// Each command is stored apart from its parameter, which is typed object so the caller can
    /// pass any item along with the command.
    /// </summary>
    public IRelayCommand DeleteCommand
    {
        get => (IRelayCommand)GetValue(DeleteCommandProperty);
        set => SetValue(DeleteCommandProperty, value);
    }

    public object DeleteCommandParameter
    {
        get => GetValue(DeleteCommandParameterProperty);
        set => SetValue(DeleteCommandParameterProperty, value);
    }

    public IRelayCommand IncreaseCommand
    {
        get => (IRelayCommand)GetValue(IncreaseCommandProperty);
        set => SetValue(IncreaseCommandProperty, value);
    }

    public object IncreaseCommandParameter
    {
        get => GetValue(IncreaseCommandParameterProperty);
        set => SetValue(IncreaseCommandParameterProperty, value);
    }

    public IRelayCommand DecreaseCommand
    {
        get => (IRelayCommand)GetValue(DecreaseCommandProperty);
        set => SetValue(DecreaseCommandProperty, value);
    }

    public object DecreaseCommandParameter
    {
        get => GetValue(DecreaseCommandParameterProperty);
        set => SetValue(DecreaseCommandParameterProperty, value);
    }

    /// <summary>
    /// These fields must stay above the BindableProperty fields, because C# runs static
    /// initializers in textual order; if moved below, the property defaults would be created while
    /// these are still null. Each call passes a resource key and a fallback color. Background and
    /// border read the same key and differ only in their fallback, white versus black.
    /// </summary>
    private static readonly Color DefaultBackgroundColor = ResourceHelper.GetResource<Color>("Primary",Colors.White);
    private static readonly Color DefaultBorderColor = ResourceHelper.GetResource<Color>("Primary",Colors.Black);
    /// <summary>
    /// Text and all three icon colors share one key; the fallback is black for the text and white
    /// for the icons.
    /// </summary>
    private static readonly Color DefaultTextColor = ResourceHelper.GetResource<Color>("BrandHeaderTextColor",Colors.Black);
    private static readonly Color DefaultDecreaseIconColor = ResourceHelper.GetResource<Color>("BrandHeaderTextColor",Colors.White);
    private static readonly Color DefaultIncreaseIconColor = ResourceHelper.GetResource<Color>("BrandHeaderTextColor",Colors.White);
    private static readonly Color DefaultDeleteIconColor = ResourceHelper.GetResource<Color>("BrandHeaderTextColor",Colors.White);
    
    // Bindable properties
    public static readonly BindableProperty QuantityProperty =
        BindableProperty.Create(
            "Quantity",
            typeof(int),
            typeof(QuantityAdjuster),
            1,
            BindingMode.OneWay);

    /// <summary>
    /// HasItemInList starts false and, like QuantityProperty, is OneWay, so a value set inside the
    /// control does not flow back to the binding source.
    /// </summary>
    public static readonly BindableProperty HasItemInListProperty =
        BindableProperty.Create(
            "HasItemInList",
            typeof(bool),
            typeof(QuantityAdjuster),
            false,
            BindingMode.OneWay);

    /// <summary>
    /// The default is captured from the static field when this property is created, so later
    /// changes to app resources do not change the default for new instances.
    /// </summary>
    public static readonly BindableProperty BorderColorProperty =
        BindableProperty.Create(
            nameof(BorderColor),
            typeof(Color),
            typeof(QuantityAdjuster),
            DefaultBorderColor,
            BindingMode.OneWay);

    public static readonly BindableProperty BackgroundColorProperty =
        BindableProperty.Create(
            nameof(BackgroundColor),
            typeof(Color),
            typeof(QuantityAdjuster),
            DefaultBackgroundColor,
            BindingMode.OneWay);

    public static readonly BindableProperty TextColorProperty =
        BindableProperty.Create(
            nameof(TextColor),
            typeof(Color),
            typeof(QuantityAdjuster),
            DefaultTextColor,
            BindingMode.OneWay);
    
    public static readonly BindableProperty DecreaseIconColorProperty =
        BindableProperty.Create(
            nameof(DecreaseIconColor),
            typeof(Color),
            typeof(QuantityAdjuster),
            DefaultDecreaseIconColor,
            BindingMode.OneWay);
    
    public static readonly BindableProperty IncreaseIconColorProperty =
        BindableProperty.Create(
            nameof(IncreaseIconColor),
            typeof(Color),
            typeof(QuantityAdjuster),
            DefaultIncreaseIconColor,
            BindingMode.OneWay);
    
    public static readonly BindableProperty DeleteIconColorProperty =
        BindableProperty.Create(
            nameof(DeleteIconColor),
            typeof(Color),
            typeof(QuantityAdjuster),
            DefaultDeleteIconColor,
            BindingMode.OneWay);
    /// <summary>
    /// Passing string.Empty rather than null as the default means the getter returns an empty
    /// string, not null, when nothing is set.
    /// </summary>
    public static readonly BindableProperty DeleteButtonImageSourceProperty =
        BindableProperty.Create(
            nameof(DeleteButtonImageSource),
            typeof(string),
            typeof(QuantityAdjuster),
            string.Empty,
            BindingMode.OneWay);
    
    public static readonly BindableProperty IncreaseButtonImageSourceProperty = 
        BindableProperty.Create(
        nameof(IncreaseButtonImageSource), 
        typeof(string), 
        typeof(QuantityAdjuster),
        string.Empty, 
        BindingMode.OneWay);
    
    public static readonly BindableProperty DecreaseButtonImageSourceProperty = 
        BindableProperty.Create(
        nameof(DecreaseButtonImageSource), 
        typeof(string), 
        typeof(QuantityAdjuster),
        string.Empty, 
        BindingMode.OneWay);
    
    /// <summary>
    /// No default value is passed, so the command is null until a caller binds or assigns one.
    /// </summary>
    public static readonly BindableProperty DeleteCommandProperty =
    BindableProperty.Create(
        nameof(DeleteCommand),
        typeof(IRelayCommand),
        typeof(QuantityAdjuster));

    /// <summary>
    /// The parameter defaults to null and is independent of DeleteCommand; setting one does not set
    /// the other.
    /// </summary>
    public static readonly BindableProperty DeleteCommandParameterProperty =
        BindableProperty.Create(
            nameof(DeleteCommandParameter),
            typeof(object),
            typeof(QuantityAdjuster));
    
    /// <summary>
    /// As with delete, the increase command starts null until bound or assigned.
    /// </summary>
    public static readonly BindableProperty IncreaseCommandProperty =
        BindableProperty.Create(
            nameof(IncreaseCommand),
            typeof(IRelayCommand),
            typeof(QuantityAdjuster));

    public static readonly BindableProperty IncreaseCommandParameterProperty =
        BindableProperty.Create(
            nameof(IncreaseCommandParameter),
            typeof(object),
            typeof(QuantityAdjuster));
    
    /// <summary>
    /// The decrease command also starts null; with no binding mode given, it takes the OneWay
    /// default of BindableProperty.Create.
    /// </summary>
    public static readonly BindableProperty DecreaseCommandProperty =
        BindableProperty.Create(
            nameof(DecreaseCommand),
            typeof(IRelayCommand),
            typeof(QuantityAdjuster));

    /// <summary>
    /// The last parameter property likewise starts null and has the same OneWay default mode.
    /// </summary>
    public static readonly BindableProperty DecreaseCommandParameterProperty =
        BindableProperty.Create(
            nameof(DecreaseCommandParameter),
            typeof(object),
            typeof(QuantityAdjuster));
}
