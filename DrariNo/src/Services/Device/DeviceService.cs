using System.Collections.Concurrent;
using System.Globalization;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Devices.Sensors;
using Mopups.Services;
using DrariNo.Services.Configuration;

namespace DrariNo.Services.Device;

/// <summary>
/// The device's part, through MAUI Essentials: app and device info, the screen, permissions,
/// location (Geolocation), the dialer (PhoneDialer), map navigation (Map), the app's settings page
/// (AppInfo.ShowSettingsUI), alerts on the page on screen, timers, and the app's main thread (the
/// dispatcher of the running Application).
/// </summary>
public class DeviceService : IDeviceService
{
    private static readonly TimeSpan LocationTimeout = TimeSpan.FromSeconds(10);

    private readonly IConfigurationService _configurationService;
    private readonly ConcurrentDictionary<Guid, Timer> _timers = new();

    public DeviceService(IConfigurationService configurationService)
    {
        _configurationService = configurationService;
    }

    /// <summary>The app's package name (Android) or bundle id (iOS).</summary>
    public string ApplicationId => AppInfo.Current.PackageName;

    /// <summary>
    /// Whether the app may post notifications. A platform without such a permission does not
    /// block them.
    /// </summary>
    public bool AreDeviceNotificationsEnabled
    {
        get
        {
            try
            {
                var check = Permissions.CheckStatusAsync<Permissions.PostNotifications>();
                // The platforms answer this check at once; an answer still pending counts as allowed.
                return !check.IsCompleted || check.Result == PermissionStatus.Granted;
            }
            catch (Exception ex) when (ex is NotImplementedException or FeatureNotSupportedException)
            {
                return true;
            }
        }
    }

    public string AppVersion => AppInfo.Current.VersionString;

    public string AppVersionFormatted => $"{AppInfo.Current.VersionString} ({AppInfo.Current.BuildString})";

    public string AppBuildNumber => AppInfo.Current.BuildString;

    /// <summary>Spanish when the device's language is Spanish, otherwise English.</summary>
    public DeviceLanguages DefaultLanguage =>
        CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? DeviceLanguages.Spanish : DeviceLanguages.English;

    public double ScreenWidth => DeviceDisplay.Current.MainDisplayInfo.Width;

    public double ScreenHeight => DeviceDisplay.Current.MainDisplayInfo.Height;

    /// <summary>Dots per inch: the display density times the 160 dpi of density 1.</summary>
    public double ScreenDpi => Density * 160;

    public double ScaledScreenWidth => ScreenWidth / Density;

    public double ScaledScreenHeight => ScreenHeight / Density;

    private static double Density
    {
        get
        {
            var density = DeviceDisplay.Current.MainDisplayInfo.Density;
            return density > 0 ? density : 1;
        }
    }

    public DeviceTypes GetDeviceType()
    {
        var platform = DeviceInfo.Current.Platform;
        if (platform == DevicePlatform.iOS || platform == DevicePlatform.MacCatalyst)
        {
            return DeviceTypes.Ios;
        }

        return platform == DevicePlatform.Android ? DeviceTypes.Android : DeviceTypes.Unknown;
    }

    /// <summary>
    /// Calls back every interval, on the main thread, until StopTimer is called with the id
    /// returned.
    /// </summary>
    public Guid StartTimer(TimeSpan interval, Action callback)
    {
        var id = Guid.NewGuid();
        _timers[id] = new Timer(_ => RunOnMainThread(callback), null, interval, interval);
        return id;
    }

    public void StopTimer(Guid index)
    {
        if (_timers.TryRemove(index, out var timer))
        {
            timer.Dispose();
        }
    }

    public void OpenDialer(string phoneNumber)
    {
        if (string.IsNullOrWhiteSpace(phoneNumber))
        {
            return;
        }

        try
        {
            PhoneDialer.Default.Open(phoneNumber);
        }
        catch (FeatureNotSupportedException)
        {
            // A device that cannot place calls (a tablet) has no dialer to open.
        }
    }

    public void OpenNavigation(double latitide, double longitude, string name)
    {
        var options = new MapLaunchOptions
        {
            Name = name,
            NavigationMode = NavigationMode.Driving
        };
        _ = Map.Default.OpenAsync(latitide, longitude, options);
    }

