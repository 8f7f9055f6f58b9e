/*
 * Wraps the customer-related endpoints: searching, primary store and store lookup, e-receipt and
 * general preferences, enrollment offer, customer save, reward promos and the welcome journey.
 * Each method builds a relative URL and passes it, with an action name and any request body, to
 * the base class's PostAsync, Get or PostSuccessAsync helpers. Member and chain identifiers are
 * read from the shared, settings and configuration services at call time, so those must already
 * hold values. Only GetRewardPromos retries and filters its response locally.
 */
using DrariNo.Models.Customers;
using DrariNo.Models.Store;
using DrariNo.Services.Api.Customers.Models;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.Services.Api.Customers;

/// <summary>
/// API helper Service for Customer
/// </summary>
public class CustomerService : ApiServiceBase, ICustomerService
{
    /// <summary>
    /// Kept to read the B2C chain ID, which is sent as chain ID or banner in several requests.
    /// </summary>
    private readonly IConfigurationService _configurationService;
    private readonly ISharedService _sharedService;
    /// <summary>
    /// Supplies DefaultLanguage, used only to pick reward promos in the device's language.
    /// </summary>
    private readonly IDeviceService _deviceService;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="connectivityService">ConnectivityService</param>
    /// <param name="dynatraceService">DynatraceService</param>
    /// <param name="diagnosticsService">DiagnosticsService</param>
    /// <param name="configurationService">ConfigurationService</param>
    /// <param name="identityService">IdentityService</param>
    /// <param name="settingsService">SettingsService</param>
    /// <param name="sharedService">SharedService</param>
    /// <param name="deviceService">DeviceService</param>
    public CustomerService(IConnectivityService connectivityService, IDynatraceService dynatraceService,
        IDiagnosticService diagnosticsService, IConfigurationService configurationService,
        IIdentityService identityService, ISettingsService settingsService, ISharedService sharedService, IDeviceService deviceService) :
        base(connectivityService, dynatraceService, diagnosticsService, configurationService, identityService,
            settingsService)
    {
        _configurationService = configurationService;
        _sharedService = sharedService;
        _deviceService = deviceService;
    }

    #region Service Methods
    /// <summary>
    /// Search customer
    /// </summary>
    public async Task<CustomerSearchResponse> SearchCustomerAsync(CustomerSearchRequest customer)
    {
        string url = "loyaltyservices-onprem/v1/api/Customer/Search";
        // The search request object is posted as the body, and the result is whatever PostAsync
        // returns.
        return await PostAsync<CustomerSearchResponse>(url, "DT_SearchCustomerAsync_WebRequestAction", customer);
    }

    /// <summary>
    /// Fetches reward promos for the current member, retrying on a null response, then keeps only
    /// the enabled, currently running promos for this device's language and chain, ordered by rank.
    /// </summary>
    public async Task<List<RewardPromo>> GetRewardPromos()
    {
        int retryCount = 0;
        bool isRewardLoaded = false;
        RewardPromoResponseModel rewardPromoResponse;
        // The member ID is read once here, so every retry sends the same request.
        var rewardPromoRequest = new Request<string> { MemberId = _sharedService.CustomerMemberId };
        string url = $"mobilefirst/api/Customer/GetCustomerRewardPromoV3?api-version=1.0";
        do
        {
            rewardPromoResponse = await PostAsync<RewardPromoResponseModel>(url, "DT_Customer_GetRewardPromos", rewardPromoRequest);
            isRewardLoaded = rewardPromoResponse != null;
            // Waits 200 ms before trying again. Because retryCount is at most 3 here, a wait also
            // follows the fourth failed attempt.
            if (!isRewardLoaded && retryCount <= 3)
            {
                await Task.Delay(200);
            }

            // Trace of the loop: attempts run with retryCount 0, 1, 2 and 3, so there are at most
            // four calls before the loop stops at retryCount 4.
            retryCount++;
        } while (rewardPromoResponse == null && retryCount <= 3);


        // A promo passes only if its language matches the default language (ignoring case), its
        // banner equals the chain ID, the current UTC time falls within its start and end times
        // inclusively, and Enabled is true. Rank must parse as an integer, and promos are ordered
        // from the lowest rank up.
        List<RewardPromo>? rewardPromoDetails = rewardPromoResponse?.ListRewardPromo?
        .Where(x =>
            x.Language.Equals(_deviceService.DefaultLanguage.ToString(), StringComparison.OrdinalIgnoreCase) &&
            x.Banner.Equals(_configurationService.B2C.ChainId) &&
            DateTime.UtcNow >= x.StartDateTime && DateTime.UtcNow <= x.EndDateTime &&
            x.Enabled == true
        ).OrderBy(x => int.Parse(x.Rank))
        .ToList();
        // If every attempt returned null, this returns null despite the non-null return type.
        return rewardPromoDetails!;
    }

