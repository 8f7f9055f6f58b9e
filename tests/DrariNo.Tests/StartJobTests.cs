using System.Diagnostics;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Mopups.Services;
using Newtonsoft.Json.Linq;

namespace DrariNo.Tests;

/// <summary>
/// The app's start (connection and version checks), a new member's enrollment, the tutorials and
/// app links, from the app's start: the shared app (StartedApp), or the phone program as its own
/// process on the same API stand-in where a test needs a start of its own.
/// </summary>
[Collection(nameof(StartedApp))]
public class StartJobTests(StartedApp app)
{
    [Fact]
    public void AStartWithNoConnectionRetriesUntilOnlineAndAnOldVersionAsksForAnUpdate()
    {
        var preferences = Path.Combine(Path.GetDirectoryName(app.PreferencesFile)!, "old-version.json");

        // Offline at the start: the popup counts down to its retry, and still offline it stays.
        var first = Phone(["--preferences", preferences, "--online", "false", "--app-version", "4.9.0"], "wait 7", "online", "tap Get started");
        Assert.Equal(["NoInternetConnectionView (popup over SplashView)", "NoInternetConnectionView (popup over SplashView)",
            "OnboardingLandingView", "ForceUpdateApplicationView \"ForceUpdateApplication\" (popup over OnboardingLandingView)"], Screens(first));
        Assert.Contains("\"Retrying in 5 seconds\"", first);

        // The member signed in: the next start of a version below the latest suggests the update.
        var second = Phone(["--preferences", preferences, "--app-version", "5.1.0"], "tap Not now");
        Assert.Equal(["RecommendUpdateApplicationView \"RecommendUpdateApplication\" (popup over SplashView)", "HomeLandingView"], Screens(second));
    }

    [Fact]
    public void ANewMemberGetsTheFirstCouponThenFindsAStore()
    {
        var preferences = Path.Combine(Path.GetDirectoryName(app.PreferencesFile)!, "new-member.json");

        var output = Phone(["--preferences", preferences, "--member", "1000002"],
            "tap Get started", "tap Add your coupon", "wait 5", "tap Select my DrariNo store", "tap imgEmptyHeart");

        Assert.Equal(["OnboardingLandingView", "EnrollmentFirstCouponView", "EnrollmentFirstCouponView",
            "FindYourStoreDialogView \"FindYourStore\" (popup over HomeLandingView)", "SelectStoreView", "HomeLandingView"], Screens(output));
        Assert.Contains("\"Thanks for enrolling, Grace!\"", output);
        Assert.Equal(101, (int)Api("GET", "/loyaltyservices/v1/api/Customer/GetPrimaryStore?memberId=1000002")["PrimaryStore"]);
        var wallet = Api("POST", "/EagleEyeServiceWebAPI/EE/GetWalletAccountsCache", new { WalletId = "W-1000002" });
        Assert.Contains("100207", wallet.ToString());
    }

    [Fact]
    public void TutorialsAcknowledgedAreSavedOnTheCustomer()
    {
        app.SignIn();

        // The list and rewards tutorials from Need help?, the %-back one from Rewards.
        Assert.Null(app.Host.Do("tab 4"));
        Assert.Null(app.Host.Do("tap Need help?"));
        Assert.Null(app.Host.Do("tap Shopping list"));
        Assert.Equal("ListTutorialView", app.Host.TopPage.GetType().Name);
        Assert.Null(app.Host.Do("tap Got it"));
        Assert.Null(app.Host.Do("tap Rewards"));
        Assert.Null(app.Host.Do("tap btnShowTutorial"));
        Assert.Equal("RewardsTutorialView", app.Host.TopPage.GetType().Name);
        Assert.Null(app.Host.Do("tap Got it"));
        Assert.Null(app.Host.Do("tab 2"));
        Assert.Null(app.Host.Do("tap btnPercentBackOffersTutorial"));
        Assert.Equal("PercentBackOffersTutorialView", app.Host.TopPage.GetType().Name);
        Assert.Null(app.Host.Do("tap Got it"));
        Assert.Equal("RewardsLandingView", app.Host.TopPage.GetType().Name);

        // The ad tutorial shows on the Ad tab while the member has not acknowledged it.
        Assert.Null(app.Host.Do("tab 1"));
        if (app.Host.TopPage.GetType().Name == "AdTutorialView") Assert.Null(app.Host.Do("tap btnStartSaving"));

        var customer = Api("POST", "/loyaltyservices/v1/api/Customer/Search", new { MemberId = "1000001" })["Customers"]![0]!;
        Assert.Equal([false, false, false], new[] { "ShoppingListTutorialEnabled", "RewardsTutorialEnabled", "SavingsTutorialEnabled" }.Select(f => (bool)customer[f]!));
        Assert.Null(app.Host.Do("tab 3"));
        Assert.Equal("ListsLandingView", app.Host.TopPage.GetType().Name);
    }

