/*
 * Turns incoming deep links into in-app navigation. GetDeepLinkUrl asks the configured Branch API
 * to resolve a short link and returns the deep link path from its JSON reply, or an empty string
 * on any failure. RouteLink lowercases the link, follows an embedded "link" query value if
 * present, then maps the first path text to a navigation key, sending optional ids such as a
 * coupon or list starter id as parameters. HttpParser splits query strings into a dictionary of
 * decoded name and value pairs. Services are resolved lazily from the global Ioc container and
 * cached in static fields; errors in either public method are tracked and swallowed.
 */
using Newtonsoft.Json;
using DrariNo.Services.Configuration;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Coupons;
using System.Collections.Generic;
using System.Web;

namespace DrariNo.ViewModels.Helpers;

static public class DeepLinkRouter
{
    #region Fields

    /// <summary>
    /// Query parameter names are compared after RouteLink lowercases the whole link, so they must
    /// stay in lowercase.
    /// </summary>
    const string _recipeParam = "recipeid";
    const string _couponParam = "cid";
    const string _listStarterParam = "liststarterid";

    /// <summary>
    /// Matches a reply shaped as {"data": {"$deeplink_path": "..."}}; other fields are ignored
    /// during deserialization.
    /// </summary>
    private class ResponseObject
    {
        [JsonProperty("data")]
        public ResponseString Response { get; set; }
    }

    class ResponseString
    {
        [JsonProperty("$deeplink_path")]
        public string DeepLinkPath { get; set; }
    }
    #endregion

    #region Properties

    static IConfigurationService _configurationService;
    /// <summary>
    /// Resolved on first use and cached; if the container returns null, the ??= makes the next
    /// access try again.
    /// </summary>
    static private IConfigurationService ConfigurationService => _configurationService ??= CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<IConfigurationService>();

    static INavigationService _navigationService;
    static private INavigationService NavigationService => _navigationService ??= CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<INavigationService>();

    #endregion

    #region Public Functions

    /// <summary>
    /// Returns an empty string when the API base URL is not configured, the reply is not a success
    /// status, the path is missing or empty, or any exception is thrown.
    /// </summary>
    public static async Task<string> GetDeepLinkUrl(string branchUrl)
    {
        string finalDeeplink = string.Empty;
        try
        {

            string branch_key = ConfigurationService?.Services?.Branch?.Key;
            // A relative request of the form url?url=...&branch_key=..., resolved against the
            // client's base address below.
            string Url = "url" +
                         "?url=" + branchUrl +
                         "&branch_key=" + branch_key;

            if (!string.IsNullOrEmpty(ConfigurationService?.Services?.Branch?.ApiBaseUrl))
            {
                var client = new HttpClient();

                client.BaseAddress = new System.Uri(ConfigurationService.Services.Branch.ApiBaseUrl);

                var dataResponse = await client.GetAsync(Url).ConfigureAwait(false);
                if (dataResponse.IsSuccessStatusCode)
                {
                    string jsonResult = await dataResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var response = JsonConvert.DeserializeObject<ResponseObject>(jsonResult);
                    if (!string.IsNullOrEmpty(response?.Response?.DeepLinkPath))
                        finalDeeplink = response.Response.DeepLinkPath;

                }
            }
        }
        catch (System.Exception ex)
        {
            ex.TrackError();
        }

        return finalDeeplink;
    }

    /// <summary>
    /// Does nothing when no navigation service can be resolved; a malformed link throws in the Uri
    /// constructor, and that exception is tracked rather than passed to the caller.
    /// </summary>
    public static async Task RouteLink(string deeplink)
    {
        try
        {
            if (NavigationService != null)
            {
                // Lowercasing the full link makes path and parameter matching case-insensitive,
                // and also lowercases the id values taken from the query.
                var redirectUrl = new System.Uri(deeplink.ToLower());
                var queryVars = HttpParser.ParseQueryString(redirectUrl.Query);

                // Seamlessly figure out if branch link
                if (queryVars.TryGetValue("link", out string branchURL))
                {
                    redirectUrl = new System.Uri(branchURL);
                    queryVars = HttpParser.ParseQueryString(redirectUrl.Query);
                }

                // A path of just "/" has length 1, so a link with no page path causes no
                // navigation at all.
                if (redirectUrl.AbsolutePath.Length > 1)
                {
                    // Only the leading slash is removed, so "/coupons/" gives "coupons/", which
                    // matches no case and falls through to the home page.
                    string pageUrl = redirectUrl.AbsolutePath.Trim().TrimStart('/');

                    switch (pageUrl)
                    {
                        case "home":
                            await NavigationService.NavigateTo(NavigationKeys.Home.Landing);
                            break;

                        case "profile":
                            await NavigationService.NavigateTo(NavigationKeys.More.MyProfile);
                            break;

                        case "weeklyad":
                            await NavigationService.NavigateTo(NavigationKeys.Ad.Landing);
                            break;

                        case "rewards":
                        case "coupons":
                        case "coupon":
                            // With a cid value the coupons page opens with that coupon id; without
                            // one the rewards landing page opens.
                            if (queryVars.TryGetValue(_couponParam, out string couponId))
                            {
                                AllCouponsParameters parameters = new AllCouponsParameters(couponId);
                                await NavigationService.NavigateTo(NavigationKeys.Coupons.Landing, parameters);
                                break;
                            }

                            await NavigationService.NavigateTo(NavigationKeys.Rewards.Landing);
                            break;

                        case "recipes":
                            if (queryVars.TryGetValue(_recipeParam, out string recipeId))
                            {
                                break;
                            }

                            await NavigationService.NavigateTo(NavigationKeys.Recipes.Landing);
                            break;

                        case "buyitagain":
                            await NavigationService.NavigateTo(NavigationKeys.BuyItAgain.Landing);
                            break;

                        case "liststarters":
                            if (queryVars.TryGetValue(_listStarterParam, out string listStarterId))
                            {
                                await NavigationService.NavigateTo(NavigationKeys.Lists.ListStartersDetail, new DrariNo.Models.Lists.ListStarter { ListStarterID = listStarterId });
                                break;
                            }

                            await NavigationService.NavigateTo(NavigationKeys.Lists.ListStarters);
                            break;

                        case "mypreferences":
                            await NavigationService.NavigateTo(NavigationKeys.More.MyPreference);
                            break;

                        case "address":
                            // The store details page receives the user's saved store id, or null
                            // if the settings service cannot be resolved.
                            await NavigationService.NavigateTo(NavigationKeys.Store.StoreDetails, CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<ISettingsService>()?.UserStoreId);
                            break;

                        case "pickedforyou":
                            await NavigationService.NavigateTo(NavigationKeys.PickedForYouDeals.Landing);
                            break;

                        case "shoppinglist":
                            System.Guid shoppingListId = System.Guid.Empty;
                            await NavigationService.NavigateTo(NavigationKeys.Lists.ListDetail, shoppingListId);
                            break;

                        case "sharedlist":
                            System.Guid sharedListId = System.Guid.Empty;
                            await NavigationService.NavigateTo(NavigationKeys.Lists.ListDetail, sharedListId);
                            break;

                        case "mysterybonus":
                            break;

                        // Any path not listed goes to the home page.
                        default:
                            await NavigationService.NavigateTo(NavigationKeys.Home.Landing);
                            break;
                    }
                }

            }
        }
        catch (System.Exception ex)
        {
            ex.TrackError();
        }
    }
    #endregion
}

