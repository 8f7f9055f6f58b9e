/*
 * Serves as the base for tutorial popups: IsTutorialActive is set true on every appearance and
 * false when the Acknowledge command runs, which then hides the popup. The ad and list tutorials
 * override AcknowledgeAsync and call this version first.
 */
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Tutorials
{
	public partial class TutorialViewModelBase : ViewModelBase
	{
		#region Public properties

		[ObservableProperty]
		private bool _isTutorialActive = true;

		#endregion

		public TutorialViewModelBase(INavigationService navigationService,
										IConfigurationService configurationService,
										IDynatraceService dynatraceService) :
											base(navigationService, configurationService, dynatraceService)
		{
		}

		#region Base override methods

		protected override void OnAppearingInternal()
		{
			base.OnAppearingInternal();

			IsTutorialActive = true;
		}

		#endregion

		[RelayCommand]
		protected virtual async Task AcknowledgeAsync()
		{
			IsTutorialActive = false;
			await HidePopup();
		}
	}
}
