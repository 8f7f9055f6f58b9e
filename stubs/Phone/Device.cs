// Stands in for the phone: the device features MAUI Essentials hands the app. On plain net10.0
// Essentials throws NotImplementedInReferenceAssemblyException until its internal SetDefault /
// SetCurrent hooks get an implementation; Plug hands it these plain ones.
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace Phone;

public sealed class Device : IPreferences, IConnectivity, IDeviceInfo, IAppInfo, IDeviceDisplay, IGeolocation,
    ILauncher, IBrowser, IMap, IPhoneDialer, IShare, IFileSystem, IEmail
{
    private readonly HostOptions _options;
    private readonly Dictionary<string, Dictionary<string, string>> _preferences;
    private bool _online = true;

    public Device(HostOptions options)
    {
        _options = options;
        _online = options.Online;
        // Preferences are kept in one JSON file, keyed by shared name, read once here and
        // rewritten whole on every change, where Essentials on Android keeps them in the
        // platform's shared preferences.
        _preferences = File.Exists(options.PreferencesFile)
            ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(options.PreferencesFile))
            : new();
        Directory.CreateDirectory(AppDataDirectory);
        Directory.CreateDirectory(CacheDirectory);
    }

    /// <summary>Hands every feature to Essentials through its internal hooks.</summary>
    public void Plug(UiThread main)
    {
        static void Hook(Type type, string method, object value) =>
            (type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
             ?? throw new MissingMethodException(type.FullName, method)).Invoke(null, [value]);
        Hook(typeof(Preferences), "SetDefault", this);
        Hook(typeof(Connectivity), "SetCurrent", this);
        Hook(typeof(DeviceInfo), "SetCurrent", this);
        Hook(typeof(AppInfo), "SetCurrent", this);
        Hook(typeof(DeviceDisplay), "SetCurrent", this);
        Hook(typeof(Geolocation), "SetDefault", this);
        Hook(typeof(Launcher), "SetDefault", this);
        Hook(typeof(Browser), "SetDefault", this);
        Hook(typeof(Map), "SetDefault", this);
        Hook(typeof(PhoneDialer), "SetDefault", this);
        Hook(typeof(Share), "SetDefault", this);
        Hook(typeof(FileSystem), "SetCurrent", this);
        Hook(typeof(Email), "SetDefault", this);
        typeof(MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.NonPublic)!
            .Invoke(null, [() => main.IsOnThread, (Action<Action>)(a => main.Dispatch(a))]);
    }

    private void Say(string what) => _options.Out.WriteLine($"(phone) {what}");

    // Preferences: kept in a JSON file, so a second start remembers the first.
    public bool ContainsKey(string key, string sharedName) => Shared(sharedName).ContainsKey(key);
    public void Remove(string key, string sharedName) { Shared(sharedName).Remove(key); Save(); }
    public void Clear(string sharedName) { Shared(sharedName).Clear(); Save(); }

    public void Set<T>(string key, T value, string sharedName)
    {
        if (value is null) Shared(sharedName).Remove(key);
        else Shared(sharedName)[key] = value is DateTime d ? d.ToString("O", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
        Save();
    }

    public T Get<T>(string key, T defaultValue, string sharedName)
    {
        if (!Shared(sharedName).TryGetValue(key, out var text)) return defaultValue;
        try
        {
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return type == typeof(DateTime)
                ? (T)(object)DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
                : (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
        catch (FormatException) { return defaultValue; } // kept as another type
    }

    private Dictionary<string, string> Shared(string sharedName)
    {
        lock (_preferences)
        {
            var name = sharedName ?? "";
            return _preferences.TryGetValue(name, out var values) ? values : _preferences[name] = new();
        }
    }

    private void Save()
    {
        lock (_preferences)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_options.PreferencesFile))!);
            File.WriteAllText(_options.PreferencesFile, JsonSerializer.Serialize(_preferences, new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    // Connectivity: the offline / online commands.
    public NetworkAccess NetworkAccess => _online ? NetworkAccess.Internet : NetworkAccess.None;
    public IEnumerable<ConnectionProfile> ConnectionProfiles => _online ? [ConnectionProfile.WiFi] : [];
    public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

    public void SetOnline(bool online)
    {
        if (_online == online) return;
        _online = online;
        ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs(NetworkAccess, ConnectionProfiles));
    }

    // Device and app info: an Android phone running the app's current version.
    public string Model => "Phone stand-in";
    public string Manufacturer => "DrariNo";
    public string Name => "phone";
    string IDeviceInfo.VersionString => "14";
    Version IDeviceInfo.Version => new(14, 0);
    public DevicePlatform Platform => DevicePlatform.Android;
    public DeviceIdiom Idiom => DeviceIdiom.Phone;
    public DeviceType DeviceType => DeviceType.Virtual;
    public string PackageName => "com.drarino.app";
    string IAppInfo.Name => "DrariNo";
    string IAppInfo.VersionString => _options.AppVersion;
    Version IAppInfo.Version => Version.Parse(_options.AppVersion);
    public string BuildString => "1";
    public AppTheme RequestedTheme => AppTheme.Light;
    public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
    public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
    public void ShowSettingsUI() => Say("opens the app's settings");
    /// <summary>
    /// KeepScreenOn is only stored and changes nothing, and the display is fixed: handlers given to
    /// MainDisplayInfoChanged are dropped, so it is never raised.
    /// </summary>
    public bool KeepScreenOn { get; set; }
    public DisplayInfo MainDisplayInfo => new(1080, 2400, 2.625, DisplayOrientation.Portrait, DisplayRotation.Rotation0);
    public event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged { add { } remove { } }

    // Location: the one the options give.
    public Task<Location> GetLastKnownLocationAsync() => Task.FromResult(new Location(_options.Latitude, _options.Longitude));
    /// <summary>
    /// The request's settings and the cancellation token are ignored: every call gives the fixed
    /// position from the options at once, where Essentials asks the device's location service.
    /// </summary>
    public Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken) => GetLastKnownLocationAsync();
    /// <summary>
    /// Listening never starts, and LocationChanged and ListeningFailed drop their handlers, so no
    /// position updates are ever raised as Essentials would raise them.
    /// </summary>
    public Task<bool> StartListeningForegroundAsync(GeolocationListeningRequest request) => Task.FromResult(false);
    public void StopListeningForeground() { }
    public bool IsListeningForeground => false;
    public bool IsEnabled => true;
    public event EventHandler<GeolocationLocationChangedEventArgs> LocationChanged { add { } remove { } }
    public event EventHandler<GeolocationListeningFailedEventArgs> ListeningFailed { add { } remove { } }

    // Launcher, browser, map, dialer, share, e-mail: they say what they were asked to open.
    public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);
    public Task<bool> OpenAsync(Uri uri) { Say($"opens {uri}"); return Task.FromResult(true); }
    public Task<bool> OpenAsync(OpenFileRequest request) { Say($"opens the file {request.File?.FullPath}"); return Task.FromResult(true); }
    public Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);
    public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options) { Say($"browser opens {uri}"); return Task.FromResult(true); }
    public Task OpenAsync(double latitude, double longitude, MapLaunchOptions options) { Say($"map opens {latitude},{longitude} {options?.Name} ({options?.NavigationMode})"); return Task.CompletedTask; }
    public Task OpenAsync(Placemark placemark, MapLaunchOptions options) { Say($"map opens {placemark} {options?.Name}"); return Task.CompletedTask; }
    public async Task<bool> TryOpenAsync(double latitude, double longitude, MapLaunchOptions options) { await OpenAsync(latitude, longitude, options); return true; }
    public async Task<bool> TryOpenAsync(Placemark placemark, MapLaunchOptions options) { await OpenAsync(placemark, options); return true; }
    public bool IsSupported => true;
    public void Open(string number) => Say($"dialer opens {number}");
    public Task RequestAsync(ShareTextRequest request) { Say($"shares \"{request.Title}\": {request.Text} {request.Uri}"); return Task.CompletedTask; }
    public Task RequestAsync(ShareFileRequest request) { Say($"shares the file {request.File?.FullPath}"); return Task.CompletedTask; }
    public Task RequestAsync(ShareMultipleFilesRequest request) { Say($"shares {string.Join(", ", request.Files.Select(f => f.FullPath))}"); return Task.CompletedTask; }
    public bool IsComposeSupported => true;
    public Task ComposeAsync(EmailMessage message) { Say($"e-mail to {string.Join(", ", message?.To ?? [])}: {message?.Subject}"); return Task.CompletedTask; }

    // File system: the app's folders sit beside the preferences file.
    public string AppDataDirectory => Path.Combine(Path.GetDirectoryName(Path.GetFullPath(_options.PreferencesFile))!, "data");
    public string CacheDirectory => Path.Combine(Path.GetDirectoryName(Path.GetFullPath(_options.PreferencesFile))!, "cache");
    /// <summary>
    /// Package files are read from the program's base directory, not from the app package's assets
    /// as on Android.
    /// </summary>
    public Task<Stream> OpenAppPackageFileAsync(string filename) => Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));
    public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
}
