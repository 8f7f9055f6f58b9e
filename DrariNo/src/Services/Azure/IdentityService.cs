/*
 * Signs users in and out against an Azure AD B2C tenant through one MSAL public client
 * application, and runs the B2C user flows for password change, account deletion, profile edits
 * and social account linking. GetAccessToken is the hub: it tries a silent token from the cache
 * for the sign-up/sign-in flow, falls back to an interactive prompt through the
 * GetAuthenticationResult overloads, and signs out through LogoutAsync when no result comes back.
 * The client, its token cache and the settings service are shared state. Token results feed
 * ProcessClaimsProfile, which copies claims into settings, and LogoutAsync empties the cache
 * before ClearUserSettings resets settings by reflection. Branches report through TrackEvent and
 * TrackError, and TrackEvent tags each event with the stored member id.
 */
using System.Security.Claims;
using System.Web;
using Microsoft.Identity.Client;
using DrariNo.Services.Azure.Models;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.ViewModels;

namespace DrariNo.Services.Azure;

public class IdentityService : IIdentityService
{
    private readonly IConfigurationService _configurationService;
    private readonly IPlatformAuthBuilder _platformAuthBuilder;
    private readonly ISettingsService _settingsService;
    private readonly IDiagnosticService _diagnosticService;
    private readonly IAnalyticService _analyticService;
    
    private readonly string[] _accessTokenScopes;
    private readonly string[] _refreshTokenScopes;
    private readonly string _authorityChangePassword;
    private readonly string _authorityAccountDelete;
    private readonly string _authorityLoginProfile;
    private readonly string _authorityEditProfile;
    private readonly string _authorityLinkUnlinkSocialAccounts;
    /// <summary>
    /// Built once in the constructor and used by every method; its token cache is what silent
    /// acquisition, IsTokenCached and LogoutAsync read and clear.
    /// </summary>
    private readonly IPublicClientApplication _app;

    private readonly SystemWebViewOptions _systemWebViewOptions = new()
    {
        iOSHidePrivacyPrompt = true
    };

    public IdentityService(
        IConfigurationService configurationService,
        IPlatformAuthBuilder platformAuthBuilder,
        ISettingsService settingsService, 
        IAnalyticService analyticService, 
        IDiagnosticService diagnosticService)
    {
        _configurationService = configurationService;
        _platformAuthBuilder = platformAuthBuilder;
        _settingsService = settingsService;
        _diagnosticService = diagnosticService;
        _analyticService = analyticService;

        // The platform builder supplies the client, so the cache and redirect setup are platform
        // specific; each later method checks this field before use.
        _app = _platformAuthBuilder.BuildPlatformClient();

        _accessTokenScopes = _configurationService.B2C.Scopes;
        // One array element holding three space-separated scopes, so when it is joined into a
        // request it expands to offline_access, openid and profile together.
        _refreshTokenScopes = new[] { "offline_access openid profile" };
        // Authorities are plain concatenations with no separator inserted; for example base "A/"
        // and policy "P" give "A/P", so any needed slash has to be in the configured values.
        _authorityChangePassword = _configurationService.B2C.AuthorityBase + _configurationService.B2C.PolicyChangePassword;
        _authorityAccountDelete = _configurationService.B2C.AuthorityBase + _configurationService.B2C.PolicyAccountDelete;
        _authorityLoginProfile = _configurationService.B2C.AuthorityBase + _configurationService.B2C.PolicyLoginProfile;
        _authorityEditProfile = _configurationService.B2C.AuthorityBase + _configurationService.B2C.PolicyEditProfile;
        _authorityLinkUnlinkSocialAccounts = _configurationService.B2C.AuthorityBase + _configurationService.B2C.PolicyLinkUnlinkSocialAccounts;
    }

    #region Public Methods

    /// <summary>
    /// Runs the password-change flow and discards the token result; failures are logged and not
    /// passed to the caller.
    /// </summary>
    public async Task ChangePasswordAsync()
    {
        try
        {
            await GetAuthenticationResult(_configurationService.B2C.PolicyChangePassword, _authorityChangePassword);
        }
        catch (Exception ex)
        {
            TrackError(ex, message: "An exception occurred when attempting to pass logged in user through ChangePassword userflow.");
        }
    }

