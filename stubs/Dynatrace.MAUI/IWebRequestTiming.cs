// Stand-in for the Dynatrace.MAUI package, which the registry here does not serve: only the members DrariNo uses.
using System.Diagnostics;

namespace Dynatrace.MAUI;

/// <summary>Times one web request, from StartWebRequestTiming to StopWebRequestTiming.</summary>
public interface IWebRequestTiming
{
    void StartWebRequestTiming();

    void StopWebRequestTiming();

    void StopWebRequestTiming(string url, int statusCode, string respPhrase);
}

sealed class WebRequestTiming(Agent agent, string requestTag, string url) : IWebRequestTiming
{
    readonly Stopwatch _watch = new();

    public void StartWebRequestTiming() => _watch.Restart();

    public void StopWebRequestTiming() => Stop(url, null);

    public void StopWebRequestTiming(string url, int statusCode, string respPhrase) =>
        Stop(url, $"{statusCode} {respPhrase}");

    void Stop(string stoppedUrl, string? outcome)
    {
        _watch.Stop();
        agent.Record("WebRequestTiming", stoppedUrl,
            $"{_watch.ElapsedMilliseconds} ms; tag={requestTag}" + (outcome is null ? string.Empty : $"; {outcome}"));
    }
}
