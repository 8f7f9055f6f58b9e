/*
 * Response of a preference save; Status holds the result text the service returns.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public class SaveMyPreference
{
    public string Status { get; set; }
}
