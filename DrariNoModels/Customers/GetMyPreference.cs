/*
 * Response wrapper carrying the member's stored preferences in CustomerPreference.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public class GetMyPreference
{
    public MyPreference CustomerPreference { get; set; }
}
