/*
 * A MAUI view for one store row, with a store type, opening note, address, hours, and favorite and
 * info icons that carry commands. Every value comes in through a bindable property. The
 * constructor points the inner root stack's BindingContext at the control itself, so bindings
 * under that stack resolve against these properties while the control's own BindingContext stays
 * with the consumer. When AutomationId is first set, each named child gets an id derived from it.
 * Both event handlers are removed when the view unloads.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;

namespace DrariNo.Controls.ListItems;

public partial class StoreListItem : ContentView
{
    /// <summary>
    /// Becomes true on the first AutomationId change, so child ids are derived once; a later
    /// AutomationId change does not rename the children.
    /// </summary>
    bool _isConfigured;

    public StoreListItem()
    {
        InitializeComponent();
        // Subscribes to its own changes because AutomationId is usually assigned after the
        // constructor has run, for example from XAML.
        PropertyChanged += OnPropertyChanged;
        Unloaded += OnUnloaded;
        // Only the inner stack is rebound; the ContentView's own BindingContext is left for the
        // parent to set.
        stkControlRoot.BindingContext = this;
    }

    /// <summary>
    /// Removes exactly the two handlers added in the constructor. Nothing in this class adds them
    /// again afterwards.
    /// </summary>
    private void DisposeElements()
    {
        PropertyChanged -= OnPropertyChanged;
        Unloaded -= OnUnloaded;
    }

    void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // The flag also stops other property changes from reaching this block.
        if (e.PropertyName == nameof(AutomationId) && !_isConfigured)
        {
            _isConfigured = true;

            // For example, AutomationId "Store3" gives "Store3_lblAddress" for the address label
            // and "Store3_imgEmptyHeart" for the heart image.
            var automationIdPrefix = $"{AutomationId}_";
            stkControlRoot.AutomationId = $"{automationIdPrefix}stkControlRoot";
            grdStoreDetails.AutomationId = $"{automationIdPrefix}grdStoreDetails";
            stkStoreDetails.AutomationId = $"{automationIdPrefix}stkStoreDetails";
            lblStoreTypeOpensSoon.AutomationId = $"{automationIdPrefix}lblStoreTypeOpensSoon";
            lblStoreType.AutomationId = $"{automationIdPrefix}lblStoreType";
            lblOpensSoon.AutomationId = $"{automationIdPrefix}lblOpensSoon";
            lblAddress.AutomationId = $"{automationIdPrefix}lblAddress";
            lblStoreWorkingHours.AutomationId = $"{automationIdPrefix}lblStoreWorkingHours";
            grdImages.AutomationId = $"{automationIdPrefix}grdImages";
            imgEmptyHeart.AutomationId = $"{automationIdPrefix}imgEmptyHeart";
            imgStoreInfo.AutomationId = $"{automationIdPrefix}imgStoreInfo";
            boxViewSpacer.AutomationId = $"{automationIdPrefix}boxViewSpacer";
        }
    }

    /// <summary>
    /// Raised when the view leaves the visual tree. From then on, AutomationId changes no longer
    /// reach OnPropertyChanged.
    /// </summary>
    void OnUnloaded(object sender, System.EventArgs e)
    {
        DisposeElements();
    }

    /// <summary>
    /// The string properties StoreType, OpensSoon, Address and StoreOperatingHours default to an
    /// empty string rather than null.
    /// </summary>
    public static readonly BindableProperty StoreTypeProperty =
            BindableProperty.Create(nameof(StoreType), typeof(string), typeof(StoreListItem), string.Empty);

    public string StoreType
    {
        get => (string)GetValue(StoreTypeProperty);
        set => SetValue(StoreTypeProperty, value);
    }

    public static readonly BindableProperty OpensSoonProperty =
            BindableProperty.Create(nameof(OpensSoon), typeof(string), typeof(StoreListItem), string.Empty);

    public string OpensSoon
    {
        get => (string)GetValue(OpensSoonProperty);
        set => SetValue(OpensSoonProperty, value);
    }

    public static readonly BindableProperty AddressProperty =
            BindableProperty.Create(nameof(Address), typeof(string), typeof(StoreListItem), string.Empty);

    public string Address
    {
        get => (string)GetValue(AddressProperty);
        set => SetValue(AddressProperty, value);
    }

    public static readonly BindableProperty StoreOperatingHoursProperty =
        BindableProperty.Create(nameof(StoreOperatingHours), typeof(string), typeof(StoreListItem), string.Empty);

    public string StoreOperatingHours
    {
        get => (string)GetValue(StoreOperatingHoursProperty);
        set => SetValue(StoreOperatingHoursProperty, value);
    }

    /// <summary>
    /// Defaults to false until a value is bound or set.
    /// </summary>
    public static readonly BindableProperty IsOpenProperty =
        BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(StoreListItem), false);

    public bool IsOpen
    {
        get => (bool)GetValue(IsOpenProperty);
        set => SetValue(IsOpenProperty, value);
    }

    /// <summary>
    /// Defaults to false. FavoriteSource is a separate property, so this flag does not change the
    /// icon here.
    /// </summary>
    public static readonly BindableProperty IsFavoriteProperty =
        BindableProperty.Create(nameof(IsFavorite), typeof(bool), typeof(StoreListItem), false);

    public bool IsFavorite
    {
        get => (bool)GetValue(IsFavoriteProperty);
        set => SetValue(IsFavoriteProperty, value);
    }

    /// <summary>
    /// Unlike the other flags this one defaults to true, so the spacer setting is on unless a
    /// consumer turns it off.
    /// </summary>
    public static readonly BindableProperty AddBoxViewSpacerProperty =
        BindableProperty.Create(nameof(AddBoxViewSpacer), typeof(bool), typeof(StoreListItem), true);

    public bool AddBoxViewSpacer
    {
        get => (bool)GetValue(AddBoxViewSpacerProperty);
        set => SetValue(AddBoxViewSpacerProperty, value);
    }

    /// <summary>
    /// Default image file name for the favorite icon. A consumer can bind a different file, for
    /// example to show a filled heart.
    /// </summary>
    public static readonly BindableProperty FavoriteSourceProperty =
        BindableProperty.Create(nameof(FavoriteSource), typeof(string), typeof(StoreListItem), "icon_empty_heart.png");

    public string FavoriteSource
    {
        get => (string)GetValue(FavoriteSourceProperty);
        set => SetValue(FavoriteSourceProperty, value);
    }

    /// <summary>
    /// Has no default value, so it stays null until a command is bound.
    /// </summary>
    public static readonly BindableProperty FavoriteCommandProperty =
        BindableProperty.Create(nameof(FavoriteCommand), typeof(IRelayCommand), typeof(StoreListItem));

    public IRelayCommand FavoriteCommand
    {
        get => (IRelayCommand)GetValue(FavoriteCommandProperty);
        set => SetValue(FavoriteCommandProperty, value);
    }

    /// <summary>
    /// Typed as object with no default, so it is null unless set.
    /// </summary>
    public static readonly BindableProperty FavoriteCommandParameterProperty =
        BindableProperty.Create(nameof(FavoriteCommandParameter), typeof(object), typeof(StoreListItem));

    public object FavoriteCommandParameter
    {
        get => GetValue(FavoriteCommandParameterProperty);
        set => SetValue(FavoriteCommandParameterProperty, value);
    }

    /// <summary>
    /// Default image file name for the store info icon.
    /// </summary>
    public static readonly BindableProperty StoreInfoSourceProperty =
        BindableProperty.Create(nameof(StoreInfoSource), typeof(string), typeof(StoreListItem), "icon_store_info.png");

    public string StoreInfoSource
    {
        get => (string)GetValue(StoreInfoSourceProperty);
        set => SetValue(StoreInfoSourceProperty, value);
    }

    /// <summary>
    /// Has no default value, so it is null until bound, like FavoriteCommand.
    /// </summary>
    public static readonly BindableProperty StoreInfoCommandProperty =
        BindableProperty.Create(nameof(StoreInfoCommand), typeof(IRelayCommand), typeof(StoreListItem));

    public IRelayCommand StoreInfoCommand
    {
        get => (IRelayCommand)GetValue(StoreInfoCommandProperty);
        set => SetValue(StoreInfoCommandProperty, value);
    }

    /// <summary>
    /// Typed as object and null unless set.
    /// </summary>
    public static readonly BindableProperty StoreInfoCommandParameterProperty =
        BindableProperty.Create(nameof(StoreInfoCommandParameter), typeof(object), typeof(StoreListItem));

    public object StoreInfoCommandParameter
    {
        get => GetValue(StoreInfoCommandParameterProperty);
        set => SetValue(StoreInfoCommandParameterProperty, value);
    }
}
