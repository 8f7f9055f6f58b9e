using System;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Recipe;

/// <summary>
/// Request to mark or unmark a recipe as a member's favorite.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Request model")]
public class SaveRecipeFavorites
{
    public string RecipeID { get; set; }

    public string MemberID { get; set; }

    public bool RecipeFavorite { get; set; }

    public DateTime RecipeFavoritesDate { get; set; }
}
