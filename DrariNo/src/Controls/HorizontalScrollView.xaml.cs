/*
 * Defines a reusable horizontal section control whose title, data, commands and selected shopping
 * list are supplied through bindable properties by the page that hosts it. The constructor
 * subscribes to its own PropertyChanged and Unloaded events, computes EmptyViewWidth from the
 * device service, then builds the XAML tree. When AutomationId is first assigned, the handler
 * copies it as a prefix onto three named child elements. Unloading removes both subscriptions.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Controls.HorizontalScrollViewItems;
using DrariNo.Localization;
using DrariNo.Services.Device;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Lists.Support;
using System.ComponentModel;

namespace DrariNo.Controls;

public partial class HorizontalScrollView : ContentView
{
	/// <summary>
	/// Guards the AutomationId propagation so it runs once; later AutomationId changes are ignored.
	/// </summary>
	private bool _isConfigured = false;

	/// <summary>
	/// Defaults: SectionTitle is an empty string, ShowSelectedList is false, and every other
	/// property starts as null until the host binds it.
	/// </summary>
	public static readonly BindableProperty SectionTitleProperty = BindableProperty.Create(nameof(SectionTitle), typeof(string), typeof(HorizontalScrollView), string.Empty);
	public static readonly BindableProperty SectionDataProperty = BindableProperty.Create(nameof(SectionData), typeof(object), typeof(HorizontalScrollView));
	public static readonly BindableProperty SectionCommandProperty = BindableProperty.Create(
			nameof(SectionCommand),
			typeof(IRelayCommand),
			typeof(HorizontalScrollView)
		);
	public static readonly BindableProperty SectionCommandParameterProperty = BindableProperty.Create(
		   nameof(SectionCommandParameter),
		   typeof(object),
		   typeof(HorizontalScrollView)
	   );
	public static readonly BindableProperty SectionItemCommandProperty = BindableProperty.Create(
			nameof(SectionItemCommand),
			typeof(IRelayCommand),
			typeof(HorizontalScrollView)
	);
	public static readonly BindableProperty ShowSelectedListProperty = BindableProperty.Create(
			nameof(ShowSelectedList),
			typeof(bool),
			typeof(HorizontalScrollView),
			false
	);
	public static readonly BindableProperty SelectedShoppingListProperty = BindableProperty.Create(
			nameof(SelectedShoppingList),
			typeof(ShoppingListDisplay),
			typeof(HorizontalScrollView)
	);
	public static readonly BindableProperty SelectedListCommandProperty = BindableProperty.Create(
			nameof(SelectedListCommand),
			typeof(IRelayCommand),
			typeof(HorizontalScrollView)
	);
	public static readonly BindableProperty CtaCommandProperty = BindableProperty.Create(
			nameof(CtaCommand),
			typeof(IRelayCommand),
			typeof(HorizontalScrollView)
	);
	public static readonly BindableProperty DetailCommandProperty = BindableProperty.Create(
			nameof(DetailCommand),
			typeof(IRelayCommand),
			typeof(HorizontalScrollView)
	);

	/// <summary>
	/// Plain property with no change notification, so only its value at the time bindings read it
	/// takes effect; stays null when no device service is registered.
	/// </summary>
	public string EmptyViewWidth { get; set; }

	public string SectionTitle
	{
		get => (string)GetValue(SectionTitleProperty);
		set => SetValue(SectionTitleProperty, value);
	}

	public object SectionData
	{
		get => GetValue(SectionDataProperty);
		set => SetValue(SectionDataProperty, value);
	}

	public IRelayCommand SectionCommand
	{
		get => (IRelayCommand)GetValue(SectionCommandProperty);
		set => SetValue(SectionCommandProperty, value);
	}

	public object SectionCommandParameter
	{
		get => GetValue(SectionCommandParameterProperty);
		set => SetValue(SectionCommandParameterProperty, value);
	}

	public IRelayCommand SectionItemCommand
	{
		get => (IRelayCommand)GetValue(SectionItemCommandProperty);
		set => SetValue(SectionItemCommandProperty, value);
	}

	public bool ShowSelectedList
	{
		get => (bool)GetValue(ShowSelectedListProperty);
		set => SetValue(ShowSelectedListProperty, value);
	}

	public ShoppingListDisplay SelectedShoppingList
	{
		get => (ShoppingListDisplay)GetValue(SelectedShoppingListProperty);
		set => SetValue(SelectedShoppingListProperty, value);
	}

	public IRelayCommand SelectedListCommand
	{
		get => (IRelayCommand)GetValue(SelectedListCommandProperty);
		set => SetValue(SelectedListCommandProperty, value);
	}

	public IRelayCommand CtaCommand
	{
		get => (IRelayCommand)GetValue(CtaCommandProperty);
		set => SetValue(CtaCommandProperty, value);
	}

	public IRelayCommand DetailCommand
	{
		get => (IRelayCommand)GetValue(DetailCommandProperty);
		set => SetValue(DetailCommandProperty, value);
	}

	public HorizontalScrollView()
	{
		PropertyChanged += OnPropertyChanged;
		Unloaded += OnUnloaded;

		var deviceService = Ioc.Default.GetService<IDeviceService>();

		if (deviceService != null)
		{
			// Converts the screen width to device-independent units and subtracts 24, e.g. width
			// 1080 at DPI 3 gives 360 - 24 = "336".
			EmptyViewWidth = (((deviceService.ScreenWidth / deviceService.ScreenDpi) * 1) - 24).ToString();
		}

		// Runs after EmptyViewWidth is set so anything reading it during initialization sees the
		// computed value.
		InitializeComponent();
	}

	void DisposeElements()
	{
		// Subscriptions are made only in the constructor, so once unloaded the view no longer
		// reacts to AutomationId changes, even if it is shown again.
		PropertyChanged -= OnPropertyChanged;
		Unloaded -= OnUnloaded;
	}

	void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		// The named children exist only after InitializeComponent, and a host sets AutomationId
		// after construction, so propagation waits for this change event.
		if (e.PropertyName == AutomationIdProperty.PropertyName && !_isConfigured)
		{
			_isConfigured = true;
			// Each child gets the control's id plus an underscore and its own suffix, keeping ids
			// unique when several instances share a page.
			var automationIdPrefix = AutomationId + "_";
			hsvSectionHeader.AutomationId = automationIdPrefix + "hsvSectionHeader";
			hsvScrollView.AutomationId = automationIdPrefix + "hsvScrollView";
			hsvBindableLayout.AutomationId = automationIdPrefix + "hsvBindableLayout";
		}
	}
	
	private void OnUnloaded(object sender, EventArgs e)
	{
		DisposeElements();
	}
}
