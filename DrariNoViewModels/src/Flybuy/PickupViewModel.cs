/*
 * Drives the pickup screen while the customer is heading to the store: it builds the store, time
 * and link texts from the order, opens navigation to the store, and reports the customer as
 * arrived on the parked tap. A customer-state update from the Flybuy service decides the next
 * step: "success" moves the order to waiting and navigates to the parked page, while anything else
 * shows an error toast. The update handler is attached on initialization, re-attached on each
 * appearing and removed on disappearing.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Customers;
using DrariNo.Models.Store;
using DrariNo.ViewModels.Flybuy.Models;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Flybuy;

public partial class PickupViewModel : FlybuyOrderViewModel
{
    /// <summary>
    /// These fields hold the constructor arguments, the same instances that are also handed to the
    /// base class.
    /// </summary>
    private readonly IDeviceService _deviceService;
    private readonly IConfigurationService _configurationService;
    private readonly ICustomerService _customerService;

    /// <summary>
    /// OnAppearingInternal reads this without a null check, so initialization must receive a
    /// FlybuyNavigationProvider before the page appears.
    /// </summary>
    private FlybuyNavigationProvider _provider;

    [ObservableProperty] private string _orderDetailsLink;
    [ObservableProperty] private string _storeAndTime;
    [ObservableProperty] private string _directionsLink;

    public PickupViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IFlybuyService flybuyService,
        IDeviceService deviceService,
        ICustomerService customerService) :
        base(navigationService, configurationService, dynatraceService, localizationService, flybuyService,
            deviceService)
    {
        _deviceService = deviceService;
        _customerService = customerService;
        _configurationService = configurationService;
    }

    protected override void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);

        if (parameter is FlybuyNavigationProvider provider)
        {
            _provider = provider;
            _order = provider.Order;
            // Subscribed on initialization, removed on disappearing and attached again on
            // appearing.
            _flybuyService.OnCustomerStateUpdate += OnCustomerStateChanged;
            GetStoreInfo();
        }
    }

    protected override void OnAppearingInternal()
    {
        base.OnAppearingInternal();
        // Removing first makes the add idempotent, because removing a handler that is not attached
        // does nothing, so the handler ends up attached exactly once whether or not the
        // initialization subscription is still in place.
        _flybuyService.OnCustomerStateUpdate -= OnCustomerStateChanged;
        _flybuyService.OnCustomerStateUpdate += OnCustomerStateChanged;

        // The toast shows only for the CarSaved flow state; EnRoute or any other state shows
        // nothing.
        if (_provider.FlowState == FlowStates.CarSaved)
            _deviceService.RunOnMainThread(() =>
                ShowToast(ToastTypes.Success, _localizationService.GetString("CarSaved"), toastDuration: 5));
    }

    private void GetStoreInfo()
    {
        // With no order, the format arguments are null, which string.Format renders as empty text.
        StoreAndTime =
            string.Format(_localizationService.GetString("PickupInfoFormat"), _order?.Site,
                AmOrPmConverter(_order?.PickupStart));
        DirectionsLink = string.Format(_localizationService.GetString("BrandDirectionsFormat"),
            _localizationService.GetString("Brand"), _order?.Site?.Name);
        OrderDetailsLink = string.Format(_localizationService.GetString("PickupOrderDetails"), _order?.Number);
    }

    protected override void OnDisappearingInternal()
    {
        base.OnDisappearingInternal();
        _flybuyService.OnCustomerStateUpdate -= OnCustomerStateChanged;
    }
    
    private async void OnCustomerStateChanged(object sender, string message)
    {
        // The match is exact and case-sensitive, so e.g. "Success" takes the error branch.
        if (message == "success")
        {
            // The local order is set to waiting before the service is told, so the Parked page
            // receives it already in that state.
            _order.CustomerState = "waiting";
            _flybuyService.UpdateCustomerState(_order, "waiting");
            SetCustomerClaimedState();
            await _deviceService.RunOnMainThread(async () =>
                await NavigateTo(NavigationKeys.Flybuy.Parked,
                    new FlybuyNavigationProvider(FlowStates.CarParked, _order)));
        }
        else
        {
            await _deviceService.RunOnMainThread(() =>
                ShowToast(ToastTypes.Failure, _localizationService.GetString("FlybuyError1"), toastDuration: 5));
        }
    }

    [RelayCommand]
    public async Task GetDirectionsAsync()
    {
        var storeRequest = new StoreRequest()
        {
            Appcode = _deviceService.ApplicationId,
            TransactionID = string.Empty,
            AppVer = _configurationService.General.AppVer,
            StoreID = _order?.Site?.Number,
            IsChildStore = false
        };
        
        var store = await _customerService.GetStoreAsync(storeRequest);
        // Both coordinates must have values; a store with a latitude but no longitude opens
        // nothing and logs no analytics.
        if (store?.Location?.Latitude.HasValue == true && store?.Location.Longitude.HasValue == true)
        {
            _deviceService.OpenNavigation(store.Location.Latitude.Value,
                store.Location.Longitude.Value, store.Address?.AddressLine1);
            FirebaseExtensions.SendFlyBuyNavigationAnalytics(this, _order?.Id.ToString(), store.StoreName);
        }
    }

    [RelayCommand]
    public async Task CloseAsync()
    {
        await PopToRootAsync();
    }

    [RelayCommand]
    public async Task GoToOrderDetailsAsync()
    {
        FirebaseExtensions.SendFlyBuyOrderDetailsAnalytics(this, _order?.Id.ToString());
    }

    [RelayCommand]
    public async Task ParkedAsync()
    {
        // Without an order there is nothing to mark as arrived, so the tap is ignored.
        if (_order == null)
            return;
        _flybuyService.UpdateCustomerState(_order, "arrived");
        FirebaseExtensions.SendFlyBuyParkedAnalytics(this, _order.Id.ToString());
    }
}
