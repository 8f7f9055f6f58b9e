#nullable enable
using System;
using System.Collections.Generic;
using System.Net.Http;
using DrariNo.Services.Data;
using Agent = global::Dynatrace.MAUI.Agent;

namespace DrariNo.Services.Core
{
    /// <summary>
    /// Monitoring through the Dynatrace agent (Dynatrace.MAUI): user actions, web request timings,
    /// errors and crashes, business events, the identified user and the end of a visit all go to
    /// Agent.Instance, which records them.
    /// </summary>
    public class DynatraceService : IDynatraceService
    {
        static Agent Agent => Agent.Instance;

        public IWebRequestTiming GetWebRequestTiming(string requestTag, string url) =>
            new WebRequestTiming(Agent.GetWebRequestTiming(requestTag, url));

        public string GetRequestTagHeader() => Agent.GetRequestTagHeader();

        public void IdentifyUser(string user) => Agent.IdentifyUser(user);

        public void SetGPSLocation(double latitude, double longitude) => Agent.SetGPSLocation(latitude, longitude);

        public void FlushEvents() => Agent.FlushEvents();

        public void ReportCrash(string crashName, string reason, string stacktrace) =>
            Agent.ReportCrash(crashName, reason, stacktrace);

        public void ReportCrashWithException(string crashName, Exception exception) =>
            Agent.ReportCrashWithException(crashName, exception);

        public void ReportError(string errorName, Exception exception) => Agent.ReportError(errorName, exception);

        public void ReportErrorStacktrace(string errorName, string errorValue, string reason, string stacktrace) =>
            Agent.ReportErrorStacktrace(errorName, errorValue, reason, stacktrace);

        public void SendBizEvent(string type, Dictionary<string, object>? attributes = null) =>
            Agent.SendBizEvent(type, attributes);

        public IRootAction EnterAction(string actionName) => new RootAction(Agent.EnterAction(actionName));

        /// <summary>
        /// The old way: a client made elsewhere cannot be given the agent's handler, so its
        /// requests are only tagged (the agent's request tag header on every request).
        /// </summary>
        [Obsolete("SetupHttpClient is deprecated, please use GetHttpMessageHandler instead and set the handler manually in your HttpClient.")]
        public void SetupHttpClient(HttpClient httpClient)
        {
            ArgumentNullException.ThrowIfNull(httpClient);
            if (!httpClient.DefaultRequestHeaders.Contains(Agent.RequestTagHeaderName))
            {
                httpClient.DefaultRequestHeaders.TryAddWithoutValidation(Agent.RequestTagHeaderName, Agent.GetRequestTagHeader());
            }
        }

        public DelegatingHandler GetHttpMessageHandler(HttpMessageHandler innerHandler) =>
            Agent.GetHttpMessageHandler(innerHandler);

        public void EndVisit() => Agent.EndVisit();

        public void Shutdown() => Agent.Shutdown();

        /// <summary>The agent's action, seen through DrariNo's IRootAction.</summary>
        sealed class RootAction(global::Dynatrace.MAUI.IRootAction action) : IRootAction
        {
            public void LeaveAction() => action.LeaveAction();

            public string GetRequestTag(string url) => action.GetRequestTag(url);

            public string GetRequestTagHeader() => action.GetRequestTagHeader();
        }

        /// <summary>The agent's timing, seen through DrariNo's IWebRequestTiming.</summary>
        sealed class WebRequestTiming(global::Dynatrace.MAUI.IWebRequestTiming timing) : IWebRequestTiming
        {
            public void StartWebRequestTiming() => timing.StartWebRequestTiming();

            public void StopWebRequestTiming() => timing.StopWebRequestTiming();

            public void StopWebRequestTiming(string url, int statusCode, string respPhrase) =>
                timing.StopWebRequestTiming(url, statusCode, respPhrase);
        }
    }
}
