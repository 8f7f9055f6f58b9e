/*
 * Purchase transaction with its time, store, retailer data, totals and ungrouped line items.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.Receipt;

/// <summary>
/// One purchase transaction.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class Receipt
{
    public string TransactionId { get; set; }

    public DateTime TransactionDateTime { get; set; }

    public ReceiptBusinessUnit BusinessUnit { get; set; }

    public ReceiptRetailerSpecific RetailerSpecific { get; set; }

    public ReceiptTotals Totals { get; set; }

    /// <summary>
    /// Each entry wraps one sold item in its SaleItem.
    /// </summary>
    public List<ReceiptItem> ItemsUngrouped { get; set; }
}
