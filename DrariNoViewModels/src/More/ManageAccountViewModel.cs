/*
 * Backs the account-management and account-deletion screens. The constructor stores its services,
 * reads the full brand name and fills every localized text property, several of them with the
 * brand name substituted. Unless the banner service reports IsFenreLia, it also starts a
 * wallet-balance lookup that fills TotalPoints and SavingsStore. The commands navigate to the
 * delete page and ask the identity service to delete the account, showing the deletion popup on
 * success. When that popup is dismissed, they hide it, log out and begin onboarding.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models;
using DrariNo.Services.Api.Shared;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using System.Globalization;

namespace DrariNo.ViewModels.More
{
    /// <summary>
    /// ManageAccount ViewModel
    /// </summary>
    public partial class ManageAccountViewModel : ViewModelBase
    {
        #region private readonly fields

        readonly ILocalizationService _localizationService;
        readonly IIdentityService _identityService;
        readonly IWalletService _walletService;
        readonly IBannerService _bannerService;
        /// <summary>
        /// Assigned before SetLocalizationService runs, because that method passes it to
        /// string.Format for the brand-bearing texts.
        /// </summary>
        readonly string _brand = string.Empty;

        #endregion

        #region ObservableProperties
        /// <summary>
        /// The toolkit generates a DeleteAccountTitle property from this field. It does the same
        /// for the underscore-prefixed fields below, dropping the underscore. The generated
        /// properties raise the change notifications that the page binds to.
        /// </summary>
        [ObservableProperty]
        public string deleteAccountTitle = string.Empty;
        [ObservableProperty]
        string _deleteAccountDesc = string.Empty;
        [ObservableProperty]
        string _permanentDeleteAccount = string.Empty;
        [ObservableProperty]
        string _permanentDeleteAccountDesc = string.Empty;
        [ObservableProperty]
        string _deleteBannerAccount = string.Empty;
        [ObservableProperty]
        string _deleteBoxDesc = string.Empty;
        [ObservableProperty]
        string _confirmDeletionRewards = string.Empty;
        /// <summary>
        /// These three fields have no initializer, so they start as null; TotalPoints and
        /// SavingsStore are set only by GetWalletTransactionsDetails.
        /// </summary>
        [ObservableProperty]
        string _totalPoints;

        [ObservableProperty]
        string _savingsStore;

        [ObservableProperty]
        string _accountDeletedDesc;

        #endregion


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="navigationService">INavigationService</param>
        /// <param name="configurationService">IConfigurationService</param>
        /// <param name="dynatraceService">IDynatraceService</param>
        /// <param name="localizationService">ILocalizationService</param>
        /// <param name="identityService">IIdentityService</param>
        /// <param name="walletService">IWalletService</param>
        /// <param name="bannerService">IBannerService</param>
        public ManageAccountViewModel(INavigationService navigationService,
            IConfigurationService configurationService,
            IDynatraceService dynatraceService,
            ILocalizationService localizationService,
            IIdentityService identityService,
            IWalletService walletService,
            IBannerService bannerService) : base(navigationService, configurationService, dynatraceService)
        {
            _localizationService = localizationService;
            _identityService = identityService;
            _walletService = walletService;
            _bannerService = bannerService;
            _brand = _localizationService.GetString("BrandFull");
            // Must follow the _brand assignment, since the texts this method builds format that
            // value in.
            SetLocalizationService();
        }
        #endregion

        #region Relay Method

        /// <summary>
        /// GoToDeleteAccount navigation
        /// </summary>
        /// <returns>Task</returns>
        [RelayCommand]
        private async Task GoToDeleteAccount()
        {
            await NavigateTo(NavigationKeys.More.DeleteAccount);
        }

        /// <summary>
        /// Delete user account
        /// </summary>
        /// <returns>Task</returns>
        [RelayCommand]
        private async Task DeleteUserAccount()
        {
            // The popup is shown only when deletion reports true; on false the command returns
            // without doing anything else.
            var result = await _identityService.DeleteAccountAsync().ConfigureAwait(false);

            if (result)
            {
                await ShowPopup(NavigationKeys.More.AccountDeletion, true);
            }
        }

        /// <summary>
        /// DismissAccount
        /// </summary>
        /// <returns>Task</returns>
        [RelayCommand]
        async Task DismissAccount()
        {
            // The popup is hidden before logging out, and onboarding begins only after LogoutAsync
            // completes.
            await this.HidePopup();
            await _identityService.LogoutAsync();
            BeginOnboarding();
        }

        #endregion

        #region internal Methods

        /// <summary>
        /// Sets the localized texts of the page
        /// </summary>
        internal void SetLocalizationService()
        {
            Title = _localizationService.GetString("ManageAccountTitle");
            DeleteAccountTitle = _localizationService.GetString("DeleteAccount");
            // Each of these format calls passes _brand as the only argument, so the localized
            // strings place the brand name through their format items.
            DeleteAccountDesc = String.Format(_localizationService.GetString("DeleteAccountDesc"), _brand);
            PermanentDeleteAccount = string.Format(_localizationService.GetString("PermanentDeleteAccount"),_brand); 
            PermanentDeleteAccountDesc = _localizationService.GetString("DeleteAccountDescription");
            DeleteBannerAccount = string.Format(_localizationService.GetString("DeleteBannerAccount"), _brand);
            DeleteBoxDesc = string.Format(_localizationService.GetString("DeleteAccountBoxDesc"), _brand);
            ConfirmDeletionRewards = string.Format(_localizationService.GetString("ConfirmDeleteRewardPoint"), _brand);
            AccountDeletedDesc = string.Format(_localizationService.GetString("AccountDeletedDesc"),_brand);
            // The wallet balance is fetched only when IsFenreLia is false. Otherwise TotalPoints
            // and SavingsStore stay unset.
            if (!_bannerService.IsFenreLia) {
                // The returned task is not awaited, so this method and the constructor return
                // before the balance arrives; TotalPoints and SavingsStore are set later.
                GetWalletTransactionsDetails();

            }
        }

        /// <summary>
        /// Get wallet balance and convert for usable type
        /// </summary>
        /// <returns>Task</returns>
        internal async Task GetWalletTransactionsDetails()
        {
            // A negative balance shows N/A in both fields. Otherwise, for a balance of 12345,
            // TotalPoints becomes 12,345 and SavingsStore becomes $123.45: the balance divided by
            // 100, with two decimals under the invariant culture.
            int usableBalance = await _walletService.GetWalletBalance();
            TotalPoints = usableBalance >= 0 ? usableBalance.ToString("N0", CultureInfo.InvariantCulture) : "N/A";
            SavingsStore = usableBalance >= 0 ? $"{"$"}" + (decimal.Divide(usableBalance, 100)).ToString("N", CultureInfo.InvariantCulture) : "N/A";
            
        }

        #endregion
    }
}
