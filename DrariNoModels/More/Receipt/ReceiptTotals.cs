/*
 * Receipt totals, where Grand is the transaction's grand total as a decimal.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.Receipt;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public class ReceiptTotals
{
    public decimal Grand { get; set; }
}
