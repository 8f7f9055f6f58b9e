/*
 * Declares error reporting for general, HTTP and API exceptions; general and API errors can also
 * carry an optional dictionary of string properties.
 */
using System;
using System.Collections.Generic;

namespace DrariNo.Services.Data
{
	/// <summary>
	/// Interface for diagnostic service.
	/// </summary>
	public interface IDiagnosticService
	{
		void TrackError(Exception exception, Dictionary<string, string> properties = null);
		void TrackHttpError(Exception exception, string actionName, string url);
		void TrackApiError(Exception exception, string actionName, string url, Dictionary<string, string> properties = null);
	}
}