    public async Task<bool> DeleteAccountAsync()
    {
        try
        {
            // Account deletion is treated as done only when the service ends the session with the
            // custom deletion error; a normal return from the flow falls through to false.
            await GetAuthenticationResult(_configurationService.B2C.PolicyAccountDelete, _authorityAccountDelete);
        }
        catch (Exception ex) when(ex is MsalServiceException && ex.Message.Contains("AAD_Custom_AccountDeleted_SessionRevoked"))
        {
            // The catch filter matches on the message text, so both the exception type and the
            // custom error code in the message must match for deletion to be reported.
            return true;
        }
        catch (Exception ex)
        {
            TrackError(ex, message: "An exception occurred when attempting to pass logged in user through DeleteAccount userflow.");
        }

        return false;
    }

    public async Task EditLoginProfileAsync()
    {
        try
        {
            var authenticationResult = await GetAuthenticationResult(_configurationService.B2C.PolicyLoginProfile, _authorityLoginProfile);
            // A null result makes the ClaimsPrincipal access throw, and that error is caught and
            // logged below like any flow failure.
            ProcessClaimsProfile(authenticationResult.ClaimsPrincipal);
            
        }
        catch (Exception ex)
        {
            TrackError(ex, message: "An exception occurred when attempting to pass logged in user through LoginProfileEdit userflow.");
        }
    }

    public async Task EditProfileAsync()
    {
        // The event is logged before the flow starts, so it is recorded even when the prompt fails
        // or is cancelled.
        TrackEvent("B2C Profile Edit");
        try
        {
            var authenticationResult = await GetAuthenticationResult(_configurationService.B2C.PolicyEditProfile, _authorityEditProfile);
            ProcessClaimsProfile(authenticationResult.ClaimsPrincipal);
            
        }
        catch (Exception ex)
        {
            TrackError(ex, message: "An exception occurred when attempting to pass logged in user through ProfileEdit userflow.");
        }
    }

