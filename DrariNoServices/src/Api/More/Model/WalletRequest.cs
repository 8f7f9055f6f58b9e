namespace DrariNo.Services.Api.More.Model
{
    /// <summary>
    /// Request to get the points of a wallet.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage(Justification = "Request model")]
    public sealed class WalletRequest
    {
        public string WalletId { get; set; } = string.Empty;

        /// <summary>
        /// By default a request asks for up to 20 entries from the start.
        /// </summary>
        public int Limit { get; set; } = 20;

        public int Offset { get; set; } = 0;
    }
}
