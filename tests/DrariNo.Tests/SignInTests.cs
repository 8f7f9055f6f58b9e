using System.Text.Json;
using System.Text.Json.Nodes;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Configuration.Models;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Stubs.SignIn;
using DrariNo.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Identity.Client;

namespace DrariNo.Tests;

/// <summary>
/// Sign-in through IdentityService and PlatformAuthBuilder as MauiProgram registers them, with the
/// app's B2C configuration (DrariNo/src/configuration.b2c.json): MSAL runs its real
/// system-browser flow against the sign-in stand-in (stubs/SignIn).
/// </summary>
[Collection(nameof(SignInTests))] // the stand-in's switches are static
public class SignInTests : IDisposable
{
    /// <summary>
    /// Bounds each awaited sign-in call, so a flow that never completes fails its test with a
    /// TimeoutException instead of stalling the run.
    /// </summary>
    private static readonly TimeSpan Patience = TimeSpan.FromSeconds(30);

    private readonly List<string> _signInLog = new();
    /// <summary>
    /// Exceptions handed to the diagnostic fake's TrackError, so a test can see failures that
    /// IdentityService logged instead of throwing.
    /// </summary>
    private readonly List<Exception> _errors = new();
    private readonly TestSettings _settings = new();
    private readonly IIdentityService _identity;

    public SignInTests()
    {
        SignInBrowser.CancelSignIn = false;
        SignInService.AccessTokenLifetime = TimeSpan.FromHours(1);
        SignInService.Log = line => { lock (_signInLog) _signInLog.Add(line); };
        // ApplicationSettings is static: it is pointed at fakes here, and StartedApp.Restore
        // points it back for the classes that use the started app.
        ApplicationSettings.Initialize(Fake.Of<IPreferencesService>(), Fake.Of<IDeviceService>());

        // As MauiProgram.ConfigureServices registers them.
        var services = new ServiceCollection();
        services.AddSingleton(AppConfiguration());
        services.AddSingleton<ISettingsService>(_settings);
        services.AddSingleton(Fake.Of<IAnalyticService>());
        // The handler given for TrackError stores its first argument and returns null, which is
        // how _errors fills.
        services.AddSingleton(Fake.Of<IDiagnosticService>(("TrackError", a => { lock (_errors) _errors.Add((Exception)a[0]); return null; })));
        services.AddSingleton<IIdentityService, IdentityService>();
        services.AddSingleton<IPlatformAuthBuilder, PlatformAuthBuilder>();
        // Only IIdentityService is resolved; the container supplies its PlatformAuthBuilder,
        // configuration, settings and fakes.
        _identity = services.BuildServiceProvider().GetRequiredService<IIdentityService>();
    }

    public void Dispose()
    {
        SignInBrowser.CancelSignIn = false;
        SignInService.AccessTokenLifetime = TimeSpan.FromHours(1);
        SignInService.Log = null;
    }

    [Fact]
    public async Task LoginSignsInAMemberTheApiStandInKnows()
    {
        var token = await _identity.LoginAsync().WaitAsync(Patience);

        Assert.False(string.IsNullOrEmpty(token));
        var member = SignInMember.Default;
        Assert.Equal(member.MemberId, _settings.JALVIRIOMemberId);
        Assert.Equal(member.CrcNumber, _settings.CRCNumber); // the claim of the configured brand
        Assert.Equal(member.WalletId, _settings.WalletId);
        Assert.Equal(member.GivenName, _settings.FirstName);
        Assert.Equal(member.ObjectId, _settings.UserId);
        // Decodes the token's payload directly, so the member id is checked in the token itself
        // and not only in what IdentityService derived from it.
        Assert.Equal(member.MemberId, Payload(token)["extension_memberId"]!.GetValue<string>());
        Assert.True(await _identity.IsTokenCached());
        Assert.Equal(member.MemberId, await _identity.GetMemberId());

        // The API stand-in's data holds this member with the same card.
        var data = JsonNode.Parse(File.ReadAllText(Path.Combine(RepoRoot(), "stubs", "Api", "data.json")))!;
        Assert.Contains(data["Members"]!.AsArray(), m =>
            m!["Customer"]!["MemberId"]!.GetValue<string>() == member.MemberId && m["CrcNumber"]!.GetValue<string>() == member.CrcNumber);
    }

