using Newtonsoft.Json.Linq;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists.Models;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Models.Lists.ProductDetails;

namespace DrariNo.Services.Api.Lists;

/// <summary>
/// API helper Service for Shopping Lists
/// </summary>
public class ShoppingListService : ApiServiceBase, IShoppingListService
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
    /// <param name="sharedService"> SharedService</param>
    public ShoppingListService(IConnectivityService connectivityService, IDynatraceService dynatraceService,
        IDiagnosticService diagnosticsService, IConfigurationService configurationService,
        IIdentityService identityService, ISettingsService settingsService, ISharedService sharedService) :
        base(connectivityService, dynatraceService, diagnosticsService, configurationService, identityService,
            settingsService)
    {
        _sharedService = sharedService;
    }

    #region Service Methods
    /// <summary>
    /// Get the list starter details for a given list starter id.
    /// </summary>
    /// <param name="listStarterId">The ID of the list starter to get information regarding.</param>
    /// <returns>A ListStarter object.</returns>
    public async Task<ListStarterDetailsResponse> GetListStarterDetails(string listStarterId)
    {
        string relativeUrl =
            $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/listStarter/details/" +
            $"{listStarterId}?store_id={_sharedService.CustomerStoreId}";
        return await Get<ListStarterDetailsResponse>(relativeUrl, "DT_GetListStarterDetailsAsync_WebRequestAction");
    }

    /// <summary>
    /// Get the list starter tabs from in_list_starter table
    /// </summary>
    public async Task<ListStarterResult> GetListStarter(string? listStarterId = null)
    {
        string url = "Func-ListStarter-apis/Starters/GetListStarters";
        ListStarterRequest data = new ListStarterRequest
        {
            BannerId = int.Parse(_configurationService.B2C.ChainId),
            PaginationLimit = 0,
            PaginationOffset = 0,
            ListStarterId = listStarterId
        };
        return await PostAsync<ListStarterResult>(url, "DT_GetListStartersAsync_WebRequestAction", data);
    }

    /// <summary>
    /// If list with name exists
    /// </summary>
    public async Task<bool> DoesListNameExist(string listName)
    {
        var shoppingLists = await GetShoppingLists(_settingsService.JALVIRIOMemberId!);
        // A null list result counts as "no such name". The name match ignores case, so "Weekly"
        // and "weekly" clash.
        return shoppingLists?.Exists(list => string.Equals(list.Name, listName, StringComparison.OrdinalIgnoreCase)) ?? false;
    }

    /// <summary>
    /// Get shopping list count
    /// </summary>
    public async Task<int> GetShoppingListCount()
    {
        var shoppingLists = await GetShoppingLists(_settingsService.JALVIRIOMemberId!);
        // A failed or incomplete lists call reports zero lists rather than throwing.
        return shoppingLists?.Count ?? 0;
    }

    /// <summary>
    /// Create a shopping list
    /// </summary>
    public async Task<bool?> CreateShoppingList(ShoppingList shoppingList)
    {
        // The store id and member id are path segments here, while other calls pass the store as a
        // query parameter. The order of the segments matters to the endpoint.
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/shoppingList/create/" +
                     $"{_sharedService.CustomerStoreId}/{_settingsService.JALVIRIOMemberId}";
        return await PutAsync(url, "DT_CreateShoppingListAsync_WebRequestAction", shoppingList);
    }

    /// <summary>
    /// Delete a shopping list
    /// </summary>
    public async Task<bool?> DeleteShoppingList(ShoppingList shoppingList)
    {
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/shoppingList/" +
                     $"delete/{_sharedService.CustomerStoreId}/{_settingsService.JALVIRIOMemberId}/" +
                     $"{shoppingList.Id}";
        return await DeleteAsync(url, "DT_DeleteShoppingListAsync_WebRequestAction");
    }

    /// <summary>
    /// Get a member's favorites
    /// </summary>
    public async Task<List<Favorite>> GetFavorites()
    {
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/favorite/list/" +
                     $"{_settingsService.JALVIRIOMemberId}/" +
                     $"?store_id={_sharedService.CustomerStoreId}";
        return await Get<List<Favorite>>(url, "DT_GetFavoritesAsync_WebRequestAction");
    }

    /// <summary>
    /// Get the shopping lists for a member
    /// </summary>
    public async Task<List<ShoppingList>> GetShoppingLists(string listStarterId)
    {
        // Up to three attempts are made, 100 ms apart. The loop stops on the first result whose
        // IsComplete is true. If all three fail, the last Result is returned as is and may be null
        // despite the non-nullable return type.
        int retryCount = 0;
        bool areShoppingListsLoaded = false;
        List<ShoppingList>? shoppingLists = null;
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/shoppingList/list/" +
                     $"{_sharedService.CustomerStoreId}/{_settingsService.JALVIRIOMemberId}";
        while (retryCount < 3 && !areShoppingListsLoaded)
        {
            // GetStatus is used here instead of Get so that an incomplete call can be told apart
            // from an empty list and retried.
            var shoppingListResult = await GetStatus<List<ShoppingList>>(url, "DT_GetShoppingListsAsync_WebRequestAction");
            areShoppingListsLoaded = shoppingListResult.IsComplete;
            shoppingLists = shoppingListResult.Result;
            if (!areShoppingListsLoaded)
            {
                retryCount++;
                await Task.Delay(100);
            }
        }

        return shoppingLists!;
    }


    /// <summary>
    /// Get the last modified shopping list for a member
    /// </summary>
    public async Task<ShoppingList?> GetActiveShoppingList()
    {
        ShoppingList? result = null;
        var shoppingLists = await GetShoppingLists(_settingsService.JALVIRIOMemberId!);
        var activeId = _settingsService.ActiveShoppingListId;

        // The stored active id is tried first. If that list no longer exists, the fallback below
        // picks the most recently updated list instead.
        if (activeId.HasValue)
        {
            result = shoppingLists?.FirstOrDefault(x => x.Id == activeId.Value);
        }

        // This returns null when the member has no lists or the lists call failed.
        result ??= shoppingLists?.OrderByDescending(x => x.UpdatedDate)?.FirstOrDefault();

        return result;
    }

    public void SetActiveShoppingList(Guid shoppingListId)
    {
        _settingsService.ActiveShoppingListId = shoppingListId;
    }

    /// <summary>
    /// Gets a shopping list
    /// </summary>
    public async Task<ShoppingList?> GetShoppingList(string userId, Guid shoppingListId)
    {
        // The whole list collection is fetched and filtered on the client, because no single-list
        // endpoint is called here.
        var shoppingLists = await GetShoppingLists(userId);

        return shoppingLists?.FirstOrDefault(x => x.Id == shoppingListId);
    }

    /// <summary>
    /// Retrieves a list of price types from the API.
    /// </summary>
    /// <returns>A list of <see cref="PriceType"/> objects representing the available price types.</returns>
    public async Task<List<PriceType>> GetPriceTypes()
    {
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/pricingType/list";
        return await Get<List<PriceType>>(url, "DT_ShoppingList_GetPriceTypes");
    }

    /// <summary>
    /// Add a product to a shopping list
    /// </summary>
    public async Task<bool> AddProductToShoppingList(Product product, string shoppingListId)
    {
        // The product endpoints use CustomerMemberId from the shared service, but list create,
        // delete and fetch use JALVIRIOMemberId from settings.
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/product/add/{shoppingListId}/" +
                     $"{_sharedService.CustomerMemberId}/?store_id={_sharedService.CustomerStoreId}";
        return await PutAsync(url, "DT_ShoppingList_AddProductToShoppingList", product);
    }

    /// <summary>
    /// Add products to favorites
    /// </summary>
    public async Task<bool> AddProductsToFavorite(List<Product> products)
    {
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/favorite/add/" +
                     $"{_sharedService.CustomerMemberId}";
        return await PutAsync(url, "DT_ShoppingList_AddProductsToFavorite", products);
    }

    /// <summary>
    /// Remove a product from favorites
    /// </summary>
    public async Task<bool> RemoveProductFromFavorite(string favoriteId)
    {
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/favorite/" +
                     $"delete/{favoriteId}/{_sharedService.CustomerMemberId}";
        return await DeleteAsync(url, "DT_ShoppingList_RemoveProductFromFavorite");
    }

    /// <summary>
    /// Get product details
    /// </summary>
    public async Task<PagedProductSearchResult> GetProductDetails(SearchCriteria searchCriteria)
    {
        string url = $"productsearch/GetProductDetails";
        return await PostAsync<PagedProductSearchResult>(url, "DT_GetProductDetailsAsync_WebRequestAction", searchCriteria);
    }

    /// <summary>
    /// Add multiple products to a shopping list
    /// </summary>
    /// <param name="shoppingListId">The Shopping List Id</param>
    /// <param name="products">A list of Products</param> 
    public async Task<bool?> AddMultipleProductsToShoppingListAsync(string shoppingListId, List<Product> products)
    {
        // The store id must parse as an int. Otherwise the method returns false without making any
        // request, so a false result can mean either "no store" or "server said no".
        if (!int.TryParse(_sharedService.CustomerStoreId, out var storeId))
        {
            return false;
        }
        string relativeUrl =
            $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/product/addMultiple/{shoppingListId}/" +
            $"{_sharedService.CustomerMemberId}?store_id={storeId}";
        return await PostAsync<bool>(relativeUrl, "DT_AddMultipleProductsToShoppingListAsync_WebRequestAction", products);
    }

    /// <summary>
    /// Update all the products in a shopping list with a new list
    /// </summary>
    /// <param name="shoppingListId">The Shopping List Id</param>
    /// <param name="products">A list of Products</param> 
    public async Task<bool?> UpdateMultipleProductsToShoppingListAsync(string shoppingListId, List<Product> products)
    {
        // Same guard as the add-multiple call: a non-numeric store id short-circuits to false
        // before the request is made.
        if (!int.TryParse(_sharedService.CustomerStoreId, out var storeId))
        {
            return false;
        }

        string relativeUrl =
            $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/product/updateMultiple/{shoppingListId}/" +
            $"{_sharedService.CustomerMemberId}?store_id={storeId}";
        return await PostAsync<bool>(
            relativeUrl, "DT_UpdateMultipleProductsToShoppingListAsync_WebRequestAction", products);
    }

    /// <summary>
    /// Gets the new products of the current store.
    /// </summary>
    /// <param name="pageNumber">The page number of the results to retrieve.</param>
    /// <param name="pageSize">The number of results to return.</param>
    /// <returns>List of ProductResponse with the search results.</returns>
    public async Task<List<ProductResult>> GetNewProductsAsync(int pageNumber = 1, int pageSize = 25)
    {
        string url = $"productsearch/GetNewProducts?StoreID={_sharedService.CustomerStoreId}&Page={pageNumber}&PageSize={pageSize}";
        var response = await Get<ProductsResponse>(url, "DT_GetNewProductsAsync_WebRequestAction");
        // Only the Result page is returned and TotalPageCount is dropped. This may be null if the
        // response or its Result is missing.
        return response?.Result!;
    }

    public async Task<bool> UpdateProductAsync(string shoppingListId, Product product)
    {
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/product/update/{shoppingListId}/" +
                     $"{_sharedService.CustomerMemberId}/?store_id={_sharedService.CustomerStoreId}";
        return await PostAsync<bool>(url, "DT_UpdateProductAsync_WebRequestAction", product);
    }

    public async Task<bool> DeleteProductAsync(string shoppingListId, string productId)
    {
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/product/delete/{productId}/" +
                     $"{shoppingListId}/{_sharedService.CustomerMemberId}?store_id={_sharedService.CustomerStoreId}";
        return await DeleteAsync(url, "DT_DeleteProductAsync_WebRequestAction");
    }

    /// <summary>
    /// Delete the given products from a shopping list
    /// </summary>
    public async Task<bool> DeleteProductsAsync(string shoppingListId, List<string> productIds)
    {
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/product/delete/{shoppingListId}/" +
                     $"{_sharedService.CustomerMemberId}?store_id={_sharedService.CustomerStoreId}";
        return await PostAsync<bool>(url, "DT_DeleteProductsAsync_WebRequestAction", productIds);
    }

    public async Task<PagedProductSearchResult> ProductSearchAsync(string query, int page, int pageSize)
    {
        // Like the list variant, the query is URL-encoded before it is inserted. The leading
        // "&" after "?" gives an empty first parameter.
        string url = $"productsearch/GetProductSearch?" +
                     $"&search={System.Web.HttpUtility.UrlEncode(query)}&storeid={_sharedService!.CustomerStoreId}&page={page}&pagesize={pageSize}";
        return await Get<PagedProductSearchResult>(url, "DT_ProductSearchAsync_WebRequestAction");
    }

    /// <summary>
    /// Gets the products from a store given a list of keywords.
    /// </summary>
    /// <param name="query">List of keywords to send to the API.</param>
    /// <param name="page">The page number of the results to retrieve.</param>
    /// <param name="pageSize">The number of results to return.</param>
    /// <returns>List of ProductResponse with the search results.</returns>
    public async Task<PagedProductSearchResult> ProductSearchListAsync(List<string> query, int page, int pageSize)
    {
        // The keywords are joined with commas and then URL-encoded as one value. For example,
        // ["milk","eggs"] becomes "milk%2ceggs".
        string queryString = string.Join(",", query);
        string encodedQuery = System.Web.HttpUtility.UrlEncode(queryString);
        string url = $"productsearch/GetProductSearch?" +
                     $"&search={encodedQuery}&storeid={_sharedService!.CustomerStoreId}&page={page}&pagesize={pageSize}";
        return await Get<PagedProductSearchResult>(url, "DT_ProductSearchAsync_WebRequestAction");
    }

    /// <summary>
    /// Gets the complementary products according to StoreId and WDCode
    /// </summary>
    /// <param name="wdCode">The WDCode.</param>
    public async Task<List<ProductResult>> GetProductComplementsAsync(int wdCode = -1)
    {
        // -1 is the default and is treated as "not supplied", so the caller must always pass a
        // real code.
        if (wdCode == -1) throw new ArgumentException("A Product WD Code must be set!");
        // With no store selected there is nothing to query, so an empty list is returned instead
        // of calling the API.
        if (string.IsNullOrEmpty(_sharedService!.CustomerStoreId)) return [];

        string url = $"productsearch/GetComplementaryProducts" +
                     $"?StoreID={_sharedService.CustomerStoreId}&WDCode={wdCode}";
        var response = await Get<ComplementaryProductsResult>(url, "DT_GetProductComplementsAsync_WebRequestAction");
        // A null response or a missing collection becomes an empty list, so callers never see null
        // from this method.
        return response?.ComplementaryProducts ?? [];

    }

    /// <summary>
    /// Update a shopping list
    /// </summary>
    public async Task<bool> UpdateShoppingListAsync(ShoppingList shoppingList)
    {
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/shoppingList/" +
                     $"update/{_sharedService.CustomerStoreId}/{_sharedService.CustomerMemberId}";
        return await PostAsync<bool>(url, "DT_UpdateShoppingListAsync_WebRequestAction", shoppingList);
    }
    #endregion

    /// <summary>
    /// Get the product recommendations for a store and member.
    /// </summary>
    /// <returns> List of ProductResponse with the recommended results</returns>
    public async Task<List<ProductResult>> GetMyUsualsAsync()
    {
        string url = "Recommendations/GetMyUsuals?" +
                     $"StoreID={_sharedService.CustomerStoreId}&MemberID={_sharedService.CustomerMemberId}";
        var response = await Get<ProductsResponse>(url, "DT_Recommendations_GetMyUsuals");
        return response?.Result!;
    }


    /// <summary>
    /// Bulk removal of favorites by list of favorite ids
    /// </summary>
    public async Task<bool> RemoveFavoritesAsync(List<string> favoriteIds)
    {
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/favorite/update/{_sharedService.CustomerMemberId}";
        return await PostAsync<bool>(url, "DT_RemoveFavoritesAsync_WebRequestAction", favoriteIds);
    }

    /// <summary>
    /// Syncs the shopping list for the current user
    /// </summary>
    public async Task<bool> SyncAsync()
    {
        // The sync response body is not inspected. Any non-null JSON object counts as success.
        string url = $"ShoppingListService{_sharedService.JALVIRIORoutEnv}/v1/sync/{_sharedService.CustomerMemberId}/?store_id={_sharedService.CustomerStoreId}";
        var result = await Get<JObject>(url, "DT_SyncAsync_WebRequestAction");

        return result is not null;
    }
}
