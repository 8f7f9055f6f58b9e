using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.Receipt;

/// <summary>
/// The store of a receipt; Banner is the store brand.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class ReceiptBusinessUnit
{
    public string Banner { get; set; }

    public ReceiptAddress Address { get; set; }
}