    /// <summary>
    /// isFromRestService defaults to true, so only callers passing false (LoginAsync) write the
    /// user id and profile into settings once a token is obtained.
    /// </summary>
    public async Task<AuthenticationResult?> GetAccessToken(AccessTokenRequestOptions? tokenRequestOptions = null, bool isFromRestService = true)
    {
        AuthenticationResult? result = null;

        // Without options the configured API scopes are used; callers may pass their own scopes
        // for a different resource.
        tokenRequestOptions ??= new AccessTokenRequestOptions()
        {
            Scopes = _accessTokenScopes
        };

        // With no client or no scopes the method returns null at once, with no tracking and no
        // sign-out.
        if (_app != null && tokenRequestOptions != null && tokenRequestOptions.Scopes != null)
        {
            TrackEvent("Entered GetAccessToken Method");

            // The interactive fallback asks for sign-in scopes and API scopes in one string; for
            // example API scope "x.read" gives "offline_access openid profile x.read".
            var refreshTokenRequestOptions = new AccessTokenRequestOptions
            {
                Scopes = [string.Join(" ", _refreshTokenScopes) + " " + string.Join(" ", tokenRequestOptions.Scopes)]
            };

            // Only accounts cached for the sign-up/sign-in user flow are considered, so accounts
            // from other flows do not count as signed in here.
            var accounts = await _app.GetAccountsAsync(_configurationService.B2C.PolicySignUpSignIn);
            
            TrackAllAccounts(accounts);
            try
            {
                if (accounts.Any())
                {
                    var account = accounts.FirstOrDefault();
                    if (account is not null)
                    {
                        var properties = new Dictionary<string, string>
                        {
                            { "Username", account.Username },
                            { "Environment", account.Environment },
                        };

                        TrackEvent("Accounts are available in cache", properties);
                    }
                    
                    // Silent acquisition returns a cached token or renews it with the cached
                    // refresh token; when renewal needs the user, MSAL throws
                    // MsalUiRequiredException, handled by the catch blocks below.
                    result = await _app.AcquireTokenSilent(tokenRequestOptions.Scopes, accounts.FirstOrDefault())
                                        .ExecuteAsync();
                    if (result is null)
                    {
                        TrackEvent("result is null after AcquireTokenSilent");
                    }
                    else if (string.IsNullOrEmpty(result.AccessToken))
                    {
                        TrackEvent("AccessToken is null after AcquireTokenSilent");
                        // An empty token after a silent call falls back to a full interactive
                        // prompt with the combined scopes.
                        result = await GetAuthenticationResult(refreshTokenRequestOptions.Scopes);
                    }
                }
                else
                {
                    TrackEvent("Accounts are not available in cache");
                    // With nothing cached the user must sign in interactively before any token
                    // exists.
                    result = await GetAuthenticationResult(refreshTokenRequestOptions.Scopes);
                    if (result is null)
                    {
                        TrackEvent("result is null after AcquireTokenByIntegratedWindowsAuth");
                    }
                    else if (string.IsNullOrEmpty(result.AccessToken))
                    {
                        TrackEvent("AccessToken is null after AcquireTokenByIntegratedWindowsAuth");
                    }
                }
            }
            catch (MsalUiRequiredException ex) when (ex.ErrorCode == MsalError.InvalidGrantError)
            {
                var properties = new Dictionary<string, string>
                {
                    { "ErrorCode", ex.ErrorCode },
                    { "Message", ex.Message },
                    { "StatusCode", ex.StatusCode.ToString() },
                    { "CorrelationId", ex.CorrelationId },
                    { "Classification", ex.Classification.ToString() },
                    { "ResponseBody", ex.ResponseBody },
                };

                TrackError(ex, properties, "MsalUiRequiredException when MsalError.InvalidGrantError");

                // The classification only decides whether a second interactive prompt is shown;
                // every listed value and any unknown value prompts again.
                switch (ex.Classification)
                {
                    // With classification None no prompt is shown, result stays null, and the
                    // check further down signs the user out.
                    case UiRequiredExceptionClassification.None:
                        break;
                    case UiRequiredExceptionClassification.MessageOnly:
                        TrackError(ex, message: "MsalUiRequiredException (InvalidGrantError): UiRequiredExceptionClassification.MessageOnly");
                        result = await PromptAgain(() => GetAuthenticationResult(refreshTokenRequestOptions.Scopes));
                        break;
                    case UiRequiredExceptionClassification.BasicAction:
                    case UiRequiredExceptionClassification.ConsentRequired:
                    case UiRequiredExceptionClassification.UserPasswordExpired:
                    case UiRequiredExceptionClassification.PromptNeverFailed:
                    case UiRequiredExceptionClassification.AcquireTokenSilentFailed:
                    default:
                        result = await PromptAgain(() => GetAuthenticationResult(refreshTokenRequestOptions.Scopes));
                        break;
                }
            }
            catch (MsalUiRequiredException ex)
            {
                Dictionary<string, string> exceptionData = new()
                {
                    { "ErrorCode", ex.ErrorCode },
                    { "Message", ex.Message },
                    { "StatusCode", ex.StatusCode.ToString() },
                    { "CorrelationId", ex.CorrelationId },
                    { "Classification", ex.Classification.ToString() },
                    { "ResponseBody", ex.ResponseBody }
                };

                TrackError(ex, exceptionData, "MsalUiRequiredException");

                // When the exception carries a claims challenge and an account is known, the
                // challenge is sent back with the prompt for that account; otherwise a plain
                // prompt is shown.
                if (!string.IsNullOrWhiteSpace(ex.Claims) && accounts.Any())
                {
                    result = await PromptAgain(() => GetAuthenticationResult(accounts.First(), refreshTokenRequestOptions.Scopes, ex.Claims));
                }
                else
                {
                    result = await PromptAgain(() => GetAuthenticationResult(refreshTokenRequestOptions.Scopes));
                }
            }
            catch (MsalServiceException ex)
            {
                Dictionary<string, string> exceptionData = new()
                {
                    { "ErrorCode", ex.ErrorCode },
                    { "Message", ex.Message },
                    { "StatusCode", ex.StatusCode.ToString() },
                    { "CorrelationId", ex.CorrelationId },
                    { "ResponseBody", ex.ResponseBody }
                };

                // Service errors are only logged, so result stays null and the method signs out
                // below.
                TrackError(ex, exceptionData, "Msal Service Exception");
            }
            catch (MsalClientException ex)
            {
                Dictionary<string, string> exceptionData = new()
                {
                    { "ErrorCode", ex.ErrorCode },
                    { "Message", ex.Message }
                };

                TrackError(ex, exceptionData, "Msal Client Exception");

                // A user cancel is not retried; result stays null and leads to sign-out, while
                // other client errors get one more prompt.
                if (MsalError.AuthenticationCanceledError != ex.ErrorCode)
                {
                    result = await PromptAgain(() => GetAuthenticationResult(refreshTokenRequestOptions.Scopes));
                }
            }
            catch (Exception ex)
            {
                Dictionary<string, string> exceptionData = new()
                {
                    { "Message", ex.Message }
                };
                TrackError(ex, exceptionData, "Exception GetAccessToken");
            }

            // Every failure path that leaves no result ends here: the cache and stored settings
            // are cleared and null is returned.
            if (result == null)
            {
                TrackEvent("The result got null while authentication");
                await LogoutAsync();
                return null;
            }

            TrackEvent("Valid Result Obtained");

            // An empty token also signs out, but the result is still returned, so callers must
            // check AccessToken rather than only testing for null.
            if (string.IsNullOrEmpty(result?.AccessToken))
            {
                TrackEvent("Access Token is null");
                await LogoutAsync();
            }
            else
            {
                TrackEvent("Access Token is not null");
            }

            try
            {
                // Settings writes run in their own try so a failure while copying claims is logged
                // without losing the token already obtained.
                if (!isFromRestService && result != null)
                {
                    _settingsService.UserId = result.UniqueId;
                    _analyticService.SetUserId(result.UniqueId);
                    ProcessClaimsProfile(result.ClaimsPrincipal);
                }
            }
            catch (Exception ex)
            {
                Dictionary<string, string> exceptionData = new()
                {
                    { "Message", ex.Message }
                };
                TrackError(ex, exceptionData, ex.Message);
            }
        }

        return result;
    }

