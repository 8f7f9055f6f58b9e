/*
 * Runs the rewards tutorial popup. It derives directly from ViewModelBase, so it has none of the
 * IsTutorialActive handling. Acknowledging saves rewardsTutorialEnabled as false for the member
 * and reconfigures the shell's tutorial state only on a successful save. It then sends the
 * analytics event and hides the popup.
 */
using DrariNo.Models.Customers;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Tutorials
{
	public partial class RewardsTutorialViewModel : ViewModelBase
	{
		#region Private fields

		private readonly ICustomerService _customerService;
		private readonly ISettingsService _settingsService;
		private readonly IShellService _shellService;

		#endregion

		public RewardsTutorialViewModel(INavigationService navigationService,
										IConfigurationService configurationService,
										IDynatraceService dynatraceService,
										ISettingsService settingsService,
										ICustomerService customerService, 
										IShellService shellService) :
											base(navigationService, configurationService, dynatraceService)
		{
			_customerService = customerService;
			_settingsService = settingsService;
			_shellService = shellService;
		}

		[RelayCommand]
		internal async Task AcknowledgeAsync()
		{
			Dictionary<string, object> saveCustomerRequest = new Dictionary<string, object>
			{
				{ "memberId", _settingsService.JALVIRIOMemberId },
				{ "rewardsTutorialEnabled", false }
			};

			// The popup stays up until the save and the analytics call finish, unlike the
			// tutorials based on TutorialViewModelBase, which hide first.
			CustomerSaveResponse saveMyPreference = await _customerService.SaveCustomerAsync(saveCustomerRequest);

			if (saveMyPreference != null && saveMyPreference.IsSuccessful)
			{
				_shellService.ConfigureTutorialState();
			}

			FirebaseExtensions.SendRewardsTabMultiplierTutorialAnalytics(this);
			await HidePopup();
		}
	}
}
