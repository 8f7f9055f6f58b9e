// Stand-in for the Microsoft.AppCenter.Analytics package, which the registry here does not serve: only the members DrariNo uses.
namespace Microsoft.AppCenter.Analytics;

/// <summary>A named event the app sent, with its properties.</summary>
public record TrackedEvent(string Name, IReadOnlyDictionary<string, string> Properties, DateTimeOffset At);

/// <summary>
/// Usage events. There is no App Center to send to, so every event is kept, in order, in
/// TrackedEvents.
/// </summary>
public static class Analytics
{
    static readonly List<TrackedEvent> _events = new();

    public static IReadOnlyList<TrackedEvent> TrackedEvents
    {
        get { lock (_events) return _events.ToList(); }
    }

    public static void TrackEvent(string name, IDictionary<string, string>? properties = null)
    {
        ArgumentException.ThrowIfNullOrEmpty(name);
        var copy = new Dictionary<string, string>(properties ?? new Dictionary<string, string>());
        lock (_events)
        {
            _events.Add(new TrackedEvent(name, copy, DateTimeOffset.Now));
        }
    }
}
