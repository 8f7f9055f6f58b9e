/*
 * Fills the editable profile fields from a customer record cached in
 * ApplicationSettings.CustomerInfo, and refreshes that cache from the customer service after the
 * identity service's edit flows. The constructor calls InitProfileInfo at once, so the fields show
 * whatever is cached when the view model is built. Both commands run an identity edit flow, may
 * re-fetch the customer through GetCustomerInfo (which overwrites the cache), then call
 * InitProfileInfo again. InitProfileInfo runs its helpers in a fixed order: basic fields, address,
 * birthdate, then the alcohol promo flags. The promo step reads the DobYear and Birthdate values
 * that the birthdate step has just written.
 */
using DrariNo.Models.Customers;

namespace DrariNo.ViewModels.More;

/// <summary>
/// View model used for the edit profile View.
/// </summary>
public partial class UpdateProfileInfoViewModel : ViewModelBase
{
    private readonly ILocalizationService _localizationService;
    private readonly IIdentityService _identityService;
    private readonly ISettingsService _settingsService;
    protected readonly IConnectivityService _connectivityService;
    private readonly ICustomerService _customerService;

    [ObservableProperty]
    private string _firstName = string.Empty;

    [ObservableProperty]
    private string _emailAddress = string.Empty;

    [ObservableProperty]
    private string _mobilePhone = string.Empty;

    [ObservableProperty]
    private string _lastName = string.Empty;

    [ObservableProperty]
    private string _dobDay = string.Empty;

    [ObservableProperty]
    private string _dobMonth = string.Empty;

    [ObservableProperty]
    private string _dobYear = string.Empty;

    [ObservableProperty]
    private DateTime _dobYearData;

    [ObservableProperty]
    private string _customerAddress = string.Empty;

    [ObservableProperty]
    private string _personalState = string.Empty;

    [ObservableProperty]
    private string _personalCity = string.Empty;

    [ObservableProperty]
    private string _personalZipCode = string.Empty;

    [ObservableProperty]
    private string _personalFloor = string.Empty;

    [ObservableProperty]
    private string _personalAddress = string.Empty;

    /// <summary>
    /// Set by UpdateAlcoholPromoFields whenever DobYear is "1901", the year that
    /// ExtractBirthdateInformation puts in place of any earlier birth year.
    /// </summary>
    [ObservableProperty]
    private bool _isDOBOptional;

    [ObservableProperty]
    private bool _showAlcoholEmptyDobDefaultText;

    [ObservableProperty]
    private bool _showAlcoholPromoView;

    [ObservableProperty]
    private bool _alcoholPromoOptInStatus;

