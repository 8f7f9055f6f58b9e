using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

/// <summary>
/// The member's primary store and email opt-out status.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class CustomerStoreResponse
{
    public int PrimaryStore { get; set; }

    public bool EmailOptOutStatus { get; set; }
}
