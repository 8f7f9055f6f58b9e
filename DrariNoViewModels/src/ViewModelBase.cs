/*
 * Serves as the shared base for the app's view models. It holds the navigation, configuration and
 * Dynatrace services and resolves the connectivity, localization and shopping list services lazily
 * from the Ioc container. It wraps navigation, popup and toast calls so subclasses never use the
 * navigation service directly. The public Initialize, Update, OnAppearing and OnDisappearing
 * methods forward to protected virtual hooks. Messenger registrations in the constructor turn
 * connectivity messages into toasts, raised through ToastRequested and ToastCleared, and turn a
 * login message into ResetInternal.
 */
using System.Globalization;
using DrariNo.Services.Api.Lists;
using DrariNo.Models.Messages;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels
{
	public abstract partial class ViewModelBase : ObservableObject
	{
		#region Private Fields

		private readonly INavigationService _navigationService;

		private IConnectivityService? _connectivityService;
		private ILocalizationService? _localizationService;
		private IShoppingListService? _shoppingListService;
		/// <summary>
		/// Together these flags make the disconnect toast appear once per outage and the reconnect
		/// toast once per recovery.
		/// </summary>
		private bool _hasDisconnectedMessage;
		private bool _isConnectedToastShown;

		[ObservableProperty]
		private string _currentTab;

		#endregion

		protected IConfigurationService ConfigurationService { get; }

		protected IDynatraceService DynatraceService { get; }

		/// <summary>
		/// Resolved on first use and cached; if the container has no registration the value stays
		/// null, and the lookup is tried again on the next access.
		/// </summary>
		protected IConnectivityService ConnectivityService => _connectivityService ??= Ioc.Default.GetService<IConnectivityService>();

		#region Private Properties

		protected ILocalizationService LocalizationService => _localizationService ??= Ioc.Default.GetService<ILocalizationService>();

		protected IShoppingListService ShoppingListService => _shoppingListService ??= Ioc.Default.GetService<IShoppingListService>();

		#endregion

		#region Public Properties

		[ObservableProperty]
		public bool _isBusy = false;

		[ObservableProperty]
		private string _title = string.Empty;

		#endregion

		public ViewModelBase(INavigationService navigationService,
							 IConfigurationService configurationService,
							 IDynatraceService dynatraceService)
		{
			_navigationService = navigationService;

			ConfigurationService = configurationService;
			DynatraceService = dynatraceService;

			GoBackCommand = new AsyncRelayCommand(GoBack);
			HidePopupCommand = new AsyncRelayCommand(HidePopup);

			// Every derived view model registers for these three messages, so each live instance
			// reacts to connectivity changes and logins.
			WeakReferenceMessenger.Default.Register<DeviceConnectedMessage>(this, OnDeviceConnected);
			WeakReferenceMessenger.Default.Register<DeviceDisconnectedMessage>(this, OnDeviceDisconnected);
			WeakReferenceMessenger.Default.Register<UserLoggedInMessage>(this, OnUserLoggedIn);
		}

		public string LogoDark => ConfigurationService.General?.LogoDark;

		public string LogoLight => ConfigurationService.General?.LogoLight;

		public AsyncRelayCommand GoBackCommand { get; }

		public AsyncRelayCommand HidePopupCommand { get; }

		private void OnDeviceConnected(object recipient, DeviceConnectedMessage message)
		{
			SetConnected();
		}

		private void OnDeviceDisconnected(object recipient, DeviceDisconnectedMessage message)
		{
			SetDisconnected();
		}

		private void OnUserLoggedIn(object recipient, UserLoggedInMessage message)
		{
			Reset();
		}

		protected virtual void InitializeInternal(object parameter)
		{
		}

		public void Initialize(object parameter)
		{
			InitializeInternal(parameter);
		}

		protected virtual void UpdateInternal()
		{
		}

		public void Update()
		{
			UpdateInternal();
		}

		protected virtual void ResetInternal()
		{
		}

		private void Reset()
		{
			ResetInternal();
		}

		protected virtual void OnAppearingInternal()
		{
		}

		public async void OnAppearing()
		{
			// The no-internet popup is skipped while the service's IsOfflinePopupShown is true,
			// and for the splash screen, which handles being offline itself.
			if (ConnectivityService != null && !ConnectivityService.IsOfflinePopupShown && !ConnectivityService.IsConnected && this is not SplashViewModel)
			{
				ConnectivityService.IsOfflinePopupShown = true;
				// With three arguments only the longer ShowPopup overload fits, so the first true
				// becomes the popup parameter and the second the animate flag.
				await ShowPopup(NavigationKeys.Errors.NoInternet, true, true);
			}

			// The subclass hook runs only after any popup call above has completed.
			OnAppearingInternal();
		}

		protected virtual void OnDisappearingInternal()
		{
		}

		public void OnDisappearing()
		{
			OnDisappearingInternal();
		}

		/// <summary>
		/// Builds the localized prefix followed by today's hours from a comma-separated list
		/// holding weekday, Saturday and Sunday entries in that order. The day name uses en-US so
		/// the switch matches whatever the device culture is. Example: "MON - FRI: 8-9,SAT:
		/// 9-5,SUN: 10-4" on a Saturday yields the prefix plus " 9-5". A null list returns an empty
		/// string, and any exception is tracked and also returns an empty string.
		/// </summary>
		protected string GetStoreHours(ILocalizationService localizationService, string openTodayFromKey, string workingHours)
		{
			string frmttdStrHrs = string.Empty;

			try
			{
				if (workingHours != null)
				{
					string openTodayFrom = localizationService.GetString(openTodayFromKey);
					string today = DateTime.Today.ToString("dddd", new CultureInfo("en-US")); //day of the week
					string[] elements = workingHours.Split(',');
					// Resizing to three pads a shorter list with nulls, which the ?? fallbacks
					// turn into empty hours; entries past the third are dropped.
					Array.Resize(ref elements, 3);

					string storeHr = today switch
					{
						"Saturday" => elements[1]?.Replace("SAT:", string.Empty) ?? string.Empty,
						"Sunday" => elements[2]?.Replace("SUN:", string.Empty) ?? string.Empty,
						_ => elements[0]?.Replace("MON - THU:", string.Empty).Replace("MON - FRI:", string.Empty) ?? string.Empty
					};

					frmttdStrHrs = $"{openTodayFrom}{storeHr}";
				}
			}
			catch (Exception ex)
			{
				ex.TrackError();
			}

			return frmttdStrHrs;
		}

		/// <summary>
		/// Clears the disconnected toast and says once that the connection is back.
		/// </summary>
		internal void SetConnected()
		{
			// Acts only after a disconnect toast has been shown and before the reconnect toast has
			// been shown; repeated connected messages are ignored until the next disconnect.
			if (!_hasDisconnectedMessage || _isConnectedToastShown)
				return;

			_hasDisconnectedMessage = false;
			_isConnectedToastShown = true;
			ClearPersistentToast();
			ShowToast(ToastTypes.Success, LocalizationService?.GetString("ConnectivityConnectedToast"));
		}

		/// <summary>
		/// Shows the disconnected toast until the connection comes back.
		/// </summary>
		internal void SetDisconnected()
		{
			// Repeated disconnected messages are ignored, and resetting _isConnectedToastShown
			// lets the next reconnect announce itself again.
			if (_hasDisconnectedMessage)
				return;

			_hasDisconnectedMessage = true;
			_isConnectedToastShown = false;
			ShowPersistentToast(ToastTypes.Failure, LocalizationService?.GetString("ConnectivityDisconnectedToast"));
		}

		protected async Task NavigateTo(string viewKey)
		{
			await _navigationService.NavigateTo(viewKey);
		}

		protected async Task NavigateTo(string viewKey, object parameter)
		{
			await _navigationService.NavigateTo(viewKey, parameter);
		}

		protected async Task NavigateToUrl(string url)
		{
			await _navigationService.NavigateToUrl(url);
		}

		protected async Task GoBack()
		{
			await _navigationService.GoBack();
		}

		protected async Task PopToRootAsync()
		{
			await _navigationService.PopToRootAsync();
		}

		protected void BeginOnboarding()
		{
			_navigationService.BeginOnboarding();
		}

		/// <summary>
		/// Syncs the shopping list before switching to the main app; if the service does not
		/// resolve, the sync is skipped.
		/// </summary>
		protected async Task BeginApp()
		{
			if (ShoppingListService != null)
			{
				await ShoppingListService.SyncAsync();
			}
			
			_navigationService.BeginApp();
		}

		protected void BeginOffline()
		{
			_navigationService.BeginOffline();
		}

		protected void EndOffline()
		{
			_navigationService.EndOffline();
		}

		[RelayCommand]
		protected void Quit()
		{
			_navigationService.Quit();
		}
		
		protected async Task ShowPopup(string viewKey, bool animate = true)
		{
			await _navigationService.ShowPopup(viewKey, animate);
		}

		/// <summary>
		/// isFromUserTap and suppressReload are named by some callers; the navigation service has no
		/// counterpart for them, and a call that names them without a parameter shows the popup
		/// without one.
		/// </summary>
		protected async Task ShowPopup(string viewKey, object parameter = null, bool animate = true, bool isFromUserTap = false, bool suppressReload = false)
		{
			await (parameter == null && (isFromUserTap || suppressReload) ? _navigationService.ShowPopup(viewKey, animate) : _navigationService.ShowPopup(viewKey, parameter, animate));
		}

		protected async Task HidePopup()
		{
			// HidePopup passes false and HidePopupAndSuppressUpdate passes true to the same
			// service call; that flag is the only difference between them.
			await _navigationService.HidePopup(false);
		}

		protected async Task HidePopupAndSuppressUpdate()
		{
			await _navigationService.HidePopup(true);
		}

		protected async Task HidePopupAndNavigateBack()
		{
			// The popup is closed first, and GoBack runs only after the hide has completed.
			await HidePopup();
			await GoBack();
		}

		/// <summary>
		/// Both events are raised with a null-conditional invoke, so a toast request with no
		/// subscriber is dropped.
		/// </summary>
		public event EventHandler<ShowToastEventArgs> ToastRequested;
		public event EventHandler<ClearToastEventArgs> ToastCleared;

		protected void ShowToast(ToastTypes type, string title, string body, string actionText, Action action, int secondsToDisplay = 5)
		{
			var args = new ShowToastEventArgs(type, title, body, actionText, action, secondsToDisplay);
			ToastRequested?.Invoke(this, args);
		}

		/// <summary>
		/// The shorter overloads fill the title and action text with empty strings and the action
		/// with null.
		/// </summary>
		protected void ShowToast(ToastTypes type, string body, int toastDuration = 5)
		{
			var args = new ShowToastEventArgs(type, string.Empty, body, string.Empty, null, toastDuration);
			ToastRequested?.Invoke(this, args);
		}

		protected void ShowToast(ToastTypes type, string body, string actionText, Action action, int secondsToDisplay = 5)
		{
			var args = new ShowToastEventArgs(type, string.Empty, body, actionText, action, secondsToDisplay);
			ToastRequested?.Invoke(this, args);
		}

		protected void ShowPersistentToast(ToastTypes type, string body)
		{
			// A persistent toast is passed with a duration of -1 rather than a number of seconds.
			var args = new ShowToastEventArgs(type, string.Empty, body, string.Empty, null, -1);
			ToastRequested?.Invoke(this, args);
		}

		protected void ClearPersistentToast()
		{
			var args = new ClearToastEventArgs();
			ToastCleared?.Invoke(this, args);
		}
	}

	/// <summary>
	/// Carries the toast settings; SecondsToDisplay is -1 for toasts raised by ShowPersistentToast.
	/// </summary>
	public class ShowToastEventArgs : EventArgs
	{
		public ShowToastEventArgs(ToastTypes type, string title, string body, string actionText, Action action, int secondsToDisplay)
		{
			Type = type;
			Title = title;
			Body = body;
			ActionText = actionText;
			Action = action;
			SecondsToDisplay = secondsToDisplay;
		}

		public ToastTypes Type { get; set; }
		public string Title { get; set; }
		public string Body { get; set; }
		public string ActionText { get; set; }
		public Action Action { get; set; }
		public int SecondsToDisplay { get; set; }
	}

	/// <summary>
	/// Carries no data; raising ToastCleared is itself the signal.
	/// </summary>
	public class ClearToastEventArgs : EventArgs
	{
	}
}
