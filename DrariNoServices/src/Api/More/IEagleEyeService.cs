using DrariNo.Models.Lists;
using DrariNo.Models.More;
using DrariNo.Models.More.Receipt;
using DrariNo.Services.Api.More.Model;
using System.Threading.Tasks;

namespace DrariNo.Services.Api.More;

/// <summary>
/// The Service Interface for EagleEyeService module.
/// </summary>
public interface IEagleEyeService
{
    /// <summary>
    /// Gets the wallet Transactions asynchronously from service.
    /// </summary>
    /// <param name="walletServiceRequest">The request model binding.</param>
    /// <returns>A task containing WalletTransactions details.</returns>
    Task<WalletTransactions> GetWalletTransactionsAsync(WalletRequest walletServiceRequest);

    /// <summary>
    /// Gets the wallet Points asynchronously from the service.
    /// </summary>
    /// <param name="walletServiceRequest">The request model binding.</param>
    /// <returns>A task containing wallet points details.</returns>
    Task<Models.More.WalletAccountPoints.WalletPoints> GetWalletPointsAsync(WalletRequest walletServiceRequest);

    /// <summary>
    /// Gets all the Points asynchronously from the service.
    /// </summary>
    /// <param name="walletServiceRequest">The request model binding.</param>
    /// <returns>A task containing all the points.</returns>
    Task<Models.More.WalletAccountPoints.YtdPoints> GetAllPoints(WalletRequest walletServiceRequest);

    /// <summary>
    /// Gets the offer by id.
    /// </summary>
    /// <param name="campaignId">Campaingid.</param>
    /// <returns>Task of Return coupon details.</returns>
    Task<Coupon> GetOfferByIdAsync(string campaignId);
}

/// <summary>
/// The Service Interface for Receipts module.
/// </summary>
public interface IReceiptsService
{
    /// <summary>
    /// Gets list of E-Receipts asynchronously from service.
    /// </summary>
    /// <param name="receiptDetailRequest">The request model binding.</param>
    /// <returns>A task containing list of E-Receipts.</returns>
    Task<EReceipts> ListAllEReceipts(ReceiptDetailRequest receiptDetailRequest);

    /// <summary>
    /// Gets the Details of the receipt transaction.
    /// </summary>
    /// <param name="receiptDetailRequest">Receipt details request.</param>
    /// <returns>string.</returns>
    Task<string> EReceiptDetails(ReceiptDetailRequest receiptDetailRequest);
}
