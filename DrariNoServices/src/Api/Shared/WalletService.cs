/*
 * Reads the usable points balance of the wallet whose id is stored in settings. It asks the points
 * service for that wallet and takes the usable balance of the first result.
 */
using DrariNo.Models.More.WalletAccountPoints;

namespace DrariNo.Services.Api.Shared
{
    using DrariNo.Services.Api.More.Model;
    using DrariNo.Services.Api.More;
    using DrariNo.Services.Data;
    using System.Threading.Tasks;
    using System.Linq;

    /// <summary>
    /// Wallet service
    /// </summary>
    public class WalletService : IWalletService
    {
        private readonly ISettingsService _settingsService;
        private readonly IEagleEyeService _eagleEyeService;

        public WalletService(ISettingsService settingsService, IEagleEyeService eagleEyeService)
        {
            _settingsService = settingsService;
            _eagleEyeService = eagleEyeService;
        }

        /// <inheritdoc />
        public async Task<int> GetWalletBalance()
        {
            var request = new WalletRequest
            {
                WalletId = _settingsService.WalletId
            };

            WalletPoints walletPoints = await _eagleEyeService.GetWalletPointsAsync(request);
            // Any missing link yields 0: a null wallet, null or empty results, or null balances;
            // with results holding usable balances 150 and 40, the first gives 150.
            var balance = walletPoints?.Results?.FirstOrDefault()?.Balances?.Usable ?? default(int);
            return balance;
        }
    }
}
