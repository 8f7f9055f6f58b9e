// Stand-in for the Azure AD B2C tenant DrariNo signs in with (its authorize and token endpoints),
// not a rebuild of it. It runs in the app's process as an HttpMessageHandler: MSAL reaches it through
// PublicClientApplicationBuilder.WithHttpClientFactory, and the stand-in browser (SignInBrowser)
// sends it the authorize request. It answers only the configured B2C host
// (https://{DomainName}/tfp/{TenantId}/{policy}/oauth2/v2.0/authorize|token), so no TLS server or
// network is needed.
//
// What it does: the authorize request of any configured policy signs in one member (SignInMember)
// without a page and redirects to the loopback redirect URI with a one-time code (PKCE checked);
// the token endpoint trades that code, or a refresh token, for a JWT-shaped id_token and
// access_token carrying the claims IdentityService reads (extension_memberId, extension_walletId,
// extension_crc{Brand}, given_name, family_name, email, phone, createdDateTime), a refresh token and
// B2C's client_info (uid "{oid}-{policy}"). The account-delete policy answers as DrariNo's custom
// policy does: error "AAD_Custom_AccountDeleted_SessionRevoked", and the member's refresh tokens are
// revoked. The tokens are HS256-signed with a fixed stand-in key (SigningKey); nothing is secret.
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Identity.Client;

namespace DrariNo.Stubs.SignIn;

/// <summary>The tenant the stand-in plays: taken from the app's B2C configuration.</summary>
public sealed class SignInTenant
{
    /// <summary>B2C DomainName: the host (and port, if any) of the authority.</summary>
    public required string Host { get; init; }
    public required string TenantId { get; init; }
    public required string ClientId { get; init; }
    /// <summary>Every user flow (policy) the tenant holds; others are refused.</summary>
    public required IReadOnlyCollection<string> Policies { get; init; }
    /// <summary>The policy that deletes the account (answers AAD_Custom_AccountDeleted_SessionRevoked).</summary>
    public string? AccountDeletePolicy { get; init; }
}

public sealed class SignInService : HttpMessageHandler, IMsalHttpClientFactory
{
    /// <summary>Lifetime of the access tokens it issues. MSAL renews a token that has less than
    /// five minutes left, so a lifetime under five minutes makes every GetAccessToken use the
    /// refresh_token grant.</summary>
    public static TimeSpan AccessTokenLifetime { get; set; } = TimeSpan.FromHours(1);

    /// <summary>Where the stand-in writes one line per request it answers (null: nowhere).</summary>
    public static Action<string>? Log { get; set; }

    /// <summary>The stand-in's token signing key (HS256); the tokens are not meant to be trusted.</summary>
    public const string SigningKey = "drarino-sign-in-stand-in-key-not-a-secret";

    private readonly SignInTenant _tenant;
    private readonly HttpClient _client;
    private readonly ConcurrentDictionary<string, Grant> _codes = new();
    private readonly ConcurrentDictionary<string, Grant> _refreshTokens = new();

    public SignInService(SignInTenant tenant, SignInMember? member = null)
    {
        _tenant = tenant;
        Member = member ?? SignInMember.Default;
        _client = new HttpClient(this, disposeHandler: false);
        Browser = new SignInBrowser(_client);
    }

    /// <summary>The member the sign-in page signs in.</summary>
    public SignInMember Member { get; }

    /// <summary>The browser the user flows open (see SignInBrowser).</summary>
    public SignInBrowser Browser { get; }

    /// <summary>Counts of what it has answered, for tests and traces.</summary>
    public int AuthorizeRequests => _authorizeRequests;
    public int CodeGrants => _codeGrants;
    public int RefreshGrants => _refreshGrants;
    private int _authorizeRequests, _codeGrants, _refreshGrants;

