// Stand-in for the Dynatrace.MAUI package, which the registry here does not serve: only the members DrariNo uses.
namespace Dynatrace.MAUI;

/// <summary>
/// The monitoring agent. There is no monitoring server to send to, so everything it is told is
/// kept, in order, in Events, until FlushEvents hands it on (to Flushed) and Shutdown stops it.
/// App.xaml.cs calls IdentifyUser and EndVisit; the rest are what DrariNo's IDynatraceService
/// offers, so the app's DynatraceService can hand each call on.
/// </summary>
public sealed class Agent
{
    public const string RequestTagHeaderName = "x-dynatrace";

    readonly List<AgentEvent> _events = new();
    readonly List<AgentEvent> _flushed = new();
    int _nextActionId;

    Agent()
    {
    }

    public static Agent Instance { get; } = new();

    /// <summary>The user named by the last IdentifyUser of the current visit, if any.</summary>
    public string? UserId { get; private set; }

    /// <summary>False after Shutdown: nothing more is recorded.</summary>
    public bool IsRunning { get; private set; } = true;

    /// <summary>What was recorded since the last FlushEvents.</summary>
    public IReadOnlyList<AgentEvent> Events
    {
        get { lock (_events) return _events.ToList(); }
    }

    /// <summary>What FlushEvents has handed on so far.</summary>
    public IReadOnlyList<AgentEvent> Flushed
    {
        get { lock (_events) return _flushed.ToList(); }
    }

    public void IdentifyUser(string? user)
    {
        UserId = user;
        Record("IdentifyUser", user ?? string.Empty);
    }

    /// <summary>Ends the current visit; the user must be identified again for the next.</summary>
    public void EndVisit()
    {
        Record("EndVisit", UserId ?? string.Empty);
        UserId = null;
    }

    public IRootAction EnterAction(string actionName)
    {
        int id = Interlocked.Increment(ref _nextActionId);
        Record("EnterAction", actionName, $"id={id}");
        return new RootAction(this, actionName, id);
    }

    public void SetGPSLocation(double latitude, double longitude) =>
        Record("SetGPSLocation", $"{latitude},{longitude}");

    public void ReportCrash(string crashName, string reason, string stacktrace) =>
        Record("ReportCrash", crashName, $"{reason}\n{stacktrace}");

    public void ReportCrashWithException(string crashName, Exception exception) =>
        Record("ReportCrash", crashName, exception.ToString());

    public void ReportError(string errorName, Exception exception) =>
        Record("ReportError", errorName, exception.ToString());

    public void ReportErrorStacktrace(string errorName, string errorValue, string reason, string stacktrace) =>
        Record("ReportError", errorName, $"{errorValue}: {reason}\n{stacktrace}");

    public void SendBizEvent(string type, Dictionary<string, object>? attributes = null) =>
        Record("SendBizEvent", type,
            attributes is null ? null : string.Join(", ", attributes.Select(pair => $"{pair.Key}={pair.Value}")));

    /// <summary>The value of the request tag header for a request made outside any action.</summary>
    public string GetRequestTagHeader() => RequestTagHeaderName;

    /// <summary>Times one web request; the timing is recorded when it is stopped.</summary>
    public IWebRequestTiming GetWebRequestTiming(string requestTag, string url) =>
        new WebRequestTiming(this, requestTag, url);

    /// <summary>
    /// A handler that records every request sent through it (method, address, status) and
    /// passes it on to innerHandler.
    /// </summary>
    public DelegatingHandler GetHttpMessageHandler(HttpMessageHandler? innerHandler = null) =>
        new RecordingHandler(this) { InnerHandler = innerHandler ?? new HttpClientHandler() };

    /// <summary>Hands the recorded events on (to Flushed) and starts a fresh list.</summary>
    public void FlushEvents()
    {
        lock (_events)
        {
            _flushed.AddRange(_events);
            _events.Clear();
        }
    }

    /// <summary>Flushes what is left and stops recording.</summary>
    public void Shutdown()
    {
        FlushEvents();
        IsRunning = false;
    }

    internal void Record(string kind, string name, string? detail = null)
    {
        if (!IsRunning)
        {
            return;
        }

        lock (_events)
        {
            _events.Add(new AgentEvent(kind, name, detail, DateTimeOffset.Now));
        }
    }

    sealed class RecordingHandler(Agent agent) : DelegatingHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                var response = await base.SendAsync(request, cancellationToken);
                agent.Record("WebRequest", $"{request.Method} {request.RequestUri}", ((int)response.StatusCode).ToString());
                return response;
            }
            catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException)
            {
                agent.Record("WebRequest", $"{request.Method} {request.RequestUri}", ex.Message);
                throw;
            }
        }
    }
}
