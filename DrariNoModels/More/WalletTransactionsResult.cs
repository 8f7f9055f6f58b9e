using System.Diagnostics.CodeAnalysis;
using DrariNo.Models.More.WalletAccountPoints;

namespace DrariNo.Models.More;

/// <summary>
/// One wallet transaction; Event is EARN, CREDIT, DEBIT, SPEND or EXPIRY and Value is in points.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class WalletTransactionsResult
{
    public string Event { get; set; }

    public int Value { get; set; }

    public string Source { get; set; }

    public WalletBalances BalancesBefore { get; set; }

    public WalletBalances BalancesAfter { get; set; }

    public DateTime DateCreated { get; set; }

    public DateTime LastUpdated { get; set; }

    public WalletTransactionDetails TransactionDetails { get; set; }
}
