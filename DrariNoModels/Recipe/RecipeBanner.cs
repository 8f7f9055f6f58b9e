using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Recipe;

/// <summary>
/// A banner a recipe is published to.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class RecipeBanner
{
}
