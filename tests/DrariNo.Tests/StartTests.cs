using System.Collections;
using System.Diagnostics;
using System.Reflection;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels;
using DrariNo.Views;
using Microsoft.Extensions.DependencyInjection;
using Mopups.Pages;
using Mopups.Services;
using Phone;

// The started app's statics (Ioc.Default, ApplicationSettings, Application.Current) are shared by
// every test class of this assembly, so the classes take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrariNo.Tests;

/// <summary>
/// The app started as the phone stand-in starts it (Phone.Host), against the API stand-in started
/// in-process on a free port, with its preferences in a temporary file. Ioc.Default takes the
/// app's container once per process, so the tests share this one app.
/// </summary>
public sealed class StartedApp : IDisposable
{
    public Host Host { get; }
    public string PreferencesFile { get; } = Path.Combine(Path.GetTempPath(), "drarino-phone-" + Guid.NewGuid().ToString("N"), "preferences.json");
    /// <summary>The pages that took the screen while the app started signed out.</summary>
    public List<string> StartHistory { get; }

    public StartedApp()
    {
        Host = Host.StartAsync(new HostOptions { PreferencesFile = PreferencesFile, ApiUrl = "http://127.0.0.1:0", Out = TextWriter.Null })
            .GetAwaiter().GetResult();
        StartHistory = Host.Screen.History.ToList();
        StartScreen = Host.Render();
    }

    /// <summary>The screen once the app had started (other test classes may have signed in since).</summary>
    public string StartScreen { get; }

    public T Get<T>() => Host.App.Services.GetRequiredService<T>();

    /// <summary>Another test class may have pointed ApplicationSettings elsewhere: back to the app's.</summary>
    public void Restore() => ApplicationSettings.Initialize(Get<IPreferencesService>(), Get<IDeviceService>());

    /// <summary>
    /// Signs the member in as a person would: "Get started" on the onboarding page, through the
    /// sign-in stand-in. The app keeps the member in its preferences.
    /// </summary>
    public void SignIn()
    {
        Restore();
        if (Host.BasePage is Views.Onboarding.OnboardingLandingView)
            Assert.Null(Host.Do("tap Get started"));
    }

    public void Dispose()
    {
        Host.DisposeAsync().AsTask().GetAwaiter().GetResult();
        try { Directory.Delete(Path.GetDirectoryName(PreferencesFile)!, true); } catch (IOException) { }
    }
}

[CollectionDefinition(nameof(StartedApp))]
public sealed class StartedAppCollection : ICollectionFixture<StartedApp>;

[Collection(nameof(StartedApp))]
public class StartTests(StartedApp app)
{
    [Fact]
    public void SignedOutTheSplashLeadsToOnboardingAndSignedInToHome()
    {
        Assert.Equal(["SplashView", "OnboardingLandingView"], app.StartHistory.Where(p => p != "NavigationPage").Take(2));
        Assert.Contains("[Get started]", app.StartScreen);

        app.SignIn();

        Assert.Equal("HomeLandingView", app.Host.TopPage.GetType().Name);
        Assert.Contains("Good ", app.Host.Render()); // the greeting, with the member's name
        Assert.Contains("\"JALVIRIOMemberId\": \"1000001\"", File.ReadAllText(app.PreferencesFile));
    }

    [Fact]
    public void ASecondStartRemembersTheSignedInMember()
    {
        app.SignIn();

        // The phone program itself, on the same preferences file and API stand-in.
        var phone = Path.Combine(AppContext.BaseDirectory, "Phone.dll");
        var start = new ProcessStartInfo("dotnet", [phone, "--preferences", app.PreferencesFile, "--api", app.Host.ApiUrl])
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
        };
        using var process = Process.Start(start)!;
        process.StandardInput.WriteLine("tab 4");
        process.StandardInput.WriteLine("quit");
        var output = process.StandardOutput.ReadToEndAsync();
        Assert.True(process.WaitForExit(TimeSpan.FromSeconds(90)), "the phone program did not end");

        Assert.True(output.Result.Contains("== HomeLandingView =="), output.Result);
        Assert.Contains("== MoreLandingView ==", output.Result);
        Assert.DoesNotContain("OnboardingLandingView", output.Result);
    }

    [Fact]
    public void EveryRegisteredRouteAndPopupOpensWithItsViewModel()
    {
        app.SignIn();
        var navigation = app.Get<INavigationService>();
        var failures = new List<string>();
        app.Host.TakeErrors();

        foreach (var (key, view) in Routes(navigation))
        {
            try
            {
                app.Host.Settle(); // the last page's closing done first
                // Pickup opens with the parameter the app always passes (FlybuyOrderViewModel).
                app.Host.Run(() => key == "Pickup" ? navigation.NavigateTo(key, new ViewModels.Flybuy.Models.FlybuyNavigationProvider(default, null)) : navigation.NavigateTo(key));
                // The page may have shown a popup of its own (a tutorial) over it.
                var page = app.Host.TopPage;
                if (page?.GetType() != view) page = app.Host.BasePage;
                var viewModel = page switch { ViewBase { ViewModel: not null } v => v.ViewModel, PopupView { ViewModel: not null } p => p.ViewModel, _ => page?.BindingContext };
                if (page?.GetType() != view) failures.Add($"{key}: {page?.GetType().Name} on screen, not {view.Name}");
                else if (viewModel == null) failures.Add($"{key}: {view.Name} has no view model");
            }
            catch (Exception ex)
            {
                failures.Add($"{key}: {ex.GetBaseException().GetType().Name}: {ex.GetBaseException().Message}");
            }
            failures.AddRange(app.Host.TakeErrors().Where(e => e.StartsWith("the app threw")).Select(e => $"{key}: {e}"));

            // Back to Home, with no popup, for the next.
            app.Host.Run(async () =>
            {
                var root = app.Host.Window.Page;
                while (root.Navigation.ModalStack.Count > 0) await root.Navigation.PopModalAsync(false);
                if (root is not AppShell) app.Host.Window.Page = root = new AppShell();
                await ((AppShell)root).SelectTab(0);
                await root.Navigation.PopToRootAsync(false);
            });
            app.Host.Run(() => MopupService.Instance.PopAllAsync(false));
        }

        // Page faults this test found and not yet mended: when one is mended, take it off this list.
        string[] known = [];
        var failed = failures.Select(f => f[..f.IndexOf(':')]).Distinct().ToList();
        Assert.True(failed.All(known.Contains), "opens with a fault:\n" + string.Join("\n", failures.Where(f => !known.Contains(f[..f.IndexOf(':')]))));
        Assert.True(known.All(failed.Contains), "mended, off the list: " + string.Join(", ", known.Except(failed)));
    }

    /// <summary>Every key MauiProgram registers on the navigation service, with its page type.</summary>
    private static IEnumerable<(string Key, Type View)> Routes(INavigationService navigation)
    {
        object Field(string name) => navigation.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(navigation);
        foreach (var name in new[] { "_pages", "_popups" })
            foreach (DictionaryEntry entry in (IDictionary)Field(name))
                yield return ((string)entry.Key, (Type)entry.Value);
        foreach (DictionaryEntry entry in (IDictionary)Field("_tabs"))
            yield return ((string)entry.Key, (Type)entry.Value!.GetType().GetField("Item1")!.GetValue(entry.Value));
    }
}
