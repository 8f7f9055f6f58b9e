/*
 * Runs the savings page tutorial. It builds the page title from two localized strings. On
 * acknowledgement it first runs the base step, which hides the popup, then saves
 * SavingsTutorialEnabled as false for the stored member id. The shell service reconfigures the
 * tutorial state only when the save response is non-null and successful; a failed save leaves that
 * state unchanged.
 */
using DrariNo.Models.Customers;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Tutorials
{
	public partial class AdTutorialViewModel : TutorialViewModelBase
	{
		#region Private fields
		private readonly ICustomerService _customerService;
		private readonly ISettingsService _settingsService;
		private readonly IShellService _shellService;
		private readonly ILocalizationService _localizationService;
		#endregion

		[ObservableProperty]
		private string _savingsPageTutorialTitle;

		public AdTutorialViewModel(INavigationService navigationService,
									IConfigurationService configurationService,
									IDynatraceService dynatraceService,
									ISettingsService settingsService,
									ICustomerService customerService,
									IShellService shellService,
									ILocalizationService localizationService)
										: base(navigationService, configurationService, dynatraceService)
		{
			_customerService = customerService;
			_settingsService = settingsService;
			_shellService = shellService;
			_localizationService = localizationService;

			Initialize();
		}

		private void Initialize()
		{
			// The title is the localized brand name and the localized tutorial title, joined by
			// one space and set once at construction.
			SavingsPageTutorialTitle = _localizationService.GetString("Brand") + " " + _localizationService.GetString("SavingsTutorialTitle");
		}

		protected override async Task AcknowledgeAsync()
		{
			// The base call hides the popup before the save, so the tutorial has already closed if
			// the request fails or throws.
			await base.AcknowledgeAsync();

			Dictionary<string, object> saveCustomerRequest = new Dictionary<string, object>
			{
				{ "memberId", _settingsService.JALVIRIOMemberId },
				{ "SavingsTutorialEnabled", false }
			};

			CustomerSaveResponse saveMyPreference = await _customerService.SaveCustomerAsync(saveCustomerRequest);

			if (saveMyPreference != null && saveMyPreference.IsSuccessful)
			{
				_shellService.ConfigureTutorialState();
			}
		}
	}
}
