using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.WalletAccountPoints;

/// <summary>
/// A batch of points that expires at ValidTo.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class WalletPointsInfo
{
    public int Points { get; set; }

    public DateTime ValidTo { get; set; }
}
