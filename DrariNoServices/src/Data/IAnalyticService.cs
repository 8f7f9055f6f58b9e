/*
 * Declares analytics calls that set the user id and track events.
 */
using System.Collections.Generic;

namespace DrariNo.Services.Data
{
	/// <summary>
	/// Analytic service interface.
	/// </summary>
	public interface IAnalyticService
	{
		void SetUserId(string userId);
		void TrackEvent(string eventId);
		void TrackEvent(string eventId, string paramName, string eventValue);
		/// <summary>
		/// A call with only an event id binds to the one-argument overload, not to this one with
		/// its defaulted dictionary.
		/// </summary>
		void TrackEvent(string eventId, IDictionary<string, string> parameters = null);
	}
}
