using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.Receipt;

/// <summary>
/// One row of the receipts list, with texts already formatted.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class ReceiptDisplay
{
    public string TransactionId { get; set; }

    public string ReceiptDateTime { get; set; }

    public string BusinessUnit { get; set; }

    public string GrossAmount { get; set; }

    public string PurchasedCount { get; set; }

    public string EarnedPoints { get; set; }

    public string UserTransactionDetails { get; set; }

    public bool IsBusy { get; set; }
}
