using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More;

/// <summary>
/// One page of wallet transactions; Total counts all transactions of the wallet.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class WalletTransactions
{
    public int Total { get; set; }

    public List<WalletTransactionsResult> Results { get; set; }
}
