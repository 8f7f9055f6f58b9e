using DrariNo.Models.Recipe;
using DrariNo.Services.Api.Recipes.Models;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.Services.Api.Recipes;

/// <summary>
/// API helper Service for Recipes. Every call posts a <see cref="RecipeListRequest"/> (banner,
/// member, paging, sort and category filters) to the recipe functions, the same way the list
/// starters are read.
/// </summary>
public class RecipeService : ApiServiceBase, IRecipeService
{
    private const string RecipeApi = "Func-Recipe-apis/Recipes/";
    private const int PageSize = 40;

    private readonly ISharedService _sharedService;

    /// <summary>
    /// The recipe last liked or disliked. GetRecipesAsync asks for it first, so the detail page
    /// reads its refreshed likes from the first recipe returned.
    /// </summary>
    private string _lastRatedRecipeId;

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
    public RecipeService(IConnectivityService connectivityService, IDynatraceService dynatraceService,
        IDiagnosticService diagnosticsService, IConfigurationService configurationService,
        IIdentityService identityService, ISettingsService settingsService, ISharedService sharedService) :
        base(connectivityService, dynatraceService, diagnosticsService, configurationService, identityService,
            settingsService)
    {
        _sharedService = sharedService;
    }

    #region Service Methods
    /// <inheritdoc />
    public async Task<RecipeDetail> GetRecipeOfTheMonthAsync()
    {
        return await PostAsync<RecipeDetail>(RecipeApi + "GetRecipeOfTheMonth",
            "DT_GetRecipeOfTheMonthAsync_WebRequestAction", CreateRequest());
    }

    /// <inheritdoc />
    public async Task<List<RecipeCategory>> GetCategoriesAsync()
    {
        return await PostAsync<List<RecipeCategory>>(RecipeApi + "GetCategories",
            "DT_GetRecipeCategoriesAsync_WebRequestAction", CreateRequest());
    }

    /// <inheritdoc />
    public async Task<RecipeListResult> GetRecipesAsync()
    {
        // After a like the rated recipe is asked for by id, so it comes back first; the id is used
        // once.
        var recipeId = _lastRatedRecipeId;
        _lastRatedRecipeId = null;
        return await PostAsync<RecipeListResult>(RecipeApi + "GetRecipes",
            "DT_GetRecipesAsync_WebRequestAction", CreateRequest(recipeID: recipeId));
    }

    /// <inheritdoc />
    public async Task<RecipeListResult> GetRecipeFavoritesAsync()
    {
        return await PostAsync<RecipeListResult>(RecipeApi + "GetRecipeFavorites",
            "DT_GetRecipeFavoritesAsync_WebRequestAction", CreateRequest());
    }

    /// <inheritdoc />
    public async Task<string> SaveRecipeFavoritesAsync(SaveRecipeFavorites recipe)
    {
        // The answer is the status text, "Success" when the favourite was saved.
        return await PostAsync<string>(RecipeApi + "SaveRecipeFavorites",
            "DT_SaveRecipeFavoritesAsync_WebRequestAction", recipe);
    }

    /// <inheritdoc />
    public async Task<RecipeListResult> GetRecommendedRecipesAsync()
    {
        return await PostAsync<RecipeListResult>(RecipeApi + "GetRecommendedRecipes",
            "DT_GetRecommendedRecipesAsync_WebRequestAction", CreateRequest());
    }

    /// <inheritdoc />
    public async Task<List<Ingredients>> GetRecipeIngredientsAsync(string recipeId)
    {
        return await PostAsync<List<Ingredients>>(RecipeApi + "GetRecipeIngredients",
            "DT_GetRecipeIngredientsAsync_WebRequestAction", CreateRequest(recipeID: recipeId));
    }

    /// <inheritdoc />
    public async Task<List<Steps>> GetRecipeStepsAsync(string recipeId)
    {
        return await PostAsync<List<Steps>>(RecipeApi + "GetRecipeSteps",
            "DT_GetRecipeStepsAsync_WebRequestAction", CreateRequest(recipeID: recipeId));
    }

    /// <inheritdoc />
    public async Task<RecipeListResult> GetSimilarRecipesAsync(string recipeId)
    {
        return await PostAsync<RecipeListResult>(RecipeApi + "GetSimilarRecipes",
            "DT_GetSimilarRecipesAsync_WebRequestAction", CreateRequest(recipeID: recipeId));
    }

    /// <inheritdoc />
    public async Task<string> SaveRecipeLikesAsync(string recipeId, bool isLike)
    {
        var request = new
        {
            BannerId = GetBannerId(),
            MemberID = _sharedService.CustomerMemberId,
            RecipeID = recipeId,
            RecipeLike = isLike,
            RecipeLikesDate = DateTime.Now
        };
        var result = await PostAsync<string>(RecipeApi + "SaveRecipeLikes",
            "DT_SaveRecipeLikesAsync_WebRequestAction", request);

        if (result == "Success")
        {
            _lastRatedRecipeId = recipeId;
        }

        return result;
    }

    /// <inheritdoc />
    public async Task<RecipeListResult> GetRecipesByCategoryAsync(int recipeCount, string categoryId, List<string> categoryIds, RecipeCategorySortTypes sortType)
    {
        // The chosen category must match; the filter ids widen it (any one of them matches).
        var request = CreateRequest(recipeCount, GetSortOrder(sortType),
            categoryFilter: string.IsNullOrEmpty(categoryId) ? null : new List<string> { categoryId },
            categoryOrFilter: categoryIds?.Count > 0 ? categoryIds : null);
        return await PostAsync<RecipeListResult>(RecipeApi + "GetRecipes",
            "DT_GetRecipesByCategoryAsync_WebRequestAction", request);
    }

    /// <inheritdoc />
    public async Task<RecipeListResult> GetFavoritesByCategoryAsync(int recipeCount, List<string> categoryIds, RecipeCategorySortTypes sortType)
    {
        var request = CreateRequest(recipeCount, GetSortOrder(sortType),
            categoryOrFilter: categoryIds?.Count > 0 ? categoryIds : null);
        return await PostAsync<RecipeListResult>(RecipeApi + "GetRecipeFavorites",
            "DT_GetFavoritesByCategoryAsync_WebRequestAction", request);
    }
    #endregion

    private RecipeListRequest CreateRequest(int recipesCount = 0, string sortOrder = "newest", string recipeID = null,
        List<string> categoryFilter = null, List<string> categoryOrFilter = null)
    {
        return new RecipeListRequest(GetBannerId(), _sharedService.CustomerMemberId, recipesCount, PageSize,
            sortOrder, recipeID, categoryFilter, categoryOrFilter);
    }

    private int GetBannerId()
    {
        // A chain id that is not a number sends banner 0, which the API answers with no recipes.
        return int.TryParse(_configurationService.B2C.ChainId, out var bannerId) ? bannerId : 0;
    }

    /// <summary>
    /// The sort order is the sort type's name in lower case, e.g. Newest gives "newest".
    /// </summary>
    private static string GetSortOrder(RecipeCategorySortTypes sortType)
    {
        return sortType.ToString().ToLowerInvariant();
    }
}
