/*
 * Provides the shared HTTP plumbing that derived API services call. Each Get, Put, Post and Delete
 * helper builds a fresh ClientSetup, which creates an HttpClient against the configured API base
 * address, puts an AuthorizationMessageHandler in front of it to attach a bearer token, and enters
 * an IRootAction for the call. Each helper checks connectivity first and sends the request.
 * EnsureSuccessStatusCode turns non-success codes into HttpRequestException, and JSON bodies are
 * deserialized where a typed result is wanted. Caught failures are reported to the diagnostics
 * service and become a default result instead of an exception, and the action is left in a finally
 * block. No client or token is kept between calls.
 */
using Newtonsoft.Json;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace DrariNo.Services.Api
{
    /// <summary>
    /// Subclasses pass their dependencies through the protected constructor and call the protected
    /// helpers. Within this class, the connectivity and diagnostics services are used by the
    /// helpers themselves, and the other four are handed to each ClientSetup.
    /// </summary>
    public abstract class ApiServiceBase
    {
        protected readonly IConnectivityService _connectivityService;
        protected readonly IDynatraceService _dynatraceService;
        protected readonly IDiagnosticService _diagnosticsService;
        protected readonly IConfigurationService _configurationService;
        protected readonly IIdentityService _identityService;
        protected readonly ISettingsService _settingsService;

        protected ApiServiceBase(
            IConnectivityService connectivityService,
            IDynatraceService dynatraceService,
            IDiagnosticService diagnosticsService,
            IConfigurationService configurationService,
            IIdentityService identityService,
            ISettingsService settingsService)
        {
            _connectivityService = connectivityService;
            _dynatraceService = dynatraceService;
            _diagnosticsService = diagnosticsService;
            _configurationService = configurationService;
            _identityService = identityService;
            _settingsService = settingsService;
        }

        /// <summary>
        /// Sends one GET to the API root through a throwaway client, which runs the handler's token
        /// fetch once, and discards the response. Unlike the instance helpers there is no
        /// connectivity check and nothing is caught, so a token failure, a bad ApiUrlBase or a
        /// network error reaches the caller.
        /// </summary>
        public static async Task Initialize(
            IDynatraceService dynatraceService,
            IConfigurationService configurationService,
            IIdentityService identityService,
            ISettingsService settingsService)
        {
            using (var clientSetup = new ClientSetup(dynatraceService, configurationService, identityService, settingsService, "", "/"))
            {
                await clientSetup.Client.GetAsync("/");
            }
        }

        /// <summary>
        /// Returns the deserialized body, or default(T) when offline, on a non-2xx status, on a
        /// transport error or on malformed JSON. A caller cannot tell these cases from a body that
        /// parses to default. For example, a 404 makes EnsureSuccessStatusCode throw
        /// HttpRequestException, which is tracked as an HTTP error and yields default.
        /// </summary>
        protected async Task<T> Get<T>(string url, string actionName)
        {
            T resultData = default;

            // ClientSetup is built outside the try, so a UriFormatException from an empty or
            // relative ApiUrlBase, or a failure while entering the action, propagates to the
            // caller instead of being tracked.
            using (var clientSetup = new ClientSetup(_dynatraceService, _configurationService, _identityService, _settingsService, actionName, url))
            {
                try
                {
                    if (!_connectivityService.IsConnected)
                    {
                        return resultData;
                    }

                    var results = await clientSetup.Client.GetAsync(url);

                    // Throws HttpRequestException for any non-2xx status, so the following lines
                    // run only for a 2xx response.
                    results.EnsureSuccessStatusCode();

                    if (results.IsSuccessStatusCode)
                    {
                        var json = await results.Content.ReadAsStringAsync();

                        // Null JSON values are skipped instead of assigned, so properties keep
                        // whatever T's constructor or initializers set. Dates are converted to the
                        // device's local time zone.
                        JsonSerializerSettings nullSetting = new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore,
                            DateTimeZoneHandling = DateTimeZoneHandling.Local
                        };

                        // Parsing runs on a thread pool thread, so large payloads are not parsed
                        // on the calling thread. With ConfigureAwait(false), the rest of the
                        // method, including finally, may continue on a pool thread rather than the
                        // caller's context.
                        resultData = await Task.Run(() => JsonConvert.DeserializeObject<T>(json, nullSetting)).ConfigureAwait(false);
                    }
                }
                catch (HttpRequestException httpEx)
                {
                    // Non-success statuses and transport failures land here. The timing stop is
                    // skipped when Timing is null because of the null-conditional call.
                    _diagnosticsService.TrackHttpError(httpEx, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                            url,
                            -1,
                            httpEx.ToString());
                }
                catch (Exception ex)
                {
                    // Any other exception lands here and is reported as an API error, for example
                    // a JsonException from a malformed body or a TaskCanceledException when the
                    // HttpClient timeout expires.
                    _diagnosticsService.TrackApiError(ex, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                            url,
                            -1,
                            ex.ToString());
                }
                finally
                {
                    // Runs on every exit from the try, including the offline return and both catch
                    // paths, so each entered action is left.
                    clientSetup.Action.LeaveAction();
                }

                return resultData;
            }
        }


        /// <summary>
        /// Like Get&lt;T&gt;, but wraps the value in GetResult&lt;T&gt; so a caller can also see
        /// whether the server answered with success.
        /// </summary>
        protected async Task<GetResult<T>> GetStatus<T>(string url, string actionName)
        {
            GetResult<T> resultData = new GetResult<T>();

            using (var clientSetup = new ClientSetup(_dynatraceService, _configurationService, _identityService, _settingsService, actionName, url))
            {
                try
                {
                    if (!_connectivityService.IsConnected)
                    {
                        resultData.IsComplete = true;
                        return new GetResult<T>();
                    }

                    var results = await clientSetup.Client.GetAsync(url);

                    // Assigned before EnsureSuccessStatusCode throws, so a 500 still returns
                    // IsComplete false with no Result. A transport exception from GetAsync happens
                    // before this line and leaves IsComplete at the value GetResult<T> starts
                    // with.
                    resultData.IsComplete = results.IsSuccessStatusCode;

                    results.EnsureSuccessStatusCode();

                    if (results.IsSuccessStatusCode)
                    {
                        var json = await results.Content.ReadAsStringAsync();

                        JsonSerializerSettings nullSetting = new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore,
                            DateTimeZoneHandling = DateTimeZoneHandling.Local
                        };

                        resultData.Result = await Task.Run(() => JsonConvert.DeserializeObject<T>(json, nullSetting)).ConfigureAwait(false);
                    }
                }
                catch (HttpRequestException httpEx)
                {
                    _diagnosticsService.TrackHttpError(httpEx, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                            url,
                            -1,
                            httpEx.ToString());
                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackApiError(ex, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                            url,
                            -1,
                            ex.ToString());
                }
                finally
                {
                    clientSetup.Action.LeaveAction();
                }

                return resultData;
            }
        }

        /// <summary>
        /// Serializes data to a UTF-8 JSON body and PUTs it. Returns true only for a 2xx response,
        /// and false when offline or on any caught failure. Serialization uses Newtonsoft defaults,
        /// so null properties are written out, unlike the Ignore setting used when reading.
        /// </summary>
        protected async Task<bool> PutAsync(string url, string actionName, object data)
        {
            using (var clientSetup = new ClientSetup(_dynatraceService, _configurationService, _identityService, _settingsService, actionName, url))
            {
                try
                {
                    if (!_connectivityService.IsConnected)
                    {
                        return false;
                    }

                    var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");

                    var response = await clientSetup.Client.PutAsync(url, content);

                    response.EnsureSuccessStatusCode();

                    // Non-2xx codes have already thrown on the line above, so this returns true
                    // whenever it is reached.
                    return response.IsSuccessStatusCode;
                }
                catch (HttpRequestException httpEx)
                {
                    _diagnosticsService.TrackHttpError(httpEx, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                            url,
                            -1,
                            httpEx.ToString());
                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackApiError(ex, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                            url,
                            -1,
                            ex.ToString());
                }
                finally
                {
                    clientSetup.Action.LeaveAction();
                }

                // Reached only after a caught exception, because every path through the try
                // returns.
                return false;
            }
        }

        /// <summary>
        /// Same contract as PutAsync, but POSTs. It is the one helper that calls
        /// StartWebRequestTiming before the request and stops it with the real status code and
        /// reason phrase.
        /// </summary>
        protected async Task<bool> PostAsync(string url, string actionName, object data)
        {
            using (var clientSetup = new ClientSetup(_dynatraceService, _configurationService, _identityService, _settingsService, actionName, url))
            {
                try
                {
                    if (!_connectivityService.IsConnected)
                    {
                        return false;
                    }

                    var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
                    clientSetup.Timing?.StartWebRequestTiming();
                    var response = await clientSetup.Client.PostAsync(url, content);

                    // Recorded before EnsureSuccessStatusCode, so a non-2xx response is logged
                    // with its real code before the exception is thrown.
                    clientSetup.Timing?.StopWebRequestTiming(url, (int)response.StatusCode, response.ReasonPhrase);
                    response.EnsureSuccessStatusCode();

                    return response.IsSuccessStatusCode;
                }
                catch (HttpRequestException httpEx)
                {
                    _diagnosticsService.TrackHttpError(httpEx, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                            url,
                            -1,
                            httpEx.ToString());
                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackApiError(ex, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                            url,
                            -1,
                            ex.ToString());
                }
                finally
                {
                    clientSetup.Action.LeaveAction();
                }

                return false;
            }
        }

        /// <summary>
        /// Behaves like PutAsync with POST: true for a 2xx response, false when offline or after
        /// any caught failure. The response body is not read and no timing is started.
        /// </summary>
        protected async Task<bool> PostSuccessAsync(string url, string actionName, object data)
        {
            bool resultData = false;

            using (var clientSetup = new ClientSetup(_dynatraceService, _configurationService, _identityService, _settingsService, actionName, url))
            {
                try
                {
                    if (!_connectivityService.IsConnected)
                    {
                        return resultData;
                    }

                    var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");

                    var response = await clientSetup.Client.PostAsync(url, content);

                    response.EnsureSuccessStatusCode();

                    return response.IsSuccessStatusCode;
                }
                catch (HttpRequestException httpEx)
                {
                    _diagnosticsService.TrackHttpError(httpEx, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                        url,
                        -1,
                        httpEx.ToString());
                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackApiError(ex, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                        url,
                        -1,
                        ex.ToString());
                }
                finally
                {
                    clientSetup.Action.LeaveAction();
                }

                return resultData;
            }
        }

        /// <summary>
        /// POSTs data as JSON and deserializes the response body into T with the same null and date
        /// settings as Get&lt;T&gt;. Being offline, a non-2xx status or any caught failure yields
        /// default(T).
        /// </summary>
        protected async Task<T> PostAsync<T>(string url, string actionName, object data)
        {
            T resultData = default;

            using (var clientSetup = new ClientSetup(_dynatraceService, _configurationService, _identityService, _settingsService, actionName, url))
            {
                try
                {
                    if (!_connectivityService.IsConnected)
                    {
                        return resultData;
                    }

                    var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");

                    var response = await clientSetup.Client.PostAsync(url, content);

                    response.EnsureSuccessStatusCode();

                    if (response.IsSuccessStatusCode)
                    {
                        var json = await response.Content.ReadAsStringAsync();

                        JsonSerializerSettings nullSetting = new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore,
                            DateTimeZoneHandling = DateTimeZoneHandling.Local
                        };

                        resultData = await Task.Run(() => JsonConvert.DeserializeObject<T>(json, nullSetting)).ConfigureAwait(false);
                    }
                }
                catch (HttpRequestException httpEx)
                {
                    _diagnosticsService.TrackHttpError(httpEx, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                        url,
                        -1,
                        httpEx.ToString());
                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackApiError(ex, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                        url,
                        -1,
                        ex.ToString());
                }
                finally
                {
                    clientSetup.Action.LeaveAction();
                }

                return resultData;
            }
        }

        /// <summary>
        /// POSTs data as JSON and returns the raw response body unparsed. It returns null when
        /// offline or after any caught failure. An empty 2xx body comes back as an empty string,
        /// which keeps it distinct from the failure case.
        /// </summary>
        protected async Task<string> PostAsyncHtml<T>(string url, string actionName, object data)
        {
            string resultData = null;

            using (var clientSetup = new ClientSetup(_dynatraceService, _configurationService, _identityService, _settingsService, actionName, url))
            {
                try
                {
                    if (!_connectivityService.IsConnected)
                    {
                        return resultData;
                    }

                    var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");

                    var response = await clientSetup.Client.PostAsync(url, content);

                    response.EnsureSuccessStatusCode();

                    if (response.IsSuccessStatusCode)
                    {
                        resultData = await response.Content.ReadAsStringAsync();
                    }
                }
                catch (HttpRequestException httpEx)
                {
                    _diagnosticsService.TrackHttpError(httpEx, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                        url,
                        -1,
                        httpEx.ToString());
                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackApiError(ex, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                        url,
                        -1,
                        ex.ToString());
                }
                finally
                {
                    clientSetup.Action.LeaveAction();
                }

                return resultData;
            }
        }

        /// <summary>
        /// Sends DELETE with no body. Returns true only for a 2xx response, and false when offline
        /// or after any caught failure.
        /// </summary>
        protected async Task<bool> DeleteAsync(string url, string actionName)
        {
            using (var clientSetup = new ClientSetup(_dynatraceService, _configurationService, _identityService, _settingsService, actionName, url))
            {
                try
                {
                    if (!_connectivityService.IsConnected)
                    {
                        return false;
                    }

                    var response = await clientSetup.Client.DeleteAsync(url);

                    response.EnsureSuccessStatusCode();

                    return response.IsSuccessStatusCode;
                }
                catch (HttpRequestException httpEx)
                {
                    _diagnosticsService.TrackHttpError(httpEx, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                        url,
                        -1,
                        httpEx.ToString());
                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackApiError(ex, actionName, url);

                    clientSetup.Timing?.StopWebRequestTiming(
                        url,
                        -1,
                        ex.ToString());
                }
                finally
                {
                    clientSetup.Action.LeaveAction();
                }

                return false;
            }
        }

        /// <summary>
        /// A delegating handler that puts a bearer token on each request it sends. ClientSetup
        /// creates one per call, so the token fields below live only as long as that one call's
        /// client.
        /// </summary>
        internal class AuthorizationMessageHandler : DelegatingHandler, IDisposable
        {
            private readonly IIdentityService _identityService;
            private readonly ISettingsService _settingsService;
            /// <summary>
            /// Holds the data from the last successful fetch. It stays null until a fetch succeeds,
            /// which forces a fetch on the next send.
            /// </summary>
            private Azure.Models.AccessToken _lastToken;
            /// <summary>
            /// Built from _lastToken.Value. It stays null if no token was ever obtained, and
            /// requests then go out without an Authorization header.
            /// </summary>
            private AuthenticationHeaderValue _cachedHeader;
            /// <summary>
            /// Set once by ConfigureHandler. A non-null value marks the handler as configured.
            /// </summary>
            private Uri[] _authorizedUris;

            public AuthorizationMessageHandler(IIdentityService identityService, ISettingsService settingsService)
            {
                _identityService = identityService;
                _settingsService = settingsService;
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {

                var currentTime = DateTimeOffset.Now;

                if (request.RequestUri == null)
                {
                    throw new InvalidOperationException(
                        "The 'AuthorizationMessageHandler' is not configured. Call 'ConfigureHandler' and provide a list of " +
                        "endpoint urls to attach the token to.");
                }

                // A new token is fetched when none is cached, when the clock is within five
                // minutes of Expires, or when the member ID in the cached principal differs from
                // JALVIRIOMemberId in settings, so a user switch replaces the token. With Expires
                // at midnight, a send at 23:56 refetches and one at 23:54 reuses the cached
                // header.
                if (_lastToken == null || (currentTime >= _lastToken.Expires.AddMinutes(-5) || _identityService.GetMemberID(_lastToken.ClaimsPrincipal) != _settingsService.JALVIRIOMemberId))
                {
                    // Any exception from the identity service propagates out of SendAsync into the
                    // calling helper's catch blocks.
                    var authenticationResult = await _identityService.GetAccessToken(null, true);

                    // DelegatingHandler needs an inner handler before base.SendAsync runs, and the
                    // constructor sets none. It is assigned only in this branch, which the first
                    // send always enters because _lastToken starts null.
                    this.InnerHandler = new HttpClientHandler();

                    // When the identity service returns null, the previous token and header are
                    // kept unchanged.
                    if (authenticationResult != null)
                    {
                        // Expires is set to the next local midnight, not read from the
                        // authentication result. A token fetched at 14:00 is therefore reused
                        // until 23:55.
                        _lastToken = new Azure.Models.AccessToken
                        {
                            Expires = DateTime.Today.AddDays(1),
                            Value = authenticationResult.AccessToken,
                            ClaimsPrincipal = authenticationResult.ClaimsPrincipal,
                        };

                        _cachedHeader = new AuthenticationHeaderValue("Bearer", _lastToken.Value);
                    }
                }

                // Replaces any Authorization header the caller set. With a null _cachedHeader this
                // removes it.
                request.Headers.Authorization = _cachedHeader;

                return await base.SendAsync(request, cancellationToken);
            }
            
            /// <summary>
            /// Validates and stores absolute URLs once and returns the handler for chaining. A
            /// second call, a null argument or an empty list throws, and a relative or malformed
            /// URL throws UriFormatException from the Uri constructor.
            /// </summary>
            public AuthorizationMessageHandler ConfigureHandler(IEnumerable<string> authorizedUrls)
            {
                if (_authorizedUris != null)
                {
                    throw new InvalidOperationException("Handler already configured.");
                }

                ArgumentNullException.ThrowIfNull(authorizedUrls, nameof(authorizedUrls));

                var authorizedUriList = authorizedUrls?.Select(uri => new Uri(uri, UriKind.Absolute)).ToArray();

                if (authorizedUriList.Length == 0)
                {
                    throw new ArgumentException("At least one URL must be configured.", nameof(authorizedUrls));
                }

                _authorizedUris = authorizedUriList;

                return this;
            }
        }

        /// <summary>
        /// Bundles the per-call HttpClient, its authorization handler and the action. Each helper
        /// creates one in a using block, so the client and handler are disposed when the call ends.
        /// </summary>
        private class ClientSetup : IDisposable
        {
            private readonly AuthorizationMessageHandler _handler;

            public ClientSetup(
                IDynatraceService dynatraceService,
                IConfigurationService configurationService,
                IIdentityService identityService,
                ISettingsService settingsService,
                string actionName,
                string url)
            {
                _handler = new AuthorizationMessageHandler(identityService, settingsService);

                // Helper URLs resolve against ApiUrlBase by standard Uri rules. With a base path
                // ending in /api/, "items" gives /api/items, while "/items" drops the /api
                // segment. An empty or non-absolute ApiUrlBase throws UriFormatException here.
                Client = new HttpClient(_handler)
                {
                    BaseAddress = new Uri(configurationService.General.ApiUrlBase)
                };

                // The action entered here is left by each helper's finally block. The tag for the
                // request URL is then attached as a default header.
                Action = dynatraceService.EnterAction(actionName);

                RequestTag = Action.GetRequestTag(url);
                RequestTagHeader = Action.GetRequestTagHeader();

                // Skipped when the action supplies no header name, as RootAction does, because
                // HttpClient rejects an empty header name.
                if (!string.IsNullOrEmpty(RequestTagHeader))
                {
                    Client.DefaultRequestHeaders.Add(RequestTagHeader, RequestTag);
                }
            }

            /// <summary>
            /// The helpers' finally blocks have already called LeaveAction by the time the using
            /// block ends and this runs.
            /// </summary>
            public void Dispose()
            {
                Client.Dispose();
                _handler.Dispose();
            }

            public HttpClient Client { get; set; }

            /// <summary>
            /// Read only through null-conditional calls, so when it is null every timing start and
            /// stop is skipped.
            /// </summary>
            public IWebRequestTiming Timing { get; set; }

            public IRootAction Action { get; set; }

            public string RequestTag { get; set; }

            public string RequestTagHeader { get; set; }
        }
    }
}
