/*
 * One autocomplete suggestion, keeping only the prediction's description text.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Store;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public class GooglePlaceAutoCompletePrediction
{
    public string Description { get; set; }
}
