/*
 * Shows a picker for the customer's car type and color during a pickup flow, then saves the choice
 * and claims the order. On initialization it takes the order from the navigation provider, fetches
 * the customer, fills both lists with fixed entries named by localized strings, and preselects the
 * customer's saved type and color by matching those names. Done writes the chosen names onto the
 * customer and asks the flybuy service to update it. The service answers through
 * OnUpdateCustomerDetails, which claims the order on "success", and OnOrderClaimed then navigates
 * on the main thread. Service events are attached on initialization and on appearing, and detached
 * on disappearing.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Flybuy;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Flybuy.Models;
using Order = DrariNo.Models.Flybuy.Order;

namespace DrariNo.ViewModels.Flybuy;

public partial class CarDescriptionViewModel : FlybuyOrderViewModel
{
    #region Constructors

    public CarDescriptionViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IFlybuyService flybuyService,
        IDeviceService deviceService)
        : base(
            navigationService,
            configurationService,
            dynatraceService,
            localizationService,
            flybuyService,
            deviceService,
            false)
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Being async void, this returns to its caller at the first await, so InitializeData runs
    /// after the customer lookup finishes. Any other parameter type leaves the order, customer and
    /// lists untouched.
    /// </summary>
    protected override async void InitializeInternal(object? parameter)
    {
        base.InitializeInternal(parameter);

        if (parameter is FlybuyNavigationProvider provider)
        {
            _order = provider.Order;
            // The result can be null, which Done and OnUpdateCustomerDetails handle by showing a
            // failure toast instead of calling the service.
            _customer = await TryGetCustomerAsync();
            InitializeData();
        }
    }

    private void InitializeData()
    {
        BindEvents();

        // Clearing first makes a repeated initialization replace the entries rather than append
        // duplicates.
        CarTypes.Clear();
        CarColors.Clear();

        // ImageName, not Image, is the value that SetCar and OnCarTypeChanged copy into CarSource.
        CarTypes.Add(new CarType
        {
            Image = "flybuy_sedan",
            Name = _localizationService.GetString("CarTypeSedan", "flybuy/Strings"),
            ImageName = "flybuy_sedan_front"
        });

        CarTypes.Add(new CarType
        {
            Image = "flybuy_suv",
            Name = _localizationService.GetString("CarTypeSUV", "flybuy/Strings"),
            ImageName = "flybuy_suv_front"
        });

        CarTypes.Add(new CarType
        {
            Image = "flybuy_van",
            Name = _localizationService.GetString("CarTypeVan", "flybuy/Strings"),
            ImageName = "flybuy_van_front"
        });

        CarTypes.Add(new CarType
        {
            Image = "flybuy_truck",
            Name = _localizationService.GetString("CarTypeTruck", "flybuy/Strings"),
            ImageName = "flybuy_truck_front"
        });

        CarTypes.Add(new CarType
        {
            Image = "flybuy_hatchback",
            Name = _localizationService.GetString("CarTypeHatchback", "flybuy/Strings"),
            ImageName = "flybuy_hatchback_front"
        });

        CarTypes.Add(new CarType
        {
            Image = "flybuy_convertible",
            Name = _localizationService.GetString("CarTypeConvertible", "flybuy/Strings"),
            ImageName = "flybuy_convertible_front"
        });

        // The "other" type and the "other" color both use the CarOther string, but each lookup
        // searches only its own list, so they never collide.
        CarTypes.Add(new CarType
        {
            Image = "flybuy_other",
            Name = _localizationService.GetString("CarOther", "flybuy/Strings"),
            ImageName = "flybuy_other_front"
        });

        CarColors.Add(new CarColor
        {
            Color = "#ffffff",
            Name = _localizationService.GetString("CarColorWhite", "flybuy/Strings"),
            BorderColor = "#868686"
        });

        CarColors.Add(new CarColor
        {
            Color = "#000000",
            Name = _localizationService.GetString("CarColorBlack", "flybuy/Strings"),
            BorderColor = "#868686"
        });

        CarColors.Add(new CarColor
        {
            Color = "#868686",
            Name = _localizationService.GetString("CarColorGray", "flybuy/Strings"),
            BorderColor = "#868686"
        });

        CarColors.Add(new CarColor
        {
            Color = "#ebe9e9",
            Name = _localizationService.GetString("CarColorSilver", "flybuy/Strings"),
            BorderColor = "#868686"
        });

        CarColors.Add(new CarColor
        {
            Color = "#0071dc",
            Name = _localizationService.GetString("CarColorBlue", "flybuy/Strings"),
            BorderColor = "#868686"
        });

        CarColors.Add(new CarColor
        {
            Color = "#dd1b24",
            Name = _localizationService.GetString("CarColorRed", "flybuy/Strings"),
            BorderColor = "#868686"
        });

        CarColors.Add(new CarColor
        {
            Color = "#2bf101",
            Name = _localizationService.GetString("CarColorGreen", "flybuy/Strings"),
            BorderColor = "#868686"
        });

        CarColors.Add(new CarColor
        {
            Color = "#6c3b04",
            Name = _localizationService.GetString("CarColorBrown", "flybuy/Strings"),
            BorderColor = "#868686"
        });

        CarColors.Add(new CarColor
        {
            Color = "#62416B",
            Name = _localizationService.GetString("CarOther", "flybuy/Strings"),
            BorderColor = "#868686"
        });

        // These defaults set only the preview values, not CarType or CarColor, so DoneEnabled
        // stays false unless SetCar finds a saved match or the user picks both.
        CarSource = CarTypes.FirstOrDefault()?.ImageName;
        CarBackground = CarColors.FirstOrDefault(x => x.Name == _localizationService.GetString("CarColorRed", "flybuy/Strings"))?.Color;

        // Runs last so that a saved type and color override the sedan and red preview defaults.
        SetCar();
    }

    protected override void OnDisappearingInternal()
    {
        base.OnDisappearingInternal();
        UnbindEvents();
    }

    protected override void OnAppearingInternal()
    {
        base.OnAppearingInternal();
        BindEvents();
    }

    private void BindEvents()
    {
        // Removing before adding keeps exactly one subscription when both initialization and
        // OnAppearingInternal bind; removing a handler that is not attached does nothing.
        UnbindEvents();
        _flybuyService.OnOrderClaimed += OnOrderClaimed;
        _flybuyService.OnUpdateCustomerDetails += OnUpdateCustomerDetails;
    }

    private void UnbindEvents()
    {
        _flybuyService.OnOrderClaimed -= OnOrderClaimed;
        _flybuyService.OnUpdateCustomerDetails -= OnUpdateCustomerDetails;
    }

    private void SetCar()
    {
        // Matching compares the stored value with the localized display name, so a saved type is
        // found only if it equals the string for the current language. Assigning a match runs
        // OnCarTypeChanged, which marks the entry selected.
        CarType = CarTypes.FirstOrDefault(x => x.Name == _customer?.CarType);
        CarColor = CarColors.FirstOrDefault(x => x.Name == _customer?.CarColor);

        // The analytics call fires only when both saved values were found. For example, a customer
        // with a saved type but no saved color gets no call and leaves Done disabled.
        if (CarType is not null && CarColor is not null)
        {
            CarSource = CarType?.ImageName;
            CarBackground = CarColor?.Color;
            DoneEnabled = true;

            this.SendFlyBuyAutoParkedAnalytics(_order?.Id.ToString());
        }
    }

    /// <summary>
    /// This is the reply to UpdateCustomer from Done. Only the exact string "success" with a known
    /// customer leads to a claim, and the claim reuses the redemption code that Done sent.
    /// </summary>
    private void OnUpdateCustomerDetails(object sender, string message)
    {
        try
        {
            if (message == "success" && _customer is not null)
            {
                _flybuyService.ClaimOrder(_customer, ApplicationSettings.RedemptionCode);
            }
            else
            {
                _deviceService.RunOnMainThread(
                    () => ShowToast(
                        ToastTypes.Failure,
                        _localizationService.GetString("FlybuyError2", "flybuy/Strings"),
                        5));
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }

    /// <summary>
    /// The claimed order passed in as e is not read. Navigation carries the _order captured at
    /// initialization and requires its RedeemCode to be non-empty.
    /// </summary>
    private async void OnOrderClaimed(object? sender, Order e)
    {
        if (_order is not null && !string.IsNullOrEmpty(_order.RedeemCode))
        {
            await _deviceService.RunOnMainThread(
                async () =>
                {
                    // With the flag false, the flow goes to Pickup in the CarSaved state. With it
                    // true, the flag is cleared before going to Parked in the CarParked state, so
                    // the next claim goes to Pickup again.
                    if (!ApplicationSettings.EditCarInfoChanges)
                    {
                        await NavigateTo(
                            NavigationKeys.Flybuy.Pickup,
                            new FlybuyNavigationProvider(FlowStates.CarSaved, _order));
                    }
                    else
                    {
                        ApplicationSettings.EditCarInfoChanges = false;
                        await NavigateTo(
                            NavigationKeys.Flybuy.Parked,
                            new FlybuyNavigationProvider(FlowStates.CarParked, _order));
                    }
                });
        }
        else
        {
            await _deviceService.RunOnMainThread(
                () => ShowToast(
                    ToastTypes.Failure,
                    _localizationService.GetString("FlybuyError1", "flybuy/Strings"),
                    5));
        }
    }

    /// <summary>
    /// The previous entry is deselected unless it is the one tapped again; the new entry's
    /// IsSelected is set in OnCarTypeChanged. A null type clears the old highlight, and because the
    /// change handler returns early on null, the preview and DoneEnabled keep their old values.
    /// </summary>
    [RelayCommand]
    public void TypeSelected(CarType? type)
    {
        var selected = CarTypes?.FirstOrDefault(p => p.IsSelected);
        if (selected is not null && selected != type)
        {
            selected.IsSelected = false;
        }

        CarType = type;
    }

    [RelayCommand]
    public void ColorSelected(CarColor? color)
    {
        // Same deselection rule as TypeSelected. The color analytics event is sent on every tap,
        // including a repeat of the current color.
        var selected = CarColors?.FirstOrDefault(p => p.IsSelected);
        if (selected is not null && selected != color)
        {
            selected.IsSelected = false;
        }

        CarColor = color;
        this.SendFlyBuyCarInfoColorAnalytics(_order?.Id.ToString());
    }

    [RelayCommand]
    public async Task Close()
    {
        // Leaves without writing the selection to the customer.
        await PopToRootAsync();
    }

    /// <summary>
    /// The update is not awaited for a result; its outcome arrives later through
    /// OnUpdateCustomerDetails. The names written are the localized display names that SetCar
    /// compares against when the screen is next initialized.
    /// </summary>
    [RelayCommand]
    public async Task Done()
    {
        try
        {
            if (_customer is not null)
            {
                _customer.CarType = CarType?.Name;
                _customer.CarColor = CarColor?.Name;
                _flybuyService.UpdateCustomer(_customer, ApplicationSettings.RedemptionCode);
                this.SendFlyBuyCarInfoDoneAnalytics(_order?.Id.ToString());
            }
            else
            {
                await _deviceService.RunOnMainThread(
                    () => ShowToast(
                        ToastTypes.Failure,
                        _localizationService.GetString("FlybuyError2", "flybuy/Strings"),
                        5));
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }

    #endregion

    #region Observable Properties

    [ObservableProperty]
    private ObservableCollection<CarType>? _carTypes = new();

    [ObservableProperty]
    private ObservableCollection<CarColor>? _carColors = new();

    [ObservableProperty]
    private bool? _carTypeSelected;

    [ObservableProperty]
    private CarType? _carType;

    [ObservableProperty]
    private CarColor? _carColor;

    [ObservableProperty]
    private string? _carSource;

    [ObservableProperty]
    private string? _carBackground;

    /// <summary>
    /// Starts false and becomes true only once both a type and a color are set.
    /// </summary>
    [ObservableProperty]
    private bool? _doneEnabled = false;

    /// <summary>
    /// A null value returns early, leaving the old preview and DoneEnabled. Otherwise the check
    /// reads both properties, so picking a type before any color leaves Done disabled.
    /// </summary>
    partial void OnCarTypeChanged(CarType? value)
    {
        if (value is null)
        {
            return;
        }

        value.IsSelected = true;
        CarSource = value.ImageName;
        DoneEnabled = CarType is not null && CarColor is not null;
    }

    /// <summary>
    /// Mirrors OnCarTypeChanged: the chosen Color drives the preview background, and Done is
    /// enabled only once a type is also set.
    /// </summary>
    partial void OnCarColorChanged(CarColor? value)
    {
        if (value is null)
        {
            return;
        }

        value.IsSelected = true;
        CarBackground = value.Color;
        DoneEnabled = CarType is not null && CarColor is not null;
    }

    #endregion
}
