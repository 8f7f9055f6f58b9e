namespace DrariNo.Services.Api.More.Model
{
    /// <summary>
    /// Request to get the details of a receipt.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage(Justification = "Request model")]
    public sealed class ReceiptDetailRequest
    {
        public string TransactionId { get; set; }

        public string PrimaryAccountNumber { get; set; }

        public int ChainId { get; set; }

        /// <summary>
        /// Starts empty rather than null; a value here carries on a paged receipt read.
        /// </summary>
        public string ContinuationToken { get; set; } = string.Empty;

        public bool Ecommerce { get; set; }
    }
}
