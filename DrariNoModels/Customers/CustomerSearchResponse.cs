/*
 * A search reply: a success flag plus the matched Customer list, which may be null.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public class CustomerSearchResponse
{
    public bool IsSuccessful { get; set; }

    public List<Customer> Customers { get; set; }
}
