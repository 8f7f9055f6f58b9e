using DrariNo.Models.Customers;
using DrariNo.Models.Store;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Store.Support;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

namespace DrariNo.ViewModels.Store;

/// <summary>
/// View model for displaying store details including hours, location, and contact information.
/// </summary>
public partial class StoreDetailsViewModel : ViewModelBase {
    private readonly ILocalizationService _localizationService;
    private readonly ICustomerService _customerService;
    private readonly ISettingsService _settingsService;
    private readonly IDeviceService _deviceService;
    private readonly IConfigurationService _configurationService;

    /// <summary>
    /// The date when the store opens. If the store is currently displayed as closed this date will be in the future.
    /// </summary>
    public DateTime _displayStoreOpenDate;
    /// <summary>
    /// Abbreviation of the current store.
    /// </summary>
    public string _storeAbbreviation;
    /// <summary>
    /// Store number of the current store.
    /// </summary>
    public string _myStoreNumber;
    /// <summary>
    /// Latitude of the current store.
    /// </summary>
    public double _latitude;
    /// <summary>
    /// Longitude of the current store.
    /// </summary>
    public double _longitude;
    /// <summary>
    /// Was the selected store a child store when queried.
    /// </summary>
    public int? _childStore;
    /// <summary>
    /// Indicates whether the view model is loading data.
    /// </summary>
    [ObservableProperty]
    private bool _isLoading = false;
    /// <summary>
    /// Contains details for the selected store.
    /// </summary>
    [ObservableProperty]
    private StoreLocatorDisplay _storeLocatorDisplay;
    /// <summary>
    /// Flag denoting whether the selected store is a new store that is opening soon.
    /// </summary>
    [ObservableProperty]
    private bool _isNewStoreOpensSoon;
    /// <summary>
    /// Flag denoting whether the store has a phone number displayed.
    /// </summary>
    [ObservableProperty]
    private bool _hasStorePhoneNumber;
    /// <summary>
    /// The date the store will open.
    /// </summary>
    [ObservableProperty]
    private string _newStoreOpenDate;
    /// <summary>
    /// Flag indicating whether the store has grocery store hours.
    /// </summary>
    [ObservableProperty]
    private bool _hasGroceryStoreHours;
    /// <summary>
    /// The work days for a grocery store.
    /// </summary>
    [ObservableProperty]
    private string _mondayToFridayGroceryStore;
    /// <summary>
    /// The grocery store hours of operation.
    /// </summary>
    [ObservableProperty]
    private string _mondayToFridayGroceryStoreWorkHours;
    /// <summary>
    /// The weekend days for a grocery store.
    /// </summary>
    [ObservableProperty]
    private string _fridayToSaturdayGroceryStore;
    /// <summary>
    /// The grocery store Saturday hours of operation.
    /// </summary>
    [ObservableProperty]
    private string _fridayToSaturdayGroceryStoreWorkHours;
    /// <summary>
    /// The grocery store Sunday hours of operation.
    /// </summary>
    [ObservableProperty]
    private string _sundayGroceryStoreWorkHours;
    /// <summary>
    /// Flag indicating whether the store has liquor store hours.
    /// </summary>
    [ObservableProperty]
    private bool _hasLiquorStoreHours;
    /// <summary>
    /// The work days for a liquor store.
    /// </summary>
    [ObservableProperty]
    private string _mondayToFridayLiquorStore;
    /// <summary>
    /// The liquor store hours of operation.
    /// </summary>
    [ObservableProperty]
    private string _mondayToFridayLiquorStoreWorkHours;
    /// <summary>
    /// The weekend days for a liquor store.
    /// </summary>
    [ObservableProperty]
    private string _fridayToSaturdayLiquorStore;
    /// <summary>
    /// The liquor store Saturday hours of operation.
    /// </summary>
    [ObservableProperty]
    private string _fridayToSaturdayLiquorStoreWorkHours;
    /// <summary>
    /// The liquor store Sunday hours of operation.
    /// </summary>
    [ObservableProperty]
    private string _sundayLiquorStoreWorkHours;
    /// <summary>
    /// The liquor store phone number.
    /// </summary>
    [ObservableProperty]
    private string _liquorPhoneNumber;
    /// <summary>
    /// The street address of the store.
    /// </summary>
    [ObservableProperty]
    private string _streetAddress1;
    /// <summary>
    /// Location description of the store.
    /// </summary>
    [ObservableProperty]
    private string _locationTypeDescription;
    /// <summary>
    /// The grocery store phone number.
    /// </summary>
    [ObservableProperty]
    private string _groceryPhoneNumber;

