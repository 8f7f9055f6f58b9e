using DrariNo.Models.Customers;
using DrariNo.Models.Store;
using DrariNo.Services.Api.Customers.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrariNo.Services.Api.Customers;

/// <summary>
/// This interface defines the Api Service of the Customer API.
/// </summary>
public interface ICustomerService
{
    /// <summary>
    /// This method retrieves the a customer.
    /// </summary>
    /// <param name="customer">Search Criteria.</param>
    /// <returns>A Task of <see cref="CustomerSearchResponse"/>.</returns>
    Task<CustomerSearchResponse> SearchCustomerAsync(CustomerSearchRequest customer);

    /// <summary>
    /// Gets the Reward Promo list.
    /// </summary>
    /// <returns>The List of RewardPromo.</returns>
    Task<List<RewardPromo>> GetRewardPromos();

    /// <summary>
    /// Gets the Primary Store asynchronously.
    /// </summary>
    /// <returns>Task of primary store.</returns>
    Task<CustomerStoreResponse> GetPrimaryStoreAsync();

    /// <summary>
    /// Gets the Store Locator Response.
    /// </summary>
    /// <param name="storeRequest">The Store Request.</param>
    /// <returns>Task of store list.</returns>
    Task<StoreLocatorDisplay> GetStoreAsync(StoreRequest storeRequest);

    /// <summary>
    /// Gets the Ereceipt preference from MobileFirst service.
    /// </summary>
    /// <returns>Task of CustomerPreferenceResponse data.</returns>
    Task<CustomerPreferenceResponse> GetEReceiptPreference();

    /// <summary>
    /// Enroll customer to ereceipt service.
    /// </summary>
    /// <param name="customerPreference">Customer preference model binding.</param>
    /// <returns>Task of CustomerEnrollmentResponse data.</returns>
    Task<CustomerEnrollment> UpsertEreceiptEnrollment(EreceiptCustomerPreference customerPreference);

    /// <summary>
    /// Gets Customer Preferences.
    /// </summary>
    /// <returns>The Task of GetMyPreference.</returns>
    Task<GetMyPreference> GetCustomerPreference();

    /// <summary>
    /// Gets product enrollment offers from legacy smart sign.
    /// </summary>
    /// <returns>Task of zData string.</returns>
    Task<string> GetEnrollmentOfferAsync();

    /// <summary>
    /// Dave or Updates my preferences Preferences.
    /// </summary>
    /// <param name="customerPreference">The customerPreference dictionary key value pair.</param>
    /// <returns>The Task of SaveMyPreference.</returns>
    Task<SaveMyPreference> SaveCustomerPreference(Dictionary<string, object?> customerPreference);

    /// <summary>
    /// Saves the customer information.
    /// </summary>
    /// <returns>The Customer information.</returns>
    Task<CustomerSaveResponse> SaveCustomerAsync(Dictionary<string, object?> saveCustomerData);

    /// <summary>
    /// Call Welcome Journey API.
    /// </summary>
    /// <param name="customer">The model passed to welcome journey API.</param>
    /// <returns>Task for success status.</returns>
    Task<bool> WelcomeJourneyAsync(WelcomeJourney customer);
}
