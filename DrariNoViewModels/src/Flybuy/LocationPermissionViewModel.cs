/*
 * Drives the location-permission step of a pickup order: it takes the order from the navigation
 * parameter, lets the user open device settings, and starts the claim on the on-my-way tap. This
 * page moves on to the pickup screen only from its OnOrderClaimed handler, which is attached only
 * while the page is showing.
 */
using CommunityToolkit.Mvvm.Input;
using DrariNo.ViewModels.Flybuy.Models;
using DrariNo.Models.Flybuy;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Flybuy;

public partial class LocationPermissionViewModel : FlybuyOrderViewModel
{
    public LocationPermissionViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IFlybuyService flybuyService,
        IDeviceService deviceService) : base(navigationService, configurationService, dynatraceService, localizationService, flybuyService, deviceService)
    {
    }

    protected override void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);

        if (parameter is FlybuyNavigationProvider provider)
        {
            _order = provider.Order;
        }
    }

    protected override void OnAppearingInternal()
    {
        base.OnAppearingInternal();
        // Paired with the removal on disappearing, so a claim result arriving while the page is
        // hidden does nothing here.
        _flybuyService.OnOrderClaimed += OnOrderClaimed;
    }

    protected override void OnDisappearingInternal()
    {
        base.OnDisappearingInternal();
        _flybuyService.OnOrderClaimed -= OnOrderClaimed;
    }

    private async void OnOrderClaimed(object sender, DrariNo.Models.Flybuy.Order e)
    {
        try
        {
            // The catch covers failures in the navigation or the toast, since an async void
            // handler has no caller to observe them.
            await _deviceService.RunOnMainThread(async () =>
            {
                // Both a loaded order and a stored redemption code are needed to continue; if
                // either is missing, the error toast is shown instead.
                if (_order != null && !string.IsNullOrEmpty(ApplicationSettings.RedemptionCode))
                    await NavigateTo(NavigationKeys.Flybuy.Pickup,
                        new FlybuyNavigationProvider(FlowStates.EnRoute, _order));
                else
                    ShowToast(ToastTypes.Failure, _localizationService.GetString("FlybuyError2"), toastDuration: 5);
            });
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }

    [RelayCommand]
    public void OpenSettings() => _deviceService.OpenSettings();

    [RelayCommand]
    public async Task OnMyWay()
    {
        // With no customer loaded, the tap does nothing.
        if (_customer != null)
        {
            // An empty colour or type, e.g. a colour set but an empty type, sends the user to
            // describe the car instead of claiming the order.
            if (string.IsNullOrEmpty(_customer?.CarColor) || string.IsNullOrEmpty(_customer?.CarType))
            {
                await _deviceService.RunOnMainThread(async () =>
                {
                    await NavigateTo(NavigationKeys.Flybuy.CarDescription,
                        new FlybuyNavigationProvider(FlowStates.EnRoute, _order));
                });
            }
            else
                _flybuyService.ClaimOrder(_customer, ApplicationSettings.RedemptionCode);
        }
    }
}
