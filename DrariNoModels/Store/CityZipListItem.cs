using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Store;

/// <summary>
/// One search suggestion: a "City, ST" place, a zip code or a "#store" code.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class CityZipListItem
{
    public string CityStateSuggestions { get; set; }
}
