/*
 * Extra detail of one wallet transaction, reached through
 * WalletTransactionsResult.TransactionDetails: a reason code, the merchant store and that store's
 * parent.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public class WalletTransactionDetails
{
    public string ReasonCode { get; set; }

    public string MerchantStoreParentId { get; set; }

    public string MerchantStoreId { get; set; }
}
