/*
 * Store address of a receipt, held as a list of text lines.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.Receipt;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public class ReceiptAddress
{
    public List<string> Line { get; set; }
}
