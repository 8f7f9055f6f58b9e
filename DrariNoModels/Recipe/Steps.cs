using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Recipe;

/// <summary>
/// One preparation step of a recipe.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class Steps
{
    public int StepID { get; set; }

    public string StepDescription { get; set; }
}
