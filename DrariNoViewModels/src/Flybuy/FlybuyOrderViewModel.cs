/*
 * Drives a curbside-pickup order banner: on construction it subscribes to the order service's
 * events, makes sure a customer exists, and reads the last known order or asks the service to
 * fetch one by the stored redemption code. Orders, whether read directly or delivered by the fetch
 * event, pass through CreateViewFromOrder, which sets the title, subtitle and action text from the
 * order and customer states and decides visibility. The action command then routes to the car
 * description, pickup, location or parked page, depending on that action text, location permission
 * and the customer's car details. A completed order navigates to the completion page, while a
 * failed fetch or closing the alert clears the order, logs out of the service, wipes the
 * redemption code and unsubscribes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Newtonsoft.Json.Linq;
using DrariNo.Models.Flybuy;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Flybuy.Models;
using DrariNo.ViewModels.More;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace DrariNo.ViewModels.Flybuy
{
    /// <summary>
    /// The Flybuy Order View Model.
    /// </summary>
    public partial class FlybuyOrderViewModel : ViewModelBase
    {
        #region variables

        protected readonly ILocalizationService _localizationService;

        protected readonly IConfigurationService _configurationService;

        protected readonly IFlybuyService _flybuyService;

        protected readonly IDeviceService _deviceService;

        protected readonly INavigationService _navigationService;

        /// <summary>
        /// Last order passed to CreateViewFromOrder; read by the action command and
        /// OnAppearingInternal, and set to null by ClearOrderDetails.
        /// </summary>
        protected Order _order;

        protected Customer _customer;

        /// <summary>
        /// Set only through the constructor; when true, completion events and completed fetched
        /// orders are ignored, and GetOrders does not fetch an unclaimed order.
        /// </summary>
        protected bool _isOrderComplete;

        #endregion

        #region properties

        /// <summary>
        /// Implements binding support.
        /// </summary>
        public bool IsCustomerCarDetailsSet => !String.IsNullOrEmpty(_customer?.CarColor) && !String.IsNullOrEmpty(_customer?.CarType);

        #endregion

        #region ObservableProperties

        [ObservableProperty]
        private String _title;

        [ObservableProperty]
        private String _subTitle;

        [ObservableProperty]
        private String _action;

        [ObservableProperty]
        private String _storeAndTime;

        /// <summary>
        /// Nullable but only ever assigned true or false here; it starts hidden until an order
        /// state proves it should show.
        /// </summary>
        [ObservableProperty]
        private Boolean? _isOrderViewVisible = false;

        [ObservableProperty]
        private String _carBackground;

        [ObservableProperty]
        private String _carImage;

        [ObservableProperty]
        private String _banner;

        #endregion

        #region commands

        /// <summary>
        /// The Action Button Click Command
        /// </summary>
        [RelayCommand]
        public async Task ActionButtonClickedAsync(string action)
        {
            // The customer is looked up again on each click because ClearOrderDetails may have set
            // it to null, and TryGetCustomerAsync can create one.
            _customer = await TryGetCustomerAsync();

            if (_customer is not null && _order is not null)
            {
                try
                {
                    // The parameter is matched against localized text, so it must equal the Action
                    // value set by SetCustomerUnclaimedState or SetCustomerClaimedState; any other
                    // text does nothing.
                    if (action == _localizationService.GetString("OnMyWayButton"))
                    {
                        FirebaseExtensions.SendFlyBuyOnMyWayAnalytics(this, _order.Id.ToString());

                        // Check GPS permission
                        Boolean isGPSPermitted = await _deviceService.HasLocationPermission();

                        // If the user has allowed permission and the car details are empty
                        // show the car info page
                        if (isGPSPermitted)
                        {
                            // Both car color and type must be non-empty; for example, color "Blue"
                            // with an empty type still goes to the car description page.
                            if (!IsCustomerCarDetailsSet)
                            {
                                // Show car details
                                await NavigateTo(NavigationKeys.Flybuy.CarDescription, new FlybuyNavigationProvider(FlowStates.EnRoute, _order));
                            }
                            else
                            {
                                await NavigateTo(NavigationKeys.Flybuy.Pickup, new FlybuyNavigationProvider(FlowStates.EnRoute, _order));
                            }
                        }
                        else
                        {
                            // Show instructions fragment
                            await NavigateTo(NavigationKeys.Flybuy.Location, new FlybuyNavigationProvider(FlowStates.EnRoute, _order));
                        }
                    }
                    else if (action == _localizationService.GetString("CarInfo"))
                    {
                        FirebaseExtensions.SendFlyBuyCarInfoAnalytics(this, _order?.Id.ToString());

                        // Navigate to car parked
                        await NavigateTo(NavigationKeys.Flybuy.Parked, new FlybuyNavigationProvider(FlowStates.CarParked, _order));
                    }
                }
                catch (Exception e)
                {
                    // Failures from the permission check or navigation are tracked and swallowed,
                    // so the command completes without rethrowing.
                    e.TrackError();
                }
            }
        }

        /// <summary>
        /// Shop online.
        /// </summary>
        [RelayCommand]
        public async Task ShopOnline()
        {
            FirebaseExtensions.SendMoreShopOnlineAnalytics(this);

            // Opens the configured shop-online link in the in-app browser page.
            NativeBrowserParameters parameters = new(_configurationService.Services.Flybuy.ShopOnlineLink, "");
            await NavigateTo(NavigationKeys.More.NativeBrowser, parameters);
        }

        /// <summary>
        /// Close alert.
        /// </summary>
        [RelayCommand]
        public async Task CloseAlert()
        {
            // Order state is cleared, the service logged out and events unbound before the popup
            // is hidden.
            ClearOrderDetails();

            await HidePopup();
        }

        #endregion

        #region constructors

        /// <summary>
        /// Create a Flybuy Order View model
        /// </summary>
        /// <param name="navigationService">Navigation service</param>
        /// <param name="configurationService">Configuration service</param>
        public FlybuyOrderViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, ILocalizationService localizationService, IFlybuyService flybuyService, IDeviceService deviceService, bool isOrderComplete = false)
            : base(navigationService, configurationService, dynatraceService)
        {
            // Stored before Initialize runs, because GetOrders reads it to decide whether to
            // fetch.
            _isOrderComplete = isOrderComplete;
            _configurationService = configurationService;
            _localizationService = localizationService;
            _flybuyService = flybuyService;
            _deviceService = deviceService;
            _navigationService = navigationService;

            // Initialize is async void, so the constructor returns before the customer lookup and
            // GetOrders finish.
            Initialize();
        }

        #endregion

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        public async void Initialize()
        {
            // Handlers are attached first so a fetch started by GetOrders reports back through
            // OnOrderFetched or OnOrderFetchFailed.
            BindEvents();

            _flybuyService.RegisterMessages();

            // Only looked up when no customer is held; the lookup can wait 500 ms when one has to
            // be created.
            _customer ??= await TryGetCustomerAsync();

            Banner = _configurationService?.Services?.Flybuy?.Brand;

            GetOrders();
        }

        /// <summary>
        /// Update and rebind the service events
        /// </summary>
        protected override void UpdateInternal()
        {
            base.UpdateInternal();

            // Rebinding restores handlers removed by ClearOrderDetails or CompleteOrder;
            // BindEvents unbinds first, so handlers are not attached twice.
            BindEvents();
        }

        /// <summary>
        /// On appearing.
        /// </summary>
        protected override void OnAppearingInternal()
        {
            base.OnAppearingInternal();

            // Re-derives texts and visibility from the held order each time the page appears.
            if (_order != null)
                CreateViewFromOrder(_order);
        }

        #region private methods

        private void BindEvents()
        {
            // Removing before adding keeps each handler attached once, since removing a delegate
            // that is not attached has no effect.
            UnbindEvents();

            _flybuyService.OnOrderFetched += OnOrderFetched;
            _flybuyService.OnOrderCompleted += OnOrderCompleted;
            _flybuyService.OnOrderFetchedFailed += OnOrderFetchFailed;
            _flybuyService.OnReset += OnReset;
        }

        private void UnbindEvents()
        {
            _flybuyService.OnOrderFetched -= OnOrderFetched;
            _flybuyService.OnOrderCompleted -= OnOrderCompleted;
            _flybuyService.OnOrderFetchedFailed -= OnOrderFetchFailed;
            _flybuyService.OnReset -= OnReset;
        }

        public void GetOrders()
        {
            ObservableCollection<Order> orders = _flybuyService.GetOrders();

            if (orders?.Count > 0)
            {
                // The last order in the collection is the one shown.
                Order order = orders[^1];
                CreateViewFromOrder(order);
            }
            else
            {
                // A fetch needs a stored redemption code and an order not marked complete;
                // otherwise the banner is hidden.
                if (!String.IsNullOrEmpty(ApplicationSettings.RedemptionCode) && !_isOrderComplete)
                {
                    _flybuyService.FetchUnclaimedOrder(ApplicationSettings.RedemptionCode);
                }
                else
                {
                    IsOrderViewVisible = false;
                }
            }
        }

        protected void CreateViewFromOrder(Order order)
        {
            try
            {
                _order = order;

                // Only the "created", "delay" and "ready" order states can show the banner; a null
                // order or any other state gives false through the discard arm.
                Boolean isVisible = order?.OrderState switch
                {
                        "created" => SetOrderState(),        // Customer has completed their order
                        "delay" => SetOrderState(),          // Crew member has delayed the order to a later pickup time
                        "ready" => SetOrderState(),          // Order is uploaded to POS and is ready for pickup by a crew member
                        _ => false
                };

                IsOrderViewVisible = isVisible;
            }
            catch (Exception e)
            {
                e.TrackError();
            }
        }

        private Boolean SetOrderState()
        {
            // With no redemption code the banner stays hidden whatever the order and customer
            // states are.
            if (!String.IsNullOrEmpty(ApplicationSettings.RedemptionCode))
            {
                // Fills the localized format with the site name and a 12-hour pickup start, such
                // as "2:30 PM".
                StoreAndTime = string.Format(_localizationService.GetString("StoreAndTime"), _order?.Site?.Name, AmOrPmConverter(_order?.PickupStart));
                // "created" and "en_route" give the on-my-way texts, "arrived" and "waiting" give
                // the car-info texts, and anything else, including null, hides the banner.
                return _order?.CustomerState switch
                {
                        "created" => SetCustomerUnclaimedState(),            // PAID: customer has completed the order but has not added vehicle details or pickup location, unclaimed
                        "en_route" => SetCustomerUnclaimedState(),           // PAID: customer is on the way, not yet arrived
                        "arrived" => SetCustomerClaimedState(),              // PAID: customer has arrived, and order is claimed
                        "waiting" => SetCustomerClaimedState(),              // PAID: customer has arrived but lane is full and needs to wait before pickup
                        _ => false                                           // "completed" = order has exited parking lot
                };
            }

            return false;
        }

        /// <summary>
        /// Sets the texts for a customer who has arrived; returns true so callers can use it
        /// directly as a visibility result.
        /// </summary>
        protected Boolean SetCustomerClaimedState()
        {
            Title = _localizationService.GetString("PleaseWait");
            SubTitle = _localizationService.GetString("WeWillBeOut");
            Action = _localizationService.GetString("CarInfo");

            return true;
        }

        /// <summary>
        /// Sets the texts prompting the customer to say they are on the way; returns true for
        /// visibility like SetCustomerClaimedState.
        /// </summary>
        protected Boolean SetCustomerUnclaimedState()
        {
            Title = _localizationService.GetString("CurbsideOrderReady");
            SubTitle = _localizationService.GetString("OnMyWayPrompt");
            Action = _localizationService.GetString("OnMyWayButton");

            return true;
        }

        protected void GetCarColor()
        {
            // English and Spanish color names map to the same hex string; null or unknown names
            // fall back to the same value as "Other".
            CarBackground = _customer?.CarColor switch
            {
                "White" => "#ffffff",
                "Blanco" => "#ffffff",
                "Black" => "#000000",
                "Negro" => "#000000",
                "Gray" => "#868686",
                "Gris" => "#868686",
                "Silver" => "#ebe9e9",
                "Plata" => "#ebe9e9",
                "Blue" => "#0071dc",
                "Azul" => "#0071dc",
                "Red" => "#dd1b24",
                "Rojo" => "#dd1b24",
                "Green" => "#2bf101",
                "Verde" => "#2bf101",
                "Brown" => "#6c3b04",
                "Marrón" => "#6c3b04",
                "Other" => "#62416B",
                "Otro" => "#62416B",
                _ => "#62416B",
            };
        }

        protected void GetCarType()
        {
            // Maps English or Spanish car type names to image resource names; null or unknown
            // types use the "other" image.
            CarImage = _customer?.CarType switch
            {
                "Sedan" => "flybuy_sedan_back",
                "Carro" => "flybuy_sedan_back",
                "SUV" => "flybuy_suv_back",
                "Van" => "flybuy_van_back",
                "Truck" => "flybuy_truck_back",
                "Camión" => "flybuy_truck_back",
                "Hatchback" => "flybuy_hatchback_back",
                "Convertible" => "flybuy_convertible_back",
                "Other" => "flybuy_other_back",
                "Otro" => "flybuy_other_back",
                _ => "flybuy_other_back",
            };
        }

        /// <summary>
        /// Hour 14:30 gives "2:30 PM" and 0:05 gives "12:05 AM", since "h" is the 12-hour hour; a
        /// null time compares false and yields " AM".
        /// </summary>
        protected static String AmOrPmConverter(DateTime? dt)
        {
            int? hour = dt?.Hour;
            String result = $"AM";

            if (hour >= 12)
            {
                result = $"PM";
            }

            return $"{dt?.ToString("h:mm")} {result}";
        }

        /// <summary>
        /// Unsubscribes from completion before navigating so a repeated completion event does not
        /// navigate again; UpdateInternal re-attaches it.
        /// </summary>
        private async Task CompleteOrder(Order order)
        {
            // We should not respond twice to a completed order event
            _flybuyService.OnOrderCompleted -= OnOrderCompleted;

            FirebaseExtensions.SendFlyBuyOrderCompleteAnalytics(this, order.Id.ToString());

            // Navigation runs through the device service's main-thread runner, passing the
            // completed order as the page parameter.
            await _deviceService.RunOnMainThread(async () => await NavigateTo(NavigationKeys.Flybuy.OrderComplete, order));
        }

        /// <summary>
        /// Returns the service's current customer, or creates one; creation errors are tracked,
        /// then after a 500 ms wait the current customer is read again if creation gave none.
        /// Returns null if both attempts fail.
        /// </summary>
        protected async Task<Customer> TryGetCustomerAsync()
        {
            Customer customer = _flybuyService.CurrentCustomer();

            if (customer is null)
            {
                try
                {
                    customer = _flybuyService.CreateCustomer();
                }
                catch (Exception ex)
                {
                    ex.TrackError();
                }
                finally
                {
                    // Wait a tick
                    await Task.Delay(500);

                    // Attempt again to get a customer.
                    if (customer is null)
                    {
                        customer = _flybuyService.CurrentCustomer();
                    }
                }
            }

            return customer;
        }

        /// <summary>
        /// Resets local order state, service login and stored settings, so GetOrders afterwards
        /// finds no redemption code and hides the banner.
        /// </summary>
        protected void ClearOrderDetails()
        {
            _order = null;
            _customer = null;

            _flybuyService?.Logout();

            IsOrderViewVisible = false;
            ApplicationSettings.EditCarInfoChanges = false;
            ApplicationSettings.RedemptionCode = String.Empty;

            // Later service events are ignored until UpdateInternal binds again.
            UnbindEvents();
        }

        /// <summary>
        /// Re-applies texts for the last order without changing visibility when a code is present;
        /// an empty or null order list changes nothing.
        /// </summary>
        public void SetOrderView()
        {
            ObservableCollection<Order> orders = _flybuyService.GetOrders();

            if (orders?.Count > 0)
            {
                Order order = orders[^1];
                Boolean isOrderInProgress = !String.IsNullOrEmpty(ApplicationSettings.RedemptionCode);

                // Since && binds tighter than ||, "waiting" selects the car-info texts even
                // without a redemption code, while "arrived" also needs one.
                if ((order?.CustomerState == "waiting") || (order?.CustomerState == "arrived") && isOrderInProgress)
                {
                    SetCustomerClaimedState();
                }
                else if (isOrderInProgress)
                {
                    SetCustomerUnclaimedState();
                }
                else
                {
                    IsOrderViewVisible = false;
                    return;
                }
            }
        }

        #endregion

        #region events

        /// <summary>
        /// Order is completed event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="order">Completed order</param>
        private async void OnOrderCompleted(Object sender, Order order)
        {
            // Skipped when the view model was created with isOrderComplete set.
            if (!_isOrderComplete)
            {
                await CompleteOrder(order);
            }
        }

        /// <summary>
        /// Order is fetched event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="order">Fetched order</param>
        private async void OnOrderFetched(Object sender, Order order)
        {
            // A non-completed order is shown, a completed one navigates to completion unless
            // already marked complete, and null or an ignored completion hides the banner.
            if (order != null && order.OrderState != "completed")
            {
                FirebaseExtensions.SendFlyBuyStartAnalytics(this, order.Id.ToString());

                CreateViewFromOrder(order);
            }
            else if (order != null && order.OrderState == "completed" && !_isOrderComplete)
            {
                await CompleteOrder(order);
            }
            else
            {
                IsOrderViewVisible = false;
            }
        }

        /// <summary>
        /// Order fetch failed event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Message</param>
        private async void OnOrderFetchFailed(Object sender, String e)
        {
            // Clears all order state first, then shows the failure popup.
            ClearOrderDetails();

            await ShowPopup(NavigationKeys.Flybuy.Failed, true);
        }

        /// <summary>
        /// Order reset event handler.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnReset(Object sender, EventArgs e)
        {
            // Only hides the banner; _order is kept, so OnAppearingInternal can rebuild the view
            // from it.
            IsOrderViewVisible = false;
        }

        #endregion
    }
}
