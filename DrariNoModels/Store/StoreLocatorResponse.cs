using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Store;

/// <summary>
/// Stores found by a locator search; ErrorCode "10011" means no store was found.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class StoreLocatorResponse
{
    public List<StoreLocatorDisplay> StoreLocatorDisplays { get; set; }

    public string ErrorCode { get; set; }
}
