using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.Receipt;

/// <summary>
/// A sold item; ItemId is its UPC.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class ReceiptSaleItem
{
    public string ItemId { get; set; }
}
