// Stands in for the phone: the host of the app. It sets the main thread's dispatcher, hands
// Essentials the device (Device.cs), makes sure the store's API stand-in answers, calls
// MauiProgram.CreateMauiApp(), creates the App's window and sends it the lifecycle events, and
// carries out the typed commands on the screen (Screen.cs). The Phone program and the tests both
// start the app through this class. The app's container goes to Ioc.Default once per process, so
// a process starts one Host.
using System.Reflection;
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo;
using DrariNo.Services.Configuration;
using DrariNo.Stubs.SignIn;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.LifecycleEvents;
using Mopups.Pages;
using Mopups.Services;
using ZXing.Net.Maui;
using ZXing.Net.Maui.Controls;

namespace Phone;

/// <summary>The app's or window's handler: no native view, only the context.</summary>
public sealed class PlatformHandler<T> : Microsoft.Maui.Handlers.ElementHandler<T, object> where T : class, IElement
{
    public PlatformHandler(IMauiContext context) : base(ElementMapper) => SetMauiContext(context);
    protected override object CreatePlatformElement() => new();
}

#pragma warning disable CS0612
/// <summary>Android's named font sizes.</summary>
public sealed class FontSizes : Microsoft.Maui.Controls.Internals.IFontNamedSizeService
{
    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
    {
        NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22,
        NamedSize.Body => 16, NamedSize.Header => 96, NamedSize.Title => 24, NamedSize.Subtitle => 16,
        NamedSize.Caption => 12, _ => 14,
    };
}
#pragma warning restore CS0612

/// <summary>The app's services, with the screen's animation manager: nothing moves here, so
/// every animation ends at once (as on a phone with animations turned off).</summary>
public sealed class PhoneServices(IServiceProvider services) : IServiceProvider
{
    private readonly IAnimationManager _animations = new AnimationManager(new StillTicker());
    public object GetService(Type serviceType) => serviceType == typeof(IAnimationManager) ? _animations : services.GetService(serviceType);

    private sealed class StillTicker : Ticker
    {
        public StillTicker() => SystemEnabled = false;
    }
}

/// <summary>The phone's settings: command-line options, else environment variables, else defaults.</summary>
public sealed class HostOptions
{
    /// <summary>The preferences file (DRARINO_PREFERENCES, --preferences); the app's data and
    /// cache folders sit beside it.</summary>
    public string PreferencesFile { get; set; } = Environment.GetEnvironmentVariable("DRARINO_PREFERENCES")
        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "DrariNo", "preferences.json");

    /// <summary>The store API (DRARINO_API, --api): null for the address the app's configuration
    /// names. When nothing answers there, the API stand-in starts in-process on it (port 0: a
    /// free port, and the app's configuration is pointed at it).</summary>
    public string ApiUrl { get; set; } = Environment.GetEnvironmentVariable("DRARINO_API");

    /// <summary>The device's position (DRARINO_LOCATION, --location lat,lon): downtown Atlanta.</summary>
    public double Latitude { get; set; } = 33.7490;
    public double Longitude { get; set; } = -84.3880;

    /// <summary>The installed app's version (DRARINO_APP_VERSION, --app-version); the API stand-in's
    /// data names 5.2.0 the latest and 5.0.0 the minimum.</summary>
    public string AppVersion { get; set; } = Environment.GetEnvironmentVariable("DRARINO_APP_VERSION") ?? "5.2.0";

    /// <summary>Whether the phone starts with a connection (DRARINO_ONLINE, --online true|false).</summary>
    public bool Online { get; set; } = Environment.GetEnvironmentVariable("DRARINO_ONLINE") != "false";

    /// <summary>The member the sign-in stand-in signs in (DRARINO_MEMBER, --member): a member id of
    /// the API stand-in's data, null for the stand-in's own (1000001).</summary>
    public string MemberId { get; set; } = Environment.GetEnvironmentVariable("DRARINO_MEMBER");

    /// <summary>Where the device says what it opens.</summary>
    public TextWriter Out { get; set; } = Console.Out;

    public static HostOptions Parse(string[] args)
    {
        var options = new HostOptions();
        options.SetLocation(Environment.GetEnvironmentVariable("DRARINO_LOCATION"));
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--preferences": options.PreferencesFile = args[i + 1]; break;
                case "--api": options.ApiUrl = args[i + 1]; break;
                case "--location": options.SetLocation(args[i + 1]); break;
                case "--app-version": options.AppVersion = args[i + 1]; break;
                case "--online": options.Online = bool.Parse(args[i + 1]); break;
                case "--member": options.MemberId = args[i + 1]; break;
                default: throw new ArgumentException($"unknown option {args[i]}");
            }
        }
        return options;
    }

    private void SetLocation(string latLon)
    {
        var parts = latLon?.Split(',');
        if (parts?.Length != 2) return;
        Latitude = double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture);
        Longitude = double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
    }
}

