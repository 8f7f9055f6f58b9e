/*
 * Base and bonus points earned on a receipt, both kept as unparsed strings.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.Receipt;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public class ReceiptRewards
{
    public string BasePoints { get; set; }

    public string BonusPoints { get; set; }
}