    [Fact]
    public void AppLinksOpenTheirPagesAndOfflineTheNoInternetPopupWaitsForTheConnection()
    {
        app.SignIn();
        Assert.Null(app.Host.Do("tab 0"));
        app.Host.Run(() => MopupService.Instance.PopAllAsync(false));

        Assert.Null(app.Host.Do("link https://www.drarino.com/coupons?cid=100201"));
        Assert.Equal("AllCouponsView", app.Host.BasePage.GetType().Name);
        Assert.Null(app.Host.Do("link https://www.drarino.com/coupons?cid=999999"));
        Assert.Contains("Coupon not found", app.Host.Render());
        Assert.Null(app.Host.Do("link https://www.drarino.com/recipes"));
        Assert.Equal("RecipesLandingView", app.Host.BasePage.GetType().Name);

        try
        {
            Assert.Null(app.Host.Do("offline"));
            Assert.Null(app.Host.Do("link https://www.drarino.com/mypreferences"));
            Assert.Equal("NoInternetConnectionView", app.Host.TopPage.GetType().Name);
            Assert.Equal("MyPreferencesView", app.Host.BasePage.GetType().Name);
            Assert.Contains("Retrying in 5 seconds", app.Host.Render());
        }
        finally
        {
            Assert.Null(app.Host.Do("online"));
        }
        Assert.Equal("MyPreferencesView", app.Host.TopPage.GetType().Name);
        try
        {
            Assert.Null(app.Host.Do("offline")); // once more: the popup shows again
            Assert.Null(app.Host.Do("link https://www.drarino.com/recipes"));
            Assert.Equal("NoInternetConnectionView", app.Host.TopPage.GetType().Name);
        }
        finally
        {
            Assert.Null(app.Host.Do("online"));
        }
    }

    /// <summary>The titles of the screens the phone printed, in order.</summary>
    private static List<string> Screens(string output) =>
        Regex.Matches(output, @"^== (.*) ==$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToList();

    /// <summary>
    /// The phone program as its own process on the shared API stand-in: each line is typed once the
    /// screen before it is shown; "wait N" lets N seconds pass, then looks at the screen again.
    /// </summary>
    private string Phone(string[] options, params string[] lines)
    {
        var start = new ProcessStartInfo("dotnet", [Path.Combine(AppContext.BaseDirectory, "Phone.dll"), "--api", app.Host.ApiUrl, .. options])
        {
            RedirectStandardInput = true, RedirectStandardOutput = true,
        };
        using var process = Process.Start(start)!;
        var output = new StringBuilder();
        process.OutputDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        int Shown() { lock (output) return Screens(output.ToString()).Count; }
        for (int typed = 0; typed <= lines.Length; typed++)
        {
            var shown = Stopwatch.StartNew();
            while (Shown() <= typed && !process.HasExited && shown.Elapsed < TimeSpan.FromSeconds(60)) Thread.Sleep(50);
            if (typed == lines.Length) break;
            if (lines[typed].StartsWith("wait ")) Thread.Sleep(int.Parse(lines[typed][5..]) * 1000);
            process.StandardInput.WriteLine(lines[typed].StartsWith("wait ") ? "" : lines[typed]);
        }
        process.StandardInput.WriteLine("quit");
        Assert.True(process.WaitForExit(TimeSpan.FromSeconds(60)), "the phone program did not end");
        process.WaitForExit();
        lock (output) return output.ToString();
    }

    /// <summary>What the API stand-in holds, asked with a token as the app asks.</summary>
    private JToken Api(string method, string path, object body = null)
    {
        using var client = new HttpClient();
        var request = new HttpRequestMessage(new HttpMethod(method), app.Host.ApiUrl + path);
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", "test");
        if (body != null) request.Content = new StringContent(JObject.FromObject(body).ToString(), Encoding.UTF8, "application/json");
        var response = client.Send(request);
        response.EnsureSuccessStatusCode();
        return JToken.Parse(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
    }
}
