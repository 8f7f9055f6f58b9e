using DrariNo.Models.Recipe;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrariNo.Services.Api.Recipes;

/// <summary>
/// Defines the Api service for Recipes module.
/// </summary>
public interface IRecipeService
{
    /// <summary>
    /// Gets the recipe of the month information.
    /// </summary>
    /// <returns>Task of RecipeDetail.</returns>
    Task<RecipeDetail> GetRecipeOfTheMonthAsync();

    /// <summary>
    /// Gets the recipe categories with their sub categories.
    /// </summary>
    /// <returns>List of RecipeCategory.</returns>
    Task<List<RecipeCategory>> GetCategoriesAsync();

    /// <summary>
    /// Gets the recipes.
    /// </summary>
    /// <returns>List of RecipeListResult.</returns>
    Task<RecipeListResult> GetRecipesAsync();

    /// <summary>
    /// Gets the recipe favorites.
    /// </summary>
    /// <returns>Task of RecipeListResult.</returns>
    Task<RecipeListResult> GetRecipeFavoritesAsync();

    /// <summary>
    /// Saves the recipe favorites.
    /// </summary>
    /// <param name="recipe">The recipe to be saved as favorite.</param>
    /// <returns>Task of string.</returns>
    Task<string> SaveRecipeFavoritesAsync(SaveRecipeFavorites recipe);

    /// <summary>
    /// Gets the recommended recipes.
    /// </summary>
    /// <returns>Task of RecipeListResult.</returns>
    Task<RecipeListResult> GetRecommendedRecipesAsync();

    /// <summary>
    /// Gets the recipe ingredients.
    /// </summary>
    /// <param name="recipeId">The recipe id.</param>
    /// <returns>List of Ingredients.</returns>
    Task<List<Ingredients>> GetRecipeIngredientsAsync(string recipeId);

    /// <summary>
    /// Gets the recipe steps.
    /// </summary>
    /// <param name="recipeId">The recipe id.</param>
    /// <returns>List of Steps.</returns>
    Task<List<Steps>> GetRecipeStepsAsync(string recipeId);

    /// <summary>
    /// Gets the similar recipes.
    /// </summary>
    /// <param name="recipeId">The recipe id.</param>
    /// <returns>Task of RecipeListResult.</returns>
    Task<RecipeListResult> GetSimilarRecipesAsync(string recipeId);

    /// <summary>
    /// Saves the recipe likes.
    /// </summary>
    /// <param name="recipeId">The recipe id.</param>
    /// <param name="isLike">If set to <c>true</c> user liked the recipe;else dislike.</param>
    /// <returns>Task of string.</returns>
    Task<string> SaveRecipeLikesAsync(string recipeId, bool isLike);

    /// <summary>
    /// Gets the recipes by category.
    /// </summary>
    /// <param name="recipeCount">The recipe count.</param>
    /// <param name="categoryId">Category Id.</param>
    /// <param name="categoryIds">Category Id(s).</param>
    /// <param name="sortType">Sort type for recipes.</param>
    /// <returns>Task of recipe list.</returns>
    Task<RecipeListResult> GetRecipesByCategoryAsync(int recipeCount, string categoryId, List<string> categoryIds, RecipeCategorySortTypes sortType);

    /// <summary>
    /// Gets the favorites by category.
    /// </summary>
    /// <param name="recipeCount">The recipe count.</param>
    /// <param name="categoryIds">>The category Id(s).</param>
    /// <param name="sortType">Sort type for recipes.</param>
    /// <returns>Task of recipe favorite list.</returns>
    Task<RecipeListResult> GetFavoritesByCategoryAsync(int recipeCount, List<string> categoryIds, RecipeCategorySortTypes sortType);
}
