using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Recipe;

/// <summary>
/// One page of recipes with the total number of matching recipes.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class RecipeListResult
{
    public List<RecipeDetail> Recipes { get; set; }

    public int TotalCount { get; set; }

    /// <summary>
    /// How many recipes this page holds; the next page starts that many further on.
    /// </summary>
    public int ResultCount { get; set; }
}
