// Stand-in for the browser that the Azure AD B2C user flows open (on the phone: the system browser
// tab MSAL starts). MSAL's system-browser flow hands it the authorize URL and listens on its loopback
// redirect URI; this "browser" loads the URL from the sign-in stand-in (SignInService), whose page
// signs the member in at once, and follows the redirect to MSAL's loopback listener, as a browser
// would. Told to cancel (CancelSignIn), the user presses the page's cancel instead, and MSAL reports
// authentication_canceled.
namespace DrariNo.Stubs.SignIn;

public sealed class SignInBrowser
{
    /// <summary>The query parameter by which the stand-in page learns that its user pressed cancel.</summary>
    internal const string CancelMarker = "stand_in_user_cancelled";

    /// <summary>When true, the user cancels every sign-in page the browser shows. Starts from the
    /// environment variable DRARINO_SIGNIN_CANCEL=1.</summary>
    public static bool CancelSignIn { get; set; } = Environment.GetEnvironmentVariable("DRARINO_SIGNIN_CANCEL") == "1";

    private static readonly HttpClient Loopback = new(new SocketsHttpHandler { AllowAutoRedirect = false, UseProxy = false });

    private readonly HttpClient _signIn;

    internal SignInBrowser(HttpClient signIn) => _signIn = signIn;

    /// <summary>Fits SystemWebViewOptions.OpenBrowserAsync: opens the page and returns, as a browser
    /// does; the page then completes on its own, while MSAL listens for the redirect.</summary>
    public Task OpenAsync(Uri authorizeUri)
    {
        _ = Task.Run(() => NavigateAsync(authorizeUri));
        return Task.CompletedTask;
    }

    private async Task NavigateAsync(Uri authorizeUri)
    {
        try
        {
            var url = authorizeUri.AbsoluteUri;
            if (CancelSignIn)
                url += (url.Contains('?') ? "&" : "?") + CancelMarker + "=1";

            using var page = await _signIn.GetAsync(url);
            var next = page.Headers.Location;
            if ((int)page.StatusCode / 100 != 3 || next is null || !SignInService.IsLoopback(next.AbsoluteUri))
            {
                // A real browser would stay on this error page; MSAL keeps listening until its
                // request is cancelled.
                SignInService.Log?.Invoke($"[sign-in browser] the page shows {(int)page.StatusCode}: {await page.Content.ReadAsStringAsync()}");
                return;
            }

            // MSAL opens the browser before it starts listening; a browser that is quicker than
            // that simply retries.
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    using var done = await Loopback.GetAsync(next);
                    SignInService.Log?.Invoke($"[sign-in browser] redirected to {next.GetLeftPart(UriPartial.Path)} -> {(int)done.StatusCode}");
                    return;
                }
                catch (HttpRequestException) when (attempt < 100)
                {
                    await Task.Delay(100);
                }
            }
        }
        catch (Exception ex)
        {
            SignInService.Log?.Invoke($"[sign-in browser] {ex.GetType().Name}: {ex.Message}");
        }
    }
}
