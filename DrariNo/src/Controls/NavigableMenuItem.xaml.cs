/*
 * Defines a reusable menu row control whose text, command and divider settings are exposed as
 * bindable properties so pages can bind them from XAML. Each property is stored in a static
 * BindableProperty registered against this type, and the instance wrappers only forward to
 * GetValue and SetValue. The constructor builds the child elements, then listens to the control's
 * own property changes. Whenever AutomationId is set, the id is copied to the chevron, labels and
 * divider with a distinct suffix.
 */
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace DrariNo.Controls;

/// <summary>
/// A Fineline style row in a menu
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class NavigableMenuItem : 
#pragma warning disable CS8632
    ContentView
#pragma warning restore CS8632
{    
	/// <summary>
	/// The string properties here default to an empty string rather than null, so an unset Title or
	/// Body reads as "" through both the wrapper and any binding.
	/// </summary>
	public static readonly BindableProperty TitleProperty =
		BindableProperty.Create(propertyName: nameof(Title),
			returnType: typeof(string),
			declaringType: typeof(NavigableMenuItem),
			defaultValue: string.Empty);

	public static readonly BindableProperty BodyProperty =
		BindableProperty.Create(propertyName: nameof(Body),
			returnType: typeof(string),
			declaringType: typeof(NavigableMenuItem),
			defaultValue: string.Empty);

    public static readonly BindableProperty HtmlBodyProperty =
        BindableProperty.Create(propertyName: nameof(HtmlBody),
            returnType: typeof(string),
            declaringType: typeof(NavigableMenuItem),
            defaultValue: string.Empty);

    public static readonly BindableProperty SubBodyProperty =
        BindableProperty.Create(propertyName: nameof(SubBody),
			returnType: typeof(string),
			declaringType: typeof(NavigableMenuItem),
			defaultValue: string.Empty);

	public static readonly BindableProperty ValueProperty =
		BindableProperty.Create(propertyName: nameof(Value),
			returnType: typeof(string),
			declaringType: typeof(NavigableMenuItem),
			defaultValue: string.Empty);

	public static readonly BindableProperty HelpTextProperty =
		BindableProperty.Create(propertyName: nameof(HelpText),
			returnType: typeof(string),
			declaringType: typeof(NavigableMenuItem),
			defaultValue: string.Empty);

	/// <summary>
	/// Typed as IRelayCommand rather than ICommand, so a bound command must implement
	/// IRelayCommand; it defaults to null.
	/// </summary>
	public static readonly BindableProperty CommandProperty =
		BindableProperty.Create(propertyName: nameof(Command),
			returnType: typeof(IRelayCommand),
			declaringType: typeof(NavigableMenuItem),
			defaultValue: default(IRelayCommand));

	public static readonly BindableProperty CommandParameterProperty =
		BindableProperty.Create(propertyName: nameof(CommandParameter),
			returnType: typeof(object),
			declaringType: typeof(NavigableMenuItem),
			defaultValue: default(object));

	/// <summary>
	/// HasDivider is the only property with a non-empty default: it starts as true and must be set
	/// to false explicitly.
	/// </summary>
	public static readonly BindableProperty HasDividerProperty =
		BindableProperty.Create(propertyName: nameof(HasDivider),
			returnType: typeof(bool),
			declaringType: typeof(NavigableMenuItem),
			defaultValue: true);

	/// <summary>
	/// These wrappers must stay pure forwarders, because XAML bindings call SetValue directly and
	/// skip the setters, so any logic put here would not run for bound values.
	/// </summary>
	public string Title
	{
		get { return (string)GetValue(TitleProperty); }
		set { SetValue(TitleProperty, value); }
	}

	public string Body
	{
		get { return (string)GetValue(BodyProperty); }
		set { SetValue(BodyProperty, value); }
	}

	public string HtmlBody
	{
		get { return (string)GetValue(HtmlBodyProperty); }
		set { SetValue(HtmlBodyProperty, value); }
	}

    public string SubBody
	{
		get { return (string)GetValue(SubBodyProperty); }
		set { SetValue(SubBodyProperty, value); }
	}

	public string Value
	{
		get { return (string)GetValue(ValueProperty); }
		set { SetValue(ValueProperty, value); }
	}

	public string HelpText
	{
		get { return (string)GetValue(HelpTextProperty); }
		set { SetValue(HelpTextProperty, value); }
	}

	public IRelayCommand Command
	{
		get { return (IRelayCommand)GetValue(CommandProperty); }
		set { SetValue(CommandProperty, value); }
	}

	public object CommandParameter
	{
		get { return GetValue(CommandParameterProperty); }
		set { SetValue(CommandParameterProperty, value); }
	}

	public bool HasDivider
	{
		get { return (bool)GetValue(HasDividerProperty); }
		set { SetValue(HasDividerProperty, value); }
	}

    /// <summary>
    /// A Fineline style row in a menu
    /// </summary>
    public NavigableMenuItem()
	{
		// Creates the named child elements such as lblTitle and boxDivider, which
		// OnPropertyChanged writes to.
		InitializeComponent();

		PropertyChanged += OnPropertyChanged;
	}

	void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		// Only AutomationId changes are handled; every other property change passes through
		// unchanged.
		if (e.PropertyName == nameof(AutomationId))
		{
			// Each change rewrites all seven child ids from the new value, e.g. an AutomationId of
			// "Settings" gives "Settings_ChevronRight", "Settings_Title" and so on to
			// "Settings_Divider".
			imgChevronRight.AutomationId = AutomationId + "_ChevronRight";
			lblTitle.AutomationId = AutomationId + "_Title";
			lblBody.AutomationId = AutomationId + "_Body";
			lblHtmlBody.AutomationId = AutomationId + "_HtmlBody";
			lblSubBody.AutomationId = AutomationId + "_SubBody";
			lblValue.AutomationId = AutomationId + "_Value";
			boxDivider.AutomationId = AutomationId + "_Divider";
		}
	}
}
