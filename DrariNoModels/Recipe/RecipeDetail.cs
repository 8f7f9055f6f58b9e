/*
 * Holds one recipe as the API returns it, with its categories, images and banners as lists. The
 * dates and the prepare, cook and total times are strings, so nothing here parses or checks them.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Recipe;

/// <summary>
/// A recipe with its categories, images and rating.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class RecipeDetail
{
    public string RecipeId { get; set; }

    public string RecipeName { get; set; }

    public bool IsActive { get; set; }

    public string DateAdded { get; set; }

    public string PrepareTimeMins { get; set; }

    public string CookTimeMins { get; set; }

    public string TotalTimeMins { get; set; }

    public int Servings { get; set; }

    public string NutritionInfo { get; set; }

    public string SetDateFeaturedRecipe { get; set; }

    public bool IsFeaturedRecipe { get; set; }

    public bool RecipeFavorite { get; set; }

    /// <summary>
    /// This is nullable, so it has a third state besides true and false.
    /// </summary>
    public bool? RecipeLike { get; set; }

    public int Likes { get; set; }

    /// <summary>
    /// Dislikes and PercentageLike may be null, while Likes falls back to 0 when unset.
    /// </summary>
    public int? Dislikes { get; set; }

    public int? PercentageLike { get; set; }

    public List<RecipeCategory> RecipeCategories { get; set; }

    public List<RecipeImage> RecipeImages { get; set; }

    public List<RecipeBanner> RecipeBanners { get; set; }
}
