/*
 * Postal address of a store. StoreLocatorDisplay.StoreFullAddress joins AddressLine2, City, State
 * and ZipCode, and leaves AddressLine1 out.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Store;

[ExcludeFromCodeCoverage(Justification = "Data model")]
public class StoreAddress
{
    public string AddressLine1 { get; set; }

    public string AddressLine2 { get; set; }

    public string City { get; set; }

    public string State { get; set; }

    public string ZipCode { get; set; }
}
