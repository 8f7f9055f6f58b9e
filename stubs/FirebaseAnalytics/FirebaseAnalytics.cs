// Stand-in for the Firebase Analytics SDK, which the registry here does not serve: only the members DrariNo uses.
using System.Text.RegularExpressions;

namespace Firebase.Analytics;

/// <summary>An event as logged, with its parameters and the user id of the moment.</summary>
public sealed record LoggedEvent(string Name, IReadOnlyDictionary<string, string> Parameters, string? UserId, DateTimeOffset At);

/// <summary>
/// App analytics. There is no Firebase project to send to, so events are kept, in order, in Events.
/// As Firebase does, an event whose name is not 1-40 letters, digits or underscores starting with a
/// letter, or that uses a reserved prefix (firebase_, google_, ga_), is not logged: it goes to
/// Rejected with the reason. Parameters past the 25th are dropped.
/// </summary>
public sealed partial class FirebaseAnalytics
{
    public const int MaxParameters = 25;

    readonly List<LoggedEvent> _events = new();
    readonly List<(string Name, string Reason)> _rejected = new();

    FirebaseAnalytics()
    {
    }

    public static FirebaseAnalytics Instance { get; } = new();

    public string? UserId { get; private set; }

    public IReadOnlyList<LoggedEvent> Events
    {
        get { lock (_events) return _events.ToList(); }
    }

    public IReadOnlyList<(string Name, string Reason)> Rejected
    {
        get { lock (_events) return _rejected.ToList(); }
    }

    /// <summary>Sets the user the following events belong to; null or empty clears it.</summary>
    public void SetUserId(string? userId) => UserId = string.IsNullOrEmpty(userId) ? null : userId;

    /// <summary>Logs the event; returns false when it was rejected.</summary>
    public bool LogEvent(string name, IDictionary<string, string>? parameters = null)
    {
        var reason = string.IsNullOrEmpty(name) ? "empty name"
            : !ValidName().IsMatch(name) ? "the name must be 1-40 letters, digits or underscores, starting with a letter"
            : name.StartsWith("firebase_", StringComparison.Ordinal) || name.StartsWith("google_", StringComparison.Ordinal)
              || name.StartsWith("ga_", StringComparison.Ordinal) ? "reserved prefix"
            : null;

        lock (_events)
        {
            if (reason is not null)
            {
                _rejected.Add((name ?? string.Empty, reason));
                return false;
            }

            var kept = (parameters ?? new Dictionary<string, string>()).Take(MaxParameters)
                .ToDictionary(pair => pair.Key, pair => pair.Value);
            _events.Add(new LoggedEvent(name!, kept, UserId, DateTimeOffset.Now));
            return true;
        }
    }

    /// <summary>Forgets the events, the rejections and the user id.</summary>
    public void Reset()
    {
        lock (_events)
        {
            _events.Clear();
            _rejected.Clear();
            UserId = null;
        }
    }

    [GeneratedRegex("^[A-Za-z][A-Za-z0-9_]{0,39}$")]
    private static partial Regex ValidName();
}