    /// <summary>
    /// Returns the member id claim, or an empty string for a null principal or a missing claim;
    /// Single throws when the claim appears more than once.
    /// </summary>
    public string GetMemberID(ClaimsPrincipal claimsPrincipal)
    {
        if (claimsPrincipal == null || !claimsPrincipal.HasClaim(c => c.Type == "extension_memberId"))
        {
            return string.Empty;
        }

        return claimsPrincipal.Claims.Single(c => c.Type == "extension_memberId").Value;
    }

    public async Task<string> GetMemberId()
    {
        string memberId;

        // This goes through the full GetAccessToken path, so it can show a prompt or sign the user
        // out, and it leaves settings untouched because isFromRestService keeps its default.
        var authenticationResult = await GetAccessToken();
        if (authenticationResult != null)
        {
            memberId = GetMemberID(authenticationResult.ClaimsPrincipal);
        }
        else
        {
            memberId = string.Empty;
        }

        return memberId;
    }

    public async Task<bool> IsTokenCached()
    {
        if (_app == null)
        {
            return false;
        }

        // Unlike GetAccessToken this reads all cached accounts with no user-flow filter.
        var accounts = await _app.GetAccountsAsync();

        AuthenticationResult? result = null;

        if (accounts != null && accounts.Any())
        {
            TrackEvent("IsTokenCached - Accounts available");

            try
            {
                // Silent only: no prompt is ever shown, and any exception below is logged and
                // turns into false.
                result = await _app.AcquireTokenSilent(_accessTokenScopes, accounts.FirstOrDefault())
                                    .ExecuteAsync();

                TrackEvent("IsTokenCached - AcquireTokenSilent execcuted");

            }
            catch (MsalUiRequiredException ex)
            {
                var properties = new Dictionary<string, string>
                {
                    { "ErrorCode", ex.ErrorCode },
                    { "Message", ex.Message },
                    { "StatusCode", ex.StatusCode.ToString() },
                    { "CorrelationId", ex.CorrelationId },
                    { "Classification", ex.Classification.ToString() },
                    { "ResponseBody", ex.ResponseBody },
                };

                TrackError(ex, properties, $"MsalUiRequiredException {ex.ErrorCode}");
            }
            catch (MsalServiceException ex)
            {
                var properties = new Dictionary<string, string>
                {
                    { "ErrorCode", ex.ErrorCode },
                    { "Message", ex.Message },
                    { "StatusCode", ex.StatusCode.ToString() },
                    { "CorrelationId", ex.CorrelationId },
                    { "ResponseBody", ex.ResponseBody },
                };

                TrackError(ex, properties, $"MsalServiceException {ex.ErrorCode}");
            }
            catch (MsalException ex)
            {
                Dictionary<string, string> exceptionData = new()
                {
                    { "ErrorCode", ex.ErrorCode },
                    { "Message", ex.Message }
                };

                TrackError(ex, exceptionData, $"MsalException {ex.ErrorCode}");
            }
            catch (Exception ex)
            {
                Dictionary<string, string> exceptionData = new()
                {
                    { "Message", ex.Message }
                };
                TrackError(ex, exceptionData, "Exception IsTokenCached");
            }

            if (result == null)
            {
                TrackEvent("IsTokenCached - The result got null");
                return false;
            }

            TrackEvent("IsTokenCached - Valid Result Obtained");

            if (string.IsNullOrEmpty(result.AccessToken))
            {
                TrackEvent("IsTokenCached - Access Token is null");
            }
            else
            {
                TrackEvent("IsTokenCached - Access Token is not null");
            }
            // True only when silent acquisition produced a non-empty access token for the
            // configured scopes.
            return result != null && !string.IsNullOrEmpty(result.AccessToken);
        }
        else
        {
            TrackEvent("IsTokenCached - No Accounts are available and Token is not cached");
        }

        return false;

    }

