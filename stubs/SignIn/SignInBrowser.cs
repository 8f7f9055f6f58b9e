// Stand-in for the browser that the Azure AD B2C user flows open (on the phone: the system browser
// tab MSAL starts). MSAL's system-browser flow hands it the authorize URL and listens on its loopback
// redirect URI; this "browser" loads the URL from the sign-in stand-in (SignInService), whose page
// signs the member in at once, and follows the redirect (or posts the page's form, for
// response_mode=form_post) to MSAL's loopback listener, as a browser would. Told to cancel
// (CancelSignIn, or DRARINO_SIGNIN_CANCEL=1), its user presses the page's cancel instead, and MSAL
// reports authentication_canceled.
using System.Net;
using System.Text.RegularExpressions;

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
            var html = await page.Content.ReadAsStringAsync();
            HttpRequestMessage Next()
            {
                // A redirect to the loopback listener, or a page whose form posts there (form_post).
                if ((int)page.StatusCode / 100 == 3 && page.Headers.Location is { } location && SignInService.IsLoopback(location.AbsoluteUri))
                    return new HttpRequestMessage(HttpMethod.Get, location);
                var form = Regex.Match(html, "<form[^>]*method=\"post\"[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase);
                var action = WebUtility.HtmlDecode(form.Groups[1].Value);
                if (!page.IsSuccessStatusCode || !form.Success || !SignInService.IsLoopback(action))
                    return null!;
                var fields = Regex.Matches(html, "<input[^>]*name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\"", RegexOptions.IgnoreCase)
                    .Select(m => new KeyValuePair<string, string>(WebUtility.HtmlDecode(m.Groups[1].Value), WebUtility.HtmlDecode(m.Groups[2].Value)));
                return new HttpRequestMessage(HttpMethod.Post, action) { Content = new FormUrlEncodedContent(fields) };
            }

            if (Next() is null)
            {
                // A real browser would stay on this error page; MSAL keeps listening until its
                // request is cancelled.
                SignInService.Log?.Invoke($"[sign-in browser] the page shows {(int)page.StatusCode}: {html}");
                return;
            }

            // MSAL opens the browser before it starts listening; a browser that is quicker than
            // that simply retries.
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    using var request = Next();
                    using var done = await Loopback.SendAsync(request);
                    SignInService.Log?.Invoke($"[sign-in browser] {request.Method} {request.RequestUri!.GetLeftPart(UriPartial.Path)} -> {(int)done.StatusCode}");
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