    [Fact]
    public async Task GetAccessTokenRenewsSilently()
    {
        var token = await _identity.LoginAsync().WaitAsync(Patience);

        // A fresh access token comes from MSAL's cache.
        var cached = await _identity.GetAccessToken().WaitAsync(Patience);
        // Straight after login the access token is still fresh, so MSAL answers from its cache
        // with the very token that login returned.
        Assert.Equal(TokenSource.Cache, cached.AuthenticationResultMetadata.TokenSource);
        Assert.Equal(token, cached.AccessToken);

        // One near its end is renewed with the refresh token, without the browser.
        await _identity.LogoutAsync();
        SignInService.AccessTokenLifetime = TimeSpan.FromMinutes(1); // MSAL renews under five minutes
        token = await _identity.LoginAsync().WaitAsync(Patience);
        // The counts are taken after this login, so the asserts below compare only what the
        // renewal caused.
        var browserOpenings = Count("/authorize");
        var tokenGrants = Count("POST");

        var renewed = await _identity.GetAccessToken().WaitAsync(Patience);

        Assert.Equal(TokenSource.IdentityProvider, renewed.AuthenticationResultMetadata.TokenSource);
        Assert.NotEqual(token, renewed.AccessToken);
        Assert.Equal(SignInMember.Default.MemberId, _identity.GetMemberID(renewed.ClaimsPrincipal));
        // No new /authorize line means the browser was not opened; exactly one more POST is the
        // single refresh-token grant that produced the changed token.
        Assert.Equal(browserOpenings, Count("/authorize"));
        Assert.Equal(tokenGrants + 1, Count("POST"));
    }

    [Fact]
    public async Task LogoutRemovesTheAccountAndClearsTheSettings()
    {
        await _identity.LoginAsync().WaitAsync(Patience);
        Assert.True(await _identity.IsTokenCached());

        await _identity.LogoutAsync();

        Assert.False(await _identity.IsTokenCached());
        // Logout writes empty strings into the cleared settings, which also turns
        // TestSettings.IsLoggedIn false.
        Assert.Equal(string.Empty, _settings.JALVIRIOMemberId);
        Assert.Equal(string.Empty, _settings.CRCNumber);
    }

    [Fact]
    public async Task ACancelledSignInIsMsalsCancellation()
    {
        SignInBrowser.CancelSignIn = true;

        // The client the platform builds reports the user's cancel as MSAL does.
        var client = new PlatformAuthBuilder(AppConfiguration()).BuildPlatformClient();
        // The cancel is first checked on a client built directly, outside IdentityService, to show
        // that MSAL itself raises AuthenticationCanceledError.
        var ex = await Assert.ThrowsAsync<MsalClientException>(() =>
            client.AcquireTokenInteractive(AppConfiguration().B2C.Scopes).WithUseEmbeddedWebView(false).ExecuteAsync().WaitAsync(Patience));
        Assert.Equal(MsalError.AuthenticationCanceledError, ex.ErrorCode);

        // IdentityService.GetAccessToken logs that cancel and does not prompt again: no token, no account.
        var token = await _identity.LoginAsync().WaitAsync(Patience);
        // LoginAsync does not throw on the cancel: it returns null, and the exception reaches the
        // diagnostic fake instead.
        Assert.Null(token);
        Assert.Contains(_errors, e => e is MsalClientException { ErrorCode: MsalError.AuthenticationCanceledError });
        Assert.Equal(2, Count("/authorize")); // the browser opened once for each, not again

        // Nothing was cached, since neither attempt finished.
        Assert.False(await _identity.IsTokenCached());
    }

