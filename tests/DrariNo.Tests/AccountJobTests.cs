/*
 * Drives the started app with the host's text commands (tap, tab, back, offline, online) and
 * checks the rendered screen text, the top and base page types and, for saved state, the app's own
 * services asked directly. Each test begins with More, which signs in, closes popups, selects tab
 * 4 and pops to the root, so a test starts on the same screen wherever the previous test in the
 * shared StartedApp collection left the app. Service reads go through Call, and commands go
 * through Tap or Do wrapped in Assert.Null.
 */
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Api.Lists;
using DrariNo.Stubs.SignIn;
using DrariNo.ViewModels.More;
using DrariNo.Views;
using Mopups.Services;

namespace DrariNo.Tests;

/// <summary>The account pages (profile, preferences, receipts, the More tab), through the started app.</summary>
[Collection(nameof(StartedApp))]
public class AccountJobTests(StartedApp app)
{
    /// <summary>
    /// Runs an async service call through app.Host.Run and hands back its result. The value is read
    /// as soon as Run returns, so if the delegate has not assigned it by then the caller gets
    /// default(T).
    /// </summary>
    private T Call<T>(Func<Task<T>> call)
    {
        T value = default;
        app.Host.Run(async () => value = await call());
        return value;
    }

    /// <summary>The More tab, with no popup and no page pushed over it.</summary>
    private void More()
    {
        // The order is sign in, close every popup without animation, switch to tab 4, then pop
        // that page's stack to its root, which leaves the More landing page on top.
        app.SignIn();
        app.Host.Run(() => MopupService.Instance.PopAllAsync(false));
        Assert.Null(app.Host.Do("tab 4"));
        app.Host.Run(() => app.Host.Window.Page.Navigation.PopToRootAsync(false));
    }

    /// <summary>
    /// Do answers null when the command worked; any other answer fails the assertion and is shown
    /// in the failure message.
    /// </summary>
    private void Tap(string target) => Assert.Null(app.Host.Do("tap " + target));

    [Fact]
    public void ProfileShowsPointsAndHistoryAndRunsTheSignInFlows()
    {
        // Sign-in lines are collected while the test runs; the lock keeps concurrent Log calls
        // from adding to the list at the same time.
        var log = new List<string>();
        SignInService.Log = line => { lock (log) log.Add(line); };
        try
        {
            More();
            Tap("My profile");
            // The pattern accepts thousands separators, so a quoted "12,500 points available"
            // matches as well as "500 points available".
            Assert.Matches("\"[0-9,]+ points available\"", app.Host.Render());

            Tap("Points history");
            Assert.Contains("\"WELCOME_BONUS\"", app.Host.Render());
            Assert.Null(app.Host.Do("back"));

            Tap("Edit personal info");
            Assert.Contains("\"Lovelace\"", app.Host.Render());
            Tap("Edit personal information");
            Assert.Null(app.Host.Do("back"));

            Tap("Change password");
            // A token request for each of the two policies must be in the log. Their order is not
            // checked.
            Assert.Contains(log, l => l.Contains("B2C_1A_PROFILEEDIT/oauth2/v2.0/token"));
            Assert.Contains(log, l => l.Contains("B2C_1A_PASSWORDCHANGE/oauth2/v2.0/token"));
        }
        finally { SignInService.Log = null; }
    }

    [Fact]
    public void DeletingTheAccountAndLoggingOutBothLeadToOnboarding()
    {
        More();
        Tap("My profile");
        Tap("Manage account");
        Tap("Delete account");
        // The delete screen shows the member's points before the delete is confirmed.
        Assert.Contains("\"Points: ", app.Host.Render());
        Tap("btnDeleteAccount");
        // The delete flow runs through the sign-in stand-in's browser: wait for its popup.
        for (var i = 0; i < 50 && app.Host.TopPage.GetType().Name != "AccountDeletionView"; i++) Thread.Sleep(200);
        Assert.Equal("AccountDeletionView", app.Host.TopPage.GetType().Name);
        Tap("btnDismiss");
        // Dismissing the deletion popup must leave onboarding as the base page, which means the
        // member is signed out.
        Assert.Equal("OnboardingLandingView", app.Host.BasePage.GetType().Name);

        More();
        Tap("My profile");
        Tap("Log out");
        Assert.Equal("OnboardingLandingView", app.Host.BasePage.GetType().Name);
        // Logging out must remove the member number 1000001 from the preferences file.
        Assert.DoesNotContain("1000001", File.ReadAllText(app.PreferencesFile));
        // Signing in again brings back Home and leaves the app signed in for the tests that
        // follow.
        app.SignIn();
        Assert.Equal("HomeLandingView", app.Host.BasePage.GetType().Name);
    }

