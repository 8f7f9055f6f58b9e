/*
 * Carries one ingredient line as received. ItemQuantity and ItemUnitOfMeasure are strings, so
 * quantities stay as text and are never parsed into numbers here.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Recipe;

/// <summary>
/// One ingredient line of a recipe.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class Ingredients
{
    public int ItemSeqNum { get; set; }

    public string RecipeIngredientsCategoryName { get; set; }

    public string ItemQuantity { get; set; }

    public string ItemUnitOfMeasure { get; set; }

    public string ItemName { get; set; }

    public string IngredientsValue { get; set; }
}
