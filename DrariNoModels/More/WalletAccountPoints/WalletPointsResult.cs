/*
 * One points account, holding its balances and the batches of points with their expiry dates.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.WalletAccountPoints;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public class WalletPointsResult
{
    public WalletBalances Balances { get; set; }

    public List<WalletPointsInfo> PointsInfo { get; set; }
}
