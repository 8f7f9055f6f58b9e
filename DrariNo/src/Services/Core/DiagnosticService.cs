#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using DrariNo.Services.Data;
using Crashes = global::Microsoft.AppCenter.Crashes.Crashes;

namespace DrariNo.Services.Core
{
    /// <summary>One error the app reported, with the properties it was reported with.</summary>
    public sealed record DiagnosticError(DateTimeOffset At, string Kind, string Message, IReadOnlyDictionary<string, string> Properties)
    {
        public override string ToString() =>
            $"{At:HH:mm:ss} {Kind}: {Message}" + (Properties.Count == 0 ? string.Empty
                : " (" + string.Join(", ", Properties.Select(pair => $"{pair.Key}={pair.Value}")) + ")");
    }

    /// <summary>
    /// Error reporting: every error goes to App Center's Crashes, with its properties (for HTTP and
    /// API errors also the action and the URL), and the last MaxKept are kept here, newest first,
    /// for the Diagnostics popup (ErrorCount, LastError, RecentErrors).
    /// </summary>
    public class DiagnosticService : IDiagnosticService
    {
        public const int MaxKept = 50;

        readonly LinkedList<DiagnosticError> _errors = new();
        int _count;

        /// <summary>The kept errors, newest first.</summary>
        public IReadOnlyList<DiagnosticError> Errors
        {
            get { lock (_errors) return _errors.ToList(); }
        }

        /// <summary>How many errors were reported since the app started (kept or not).</summary>
        public int ErrorCount => _count;

        public string LastError => Errors.FirstOrDefault()?.ToString() ?? "none";

        /// <summary>The kept errors, one line each, newest first.</summary>
        public string RecentErrors => string.Join(Environment.NewLine, Errors);

        public void TrackError(Exception exception, Dictionary<string, string>? properties = null) =>
            Track("Error", exception, properties);

        public void TrackHttpError(Exception exception, string actionName, string url) =>
            Track("HTTP", exception, null, actionName, url);

        public void TrackApiError(Exception exception, string actionName, string url, Dictionary<string, string>? properties = null) =>
            Track("API", exception, properties, actionName, url);

        void Track(string kind, Exception exception, IDictionary<string, string>? properties, string? actionName = null, string? url = null)
        {
            if (exception is null)
            {
                return;
            }

            var all = new Dictionary<string, string>(properties ?? new Dictionary<string, string>());
            if (actionName is not null)
            {
                all["Action"] = actionName;
            }

            if (url is not null)
            {
                all["Url"] = url;
            }

            Crashes.TrackError(exception, all);

            lock (_errors)
            {
                _count++;
                _errors.AddFirst(new DiagnosticError(DateTimeOffset.Now, kind, $"{exception.GetType().Name}: {exception.Message}", all));
                while (_errors.Count > MaxKept)
                {
                    _errors.RemoveLast();
                }
            }
        }
    }
}
