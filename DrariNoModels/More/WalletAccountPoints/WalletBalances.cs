using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.WalletAccountPoints;

/// <summary>
/// Points balance of an account; Usable is what the member can spend.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class WalletBalances
{
    public int Usable { get; set; }
}