    [ObservableProperty]
    private DateTime _birthdate;

    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateProfileInfoViewModel"/> class.
    /// </summary>
    /// <param name="navigationService">Navigation service.</param>
    /// <param name="configurationService">Configuration service.</param>
    /// <param name="dynatraceService">Dynatrace service.</param>
    /// <param name="identityService">Identity service.</param>
    /// <param name="localizationService">localization service.</param>
    /// <param name="settingsService">Settings service.</param>
    /// <param name="connectivityService">connectivity service.</param>
    /// <param name="customerService">customer service.</param>
    public UpdateProfileInfoViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IIdentityService identityService,
        ISettingsService settingsService,
        IConnectivityService connectivityService,
        ICustomerService customerService)
        : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        _identityService = identityService;
        _settingsService = settingsService;
        _connectivityService = connectivityService;
        _customerService = customerService;

        Title = _localizationService.GetString("EditPersonalInfo", string.Empty);

        // This fills the fields from the cache only, with no network call, so they stay empty
        // until something has stored ApplicationSettings.CustomerInfo.
        InitProfileInfo();
    }

    /// <summary>
    /// Gets the command to open the edit profile flow.
    /// </summary>
    [RelayCommand]
    internal async Task OpenEditProfile()
    {
        // A busy flag from the base class makes the command a no-op.
        if (IsBusy)
        {
            return;
        }

        // When offline the command does nothing and gives no feedback.
        if (_connectivityService.IsConnected)
        {
            FirstName = _settingsService.FirstName;
            await _identityService.EditProfileAsync().ConfigureAwait(false);
            // SavePersonalInfo may replace the cached customer, and InitProfileInfo then rereads
            // the fields from that cache; in the reverse order the screen would show the record
            // from before the edit.
            await SavePersonalInfo();
            InitProfileInfo();
        }
    }

    [RelayCommand]
    internal async Task ExecuteEditLoginInformation()
    {
        if (_connectivityService.IsConnected)
        {
            await _identityService.EditLoginProfileAsync().ConfigureAwait(false);
            // GetCustomerInfo also replaces ApplicationSettings.CustomerInfo, so the
            // InitProfileInfo call below reads the fresh record.
            var customer = await GetCustomerInfo();
            if (customer != null)
            {
                ApplicationSettings.UserMobilePhoneNumber = customer.MobilePhone;
                this.MobilePhone = FormatPhoneNumber(ApplicationSettings.UserMobilePhoneNumber ?? string.Empty);
                InitProfileInfo();
            }
        }
    }

    internal async Task<Customer?> GetCustomerInfo()
    {
        // The search is keyed only by the member id held in settings.
        var cusResponse = await _customerService.SearchCustomerAsync(new CustomerSearchRequest { MemberId = _settingsService.JALVIRIOMemberId });

        // This needs a non-null list, a success flag and at least one customer, and only the first
        // match is cached; on any failure it returns null and leaves the existing cache as it was.
        if (cusResponse?.Customers is not null && cusResponse?.IsSuccessful == true && cusResponse.Customers.Count > 0)
        {
            var firstCustomer = cusResponse.Customers.First();
            ApplicationSettings.CustomerInfo = new GetCustomerResponse
            {
                Customer = firstCustomer,
                IsSuccess = true,
                ErrorMessage = string.Empty
            };
            return firstCustomer;
        }

        return null;
    }
    
    internal async Task SavePersonalInfo()
    {
        // The refresh runs only when the enrollment info string is non-empty; otherwise no field
        // changes.
        if (!string.IsNullOrEmpty(ApplicationSettings.EnrollmentCustomerInfo))
        {
            var customer = await GetCustomerInfo();
            FirstName = _settingsService.FirstName;
            LastName = _settingsService.LastName;
            EmailAddress = _settingsService.Email;
            // A missing customer or a null opt-in both become false.
            AlcoholPromoOptInStatus = customer?.AlcoholPromoOptInStatus ?? false;

            ApplicationSettings.FirstName = _settingsService.FirstName;
            ApplicationSettings.AlcoholPromoOptInStatus = AlcoholPromoOptInStatus;
        }
    }
    
    public void InitProfileInfo()
    {
        // Returning early does not clear the fields, so their earlier values remain on screen.
        if (ApplicationSettings.CustomerInfo == null)
        {
            return;
        }

        var customerInfo = ApplicationSettings.CustomerInfo;
        if (customerInfo?.Customer is null)
        {
            return;
        }

        var customer = customerInfo.Customer;
        ExtractBasicCustomerInfo(customer);

        // A null address list leaves the address fields at their earlier values.
        if (customer.CustomerAddress is not null)
        {
            ExtractCustomerAddress(customer.CustomerAddress);
        }

        ExtractBirthdateInformation(customer.BirthDate);
        UpdateAlcoholPromoFields();
    }

    internal void ExtractBasicCustomerInfo(Customer customer)
    {
        // Null values keep the current field value, except the opt-in flag, which resets to false.
        FirstName = customer.FirstName ?? FirstName;
        LastName = customer.LastName ?? LastName;
        MobilePhone = customer.MobilePhone != null ? FormatPhoneNumber(customer.MobilePhone) : MobilePhone;
        EmailAddress = customer.EmailAddress ?? EmailAddress;
        AlcoholPromoOptInStatus = customer.AlcoholPromoOptInStatus ?? false;
    }

    internal void ExtractCustomerAddress(IEnumerable<CustomerAddress>? addresses)
    {
        // Only the first address is shown; any others are ignored.
        if (addresses == null || !addresses.Any())
        {
            return;
        }

        var customerAddress = addresses.FirstOrDefault();

        if (customerAddress is not null)
        {
            PersonalState = customerAddress.State;
            PersonalCity = customerAddress.City;
            PersonalZipCode = customerAddress.PostalCode;
            PersonalFloor = customerAddress.AddressLine2;
            PersonalAddress = customerAddress.AddressLine1;
        }
    }

    internal void ExtractBirthdateInformation(DateTime? birthDate)
    {
        if (!birthDate.HasValue)
        {
            return;
        }

        Birthdate = birthDate.Value;

        // The cached string uses the invariant culture, so the separators do not depend on the
        // device locale; month and day are zero-padded to two digits.
        ApplicationSettings.CustomerBirthDate = Birthdate.ToString(@"MM/dd/yyyy", CultureInfo.InvariantCulture);
        DobMonth = Birthdate.ToString("MM");
        DobDay = Birthdate.ToString("dd");
        DobYear = Birthdate.Year.ToString();

        // Years before 1901 show as 01/01/1901 in the display fields only; Birthdate and the
        // cached string keep the real value.
        if (Birthdate.Year < 1901)
        {
            DobMonth = "01";
            DobDay = "01";
            DobYear = "1901";
        }
    }

    internal void UpdateAlcoholPromoFields()
    {
        // A year of "1901" is treated as "no real birthdate", which makes the DOB optional and
        // shows the default text.
        IsDOBOptional = DobYear == "1901";
        ShowAlcoholEmptyDobDefaultText = IsDOBOptional;

        // The year must be four digits and lie between 1900 and the current year, or the promo is
        // hidden; an empty DobYear fails the length check.
        if (DobYear.Length != 4 || !int.TryParse(DobYear, out int birthYear) || birthYear < 1900 || birthYear > DateTime.Now.Year)
        {
            ShowAlcoholPromoView = false;
            return;
        }

        DateTime birthdateData21 = Birthdate.AddYears(21);
        ShowAlcoholPromoView = birthdateData21 <= DateTime.Now && birthYear != 1901;
    }

    internal static string FormatPhoneNumber(string phoneNumber)
    {
        if (string.IsNullOrEmpty(phoneNumber))
        {
            return string.Empty;
        }

        // Digit-only input is grouped, so "5551234567" becomes "555-123-4567"; input that does not
        // parse, such as "(555) 123-4567", comes back unchanged. Leading zeros are lost because
        // the digits pass through a long.
        return long.TryParse(phoneNumber, out long number)
            ? $"{number:###-###-####}"
            : phoneNumber;
    }
}
