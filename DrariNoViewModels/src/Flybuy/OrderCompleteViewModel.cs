/*
 * Backs the final order-complete screen: it loads the customer to fill in car details, and both
 * the close and picked-up actions clear the order, log the same picked-up analytics event and
 * return to the root page.
 */
using CommunityToolkit.Mvvm.Input;
using DrariNo.ViewModels.Flybuy.Models;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Flybuy;

public partial class OrderCompleteViewModel : FlybuyOrderViewModel
{
    public OrderCompleteViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IFlybuyService flybuyService,
        IDeviceService deviceService) :
        base(navigationService, configurationService, dynatraceService, localizationService, flybuyService,
            deviceService, true)
    {
        // This call is not awaited, so the constructor returns before the customer is loaded, and
        // the car details appear once the call completes.
        GetCustomerDetails();
    }

    private async Task GetCustomerDetails()
    {
        _customer = await TryGetCustomerAsync();
        GetCarColor();
        GetCarType();
    }

    [RelayCommand]
    public async Task CloseAsync()
    {
        ClearOrderDetails();
        // The order id is passed as null when there is no order.
        FirebaseExtensions.SendFlyBuyOrderCompletePickedUpAnalytics(this, _order?.Id.ToString());
        await PopToRootAsync();
    }

    [RelayCommand]
    public async Task PickedUpAsync()
    {
        ClearOrderDetails();
        FirebaseExtensions.SendFlyBuyOrderCompletePickedUpAnalytics(this, _order?.Id.ToString());
        await PopToRootAsync();
    }
    
    [RelayCommand]
    public async Task GoToHelpCenterAsync()
    {
        await NavigateTo(NavigationKeys.Help.Landing);
    }
}
