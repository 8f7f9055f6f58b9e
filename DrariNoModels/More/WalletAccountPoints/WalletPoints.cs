using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.WalletAccountPoints;

/// <summary>
/// The points accounts of a wallet.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class WalletPoints
{
    public List<WalletPointsResult> Results { get; set; }
}
