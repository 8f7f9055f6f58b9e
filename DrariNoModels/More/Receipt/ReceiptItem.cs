/*
 * One receipt line, wrapping the sold item in SaleItem.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.Receipt;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public class ReceiptItem
{
    public ReceiptSaleItem SaleItem { get; set; }
}
