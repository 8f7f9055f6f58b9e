using System;
using System.Collections.Generic;
using System.Net.Http;

namespace DrariNo.Services.Data
{
	/// <summary>
	/// Dynatrace service.
	/// </summary>
	public interface IDynatraceService
		{
			/// <summary>
			/// Gets the web request timing.
			/// </summary>
			/// <returns>The web request timing.</returns>
			/// <param name="requestTag">Request tag.</param>
			/// <param name="url">URL.</param>
			IWebRequestTiming GetWebRequestTiming(string requestTag, string url);

			/// <summary>
			/// Gets the request tag header.
			/// </summary>
			/// <returns>The request tag header.</returns>
			string GetRequestTagHeader();

			/// <summary>
			/// Identifies the user.
			/// </summary>
			/// <param name="user">User.</param>
			void IdentifyUser(string user);

			/// <summary>
			/// Sets the GPS location.
			/// </summary>
			/// <param name="latitude">Latitude.</param>
			/// <param name="longitude">Longitude.</param>
			void SetGPSLocation(double latitude, double longitude);

			/// <summary>
			/// Flushs the events.
			/// </summary>
			void FlushEvents();

			/// <summary>
			/// Reports the crash.
			/// </summary>
			/// <param name="crashName">Crash name.</param>
			/// <param name="reason">Reason.</param>
			/// <param name="stacktrace">Stacktrace.</param>
			void ReportCrash(string crashName, string reason, string stacktrace);

			/// <summary>
			/// Reports the crash with exception.
			/// </summary>
			/// <param name="crashName">Crash name.</param>
			/// <param name="exception">Exception.</param>
			void ReportCrashWithException(string crashName, Exception exception);

			/// <summary>
			/// Reports the error.
			/// </summary>
			/// <param name="errorName">Error name.</param>
			/// <param name="exception">Exception.</param>
			void ReportError(string errorName, Exception exception);

			/// <summary>
			/// Reports the error stack trace.
			/// </summary>
			/// <param name="errorName">Error name.</param>
			/// <param name="errorValue">Error value.</param>
			/// <param name="reason">Reason.</param>
			/// <param name="stacktrace">Stacktrace.</param>
			void ReportErrorStacktrace(string errorName, string errorValue, string reason, string stacktrace);

			/// <summary>
			/// Sends the biz event.
			/// </summary>
			/// <param name="type">Type.</param>
			/// <param name="attributes">Attributes.</param>
			void SendBizEvent(string type, Dictionary<string, object> attributes = null);
		/// <summary>
		/// Enters the action.
		/// </summary>
		/// <returns>The action.</returns>
		/// <param name="actionName">Action name.</param>
		IRootAction EnterAction(string actionName);
		/// <summary>
		/// Setups the http client.
		/// </summary>
		/// <param name="httpClient">Http client.</param>
		[Obsolete("SetupHttpClient is deprecated, please use GetHttpMessageHandler instead and set the handler manually in your HttpClient.")]
		void SetupHttpClient(HttpClient httpClient);
		/// <summary>
		/// Gets the http message handler (from Dynatrace library) to be used in your custom HttpClient.
		/// </summary>
		/// <returns>The http message handler.</returns>
		/// <param name="innerHandler">Inner handler.</param>
		DelegatingHandler GetHttpMessageHandler(HttpMessageHandler innerHandler);
		/// <summary>
		/// Ends the visit.
		/// </summary>
		void EndVisit();
		/// <summary>
		/// Shutdown this instance.
		/// </summary>
		void Shutdown();
	}
}