    public async Task LinkUnlinkSocialAccountsAsync()
    {
        try
        {
            // Passes the signed-in user through the linking flow; the result is unused and errors
            // are only logged.
            await GetAuthenticationResult(_configurationService.B2C.PolicyLinkUnlinkSocialAccounts, _authorityLinkUnlinkSocialAccounts);
        }
        catch (Exception ex)
        {
            TrackError(ex, message: "An exception occurred when attempting to pass logged in user through LinkUnlinkSocialAccounts userflow.");
        }
    }

    public async Task<string?> LoginAsync()
    {
        TrackEvent("GetAccessToken at App Initialized");
        // The sign-in path passes false so the returned token also fills the user id, analytics id
        // and profile settings; the string returned may be null or empty when sign-in fails.
        var result = await GetAccessToken(isFromRestService: false);


        return result?.AccessToken;
    }

    public async Task LogoutAsync()
    {
        if (_app != null)
        {
            TrackEvent("B2C App LogOut");
            var accounts = await _app.GetAccountsAsync();
            try
            {
                // Removes the first account and re-reads the cache until it is empty, so every
                // cached account is signed out, not only the first.
                while (accounts.Any())
                {
                    await _app.RemoveAsync(accounts.FirstOrDefault());
                    accounts = await _app.GetAccountsAsync();
                }
                // Settings are reset only after all accounts are removed; an exception during
                // removal skips the reset and is only logged.
                ClearUserSettings();
            }
            catch (Exception ex)
            {
                TrackError(ex, message: "An exception was encountered during Logout in the Identity Service.");
            }
        }
    }

    #endregion

    #region Private Methods

    // Clear user settings after signing out
    private void ClearUserSettings()
    {
        // Reset SettingsService properties to default values
        foreach (var prop in _settingsService.GetType().GetProperties())
        {
            var type = prop.PropertyType;
            // Strings become empty rather than null, nullable Guid becomes null, other value types
            // get their default (0, false), and anything else becomes null.
            object? value = type switch
            {
                Type t when t == typeof(string) => string.Empty,
                Type t when t == typeof(Guid?) => null, 
                Type t when t.IsValueType => Activator.CreateInstance(type), 
                _ => null
            };

            // A property with no setter would make SetValue throw; LogoutAsync's catch then logs
            // it and the remaining properties keep their values.
            prop.SetValue(_settingsService, value);
        }

        // Reset ApplicationSettings properties to default values
        foreach (var prop in typeof(ApplicationSettings).GetProperties())
        {
            var type = prop.PropertyType;
            // Case order matters because string is itself IEnumerable and must hit the string case
            // first; arrays become empty arrays of their element type and other collections a new
            // empty instance.
            object? value = type switch
            {
                Type t when t == typeof(string) => string.Empty,
                Type t when t == typeof(bool) => false,
                Type t when t.IsArray => Array.CreateInstance(t.GetElementType() ?? typeof(object), 0),
                Type t when typeof(System.Collections.IEnumerable).IsAssignableFrom(t) => Activator.CreateInstance(type),
                _ => null
            };

            // The null target means each of these properties must be static; a non-static one
            // would make SetValue throw.
            prop.SetValue(null, value);
        }
    }

