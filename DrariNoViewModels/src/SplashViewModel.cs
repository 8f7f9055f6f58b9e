/*
 * Decides where the app goes from the splash screen once the view has been both initialized and
 * shown. InitializeInternal and OnAppearingInternal each set a flag, and both call
 * TryInitializeApp, which acts only when both flags are set. That flow switches to offline mode
 * when there is no connection. Otherwise it forces a logout after a version change when
 * configuration asks for one, confirms any stored login, and then either checks for an app update
 * or starts onboarding. IsAppUpdated writes the running version to ApplicationSettings as a side
 * effect.
 */
using DrariNo.Models.Messages;
using DrariNo.Models.Recipe;
using DrariNo.Services.Api;
using DrariNo.Services.Api.AppStatus;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Api.Customers;

namespace DrariNo.ViewModels
{
	public partial class SplashViewModel : AuthenticatableViewModel
	{
		#region Private fields

		private readonly IAppStatusService _appStatusService;
		private readonly IIdentityService _identityService;
		private readonly IConnectivityService _connectivityService;
		private bool _isLoaded;
		private bool _isDisplayed;

		[ObservableProperty]
		private bool _isAuthenticated;

		#endregion

		public SplashViewModel(INavigationService navigationService,
							   IConfigurationService configurationService,
							   IDynatraceService dynatraceService,
							   ICustomerService customerService,
							   ISettingsService settingsService,
							   IDeviceService deviceService,
							   ILocalizationService localizationService,
							   IAppStatusService appStatusService,
							   IIdentityService identityService,
							   IConnectivityService connectivityService) : base(navigationService,
																				configurationService,
																				dynatraceService,
																				customerService,
																				settingsService,
																				deviceService,
																				localizationService)
		{
			// The static image and API setup happens here, so it is in place before
			// TryInitializeApp makes any customer or update-status request.
			RecipeCategory.Configure(configurationService.General.RecipeImageUrlBase, configurationService.General.DefaultRecipeCategoryImage);
			RecipeImage.Configure(configurationService.General.RecipeImageUrlBase);
			ApiServiceBase.Initialize(dynatraceService, configurationService, identityService, settingsService);

			_appStatusService = appStatusService;
			_identityService = identityService;
			_connectivityService = connectivityService;
		}

		protected override async void InitializeInternal(object parameter)
		{
			base.InitializeInternal(parameter);

			_isLoaded = true;
			await TryInitializeApp();
		}

		protected override async void OnAppearingInternal()
		{
			base.OnAppearingInternal();

			_isDisplayed = true;
			await TryInitializeApp();
		}

		private async Task TryInitializeApp()
		{
			// Both flags are set and never cleared, so each later appearance of this view runs the
			// whole flow again.
			if (_isLoaded && _isDisplayed)
			{
				if (!_connectivityService.IsConnected)
				{
					// Marking the offline popup as shown keeps ViewModelBase.OnAppearing from
					// raising the no-internet popup on the screens that follow.
					_connectivityService.IsOfflinePopupShown = true;

					BeginOffline();
				}
				else
				{
					// IsAppUpdated is evaluated first and stores the new version even when
					// ForceLogout is off, so a forced logout can only happen on the first launch
					// after a version change; execution then continues to the login check below.
					if (IsAppUpdated() && _configurationService.B2C.ForceLogout)
					{
						await LogoutAsync();
					}

					// A stored login needs both a non-empty member id and the LoggedInUser flag,
					// and GetCustomerAsync then decides whether it still holds.
					bool loggedIn = !string.IsNullOrEmpty(_settingsService.JALVIRIOMemberId) && ApplicationSettings.LoggedInUser;
					if (loggedIn)
					{
						loggedIn = await GetCustomerAsync(_settingsService.JALVIRIOMemberId);
					}

					IsAuthenticated = loggedIn;

					if (IsAuthenticated)
					{
						UpdateStatus updateStatus = await _appStatusService.GetUpdateStatus();

						FirebaseExtensions.SendCheckForAppUpdateAnalytics(this);

						// Only None starts the app; Suggested and Required show a dialog with the
						// store URL as its parameter instead of continuing.
						switch (updateStatus.AvailableUpdate)
						{
							case AvailableUpdate.None:
								FirebaseExtensions.SendOnUpdateNotAvailableAnalytics(this, updateStatus.InstalledVersion ?? "unknown");
								await BeginApp();
								break;
							case AvailableUpdate.Suggested:
								FirebaseExtensions.SendOnFlexibleUpdateAnalytics(this, updateStatus.LatestVersion ?? "unknown");
								await ShowPopup(NavigationKeys.Dialogs.RecommendUpdateApplication, updateStatus.StoreUrl, true);
								break;
							case AvailableUpdate.Required:
								FirebaseExtensions.SendOnImmediateUpdateAnalytics(this, updateStatus.MinimumVersion ?? "unknown");
								await ShowPopup(NavigationKeys.Dialogs.ForceUpdateApplication, updateStatus.StoreUrl, true);
								break;
						}
					}
					else
					{
						BeginOnboarding();
					}
				}
			}
		}

		/// <summary>
		/// Returns true when the running version parses and differs from the stored one, including
		/// when none is stored yet, and saves the new version. Example: stored 2.3.0 and running
		/// "2.4.0" gives true and stores 2.4.0, and the next launch gives false. A missing device
		/// service or an unparsable version returns false and leaves the stored value alone.
		/// </summary>
		private bool IsAppUpdated()
		{
			string currentVersion = Ioc.Default.GetService<IDeviceService>()?.AppVersion;
			Version? storedVersion = ApplicationSettings.AppVersion;

			if (Version.TryParse(currentVersion, out Version version))
			{
				if (storedVersion != version)
				{
					ApplicationSettings.AppVersion = version;
					return true;
				}
			}

			return false;
		}

		private async Task LogoutAsync()
		{
			FirebaseExtensions.SendProfileLogoutAnalytics(this);
			await _identityService.LogoutAsync();
			BeginOnboarding();
		}
	}
}