    [Fact]
    public void PreferencesSaveReceiptsInterestsAndEmailsOnTheCustomer()
    {
        var customers = app.Get<ICustomerService>();
        More();
        // The customer's preferences are read before any switch is tapped. The checks at the end
        // compare against these values.
        var before = Call(customers.GetCustomerPreference).CustomerPreference;
        Tap("My preferences");
        // Receipts by e-mail is switched on only if it is off, so the offline step below always
        // starts from the same switch state.
        if (app.Host.Render().Contains("[switch off] #swtReceiptsByEmail"))
        {
            Tap("swtReceiptsByEmail"); // e-mail receipts on, saved
            Tap("btnSaveReceiptPreferences");
        }

        // With no connection the change is not saved.
        var paperless = Call(customers.GetEReceiptPreference).CustomerPreference.PaperLessOptInStatus;
        Assert.Null(app.Host.Do("offline"));
        // The finally block puts the host back online even if a tap fails, so the following steps
        // and tests have a connection.
        try
        {
            Tap("swtGoPaperless");
            Tap("btnSaveReceiptPreferences");
        }
        finally { app.Host.Do("online"); }
        Assert.Equal(paperless, Call(customers.GetEReceiptPreference).CustomerPreference.PaperLessOptInStatus);
        Assert.Contains("[switch on] #swtReceiptsByEmail", app.Host.Render()); // the switches are back as they were

        Tap("swtGoPaperless"); // the failed save set it back as it was: switched once more
        Tap("btnSaveReceiptPreferences");
        Tap("Organic");
        Tap("btnSaveMyInterest");
        Tap("chkEmailPreference"); // the first: weekly ads
        Tap("chkEmailPreference @2"); // weekend sale
        Tap("Save changes");

        // Each setting was toggled exactly once after the first read, so each stored value must
        // now be the negation of what it was before.
        Assert.Equal(!paperless, Call(customers.GetEReceiptPreference).CustomerPreference.PaperLessOptInStatus);
        var after = Call(customers.GetCustomerPreference).CustomerPreference;
        Assert.Equal(!before.InterestOrganic, after.InterestOrganic);
        Assert.Equal(!before.EmailWeeklyAds, after.EmailWeeklyAds);
        Assert.Equal(!before.EmailWeekendSale, after.EmailWeekendSale);
    }

    [Fact]
    public void AReceiptsCheckedItemsGoOnTheActiveList()
    {
        var lists = app.Get<IShoppingListService>();
        More();
        Tap("My receipts");
        Tap("In-store purchase"); // the newest: milk, bread and bananas
        Assert.Contains("Total: $12.01", app.Host.Render());
        Tap("Add to shopping list");
        // The active list is read before anything from the receipt is added, giving the baseline
        // quantities.
        var active = Call(lists.GetActiveShoppingList);
        // Gives 0 when the list has no products or the product is not on it, so an absent product
        // counts as quantity 0 rather than failing.
        int Quantity(ShoppingList list, int wdCode) => list.Products?.FirstOrDefault(p => p.ProductWDCode == wdCode)?.Quantity ?? 0;
        // Codes 5001, 5006 and 5007 are checked in that order. 5001 is the milk: it is unchecked
        // below and must keep its quantity.
        var before = new[] { 5001, 5006, 5007 }.Select(code => Quantity(active, code)).ToList();

        Tap("chkCategory"); // the milk's box, unchecked
        Tap("Add 2 items to list");

        active = Call(lists.GetActiveShoppingList);
        // Only bread and bananas go up by one. For example, baseline quantities [2, 0, 1] must
        // become [2, 1, 2].
        Assert.Equal([before[0], before[1] + 1, before[2] + 1], new[] { 5001, 5006, 5007 }.Select(code => Quantity(active, code)));
    }

    [Fact]
    public void MoreOpensHelpFaqsLegalPagesDiagnosticsAndNotifications()
    {
        More();
        Tap("Need help?");
        Tap("Rewards");
        Tap("btnRewardFaq1");
        Assert.Contains("What is DrariNo Market Rewards?", app.Host.Render());
        // Two backs: one leaves the FAQ answer and one leaves the Rewards topic, returning to the
        // help page with its topics.
        Assert.Null(app.Host.Do("back"));
        Assert.Null(app.Host.Do("back"));
        Tap("Weekly ad");
        Assert.Contains("How do I clip a coupon?", app.Host.Render());

        More();
        Tap("Legal");
        Tap("Privacy policy");
        var browser = (NativeBrowserViewModel)((ViewBase)app.Host.TopPage).ViewModel;
        // The legal link opens the in-app browser page; its view model must carry the link's title
        // and an https URL.
        Assert.Equal(("Privacy policy", true), (browser.Title, browser.Url.StartsWith("https://")));

        More();
        // Four taps on the version are not enough to leave the More page; the fifth opens
        // diagnostics, which shows the member number.
        for (int i = 0; i < 4; i++) Tap("btnAppVersion");
        Assert.Equal("MoreLandingView", app.Host.TopPage.GetType().Name);
        Tap("btnAppVersion");
        Assert.Contains("\"UserMemberNumber\" | \":\" | \"1000001\"", app.Host.Render());

        More();
        Tap("Notifications");
        Tap("This week's ad is here");
        // Tapping the weekly-ad notification switches the shell to the ad tab, so its landing page
        // becomes the base page.
        Assert.Equal("AdLandingView", app.Host.BasePage.GetType().Name);
    }
}
