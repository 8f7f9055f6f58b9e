#nullable enable
using System.Collections.Generic;
using DrariNo.Services.Data;

namespace DrariNo.Services.Core
{
    /// <summary>
    /// The app's analytics: the events the view models send are handed on to the platform's
    /// analytics (IPlatformAnalyticsService, Firebase), and so is the user they belong to.
    /// </summary>
    public class AnalyticService : IAnalyticService
    {
        readonly IPlatformAnalyticsService _platform;

        public AnalyticService(IPlatformAnalyticsService platform) => _platform = platform;

        /// <summary>The user is the platform SDK's own setting, so it is set there directly.</summary>
        public void SetUserId(string userId) => global::Firebase.Analytics.FirebaseAnalytics.Instance.SetUserId(userId);

        public void TrackEvent(string eventId) => _platform.LogEvent(eventId);

        public void TrackEvent(string eventId, string paramName, string eventValue) =>
            _platform.LogEvent(eventId, paramName, eventValue);

        public void TrackEvent(string eventId, IDictionary<string, string>? parameters = null)
        {
            if (parameters is null)
            {
                _platform.LogEvent(eventId);
            }
            else
            {
                _platform.LogEvent(eventId, parameters);
            }
        }
    }
}