public sealed class Host : IAsyncDisposable
{
    private static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(250);
    private static readonly TimeSpan Patience = TimeSpan.FromSeconds(20);

    public HostOptions Options { get; }
    public UiThread Main { get; } = new();
    public Device Device { get; }
    public Screen Screen { get; } = new();
    public MauiApp App { get; private set; }
    public Window Window { get; private set; }
    public string ApiUrl { get; private set; }
    private WebApplication _api;

    private Host(HostOptions options)
    {
        Options = options;
        Device = new Device(options);
    }

    public static async Task<Host> StartAsync(HostOptions options)
    {
        var host = new Host(options);
        if (options.MemberId != null) SignInMember.Default = Member(options.MemberId);
        DispatcherProvider.SetCurrent(host.Main);
        // A phone set up in the United States: dates, prices and numbers as its culture shows them.
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
#pragma warning disable CS0612 // named font sizes (Small, Large...) are the platform's to say
        DependencyService.RegisterSingleton<Microsoft.Maui.Controls.Internals.IFontNamedSizeService>(new FontSizes());
#pragma warning restore CS0612
        host.Device.Plug(host.Main);
        await host.Main.Run(() =>
        {
            host.App = MauiProgram.CreateMauiApp();
            return Task.CompletedTask;
        });
        await host.StartApiAsync();
        await host.Main.Run(() =>
        {
            var application = host.App.Services.GetRequiredService<IApplication>();
            // What the platform gives the app and its window: handlers holding the app's context,
            // where pages made from the Shell's templates find the container and animations their
            // manager (a still screen: every animation ends at once).
            var context = new MauiContext(new PhoneServices(host.App.Services));
            ((Application)application).Handler = new PlatformHandler<IApplication>(context);
            host.Screen.History.Add(((Application)application).MainPage?.GetType().Name); // the window's first page
            var window = application.CreateWindow(new ActivationState(context));
            host.Window = (Window)window;
            host.Window.Handler = new PlatformHandler<IWindow>(context);
            window.Created();
            window.Activated();
            host.Screen.ShowCurrent();
            return Task.CompletedTask;
        });
        host.Settle();
        return host;
    }

    /// <summary>A member of the API stand-in's data as the sign-in stand-in signs them in, a new
    /// account (created now).</summary>
    private static SignInMember Member(string memberId)
    {
        var seed = DrariNo.ApiStandIn.ApiState.Load(null).Data.Members.First(m => m.Customer.MemberId == memberId);
        return new SignInMember
        {
            ObjectId = $"5d1e0f4a-3b7c-4e2a-9c61-{long.Parse(memberId):D12}", MemberId = memberId,
            GivenName = seed.Customer.FirstName, FamilyName = seed.Customer.LastName, Email = seed.Customer.EmailAddress,
            Phone = seed.Customer.MobilePhone, WalletId = seed.WalletId, CrcNumber = seed.CrcNumber,
            CreatedDateTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(),
        };
    }

    /// <summary>
    /// The API the app calls: the configured address (or Options.ApiUrl) when something answers
    /// there, else the API stand-in started here on it.
    /// </summary>
    private async Task StartApiAsync()
    {
        var configuration = App.Services.GetRequiredService<IConfigurationService>();
        var configured = new Uri(configuration.General.ApiUrlBase).GetLeftPart(UriPartial.Authority);
        var wanted = (Options.ApiUrl ?? configured).TrimEnd('/');
        if (new Uri(wanted).Port != 0 && await Answers(wanted))
        {
            ApiUrl = wanted;
        }
        else
        {
            _api = DrariNo.ApiStandIn.ApiStandIn.Build(wanted);
            await _api.StartAsync();
            ApiUrl = _api.Urls.First().TrimEnd('/');
        }
        if (ApiUrl != configured)
        {
            foreach (var section in new object[] { configuration.General, configuration.Onboarding, configuration.B2C, configuration.Services })
                Repoint(section, configured, ApiUrl);
        }
    }