    public void OpenSettings() => AppInfo.Current.ShowSettingsUI();

    /// <summary>
    /// Essentials opens no wifi page of its own; the app's settings page is the nearest it has.
    /// </summary>
    public void OpenWifiSettings() => AppInfo.Current.ShowSettingsUI();

    public async Task ShowDialog(string title, string message, string cancel)
    {
        var page = CurrentPage;
        if (page != null)
        {
            await RunOnMainThreadAsync(() => page.DisplayAlertAsync(title, message, cancel));
        }
    }

    public async Task ShowPrompt(string title, string message)
    {
        var page = CurrentPage;
        if (page != null)
        {
            await RunOnMainThreadAsync(() => page.DisplayPromptAsync(title, message));
        }
    }

    /// <summary>
    /// Runs the action on the app's main thread: at once when already there (or when no
    /// dispatcher is set up), otherwise through the dispatcher, completing when the action has run.
    /// </summary>
    public Task RunOnMainThread(Action action)
    {
        var dispatcher = MainDispatcher;
        if (dispatcher == null || !dispatcher.IsDispatchRequired)
        {
            action();
            return Task.CompletedTask;
        }

        return dispatcher.DispatchAsync(action);
    }

    public Task<bool> HasCameraPermission() => HasPermission<Permissions.Camera>();

    public Task<bool> HasLocationPermission() => HasPermission<Permissions.LocationWhenInUse>();

    /// <summary>
    /// The last known position when the device has one, otherwise a fresh fix. Throws when no
    /// position can be had, so a caller keeps what it had.
    /// </summary>
    public async Task<(double latitude, double longitude)> GetCurrentLocationAsync()
    {
        var location = await Geolocation.Default.GetLastKnownLocationAsync()
                       ?? await Geolocation.Default.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Medium, LocationTimeout));

        if (location == null)
        {
            throw new InvalidOperationException("The device has no location.");
        }

        return (location.Latitude, location.Longitude);
    }

    /// <summary>
    /// The running app's dispatcher (its main thread), else the current thread's; null on a host
    /// that has none, where the work runs inline.
    /// </summary>
    private static IDispatcher MainDispatcher
    {
        get
        {
            try
            {
                return Application.Current?.Dispatcher ?? Dispatcher.GetForCurrentThread();
            }
            catch (InvalidOperationException)
            {
                return Dispatcher.GetForCurrentThread();
            }
        }
    }

    private static Task RunOnMainThreadAsync(Func<Task> action)
    {
        var dispatcher = MainDispatcher;
        return dispatcher == null || !dispatcher.IsDispatchRequired ? action() : dispatcher.DispatchAsync(action);
    }

    /// <summary>
    /// The page on screen: the top popup, else the top modal page, else the shown page of the
    /// window's shell or navigation page.
    /// </summary>
    internal static Page CurrentPage
    {
        get
        {
            var popups = MopupService.Instance.PopupStack;
            if (popups.Count > 0)
            {
                return popups[^1];
            }

            var root = Application.Current?.Windows.FirstOrDefault()?.Page ?? Application.Current?.MainPage;
            if (root == null)
            {
                return null;
            }

            var modal = root.Navigation.ModalStack.LastOrDefault();
            if (modal != null)
            {
                return modal;
            }

            return root switch
            {
                Shell shell => shell.CurrentPage ?? shell,
                NavigationPage navigationPage => navigationPage.CurrentPage ?? navigationPage,
                _ => root
            };
        }
    }

    /// <summary>
    /// Asks for the permission when it is not granted yet. A platform without permissions lets
    /// everything through.
    /// </summary>
    private static async Task<bool> HasPermission<TPermission>() where TPermission : Permissions.BasePermission, new()
    {
        try
        {
            var status = await Permissions.CheckStatusAsync<TPermission>();
            if (status != PermissionStatus.Granted)
            {
                status = await Permissions.RequestAsync<TPermission>();
            }
            return status == PermissionStatus.Granted;
        }
        catch (NotImplementedException)
        {
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
