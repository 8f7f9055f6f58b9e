using DrariNo.Models.Lists;
using DrariNo.Models.Lists.ProductDetails;
using DrariNo.Services.Api.Lists.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrariNo.Services.Api.Lists;

/// <summary>
/// Interface for the <see cref="IShoppingListService"/>.
/// </summary>
public interface IShoppingListService
{
    /// <summary>
    /// Gets the list starter details.
    /// </summary>
    /// <param name="listStarterId">The list starter id.</param>
    /// <returns>List starter details.</returns>
    Task<ListStarterDetailsResponse> GetListStarterDetails(string listStarterId);

    /// <summary>
    /// Gets all of the users favorite products.
    /// </summary>
    /// <returns>Returns the list of favorited products.</returns>
    Task<List<Favorite>> GetFavorites();

    /// <summary>
    /// Returns a list starter and the associated products.
    /// </summary>
    /// <param name="listStarterID">The id of the list starter to return.</param>
    /// <returns>The ListStarterResult object.</returns>
    Task<ListStarterResult> GetListStarter(string listStarterID = null);

    /// <summary>
    /// Checks to see if a list name already exists in the customer's list..
    /// </summary>
    /// <param name="listName">The name of the list to check for.</param>
    /// <returns>True if the list exists.</returns>
    Task<bool> DoesListNameExist(string listName);

    /// <summary>
    /// Gets the number of lists that the customer has.
    /// </summary>
    /// <returns>The count of lists.</returns>
    Task<int> GetShoppingListCount();

    /// <summary>
    /// Creates a new shopping list that is empty.
    /// </summary>
    /// <param name="shoppingList">The name of the new shopping list.</param>
    /// <returns>If the shopping list was created successfully.</returns>
    Task<bool?> CreateShoppingList(ShoppingList shoppingList);

    /// <summary>
    /// Deletes a shopping list that is no longer used.
    /// </summary>
    /// <param name="shoppingList">The name of the new shopping list.</param>
    /// <returns>If the shopping list was deleted successfully.</returns>
    Task<bool?> DeleteShoppingList(ShoppingList shoppingList);

    /// <summary>
    /// Updates the Shopping List.
    /// </summary>
    /// <param name="shoppingList">The details of shopping list to be updated.</param>
    /// <returns>If the shopping list was updated successfully.</returns>
    Task<bool> UpdateShoppingListAsync(ShoppingList shoppingList);

    /// <summary>
    /// Gets all of the user's shopping lists.
    /// </summary>
    /// <param name="listStarterId">List starter id.</param>
    /// <returns>A collection of shopping lists.</returns>
    Task<List<ShoppingList>> GetShoppingLists(string listStarterId);

    /// <summary>
    /// Gets the last active shopping list.
    /// </summary>
    /// <returns>The last active shopping list.</returns>
    Task<ShoppingList> GetActiveShoppingList();

    /// <summary>
    /// Sets the active shopping list manually.
    /// </summary>
    /// <param name="shoppingListId">The id of the shopping list to set to active.</param>
    void SetActiveShoppingList(Guid shoppingListId);

    /// <summary>
    /// Gets the shopping list by id.
    /// </summary>
    /// <param name="userId">The customer user id.</param>
    /// <param name="shoppingListId">The id of the shopping list.</param>
    /// <returns>Single shopping list.</returns>
    Task<ShoppingList> GetShoppingList(string userId, Guid shoppingListId);

    /// <summary>
    /// Gets the price types for how the products are sold.
    /// </summary>
    /// <returns>List of PriceType.</returns>
    /// <remarks>Currently has a hard time deserializing the json, date fields, therefore somewhat manual for now.</remarks>
    Task<List<PriceType>> GetPriceTypes();

    /// <summary>
    /// Adds a product to a shopping list.
    /// </summary>
    /// <param name="product">The product to add.</param>
    /// <param name="shoppingListId">The shopping list to add it to.</param>
    /// <returns>True if the product was added.</returns>
    Task<bool> AddProductToShoppingList(Product product, string shoppingListId);

    /// <summary>
    /// Adds a list of products to favorites list.
    /// </summary>
    /// <param name="products">List of products to add to the favorites list.</param>
    /// <returns>true if successful, else false.</returns>
    Task<bool> AddProductsToFavorite(List<Product> products);