    private static async Task<bool> Answers(string url)
    {
        using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(2) };
        try { await client.GetAsync(url + "/"); return true; }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException) { return false; }
    }

    /// <summary>Every address of the configuration that names the configured API names the one used.</summary>
    private static void Repoint(object model, string from, string to)
    {
        if (model == null) return;
        foreach (var property in model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (property.PropertyType == typeof(string) && property.CanWrite && property.GetValue(model) is string value && value.StartsWith(from, StringComparison.OrdinalIgnoreCase))
                property.SetValue(model, to + value[from.Length..]);
            else if (property.PropertyType.Namespace?.StartsWith("DrariNo") == true && property.PropertyType.IsClass)
                Repoint(property.GetValue(model), from, to);
        }
    }

    /// <summary>Runs the work on the main thread, then lets the app settle.</summary>
    public void Run(Func<Task> work)
    {
        var done = Main.Run(work);
        Settle();
        // Work still waiting (on a dialog the screen cannot show) is left to run on.
        if (done.IsFaulted) done.GetAwaiter().GetResult();
    }

    public void Run(Action work) => Run(() => { work(); return Task.CompletedTask; });

    /// <summary>Waits until the app is idle, showing whatever page took the screen meanwhile.</summary>
    public void Settle()
    {
        for (int round = 0; round < 10; round++)
        {
            Main.WaitIdle(Quiet, Patience);
            bool changed = false;
            Main.Run(() => { changed = Screen.ShowCurrent(); return Task.CompletedTask; }).GetAwaiter().GetResult();
            if (!changed) return;
        }
    }

    /// <summary>The screen as text.</summary>
    public string Render()
    {
        return OnMain(Screen.Render);
    }

    /// <summary>The page on top (popup first).</summary>
    public Page TopPage => OnMain(() => Screen.TopPage);

    /// <summary>The page under the popups.</summary>
    public Page BasePage => OnMain(() => Screen.BasePage);

    private T OnMain<T>(Func<T> read)
    {
        T value = default;
        Main.Run(() => { value = read(); return Task.CompletedTask; }).GetAwaiter().GetResult();
        return value;
    }

    /// <summary>
    /// Carries out one typed line (see Program.cs for the list). Returns what the phone has to
    /// say about it (an unknown command, nothing to tap...), or null; false in Quit when it ends.
    /// </summary>
    public string Do(string line)
    {
        line = line.Trim();
        var space = line.IndexOf(' ');
        var (command, rest) = space < 0 ? (line, "") : (line[..space], line[(space + 1)..].Trim());
        string said = null;
        switch (command.ToLowerInvariant())
        {
            case "": return null;
            case "tap" when rest.Equals("outside", StringComparison.OrdinalIgnoreCase): Run(async () => said = await TapOutside()); break;
            case "tap": Run(() => said = Screen.Tap(rest)); break;
            case "type": Run(() => said = Screen.Type(rest)); break;
            case "back": Run(Back); break;
            case "tab": Run(async () => said = await Tab(rest)); break;
            case "scan": Run(() => said = Scan(rest)); break;
            case "link":
                Run(() => App.Services.GetRequiredService<ILifecycleEventService>().InvokeEvents<Action<string>>("AppLink", handler => handler(rest)));
                break;
            case "offline": Run(() => Device.SetOnline(false)); break;
            case "online": Run(() => Device.SetOnline(true)); break;
            case "sleep": Run(() => { IWindow window = Window; window.Deactivated(); window.Stopped(); }); break;
            case "resume": Run(() => { IWindow window = Window; window.Resumed(); window.Activated(); }); break;
            default: return $"unknown command: {line} (tap, type, back, tab, scan, link, offline, online, sleep, resume, quit)";
        }
        return said;
    }

    /// <summary>The back button: the top popup, else the top modal page, else the window's page.</summary>
    private async Task Back()
    {
        if (await ((MopupService)MopupService.Instance).HandleBackButtonAsync()) return;
        var root = Window.Page;
        var modal = root?.Navigation.ModalStack.LastOrDefault();
        if (modal != null)
        {
            if (!modal.SendBackButtonPressed()) await root.Navigation.PopModalAsync();
            return;
        }
        if (root?.SendBackButtonPressed() != true) Options.Out.WriteLine("(phone) back at the first page: the phone would leave the app");
    }

    /// <summary>
    /// Selects a tab of the Shell by its number (0 Home ... 4 More) or its title. The pages the
    /// Shell shows over the tab left (pushed modally: a list's detail) stay with it, and those left
    /// on the tab selected come back, so each tab shows its own page.
    /// </summary>
    private async Task<string> Tab(string which)
    {
        if (Window.Page is not Shell { CurrentItem: { } tabs } shell) return "no tabs on screen";
        var tab = int.TryParse(which, out var index) && index >= 0 && index < tabs.Items.Count
            ? tabs.Items[index]
            : tabs.Items.FirstOrDefault(t => string.Equals(t.Title, which, StringComparison.OrdinalIgnoreCase));
        if (tab == null) return $"no tab {which}";
        if (tab == tabs.CurrentItem) return null;
        _tabPages[tabs.CurrentItem] = shell.Navigation.ModalStack.ToList();
        while (shell.Navigation.ModalStack.Count > 0) await shell.Navigation.PopModalAsync(false);
        tabs.CurrentItem = tab;
        foreach (var page in _tabPages.GetValueOrDefault(tab) ?? []) await shell.Navigation.PushModalAsync(page, false);
        _tabPages.Remove(tab);
        return null;
    }

    /// <summary>The pages each tab left over it, kept until it is selected again.</summary>
    private readonly Dictionary<ShellSection, List<Page>> _tabPages = new();

    /// <summary>A tap on the dimmed background around the top popup.</summary>
    private async Task<string> TapOutside()
    {
        if (Screen.TopPage is not PopupPage popup) return "no popup on screen";
        await popup.SendBackgroundClick();
        return null;
    }

    /// <summary>
    /// Holds a code up to the camera on screen: 12 digits as UPC-A, 13 as EAN-13, anything else as
    /// a QR code, unless the last word names a format ("scan 0123 Code128").
    /// </summary>
    private string Scan(string codeAndFormat)
    {
        var camera = Screen.Showing<CameraBarcodeReaderView>().FirstOrDefault();
        if (camera == null) return "no camera on screen";
        var space = codeAndFormat.LastIndexOf(' ');
        var named = space < 0 ? null : Enum.GetNames<BarcodeFormat>().FirstOrDefault(f => f.Equals(codeAndFormat[(space + 1)..], StringComparison.OrdinalIgnoreCase));
        var code = named == null ? codeAndFormat : codeAndFormat[..space].TrimEnd();
        if (code.Length == 0) return "scan what? scan <code> [format]";
        var format = named != null ? Enum.Parse<BarcodeFormat>(named)
            : !code.All(char.IsAsciiDigit) ? BarcodeFormat.QrCode
            : code.Length == 12 ? BarcodeFormat.UpcA : code.Length == 13 ? BarcodeFormat.Ean13 : BarcodeFormat.QrCode;
        camera.ShowBarcode(code, format);
        return null;
    }

    /// <summary>What went wrong since the last call: failures the main thread's work threw, and
    /// errors the app caught and reported (its diagnostics hand them to App Center's stand-in).</summary>
    public List<string> TakeErrors()
    {
        var errors = new List<string>();
        static string Say(Exception e) => $"{e.GetBaseException().GetType().Name}: {e.GetBaseException().Message}"
            + (Environment.GetEnvironmentVariable("DRARINO_TRACE") == "1" ? "\n" + e.GetBaseException().StackTrace : "");
        while (Main.Errors.TryDequeue(out var error)) errors.Add("the app threw " + Say(error));
        var reported = Microsoft.AppCenter.Crashes.Crashes.TrackedErrors;
        errors.AddRange(reported.Skip(_reported).Select(e => "the app reported " + Say(e.Exception)));
        _reported = reported.Count;
        return errors;
    }

    private int _reported;

    public async ValueTask DisposeAsync()
    {
        if (_api != null) await _api.StopAsync();
    }
}