    /// <summary>
    /// A prompt opened again after silent renewal failed. If the user cancels it, the cancel error
    /// is swallowed and the result is null, which ends in a sign-out.
    /// </summary>
    private static async Task<AuthenticationResult?> PromptAgain(Func<Task<AuthenticationResult?>> prompt)
    {
        try
        {
            // Only the cancel error is turned into null; every other exception from the prompt
            // propagates to the caller.
            return await prompt();
        }
        catch (MsalClientException ex) when (ex.ErrorCode == MsalError.AuthenticationCanceledError)
        {
            return null;
        }
    }

    /// <summary>
    /// Plain interactive sign-in with no account hint, parented to the current platform window.
    /// </summary>
    private async Task<AuthenticationResult?> GetAuthenticationResult(IEnumerable<string> scopes)
    {
        if (_app is null)
            throw new System.NullReferenceException(nameof(_app));

        var builder = _app.AcquireTokenInteractive(scopes)
                                .WithParentActivityOrWindow(_platformAuthBuilder.GetPlatformWindow());

        PrepareWebView(builder);
        return await builder.ExecuteAsync();
    }

    /// <summary>
    /// Used for a claims challenge: the account hint and claims from the ui-required exception are
    /// sent so the service can demand what it asked for.
    /// </summary>
    private async Task<AuthenticationResult?> GetAuthenticationResult(IAccount account, IEnumerable<string> scopes, string claims)
    {
        if (_app == null)
        {
            throw new System.NullReferenceException(nameof(_app));
        }

        var builder = _app.AcquireTokenInteractive(scopes)
                                .WithAccount(account)
                                .WithClaims(claims)
                                .WithParentActivityOrWindow(_platformAuthBuilder.GetPlatformWindow());

        PrepareWebView(builder);
        return await builder.ExecuteAsync();
    }

    /// <summary>
    /// Runs a B2C user flow against its own authority, using the first account cached for that flow
    /// as hint (none if the cache is empty) and NoPrompt so an existing session is not asked to
    /// pick an account. Only the sign-in scopes are requested, so the result carries identity
    /// claims rather than an API token.
    /// </summary>
    private async Task<AuthenticationResult?> GetAuthenticationResult(string userFlow, string authority)
    {
        if (_app == null)
        {
            throw new System.NullReferenceException(nameof(_app));
        }

        var accounts = await _app.GetAccountsAsync(userFlow);
        var builder = _app.AcquireTokenInteractive(_refreshTokenScopes)
                                .WithPrompt(Prompt.NoPrompt)
                                .WithAccount(accounts.FirstOrDefault())
                                .WithB2CAuthority(authority);

        PrepareWebView(builder);
        return await builder.ExecuteAsync();
    }

    private void PrepareWebView(AcquireTokenInteractiveParameterBuilder builder)
    {
        // Every interactive call goes through here, so all prompts use the web view the platform
        // builder chooses (embedded, or the system browser).
        builder.WithUseEmbeddedWebView(_platformAuthBuilder.UseEmbeddedWebView());
    }
        
    /// <summary>
    /// Mutates the caller's dictionary by adding memberID, and Add throws if that key is already
    /// present; after sign-out the id is an empty string.
    /// </summary>
    private void TrackEvent(string message, Dictionary<string, string>? eventsLogs = null)
    {
        if (eventsLogs is null)
        {
            eventsLogs = new Dictionary<string, string>();
        }
        eventsLogs.Add("memberID", _settingsService.JALVIRIOMemberId);
        _analyticService.TrackEvent(message, eventsLogs);
    }

    /// <summary>
    /// All work runs inside the try, so error reporting never throws back into the identity flows;
    /// a reporting failure is only written to the console.
    /// </summary>
    private void TrackError(Exception exception, Dictionary<string, string>? exceptionDict = null, string message = "")
    {
        if (exception is null)
        {
            return;
        }

        try
        {
            if (exceptionDict is null)
            {
                exceptionDict = new Dictionary<string, string>();
            }
            exceptionDict.Add("InfoMessage", message);
                _diagnosticService.TrackError(exception, exceptionDict);
        }
        catch (Exception ex)
        {
            System.Console.WriteLine(ex.Message);
        }
    }
        
