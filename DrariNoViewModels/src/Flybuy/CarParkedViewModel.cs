/*
 * Shows a parked car's type and colour as one localized line for a Flybuy order passed in on
 * navigation. Its commands either return to the navigation root and then set the customer claimed
 * state, or open the car description screen in edit mode for the same order.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Flybuy;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Flybuy.Models;

namespace DrariNo.ViewModels.Flybuy
{
    public partial class CarParkedViewModel : FlybuyOrderViewModel
    {
        public CarParkedViewModel(INavigationService navigationService, IConfigurationService configurationService,
            IDynatraceService dynatraceService, ILocalizationService localizationService, IFlybuyService flybuyService,
            IDeviceService deviceService) : base(navigationService, configurationService, dynatraceService,
            localizationService, flybuyService, deviceService, false)
        {
        }

        protected override void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);

            // Any other parameter leaves the order and CarDetails unset.
            if (parameter is FlybuyNavigationProvider navigationProvider)
            {
                _order = navigationProvider.Order;
                GetCarType();
                GetCarColor();
                // If _customer is null, string.Format renders both values as empty text.
                CarDetails = string.Format(_localizationService.GetString("ParkingInfoFormat"), this._customer?.CarType,
                    this._customer?.CarColor);
            }
        }

        /// <summary>
        /// The toolkit generates the bindable CarDetails property from this field.
        /// </summary>
        [ObservableProperty]
        private string _carDetails;

        [RelayCommand]
        public async Task CloseAsync()
        {
            await this.PopToRootAsync();
            // Runs only after the pop to root completes.
            SetCustomerClaimedState();
        }

        [RelayCommand]
        public async Task EditCarDescriptionAsync()
        {
            this.SendFlyBuyEditCarAnalytics(this._order?.Id.ToString());
            ApplicationSettings.EditCarInfoChanges = true;
            // Passes the current order on, so the edit screen works on it.
            await this.NavigateTo(NavigationKeys.Flybuy.CarDescription,
                new FlybuyNavigationProvider(FlowStates.CarEdit, this._order));
        }
    }
}
