/*
 * Runs the shopping list tutorial. When acknowledged, it hides itself through the base class and
 * saves ShoppingListTutorialEnabled as false for the member. On a successful save it reconfigures
 * the shell's tutorial state. Afterwards it asks the user to pick a favorite store if none is
 * stored, whatever the outcome of the save.
 */
using DrariNo.Models.Customers;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Tutorials
{
	public partial class ListTutorialViewModel : TutorialViewModelBase
	{
		#region Private fields

		private readonly ICustomerService _customerService;
		private readonly ISettingsService _settingsService;
		private readonly IShellService _shellService;

		#endregion

		public ListTutorialViewModel(INavigationService navigationService,
										IConfigurationService configurationService,
										IDynatraceService dynatraceService,
										ISettingsService settingsService,
										ICustomerService customerService,
										IShellService shellService)
											: base(navigationService, configurationService, dynatraceService)
		{
			_customerService = customerService;
			_settingsService = settingsService;
			_shellService = shellService;
		}

		protected override async Task AcknowledgeAsync()
		{
			await base.AcknowledgeAsync();

			Dictionary<string, object> saveCustomerRequest = new Dictionary<string, object>
			{
				{ "memberId", _settingsService.JALVIRIOMemberId },
				{ "ShoppingListTutorialEnabled", false }
			};

			CustomerSaveResponse saveMyPreference = await _customerService.SaveCustomerAsync(saveCustomerRequest);

			if (saveMyPreference != null && saveMyPreference.IsSuccessful)
			{
				_shellService.ConfigureTutorialState();
			}

			if (string.IsNullOrEmpty(_settingsService.UserStoreId))
			{
				// With a bool as the second argument, the two-argument ShowPopup overload is
				// chosen, so true is the animate flag.
				await ShowPopup(NavigationKeys.Dialogs.SelectFavoriteStore, true);
			}
		}
	}
}
