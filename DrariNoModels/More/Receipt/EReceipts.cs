using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.Receipt;

/// <summary>
/// One page of e-receipts; an empty ContinuationToken marks the last page.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class EReceipts
{
    public List<Receipt> Receipts { get; set; }

    public string ContinuationToken { get; set; }
}