    /// <summary>
    /// Removes the product from the favorites.
    /// </summary>
    /// <param name="favoriteId">Favorite id to be removed.</param>
    /// <returns>true if successful, else false.</returns>
    Task<bool> RemoveProductFromFavorite(string favoriteId);

    /// <summary>
    /// Gets Product Details.
    /// </summary>
    /// <param name="searchCriteria">The searchCriteria to pass to GetProductDetails.</param>
    /// <returns>PagedProductSearchResult extended data.</returns>
    Task<PagedProductSearchResult> GetProductDetails(SearchCriteria searchCriteria);

    /// <summary>
    /// Adds multiple products to a shopping list.
    /// </summary>
    /// <param name="shoppingListId">The shopping list.</param>
    /// <param name="products">The list of products to add.</param>
    /// <returns>If the products were added.</returns>
    Task<bool?> AddMultipleProductsToShoppingListAsync(string shoppingListId, List<Product> products);

    /// <summary>
    /// Update multiple products to a shopping list.
    /// </summary>
    /// <param name="shoppingListId">The shopping list to update products in.</param>
    /// <param name="products">The list of products to update.</param>
    /// <returns>If the products were updated.</returns>
    Task<bool?> UpdateMultipleProductsToShoppingListAsync(string shoppingListId, List<Product> products);

    /// <summary>
    /// Gets New Products Coming Soon list.
    /// </summary>
    /// <param name="pageNumber">Page number.</param>
    /// <param name="pageSize">Page size.</param>
    /// <returns>List of Product results.</returns>
    Task<List<ProductResult>> GetNewProductsAsync(int pageNumber = 1, int pageSize = 25);

    /// <summary>
    /// Asynchronously updates a product on the shopping list.
    /// </summary>
    /// <param name="shoppingListId">Shopping List Id.</param>
    /// <param name="product">Shopping List product.</param>
    /// <returns>Returns true if product is updated in shopping list else false.</returns>
    Task<bool> UpdateProductAsync(string shoppingListId, Product product);

    /// <summary>
    /// Asynchronously deletes product from the shopping list.
    /// </summary>
    /// <param name="shoppingListId">Shopping List Id.</param>
    /// <param name="productId">Shopping list product id.</param>
    /// <returns>Returns true if product is updated in shopping list else false.</returns>
    Task<bool> DeleteProductAsync(string shoppingListId, string productId);

    /// <summary>
    /// Asynchronously deletes multiple products from the shopping list.
    /// </summary>
    /// <param name="shoppingListId">Shopping List Id.</param>
    /// <param name="productIds">Shopping list product id's.</param>
    /// <returns>Returns true if products are deleted from shopping list else false.</returns>
    Task<bool> DeleteProductsAsync(string shoppingListId, List<string> productIds);

    /// <summary>
    /// Look for products asynchronously.
    /// </summary>
    /// <param name="query">String to find products.</param>
    /// <param name="page">Page number.</param>
    /// <param name="pageSize">Results on page size.</param>
    /// <returns>Task of PagedProductSearchResult.</returns>
    Task<PagedProductSearchResult> ProductSearchAsync(string query, int page, int pageSize);

    /// <summary>
    /// Gets Complementary Products.
    /// </summary>
    /// <param name="wdCode">Product wdCode we're looking for related complementary products for.</param>
    /// <returns>List of ProductResult.</returns>
    Task<List<ProductResult>> GetProductComplementsAsync(int wdCode = -1);

    /// <summary>
    /// Returns the ten most commonly purchased products in your household.
    /// </summary>
    /// <returns>The list of products.</returns>
    Task<List<ProductResult>> GetMyUsualsAsync();

    /// <summary>
    /// Look for products asynchronously.
    /// </summary>
    /// <param name="query">string list of products to find.</param>
    /// <param name="page">Page number.</param>
    /// <param name="pageSize">Results on page size.</param>
    /// <returns>Task of PagedProductSearchResult.</returns>
    Task<PagedProductSearchResult> ProductSearchListAsync(List<string> query, int page, int pageSize);

    /// <summary>
    /// Removes the product from the favorites.
    /// </summary>
    /// <param name="favoriteIds">Favorite ids to be removed.</param>
    /// <returns>true if successful, else false.</returns>
    Task<bool> RemoveFavoritesAsync(List<string> favoriteIds);

    /// <summary>
    /// Syncs shopping lists, favorites list and their products to the server.
    /// </summary>
    /// <returns>Result of sync operation.</returns>
    Task<bool> SyncAsync();
}
