using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.WalletAccountPoints;

/// <summary>
/// Year-to-date savings; TotalSavings is in cents, e.g. "4599".
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class YtdPoints
{
    public string TotalSavings { get; set; }
}