    /// <summary>
    /// Gets or sets the header label for the store details view.
    /// </summary>
    [ObservableProperty]
    private string _headerLabel;
    /// <summary>
    /// Gets or sets the general hours of operation for the store.
    /// </summary>
    [ObservableProperty]
    private string _storeHours;
    /// <summary>
    /// Gets or sets the hours of operation for today.
    /// </summary>
    [ObservableProperty]
    private string _storeOpensToday;

    /// <summary>
    /// Initializes a new instance of StoreDetailsViewModel.
    /// </summary>
    public StoreDetailsViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        ICustomerService customerService,
        ISettingsService settingsService,
        IDeviceService deviceService)
        : base(navigationService, configurationService, dynatraceService) {
        _localizationService = localizationService;
        _customerService = customerService;
        _settingsService = settingsService;
        _deviceService = deviceService;
        _configurationService = configurationService;
        _storeAbbreviation = configurationService.General.StoreAbbreviation;
        HeaderLabel = _localizationService.GetString("My", "") + _localizationService.GetString("Brand", "");
    }
    /// <summary>
    /// Initializes the view model with the provided parameter.
    /// </summary>
    /// <param name="parameter">The parameter to initialize with (expected to be a string that contains the storenumber).</param>
    protected override void InitializeInternal(object parameter) {
        base.InitializeInternal(parameter);

        // Any other parameter type is ignored and nothing is loaded.
        if (parameter is string storeNumber) {
            LoadData(storeNumber);
        }
    }
    /// <summary>
    /// Loads store data.
    /// </summary>
    /// <param name="storeNumber">store number</param>
    private async void LoadData(string storeNumber) {
        await ConfigureDisplayMapPinData(storeNumber);
    }

    /// <summary>
    /// Calls the grocery store.
    /// </summary>
    [RelayCommand]
    private void CallGroceryStore() {
        FirebaseExtensions.SendSeeStoreDetailsStorePhNumberAnalytics(this);
        // Analytics are sent even when no number exists and the dialer is not opened.
        if (!string.IsNullOrEmpty(StoreLocatorDisplay?.Phone)) {
            _deviceService.OpenDialer(StoreLocatorDisplay.Phone);
        }
    }
    /// <summary>
    /// Calls the liquor store.
    /// </summary>
    [RelayCommand]
    private void CallLiquorStore() {
        FirebaseExtensions.SendSeeStoreDetailsLiquorPhNumberAnalytics(this);
        if (!string.IsNullOrEmpty(StoreLocatorDisplay?.ChildPhone)) {
            _deviceService.OpenDialer(StoreLocatorDisplay.ChildPhone);
        }
    }
    /// <summary>
    /// Opens the store on the map.
    /// </summary>
    [RelayCommand]
    private void OpenMap() {
        FirebaseExtensions.SendSeeStoreDetailsDirectionsAnalytics(this);
        // With no stored coordinates this navigates to 0, 0 with whatever label is available.
        _deviceService.OpenNavigation(_latitude, _longitude, StoreLocatorDisplay?.Address?.AddressLine1);
    }

    /// <summary>
    /// Configures the store location and displays it on the map.
    /// </summary>
    /// <param name="storeNumber">The store number.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    private async Task ConfigureDisplayMapPinData(string storeNumber) {
        IsLoading = true;

        StoreRequest storeRequest = new() {
            Appcode = _deviceService.ApplicationId,
            TransactionID = string.Empty,
            AppVer = _configurationService.General.AppVer,
            StoreID = storeNumber,
            IsChildStore = false
        };

        StoreLocatorDisplay store = await _customerService.GetStoreAsync(storeRequest);
        // A null result leaves any previously loaded store in place, so the fields below may be
        // filled from the earlier store.
        if (store != null) StoreLocatorDisplay = store;

        // The coordinates and opening date are only updated when both latitude and longitude are
        // present; otherwise OpenMap keeps the previous or default zero coordinates.
        if (StoreLocatorDisplay is not null && StoreLocatorDisplay.Location is not null && StoreLocatorDisplay.Location.Latitude.HasValue && StoreLocatorDisplay.Location.Latitude.HasValue && StoreLocatorDisplay.Location.Longitude.HasValue) {
            _displayStoreOpenDate = StoreLocatorDisplay.StoreOpenDate;

            _latitude = StoreLocatorDisplay.Location.Latitude.Value;
            _longitude = StoreLocatorDisplay.Location.Longitude.Value;
        }

        _childStore = StoreLocatorDisplay?.ChildStore;
        _myStoreNumber = StoreLocatorDisplay?.StoreName;
        LocationTypeDescription = StoreLocatorDisplay?.Location?.StoreTypeDescription;

        // A first address line reading "LIQUOR" is a label rather than a street, so the street is
        // taken from line 2 instead.
        if (!string.IsNullOrEmpty(StoreLocatorDisplay?.Address?.AddressLine1) && !string.Equals(StoreLocatorDisplay?.Address.AddressLine1, "LIQUOR", StringComparison.OrdinalIgnoreCase)) {
            StreetAddress1 = StoreLocatorDisplay?.Address.AddressLine1;
        } else {
            // trim the city from the address line 2 and use 
            // this as the street address
            string? addressLine2 = StoreLocatorDisplay?.Address?.AddressLine2;
            // Drops everything up to and including the first space of address line 2; with
            // "TORONTO 123 MAIN ST" this yields "123 MAIN ST", and with no space IndexOf returns
            // -1 so the whole line is kept.
            StreetAddress1 = addressLine2?.Substring(StoreLocatorDisplay.Address.AddressLine2.IndexOf(' ') + 1, addressLine2.Length - (StoreLocatorDisplay.Address.AddressLine2.IndexOf(' ') + 1));
        }

        if (!string.IsNullOrEmpty(StoreLocatorDisplay?.WorkingHours)) {
            // split the working hours on every comma the is found in the string seperating every 
            // day of the week the store is open by a new line
            StoreHours = StoreLocatorDisplay.WorkingHours.Replace(",", Environment.NewLine);
        }

        // determine whether to be shown as a new store opening to start time out
        if (StoreLocatorDisplay != null) {
            // Opening date minus now in fractional days; a store opening 10.5 days from now gives
            // 10.5 and is shown as opening soon, while a date already passed gives a negative
            // value and is treated as open.
            double dayDifference = (StoreLocatorDisplay.StoreOpenDate - DateTime.Now).TotalDays;
            // Both bounds are strict, so exactly 14 days ahead or the exact opening moment fall
            // into the else branch and the phone number is shown.
            if (dayDifference < 14 && dayDifference > 0) {
                IsNewStoreOpensSoon = true;
                HasStorePhoneNumber = false;
                NewStoreOpenDate = StoreLocatorDisplay.StoreOpenDate.ToString("MM/dd/yyyy");
            } else {
                IsNewStoreOpensSoon = false;
                HasStorePhoneNumber = true;
            }
        }

        // Runs after StoreLocatorDisplay is set because the hours and child store lookup read from
        // it.
        await SetDataAsync();

        // Sent after all fields are filled so listeners redraw pins from the final store data.
        StrongReferenceMessenger.Default.Send(new UpdateMapPinsMessage(true));
    }
    /// <summary>
    /// Sets the data for the store, including hours of operation.
    /// </summary>
    /// <returns>A task representing the asynchronous operation.</returns>
    private async Task SetDataAsync() {
        // Every failure is caught and logged here so the async void caller never raises an
        // unhandled exception, and the finally clause always clears IsLoading.
        try {
            IsLoading = true;

            // this data is populated when it returns from the server
            string storeHours = string.Empty;
            string day;

            // get the childStore found
            if (!string.IsNullOrEmpty(StoreLocatorDisplay?.ChildStore.ToString())) {
                StoreRequest storeRequest = new() {
                    Appcode = _deviceService.ApplicationId,
                    TransactionID = string.Empty,
                    AppVer = _configurationService.General.AppVer,
                    StoreID = StoreLocatorDisplay.ChildStore.ToString(),
                    IsChildStore = true
                };

                StoreLocatorDisplay? liquorStore = await _customerService.GetStoreAsync(storeRequest);

                // Liquor hours are kept only when the child lookup returns working hours;
                // otherwise storeHours stays empty and the whole liquor section below is skipped.
                if (liquorStore != null && liquorStore.WorkingHours != null) {
                    HasLiquorStoreHours = true;
                    storeHours = liquorStore.WorkingHours;
                }
            }

            // grocery store hours
            if (StoreLocatorDisplay?.WorkingHours != null) {
                MondayToFridayGroceryStore = _localizationService.GetString("MondayToFriday", "");
                FridayToSaturdayGroceryStore = _localizationService.GetString("DaysSaturday", "");

                HasGroceryStoreHours = true;
                string[] hours = StoreLocatorDisplay.WorkingHours.Split(',');

                if (hours.Length >= 1 && hours[0] != null) {
                    // To accommodate Ontario hard coded store hours                    
                    var hasAlternateMon = hours[0].Contains("MON - THU:");
                    // Strips the day prefix so only the time range is shown; "MON - THU:" marks
                    // the alternate layout, and its label is switched to match.
                    MondayToFridayGroceryStoreWorkHours = hasAlternateMon ? hours[0].Replace("MON - THU:", string.Empty) : hours[0].Replace("MON - FRI:", string.Empty);
                    if (hasAlternateMon) MondayToFridayGroceryStore = _localizationService.GetString("MondayToThursday", "");
                }
                if (hours.Length >= 2 && hours[1] != null) {
                    FridayToSaturdayGroceryStoreWorkHours = hours[1].Replace("SAT:", string.Empty);
                    // Alternate grocery hours relabel the second entry as Friday to Saturday but
                    // still read it from index 1, unlike the liquor parsing below.
                    if (hours[0].Contains("MON - THU:")) FridayToSaturdayGroceryStore = _localizationService.GetString("FridayToSaturday", "");
                }
                if (hours.Length >= 3 && hours[2] != null) {
                    SundayGroceryStoreWorkHours = hours[2].Replace("SUN:", string.Empty);
                }
            }

            // liquor store hours
            day = DateTime.Now.DayOfWeek.ToString();

            if (!string.IsNullOrEmpty(storeHours)) {
                MondayToFridayLiquorStore = _localizationService.GetString("MondayToFriday", "");
                FridayToSaturdayLiquorStore = _localizationService.GetString("DaysSaturday", "");

                string[] liquorHours = storeHours.Split(',');

                // Today's hours are appended to this label only on Saturday or Sunday; on weekdays
                // it holds just the label text.
                StoreOpensToday = _localizationService.GetString("HoursToday", "");

                if (liquorHours.Length >= 1 && liquorHours[0] != null) {
                    // in some cases the hours of operation will be different from the grocery store due to
                    // new rules being imposed by the local government, in these cases the name variation will be "MON - THU"
                    var hasAlternateMon = liquorHours[0].Contains("MON - THU:");
                    MondayToFridayLiquorStoreWorkHours = hasAlternateMon ? liquorHours[0].Replace("MON - THU:", string.Empty) : liquorHours[0].Replace("MON - FRI:", string.Empty);
                    if (hasAlternateMon) MondayToFridayLiquorStore = _localizationService.GetString("MondayToThursday", "");
                }

                if (liquorHours.Length >= 2 && liquorHours[1] != null) {
                    // in some cases the hours of operation will be different from the grocery store due to
                    // new rules being imposed by the local government, in these cases the name variation will be "FRI"
                    if (liquorHours[0].Contains("MON - THU:")) {
                        FridayToSaturdayLiquorStore = _localizationService.GetString("FridayToSaturday", "");
                        // In the MON - THU layout index 1 holds the Friday entry, so Saturday
                        // hours are read from index 2, only when three entries are present.
                        if (liquorHours.Length >= 3 && liquorHours[2] != null) {
                            FridayToSaturdayLiquorStoreWorkHours = liquorHours[2].Replace("SAT:", string.Empty);
                            if (day == "Saturday") StoreOpensToday += FridayToSaturdayLiquorStoreWorkHours;
                        }
                    } else {
                        FridayToSaturdayLiquorStoreWorkHours = liquorHours[1].Replace("SAT:", string.Empty);
                        if (day == "Saturday") StoreOpensToday += FridayToSaturdayLiquorStoreWorkHours;
                    }
                }

                if (liquorHours.Length >= 3 && liquorHours[2] != null) {
                    // in some cases the hours of operation will be different from the grocery store due to
                    // new rules being imposed by the local government, in these cases the name variation will be "SUN"
                    if (liquorHours[0].Contains("MON - THU:")) {
                        // In the MON - THU layout Sunday sits at index 3, one past the standard
                        // layout, so it is read only when four entries are present.
                        if (liquorHours.Length >= 4 && liquorHours[3] != null) {
                            SundayLiquorStoreWorkHours = liquorHours[3].Replace("SUN:", string.Empty);
                            if (day == "Sunday") StoreOpensToday += SundayLiquorStoreWorkHours;
                        }
                    } else {
                        SundayLiquorStoreWorkHours = liquorHours[2].Replace("SUN:", string.Empty);
                        if (day == "Sunday") StoreOpensToday += SundayLiquorStoreWorkHours;
                    }
                }
            }

            // load phone number info
            GroceryPhoneNumber = string.IsNullOrEmpty(StoreLocatorDisplay?.Phone) ? string.Empty : StoreLocatorDisplay?.Phone;
            LiquorPhoneNumber = string.IsNullOrEmpty(StoreLocatorDisplay?.ChildPhone) ? string.Empty : StoreLocatorDisplay?.ChildPhone;
        } catch (Exception ex) {
            ex.TrackError();
            Console.WriteLine(ex.Message);
        } finally {
            IsLoading = false;
        }
    }
}
