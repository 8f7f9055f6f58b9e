/*
 * Backs the percent-back offers tutorial popup, which keeps no state of its own; the GotIt command
 * only closes the popup.
 */
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Tutorials
{
	public partial class PercentBackOffersTutorialViewModel : ViewModelBase
	{
		public PercentBackOffersTutorialViewModel(INavigationService navigationService,
										IConfigurationService configurationService,
										IDynatraceService dynatraceService) :
											base(navigationService, configurationService, dynatraceService)
		{
			
		}

		[RelayCommand]
		private async Task GotItAsync()
		{
			await HidePopup();
		}
	}
}
