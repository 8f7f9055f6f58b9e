/*
 * Deserializes the autocomplete reply with Newtonsoft.Json, keeping only its list of predictions.
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace DrariNo.Models.Store;

/// <summary>
/// Google Places autocomplete response.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class GooglePlaceAutoCompleteResult
{
    /// <summary>
    /// Maps the JSON field "predictions" onto this differently named property.
    /// </summary>
    [JsonProperty("predictions")]
    public List<GooglePlaceAutoCompletePrediction> AutoCompletePlaces { get; set; }
}
