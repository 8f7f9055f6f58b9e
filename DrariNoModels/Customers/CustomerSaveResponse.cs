/*
 * A reply with one success flag, which is false when not set.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public class CustomerSaveResponse
{
    public bool IsSuccessful { get; set; }
}
