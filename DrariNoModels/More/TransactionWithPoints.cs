using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More;

/// <summary>
/// A wallet transaction with the texts shown in the points history.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class TransactionWithPoints : WalletTransactionsResult
{
    public double BurnedPoints { get; set; }

    public double EarnedPoints { get; set; }

    public string StrEarnedPoints { get; set; }

    public string Savings { get; set; }

    public string TransDetails { get; set; }

    public string Expires { get; set; }

    public string PtsTextColor { get; set; }

    public bool IsBusy { get; set; }
}
