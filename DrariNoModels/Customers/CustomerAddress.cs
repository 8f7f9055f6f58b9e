/*
 * One postal address of a member, held in the Customer.CustomerAddress list, with two separate
 * address lines.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

[ExcludeFromCodeCoverage(Justification = "Data model")]
public class CustomerAddress
{
    public string AddressLine1 { get; set; }

    public string AddressLine2 { get; set; }

    public string City { get; set; }

    public string State { get; set; }

    public string PostalCode { get; set; }
}
