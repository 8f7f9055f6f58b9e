using Microsoft.Identity.Client;
using DrariNo.Services.Configuration;
using DrariNo.Stubs.SignIn;

namespace DrariNo.Services.Azure;

/// <summary>
/// The MSAL pieces for this platform: plain net10.0 on a desktop OS, where MSAL has no embedded web
/// view and signs in through the system browser, which comes back to a loopback redirect URI
/// (http://localhost). The phone's sign-in service and browser are not here: the client's traffic
/// goes to the sign-in stand-in (stubs/SignIn) through WithHttpClientFactory, and every interactive
/// request opens the stand-in's browser through SystemWebViewOptions.OpenBrowserAsync.
/// </summary>
public class PlatformAuthBuilder : IPlatformAuthBuilder
{
    private const string LoopbackRedirectUri = "http://localhost";

    private readonly IConfigurationService _configurationService;

    public PlatformAuthBuilder(IConfigurationService configurationService)
    {
        _configurationService = configurationService;
    }

    /// <summary>No native window owns the browser here.</summary>
    public object GetPlatformWindow() => null;

    /// <summary>MSAL on net10.0 throws for the embedded web view without Microsoft.Identity.Client.Desktop
    /// (Windows only), so the system browser is used.</summary>
    public bool UseEmbeddedWebView() => false;

    public IPublicClientApplication BuildPlatformClient()
    {
        var b2c = _configurationService.B2C;
        var signIn = new SignInService(new SignInTenant
        {
            Host = b2c.DomainName,
            TenantId = b2c.TenantId,
            ClientId = b2c.ClientId,
            Policies = new[]
            {
                b2c.PolicySignUpSignIn, b2c.PolicyEditProfile, b2c.PolicyLoginProfile,
                b2c.PolicyChangePassword, b2c.PolicyAccountDelete, b2c.PolicyLinkUnlinkSocialAccounts,
            }.Where(p => !string.IsNullOrEmpty(p)).ToArray(),
            AccountDeletePolicy = b2c.PolicyAccountDelete,
        });

        var app = PublicClientApplicationBuilder.Create(b2c.ClientId)
            .WithB2CAuthority(b2c.Authority)
            .WithRedirectUri(LoopbackRedirectUri)
            .WithHttpClientFactory(signIn)
            .Build();

        return new SystemBrowserClient(app, new SystemWebViewOptions { OpenBrowserAsync = signIn.Browser.OpenAsync });
    }

    /// <summary>
    /// The MSAL client as built, but every interactive request it starts opens this platform's
    /// browser (SystemWebViewOptions.OpenBrowserAsync), the way the phone's MSAL opens its browser
    /// tab. Everything else is handed straight to MSAL.
    /// </summary>
    private sealed class SystemBrowserClient : IPublicClientApplication
    {
        private readonly IPublicClientApplication _app;
        private readonly SystemWebViewOptions _browser;

        public SystemBrowserClient(IPublicClientApplication app, SystemWebViewOptions browser)
        {
            _app = app;
            _browser = browser;
        }

        public AcquireTokenInteractiveParameterBuilder AcquireTokenInteractive(IEnumerable<string> scopes) =>
            _app.AcquireTokenInteractive(scopes).WithSystemWebViewOptions(_browser);

        public bool IsSystemWebViewAvailable => _app.IsSystemWebViewAvailable;
        public IAppConfig AppConfig => _app.AppConfig;
        public ITokenCache UserTokenCache => _app.UserTokenCache;
        public string Authority => _app.Authority;

        public AcquireTokenWithDeviceCodeParameterBuilder AcquireTokenWithDeviceCode(IEnumerable<string> scopes, Func<DeviceCodeResult, Task> deviceCodeResultCallback) =>
            _app.AcquireTokenWithDeviceCode(scopes, deviceCodeResultCallback);
#pragma warning disable CS0618 // members MSAL marks obsolete, handed on as they are
        public AcquireTokenByIntegratedWindowsAuthParameterBuilder AcquireTokenByIntegratedWindowsAuth(IEnumerable<string> scopes) =>
            _app.AcquireTokenByIntegratedWindowsAuth(scopes);
        public AcquireTokenByUsernamePasswordParameterBuilder AcquireTokenByUsernamePassword(IEnumerable<string> scopes, string username, System.Security.SecureString password) =>
            _app.AcquireTokenByUsernamePassword(scopes, username, password);
        public AcquireTokenByUsernamePasswordParameterBuilder AcquireTokenByUsernamePassword(IEnumerable<string> scopes, string username, string password) =>
            _app.AcquireTokenByUsernamePassword(scopes, username, password);
#pragma warning restore CS0618
        public Task<IEnumerable<IAccount>> GetAccountsAsync() => _app.GetAccountsAsync();
        public Task<IAccount> GetAccountAsync(string identifier) => _app.GetAccountAsync(identifier);
        public Task<IEnumerable<IAccount>> GetAccountsAsync(string userFlow) => _app.GetAccountsAsync(userFlow);
        public AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, IAccount account) =>
            _app.AcquireTokenSilent(scopes, account);
        public AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, string loginHint) =>
            _app.AcquireTokenSilent(scopes, loginHint);
        public Task RemoveAsync(IAccount account) => _app.RemoveAsync(account);
    }
}