    /// <summary>
    /// API call to get customer's primary store from member Id.
    /// </summary>
    /// <returns>CustomerStoreResponse</returns>
    public async Task<CustomerStoreResponse> GetPrimaryStoreAsync()
    {
        // Uses the shared service's member ID, unlike the preference calls, which read it from
        // settings.
        string url = $"loyaltyservices-onprem/v1/api/Customer/GetPrimaryStore?" +
                     $"memberId={_sharedService.CustomerMemberId}&chainId={_configurationService.B2C.ChainId}";
        return await Get<CustomerStoreResponse>(url, "DT_GetPrimaryStoreAsync_WebRequestAction");
    }

    public async Task<StoreLocatorDisplay> GetStoreAsync(StoreRequest storeRequest)
    {
        string url = $"storeservice/v1/getStore";
        return await PostAsync<StoreLocatorDisplay>(url, "DT_GetStoreAsync_WebRequestAction", storeRequest);
    }

    /// <summary>
    /// Get EReceipt Preference
    /// </summary>
    public async Task<CustomerPreferenceResponse> GetEReceiptPreference()
    {
        // The member ID comes from settings, and no chain ID is sent.
        string url = $"loyaltyservices-onprem/v1/api/Customer/GetEReceiptPreference?" +
                     $"memberId={_settingsService.JALVIRIOMemberId}";
        return await Get<CustomerPreferenceResponse>(url,
            "DT_GetEReceiptPreference_WebRequestAction");
    }

    public async Task<CustomerEnrollment> UpsertEreceiptEnrollment(EreceiptCustomerPreference customerPreference)
    {
        // Posts to the loyaltyservices path, not the on-prem one used by the preference reads.
        string url = $"loyaltyservices/v1/api/Customer/UpsertEreceiptEnrollment";
        return await PostAsync<CustomerEnrollment>(url, "DT_UpsertEreceiptEnrollment_WebRequestAction", customerPreference);
    }

    public async Task<GetMyPreference> GetCustomerPreference()
    {
        string url = $"loyaltyservices-onprem/v1/api/Customer/GetPreference?" +
                     $"memberid={_settingsService.JALVIRIOMemberId}&ChainId={_configurationService.B2C.ChainId}";
        return await Get<GetMyPreference>(url, "DT_GetCustomerPreference_WebRequestAction");
    }

    public async Task<string> GetEnrollmentOfferAsync()
    {
        // Sends only the chain ID and returns the response as a raw string.
        string url = $"loyaltyservices/v1/api/Utility/GetEnrollmentOfferEE?" +
                     $"chainId={_configurationService.B2C.ChainId}";
        return await Get<string>(url, "DT_GetEnrollmentOfferAsync_WebRequestAction");
    }

    /// <summary>
    /// The loose dictionary is posted as the body, so the caller decides its field names.
    /// </summary>
    public async Task<SaveMyPreference> SaveCustomerPreference(Dictionary<string, object> customerPreference)
    {
        string url = $"loyaltyservices/v1/api/Customer/SavePreference";
        return await PostAsync<SaveMyPreference>(url, "DT_SaveCustomerPreference_WebRequestAction", customerPreference);
    }

    public async Task<CustomerSaveResponse> SaveCustomerAsync(Dictionary<string, object> saveCustomerData)
    {
        // The query fixes isSavePin, isSavePassword and returnHydratedObject to false and
        // saveCustomerInAzure to true for every save.
        string url = $"loyaltyservices-onprem/v1/api/Customer/Save?isSavePin=false&isSavePassword=" +
                     $"false&returnHydratedObject=false&saveCustomerInAzure=true";
        return await PostAsync<CustomerSaveResponse>(url, "DT_SaveCustomerAsync_WebRequestAction", saveCustomerData);
    }

    /// <inheritdoc />
    public async Task<bool> WelcomeJourneyAsync(WelcomeJourney customer)
    {
        string url = $"loyaltyservices/v1/api/SalesForce/WelcomeJourney";
        // Returns only whether the post succeeded, not a response body.
        return await PostSuccessAsync(url, "DT_WelcomeJourneyAsync_WebRequestAction", customer);
    }
    #endregion
}
