/*
 * Holds a single EreceiptCustomerPreference, which stays null if not set.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public class CustomerPreferenceResponse
{
    public EreceiptCustomerPreference CustomerPreference { get; set; }
}
