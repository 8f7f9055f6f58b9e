using System;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Recipe;

/// <summary>
/// A recipe category (dish type, dietary need...). The image URLs come from the API relative to
/// the recipe image base that <see cref="Configure"/> sets at start-up.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class RecipeCategory
{
    private static string _imageUrlBase = string.Empty;
    private static string _defaultImage = string.Empty;

    public static void Configure(string imageUrlBase, string defaultImage)
    {
        _imageUrlBase = imageUrlBase ?? string.Empty;
        _defaultImage = defaultImage ?? string.Empty;
    }

    public string CategoryID { get; set; }

    public string CategoryName { get; set; }

    public string CategoryTypeName { get; set; }

    public string CategoryImageURL { get; set; }

    public string CategoryImageThumbnail { get; set; }

    /// <summary>
    /// The category image as an absolute URL: the default image when there is none, the value
    /// itself when already absolute, else the value appended to the image base.
    /// </summary>
    public string CategoryImageAbsoluteURL
    {
        get
        {
            if (string.IsNullOrEmpty(CategoryImageURL)) return _defaultImage;
            return Uri.IsWellFormedUriString(CategoryImageURL, UriKind.Absolute) ? CategoryImageURL : _imageUrlBase + CategoryImageURL;
        }
    }
}
