using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

/// <summary>
/// Result of an e-receipt enrollment; Status is "success" when accepted.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class CustomerEnrollment
{
    public string Status { get; set; }
}