    /// <summary>IMsalHttpClientFactory: MSAL's traffic comes here.</summary>
    public HttpClient GetHttpClient() => _client;

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var uri = request.RequestUri!;
        var response = await AnswerAsync(request, uri);
        Log?.Invoke($"[sign-in stand-in] {request.Method} {uri.GetLeftPart(UriPartial.Path)} -> {(int)response.StatusCode}");
        response.RequestMessage = request;
        return response;
    }

    private async Task<HttpResponseMessage> AnswerAsync(HttpRequestMessage request, Uri uri)
    {
        if (uri.Scheme != Uri.UriSchemeHttps || !string.Equals(uri.Authority, _tenant.Host, StringComparison.OrdinalIgnoreCase))
            return Text(HttpStatusCode.NotFound, $"The sign-in stand-in answers https://{_tenant.Host} only, not {uri.GetLeftPart(UriPartial.Authority)}.");

        // /tfp/{tenant}/{policy}/oauth2/v2.0/{authorize|token}, or without "tfp", or
        // /{tenant}/oauth2/v2.0/... with ?p={policy}.
        var segments = uri.AbsolutePath.Trim('/').Split('/', StringSplitOptions.RemoveEmptyEntries).ToList();
        if (segments.Count > 0 && segments[0].Equals("tfp", StringComparison.OrdinalIgnoreCase))
            segments.RemoveAt(0);
        var query = ParseForm(uri.Query.TrimStart('?'));
        string? policy = null;
        if (segments.Count == 5 && segments[2] == "oauth2" && segments[3] == "v2.0") policy = segments[1];
        else if (segments.Count == 4 && segments[1] == "oauth2" && segments[2] == "v2.0") policy = query.GetValueOrDefault("p");
        var endpoint = segments.LastOrDefault();

        if (segments.Count == 0 || !segments[0].Equals(_tenant.TenantId, StringComparison.OrdinalIgnoreCase))
            return Text(HttpStatusCode.NotFound, $"No tenant '{segments.FirstOrDefault()}' here; the stand-in plays '{_tenant.TenantId}'.");
        policy = _tenant.Policies.FirstOrDefault(p => p.Equals(policy, StringComparison.OrdinalIgnoreCase));

        if (request.Method == HttpMethod.Get && endpoint == "authorize")
            return Authorize(policy, query);
        if (request.Method == HttpMethod.Post && endpoint == "token")
        {
            var form = ParseForm(request.Content is null ? "" : await request.Content.ReadAsStringAsync());
            return Token(policy, form);
        }
        return Text(HttpStatusCode.NotFound, $"The sign-in stand-in has no {request.Method} {uri.AbsolutePath}.");
    }

    // The authorize endpoint, as the browser reaches it. The sign-in page is not drawn: the member
    // signs in at once, or, when the browser says the user cancelled, the page returns the cancel
    // that Azure AD returns (error_subcode=cancel), which MSAL reports as authentication_canceled.
    private HttpResponseMessage Authorize(string? policy, Dictionary<string, string> q)
    {
        Interlocked.Increment(ref _authorizeRequests);
        var redirectUri = q.GetValueOrDefault("redirect_uri");
        if (q.GetValueOrDefault("client_id") != _tenant.ClientId)
            return Text(HttpStatusCode.BadRequest, "AADB2C90117: unknown client_id.");
        if (!IsLoopback(redirectUri))
            return Text(HttpStatusCode.BadRequest, "AADB2C90006: the redirect URI must be a loopback http URI here.");

        var state = q.GetValueOrDefault("state");
        var formPost = q.GetValueOrDefault("response_mode") == "form_post";
        HttpResponseMessage Redirect(params (string Key, string Value)[] values) => Answer(redirectUri!, state, formPost, values);
        if (policy is null)
            return Redirect(("error", "invalid_request"), ("error_description", "AADB2C90008: the user flow is not one of this tenant's."));
        if (q.GetValueOrDefault("response_type") != "code")
            return Redirect(("error", "unsupported_response_type"), ("error_description", "AADB2C90079: only the code flow is served."));
        if (q.GetValueOrDefault("code_challenge_method") != "S256" || string.IsNullOrEmpty(q.GetValueOrDefault("code_challenge")))
            return Redirect(("error", "invalid_request"), ("error_description", "AADB2C90183: PKCE (S256) is required."));
        if (q.ContainsKey(SignInBrowser.CancelMarker))
            return Redirect(("error", "access_denied"), ("error_subcode", "cancel"), ("error_description", "AADB2C90091: The user has cancelled."));

        if (string.Equals(policy, _tenant.AccountDeletePolicy, StringComparison.OrdinalIgnoreCase))
        {
            foreach (var (token, grant) in _refreshTokens)
                if (grant.Member == Member) _refreshTokens.TryRemove(token, out _);
            return Redirect(("error", "server_error"),
                ("error_description", "AAD_Custom_AccountDeleted_SessionRevoked: the account was deleted and its sessions revoked."));
        }

        var code = NewHandle();
        _codes[code] = new Grant(Member, policy, redirectUri!, q.GetValueOrDefault("code_challenge"), q.GetValueOrDefault("nonce"));
        return Redirect(("code", code));
    }

    // The token endpoint, as MSAL reaches it: authorization_code (with PKCE) and refresh_token.
    private HttpResponseMessage Token(string? policy, Dictionary<string, string> f)
    {
        if (f.GetValueOrDefault("client_id") != _tenant.ClientId)
            return OAuthError("unauthorized_client", "AADB2C90117: unknown client_id.");
        if (policy is null)
            return OAuthError("invalid_request", "AADB2C90008: the user flow is not one of this tenant's.");

        Grant? grant;
        switch (f.GetValueOrDefault("grant_type"))
        {
            case "authorization_code":
                if (!_codes.TryRemove(f.GetValueOrDefault("code") ?? "", out grant) || !grant.Policy.Equals(policy, StringComparison.OrdinalIgnoreCase))
                    return OAuthError("invalid_grant", "AADB2C90080: the authorization code is unknown, used or of another user flow.");
                if (f.GetValueOrDefault("redirect_uri") != grant.RedirectUri)
                    return OAuthError("invalid_grant", "AADB2C90006: the redirect URI differs from the authorize request's.");
                var verifier = f.GetValueOrDefault("code_verifier") ?? "";
                if (Base64Url(SHA256.HashData(Encoding.ASCII.GetBytes(verifier))) != grant.CodeChallenge)
                    return OAuthError("invalid_grant", "AADB2C90183: the code_verifier does not match the code_challenge.");
                Interlocked.Increment(ref _codeGrants);
                break;
            case "refresh_token":
                if (!_refreshTokens.TryGetValue(f.GetValueOrDefault("refresh_token") ?? "", out grant) || !grant.Policy.Equals(policy, StringComparison.OrdinalIgnoreCase))
                    return OAuthError("invalid_grant", "AADB2C90129: the refresh token is unknown, revoked or of another user flow.");
                grant = grant with { Nonce = null };
                Interlocked.Increment(ref _refreshGrants);
                break;
            default:
                return OAuthError("unsupported_grant_type", "AADB2C90086: only authorization_code and refresh_token are served.");
        }

        // The access token is for the API scopes asked for (B2C leaves the OIDC ones out of "scope").
        var reserved = new[] { "openid", "profile", "offline_access" };
        var apiScopes = (f.GetValueOrDefault("scope") ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries)
            .Where(s => !reserved.Contains(s)).Distinct().ToList();
        if (apiScopes.Count == 0) apiScopes.Add(_tenant.ClientId);

        var now = DateTimeOffset.UtcNow;
        var lifetime = AccessTokenLifetime;
        var refreshToken = NewHandle();
        _refreshTokens[refreshToken] = grant;
        var m = grant.Member;
        var uid = $"{m.ObjectId}-{grant.Policy.ToLowerInvariant()}";

        var idToken = Jwt(new JsonObject
        {
            ["iss"] = $"https://{_tenant.Host}/{_tenant.TenantId}/v2.0/",
            ["sub"] = m.ObjectId,
            ["oid"] = m.ObjectId,
            ["aud"] = _tenant.ClientId,
            ["jti"] = Guid.NewGuid().ToString(),
            ["iat"] = now.ToUnixTimeSeconds(),
            ["nbf"] = now.ToUnixTimeSeconds(),
            ["exp"] = (now + TimeSpan.FromHours(1)).ToUnixTimeSeconds(),
            ["auth_time"] = now.ToUnixTimeSeconds(),
            ["tfp"] = grant.Policy,
            ["nonce"] = grant.Nonce,
            ["name"] = $"{m.GivenName} {m.FamilyName}",
            ["given_name"] = m.GivenName,
            ["family_name"] = m.FamilyName,
            ["email"] = m.Email,
            ["phone"] = m.Phone,
            ["extension_memberId"] = m.MemberId,
            ["extension_walletId"] = m.WalletId,
            ["extension_crcMelleVio"] = m.CrcNumber,
            ["extension_crcTormerio"] = m.CrcNumber,
            ["createdDateTime"] = m.CreatedDateTime,
        });
        var accessToken = Jwt(new JsonObject
        {
            ["iss"] = $"https://{_tenant.Host}/{_tenant.TenantId}/v2.0/",
            ["sub"] = m.ObjectId,
            ["oid"] = m.ObjectId,
            ["aud"] = apiScopes[0],
            ["azp"] = _tenant.ClientId,
            ["jti"] = Guid.NewGuid().ToString(),
            ["scp"] = string.Join(" ", apiScopes.Select(s => s.Split('/').Last())),
            ["iat"] = now.ToUnixTimeSeconds(),
            ["nbf"] = now.ToUnixTimeSeconds(),
            ["exp"] = (now + lifetime).ToUnixTimeSeconds(),
            ["tfp"] = grant.Policy,
            ["extension_memberId"] = m.MemberId,
            ["extension_walletId"] = m.WalletId,
        });
        var body = new JsonObject
        {
            ["token_type"] = "Bearer",
            ["access_token"] = accessToken,
            ["id_token"] = idToken,
            ["scope"] = string.Join(" ", apiScopes),
            ["expires_in"] = (long)lifetime.TotalSeconds,
            ["ext_expires_in"] = (long)lifetime.TotalSeconds,
            ["not_before"] = now.ToUnixTimeSeconds(),
            ["expires_on"] = (now + lifetime).ToUnixTimeSeconds(),
            ["id_token_expires_in"] = 3600,
            ["refresh_token"] = refreshToken,
            ["refresh_token_expires_in"] = 1209600,
            ["client_info"] = Base64Url(Encoding.UTF8.GetBytes(new JsonObject { ["uid"] = uid, ["utid"] = TenantGuid }.ToJsonString())),
        };
        return Json(HttpStatusCode.OK, body);
    }

    // The tenant's GUID, as B2C puts it in client_info (utid) even when the authority names the
    // tenant by its domain: MSAL splits the account id "{uid}.{utid}" at its dots.
    private string TenantGuid => new Guid(MD5.HashData(Encoding.UTF8.GetBytes(_tenant.TenantId.ToLowerInvariant()))).ToString();

    private sealed record Grant(SignInMember Member, string Policy, string RedirectUri, string? CodeChallenge, string? Nonce);

    internal static bool IsLoopback(string? uri) =>
        Uri.TryCreate(uri, UriKind.Absolute, out var u) && u.Scheme == Uri.UriSchemeHttp && u.IsLoopback;

    private static string Jwt(JsonObject payload)
    {
        var header = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\",\"kid\":\"sign-in-stand-in\"}"));
        var body = Base64Url(Encoding.UTF8.GetBytes(payload.ToJsonString()));
        var signature = Base64Url(HMACSHA256.HashData(Encoding.UTF8.GetBytes(SigningKey), Encoding.ASCII.GetBytes(header + "." + body)));
        return header + "." + body + "." + signature;
    }

    private static string NewHandle() => Base64Url(RandomNumberGenerator.GetBytes(24));

    private static string Base64Url(byte[] bytes) =>
        Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');

    internal static Dictionary<string, string> ParseForm(string text)
    {
        var result = new Dictionary<string, string>();
        foreach (var pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            var i = pair.IndexOf('=');
            var key = Uri.UnescapeDataString((i < 0 ? pair : pair[..i]).Replace('+', ' '));
            result[key] = i < 0 ? "" : Uri.UnescapeDataString(pair[(i + 1)..].Replace('+', ' '));
        }
        return result;
    }

    // The authorize answer, in the response mode asked for: a redirect carrying the values in its
    // query, or (form_post, what MSAL's system-browser flow asks for) a page whose form the browser
    // posts to the redirect URI.
    private static HttpResponseMessage Answer(string redirectUri, string? state, bool formPost, params (string Key, string Value)[] values)
    {
        var parameters = values.ToList();
        if (state is not null) parameters.Add(("state", state));
        if (formPost)
        {
            var inputs = string.Concat(parameters.Select(p =>
                $"<input type=\"hidden\" name=\"{WebUtility.HtmlEncode(p.Key)}\" value=\"{WebUtility.HtmlEncode(p.Value)}\"/>"));
            var html = $"<html><body onload=\"document.forms[0].submit()\"><form method=\"post\" action=\"{WebUtility.HtmlEncode(redirectUri)}\">{inputs}</form></body></html>";
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(html, Encoding.UTF8, "text/html") };
        }
        var query = string.Join("&", parameters.Select(p => $"{Uri.EscapeDataString(p.Key)}={Uri.EscapeDataString(p.Value)}"));
        var response = new HttpResponseMessage(HttpStatusCode.Found);
        response.Headers.Location = new Uri(redirectUri + (redirectUri.Contains('?') ? "&" : "?") + query);
        return response;
    }

    private static HttpResponseMessage OAuthError(string error, string description) =>
        Json(HttpStatusCode.BadRequest, new JsonObject { ["error"] = error, ["error_description"] = description });

    private static HttpResponseMessage Json(HttpStatusCode status, JsonObject body) =>
        new(status) { Content = new StringContent(body.ToJsonString(), Encoding.UTF8, "application/json") };

    private static HttpResponseMessage Text(HttpStatusCode status, string text) =>
        new(status) { Content = new StringContent(text, Encoding.UTF8, "text/plain") };
}
