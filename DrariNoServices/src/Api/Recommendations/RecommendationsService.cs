using DrariNo.Models.Lists;
using DrariNo.Models.Lists.ProductDetails;
using DrariNo.Services.Api.Lists.Models;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.Services.Api.Recommendations;

/// <summary>
/// API helper Service for the product recommendations of the signed-in customer at their store.
/// </summary>
public class RecommendationsService : ApiServiceBase, IRecommendationsService
{
    private readonly ISharedService _sharedService;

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
    public RecommendationsService(IConnectivityService connectivityService, IDynatraceService dynatraceService,
        IDiagnosticService diagnosticsService, IConfigurationService configurationService,
        IIdentityService identityService, ISettingsService settingsService, ISharedService sharedService) :
        base(connectivityService, dynatraceService, diagnosticsService, configurationService, identityService,
            settingsService)
    {
        _sharedService = sharedService;
    }

    /// <summary>
    /// The deals picked for the customer: products on promotion at their store.
    /// </summary>
    public async Task<List<ProductResult>> GetMyDeals()
    {
        string url = "Recommendations/GetMyDeals?" +
                     $"StoreID={_sharedService.CustomerStoreId}&MemberID={_sharedService.CustomerMemberId}";
        var response = await Get<ProductsResponse>(url, "DT_Recommendations_GetMyDeals");
        return response?.Result;
    }

    /// <summary>
    /// The products the customer buys most often (buy it again).
    /// </summary>
    public async Task<List<ProductResult>> GetMyUsuals()
    {
        string url = "Recommendations/GetMyUsuals?" +
                     $"StoreID={_sharedService.CustomerStoreId}&MemberID={_sharedService.CustomerMemberId}";
        var response = await Get<ProductsResponse>(url, "DT_Recommendations_GetMyUsuals");
        return response?.Result;
    }

    /// <summary>
    /// The products matching the criteria (UPCs at a store), e.g. the products a coupon applies to.
    /// </summary>
    public async Task<List<ProductResult>> GetProductDetailsAsync(SearchCriteria searchCriteria)
    {
        string url = "productsearch/GetProductDetails";
        var response = await PostAsync<PagedProductSearchResult>(url, "DT_Recommendations_GetProductDetails", searchCriteria);
        return response?.Result;
    }
}
