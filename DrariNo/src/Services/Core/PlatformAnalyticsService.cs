#nullable enable
using System.Collections.Generic;
using DrariNo.Services.Data;
using FirebaseAnalytics = global::Firebase.Analytics.FirebaseAnalytics;

namespace DrariNo.Services.Core
{
    /// <summary>
    /// The platform's analytics (Firebase Analytics): each event, with its parameters, is logged
    /// there. A null parameter value is logged as an empty string.
    /// </summary>
    public class PlatformAnalyticsService : IPlatformAnalyticsService
    {
        public void LogEvent(string eventId) => FirebaseAnalytics.Instance.LogEvent(eventId);

        public void LogEvent(string eventId, string paramName, string eventValue) =>
            LogEvent(eventId, new Dictionary<string, string> { [paramName] = eventValue });

        public void LogEvent(string eventId, IDictionary<string, string> parameters)
        {
            var copy = new Dictionary<string, string>();
            foreach (var pair in parameters ?? new Dictionary<string, string>())
            {
                if (!string.IsNullOrEmpty(pair.Key))
                {
                    copy[pair.Key] = pair.Value ?? string.Empty;
                }
            }

            FirebaseAnalytics.Instance.LogEvent(eventId, copy);
        }
    }
}
