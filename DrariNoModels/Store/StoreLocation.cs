/*
 * Map position of a store. Latitude and longitude are nullable, so a store may come without
 * coordinates.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Store;

[ExcludeFromCodeCoverage(Justification = "Data model")]
public class StoreLocation
{
    public double? Latitude { get; set; }

    public double? Longitude { get; set; }

    public string StoreTypeDescription { get; set; }
}
