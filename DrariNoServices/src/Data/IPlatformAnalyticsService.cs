/*
 * Declares platform event logging with no parameters, one named parameter or a parameter
 * dictionary.
 */
using System.Collections.Generic;

namespace DrariNo.Services.Data
{
	public interface IPlatformAnalyticsService
	{
		void LogEvent(string eventId);
		void LogEvent(string eventId, string paramName, string eventValue);
		void LogEvent(string eventId, IDictionary<string, string> parameters);
	}
}
