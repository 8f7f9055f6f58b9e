// Stand-in for the Microsoft.AppCenter.Crashes package, which the registry here does not serve: only the members DrariNo uses.
namespace Microsoft.AppCenter.Crashes;

/// <summary>An error the app caught and reported, with the properties it gave.</summary>
public record TrackedError(Exception Exception, IReadOnlyDictionary<string, string> Properties, DateTimeOffset At);

/// <summary>
/// Error reporting. There is no App Center to send to, so every error reported is kept, in order,
/// in TrackedErrors.
/// </summary>
public static class Crashes
{
    static readonly List<TrackedError> _errors = new();

    public static IReadOnlyList<TrackedError> TrackedErrors
    {
        get { lock (_errors) return _errors.ToList(); }
    }

    public static void TrackError(Exception exception, IDictionary<string, string>? properties = null)
    {
        ArgumentNullException.ThrowIfNull(exception);
        var copy = new Dictionary<string, string>(properties ?? new Dictionary<string, string>());
        lock (_errors)
        {
            _errors.Add(new TrackedError(exception, copy, DateTimeOffset.Now));
        }
    }
}
