using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Recipe;

/// <summary>
/// An image of a recipe. RecipeImageURL is relative to the recipe image base that
/// <see cref="Configure"/> sets at start-up.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class RecipeImage
{
    private static string _imageUrlBase = string.Empty;

    public static void Configure(string imageUrlBase)
    {
        _imageUrlBase = imageUrlBase ?? string.Empty;
    }

    public string RecipeImageURL { get; set; }

    public string RecipeImageAbsoluteURL => _imageUrlBase + RecipeImageURL;

    public string Image => RecipeImageAbsoluteURL;
}