internal static class HttpParser
{
    #region Public Functions

    /// <summary>
    /// Defaults to UTF-8; the encoding is checked for null but the parsing below decodes with
    /// WebUtility regardless.
    /// </summary>
    internal static Dictionary<string, string> ParseQueryString(string query) => ParseQueryString(query, System.Text.Encoding.UTF8);

    internal static Dictionary<string, string> ParseQueryString(string query, System.Text.Encoding encoding)
    {
        ArgumentNullException.ThrowIfNull(query, nameof(query));
        ArgumentNullException.ThrowIfNull(encoding, nameof(encoding));

        // An empty query or a lone "?" returns an empty collection without parsing.
        if (query.Length == 0 || (query.Length == 1 && query[0] is '?'))
            return new HttpQSCollection();

        if (query[0] == '?')
            query = query[1..];

        var result = new HttpQSCollection();
        ParseQueryString(query, encoding, result);
        return result;
    }

    /// <summary>
    /// Scans for the first '=' and the next '&amp;' in each segment. For "a=1&amp;b=2": the first
    /// pass finds '=' at 1 and '&amp;' at 3, so name "a", value "1", next start 4; the second finds
    /// '=' at 5 and no '&amp;', so it reads "b"="2" to the end and stops. A segment without '=' and
    /// any pair with an empty name or value is dropped, and a repeated name keeps its last value.
    /// </summary>
    internal static void ParseQueryString(string query, System.Text.Encoding encoding, Dictionary<string, string> result)
    {
        ArgumentNullException.ThrowIfNull(encoding, nameof(encoding));

        if (query.Length == 0)
            return;

        // HTML entities are decoded first, so "&amp;" in the query becomes a real separator.
        string decoded = System.Net.WebUtility.HtmlDecode(query);
        int decodedLength = decoded.Length;
        int namePos = 0;
        bool first = true;

        while (namePos <= decodedLength)
        {
            int valuePos = -1, valueEnd = -1;
            for (int q = namePos; q < decodedLength; q++)
            {
                if (valuePos == -1 && decoded[q] == '=')
                {
                    valuePos = q + 1;
                }
                else if (decoded[q] == '&')
                {
                    valueEnd = q;
                    break;
                }
            }

            if (first)
            {
                first = false;
                // Handles a leading '?' when this overload is called directly with a query that
                // still has it.
                if (decoded[namePos] == '?')
                    namePos++;
            }

            string? name;
            if (valuePos == -1)
            {
                name = null;
                valuePos = namePos;
            }
            else
            {
                name = System.Net.WebUtility.UrlDecode(decoded[namePos..(valuePos - 1)]);
            }

            if (valueEnd < 0)
            {
                // -1 marks the last segment, so the loop exits after storing it; a trailing '&'
                // instead leaves one empty segment that stores nothing.
                namePos = -1;
                valueEnd = decoded.Length;
            }
            else
            {
                namePos = valueEnd + 1;
            }

            string value = System.Net.WebUtility.UrlDecode(decoded[valuePos..valueEnd]);
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                result[name] = value;
            if (namePos == -1)
                break;
        }
    }

    #endregion

    #region HttpQSCollection

    private sealed class HttpQSCollection : Dictionary<string, string>
    {
        /// <summary>
        /// Joins the pairs as name=value separated by '&amp;' with no trailing '&amp;', and values
        /// are not re-encoded; an empty collection gives "".
        /// </summary>
        public override string ToString()
        {
            int nItems = Count;
            if (nItems == 0)
                return "";

            var sb = new System.Text.StringBuilder();
            foreach (string key in Keys)
            {
                sb.AppendFormat("{0}={1}&", key, this[key]);
            }

            if (sb.Length > 0)
                sb.Length--;

            return sb.ToString();
        }
    }

    #endregion
}
