using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

/// <summary>
/// A card number of the member; type 2 with status 0 is the active loyalty card.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class CustomerAlias
{
    public int AliasType { get; set; }

    public int AliasStatus { get; set; }

    public string AliasNumber { get; set; }
}
