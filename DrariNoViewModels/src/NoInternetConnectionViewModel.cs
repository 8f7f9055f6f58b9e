/*
 * Drives a no-connection popup. When retry is on, it shows a countdown that ticks once a second
 * and then tries to dismiss. Dismissing hides the popup only if the device is connected again;
 * otherwise it restarts the countdown. A Connected event that arrives while the view is visible
 * hides the popup at once. The timer is created during initialization and stopped and unhooked on
 * disappearing, so initialization must come first when retry is on.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels
{
    public partial class NoInternetConnectionViewModel : ViewModelBase
    {
        private readonly IDeviceService _deviceService;

        private readonly IConnectivityService _connectivityService;

        private readonly ILocalizationService _localizationService;

        private Timer _timer;

        private int _countdown; // seconds

        [ObservableProperty]
        private bool _showRetry;

        [ObservableProperty]
        private string _retryText;

        public NoInternetConnectionViewModel(IDeviceService deviceService, IConnectivityService connectivityService,
            INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, ILocalizationService localizationService)
            : base(navigationService, configurationService, dynatraceService)
        {
            _deviceService = deviceService;
            _connectivityService = connectivityService;
            _localizationService = localizationService;

            _showRetry = true;
            _retryText = "";
        }

        protected override void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);

            // A bool parameter overrides the default of true; any other parameter keeps it.
            if (parameter is bool showRetry)
            {
                ShowRetry = showRetry;
            }

            if (!ShowRetry)
                return;

            // The text shows 5 at start, then 4 down to 0 on the next five ticks. The sixth tick,
            // about six seconds in, triggers the dismiss.
            _countdown = 5;
            RetryText = String.Format(_localizationService.GetString("RetryInXSecondsText", ""),
                _countdown);
            _timer = new Timer(1000);
            _timer.Elapsed += OnTimerElapsed;
            _timer.Start();
        }

        private async void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (_countdown > 0)
            {
                _countdown--;
                RetryText = String.Format(_localizationService.GetString("RetryInXSecondsText", ""),
                    _countdown);
            }
            else
            {
                // Timer ticks arrive on a thread-pool thread, so the dismiss is marshalled to the
                // main thread.
                await _deviceService.RunOnMainThread(DismissAction);
            }
        }

        private async void DismissAction()
        {
            await DismissCommand.ExecuteAsync(null);
        }

        protected override void OnAppearingInternal()
        {
            base.OnAppearingInternal();

            _connectivityService.Connected += OnConnected;
        }

        protected override void OnDisappearingInternal()
        {
            base.OnDisappearingInternal();

            _connectivityService.Connected -= OnConnected;

            // The timer only exists when retry was on at initialization, which is why this early
            // return guards the Stop call below.
            if (!ShowRetry)
                return;

            _timer.Stop();
            _timer.Elapsed -= OnTimerElapsed;
        }

        private async void OnConnected(object sender, EventArgs e)
        {
            // The flag is cleared before hiding so the service no longer reports the popup as
            // shown.
            _connectivityService.IsOfflinePopupShown = false;
            await HidePopup();
        }

        [RelayCommand]
        private void OpenWifiSettings()
        {
            _deviceService.OpenWifiSettings();
        }

        [RelayCommand]
        private async Task Dismiss()
        {
            // With retry off, this never hides the popup and only resets the countdown text.
            if (_connectivityService.IsConnected && ShowRetry)
            {
                _connectivityService.IsOfflinePopupShown = false;
                await HidePopup();

            }
            else
            {
                ResetRetryTimer();
            }
        }

        private void ResetRetryTimer()
        {
            _countdown = 5;
            RetryText = String.Format(_localizationService.GetString("RetryInXSecondsText", ""), _countdown);
            // The null check covers the retry-off case, where no timer was created. Starting a
            // timer that is already running leaves it running.
            _timer?.Start();
        }
    }
}