    [Fact]
    public async Task TheUserFlowsRunThroughTheStandIn()
    {
        await _identity.LoginAsync().WaitAsync(Patience);
        var b2c = AppConfiguration().B2C;

        await _identity.EditProfileAsync().WaitAsync(Patience);
        await _identity.EditLoginProfileAsync().WaitAsync(Patience);
        await _identity.ChangePasswordAsync().WaitAsync(Patience);
        await _identity.LinkUnlinkSocialAccountsAsync().WaitAsync(Patience);
        // None of the four user flows logged an error, and each made exactly one token request on
        // its own policy's path.
        Assert.Empty(_errors);
        foreach (var policy in new[] { b2c.PolicyEditProfile, b2c.PolicyLoginProfile, b2c.PolicyChangePassword, b2c.PolicyLinkUnlinkSocialAccounts })
            Assert.Equal(1, Count($"/{policy}/oauth2/v2.0/token"));

        // DeleteAccountAsync must report success after the other flows ran on the same signed-in
        // account.
        Assert.True(await _identity.DeleteAccountAsync().WaitAsync(Patience));
    }

    private int Count(string text)
    {
        lock (_signInLog) return _signInLog.Count(l => l.StartsWith("[sign-in stand-in]") && l.Contains(text));
    }

    private static JsonObject Payload(string jwt)
    {
        // The JWT's middle segment is base64url, so '-' and '_' become '+' and '/' for
        // Convert.FromBase64String.
        var part = jwt.Split('.')[1].Replace('-', '+').Replace('_', '/');
        // Padding rounds the length up to a multiple of four: for length 10, (4 - 2) % 4 = 2 '='
        // are added; for length 12, (4 - 0) % 4 = 0 are added.
        return JsonNode.Parse(Convert.FromBase64String(part.PadRight(part.Length + (4 - part.Length % 4) % 4, '=')))!.AsObject();
    }

    /// <summary>The app's B2C configuration, as configuration.b2c.json holds it.</summary>
    private static IConfigurationService AppConfiguration()
    {
        var json = JsonNode.Parse(File.ReadAllText(Path.Combine(RepoRoot(), "DrariNo", "src", "configuration.b2c.json")))!;
        var b2c = json["B2C"].Deserialize<B2CConfiguration>()!;
        // The fake answers the B2C property getter with the deserialized section; each call reads
        // the file again and returns a new fake.
        return Fake.Of<IConfigurationService>(("get_B2C", _ => b2c));
    }

    private static string RepoRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir is not null && !File.Exists(Path.Combine(dir.FullName, "DrariNo.slnx"))) dir = dir.Parent;
        // Reaching the file system's root without finding it throws, naming the folder where the
        // search started.
        return dir?.FullName ?? throw new DirectoryNotFoundException("DrariNo.slnx not found above " + AppContext.BaseDirectory);
    }

    /// <summary>The settings a device keeps, in memory; every public property takes a value, as
    /// IdentityService's clearing on logout needs.</summary>
    private sealed class TestSettings : ISettingsService
    {
        public string UserId { get; set; }
        public int LoginAttempts { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string UserGuid { get; set; }
        /// <summary>
        /// The setter drops any write, so IsLoggedIn always follows JALVIRIOMemberId: a null or
        /// empty member id means signed out.
        /// </summary>
        public bool IsLoggedIn { get => !string.IsNullOrEmpty(JALVIRIOMemberId); private set { } }
        public string TenantId { get; set; }
        public string AADUserGuid { get; set; }
        public string JALVIRIOMemberId { get; set; }
        public string CRCNumber { get; set; }
        public bool AlcoholOptInStatus { get; set; }
        public string WalletId { get; set; }
        public string CreatedDateTime { get; set; }
        public string UserStoreId { get; set; }
        public Guid? ActiveShoppingListId { get; set; }
    }
}