    /// <summary>
    /// Sends one event per cached account, named "Accounts Data0", "Accounts Data1" and so on
    /// through the post-increment.
    /// </summary>
    private void TrackAllAccounts(IEnumerable<IAccount> accounts)
    {
        int numberOfUsers = 0;
        foreach (var account in accounts)
        {
            var properties = new Dictionary<string, string>
            {
                { "TenantId", account.HomeAccountId.TenantId },
                { "Username", account.Username },
                { "Identifier", account.HomeAccountId.Identifier }
            };

            // Claims from every tenant profile go into one dictionary with Add, so each claim type
            // may appear on only one profile of an account, and Single throws if a profile carries
            // a claim twice.
            foreach (var profile in account.GetTenantProfiles())
            {
                var claimsPrincipal = profile.ClaimsPrincipal;

                if (claimsPrincipal.HasClaim(c => c.Type == "given_name"))
                {
                    properties.Add("FirstName", claimsPrincipal.Claims.Single(c => c.Type == "given_name").Value);
                }
                if (claimsPrincipal.HasClaim(c => c.Type == "family_name"))
                {
                    properties.Add("LastName", claimsPrincipal.Claims.Single(c => c.Type == "family_name").Value);
                }
                if (claimsPrincipal.HasClaim(c => c.Type == "email"))
                {
                    properties.Add("Email", claimsPrincipal.Claims.Single(c => c.Type == "email").Value);
                }
                if (claimsPrincipal.HasClaim(c => c.Type == "extension_memberId"))
                {
                    properties.Add("MemberId", claimsPrincipal.Claims.Single(c => c.Type == "extension_memberId").Value);
                }
            }
            TrackEvent($"Accounts Data{numberOfUsers++}", properties);
        }

    }

    /// <summary>
    /// Copies only the claims present; a missing claim leaves the stored value unchanged rather
    /// than clearing it, and Single throws on a repeated claim type.
    /// </summary>
    private void ProcessClaimsProfile(ClaimsPrincipal claimsPrincipal)
    {
        // The claims are listed once here and reused by each Single lookup below.
        var claims = claimsPrincipal.Claims.ToList();

        if (claimsPrincipal.HasClaim(c => c.Type == "given_name"))
        {
            _settingsService.FirstName = claims.Single(c => c.Type == "given_name").Value;
        }

        if (claimsPrincipal.HasClaim(c => c.Type == "family_name"))
        {
            _settingsService.LastName = claims.Single(c => c.Type == "family_name").Value;
        }

        if (claimsPrincipal.HasClaim(c => c.Type == "email"))
        {
            _settingsService.Email = claims.Single(c => c.Type == "email").Value;
        }

        if (claimsPrincipal.HasClaim(c => c.Type == "phone"))
        {
            _settingsService.Phone = claims.Single(c => c.Type == "phone").Value;
        }

        if (claimsPrincipal.HasClaim(c => c.Type == "extension_memberId"))
        {
            _settingsService.JALVIRIOMemberId = claims.Single(c => c.Type == "extension_memberId").Value;
        }

        if (claimsPrincipal.HasClaim(c => c.Type == "extension_walletId"))
        {
            _settingsService.WalletId = claims.Single(c => c.Type == "extension_walletId").Value;
        }

        // The CRC claim name depends on the configured brand: MelleVio and Fresco read one claim,
        // Tormerio another, and any other brand leaves CRCNumber as it is.
        if ((_configurationService.B2C.B2CBrand == "MelleVio")
            || (_configurationService.B2C.B2CBrand == "Fresco"))
        {
            if (claimsPrincipal.HasClaim(c => c.Type == "extension_crcMelleVio"))
            {
                _settingsService.CRCNumber = claims.Single(c => c.Type == "extension_crcMelleVio").Value;
            }
        }
        else if (_configurationService.B2C.B2CBrand == "Tormerio")
        {
            if (claimsPrincipal.HasClaim(c => c.Type == "extension_crcTormerio"))
            {
                _settingsService.CRCNumber = claims.Single(c => c.Type == "extension_crcTormerio").Value;
            }
        }

        if (claimsPrincipal.HasClaim(c => c.Type == "createdDateTime"))
        {
            _settingsService.CreatedDateTime = claims.Single(c => c.Type == "createdDateTime").Value;
        }
    }

    #endregion
}
