/*
 * Adapts Marketing Cloud SDK callbacks to .NET code. Once the SDK is ready, one listener attaches
 * the registration, in-app and inbox listeners and turns on push and proximity messaging.
 * Initialization status is turned into a task outcome, and in-app URLs are sent to the app's deep
 * link router on the main thread. Inbox changes are announced through MessagingCenter, while
 * logging, in-app message display events and refresh callbacks are accepted without any action.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Gms.Common;
using Android.Runtime;
using Android.Util;
using Com.Salesforce.Marketingcloud;
using Com.Salesforce.Marketingcloud.Messages.Inbox;
using DrariNo.ViewModels;
using Com.Salesforce.Marketingcloud.Messages.Push;
using DrariNo.ViewModels.Helpers;
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.Services.Device;
using Java.Interop;
using Microsoft.Maui.Controls;
using static Com.Salesforce.Marketingcloud.MarketingCloudSdk;

namespace DrariNo.Platforms.Android.Services.MobilePush
{

    public class MarketingCloudSdkDelegate :Java.Lang.Object, Com.Salesforce.Marketingcloud.MarketingCloudSdk.IWhenReadyListener
    {
        /// <summary>
        /// When this is null, Ready does nothing.
        /// </summary>
        public Action<MarketingCloudSdk> OnReady { get; set; }

        public void Ready(MarketingCloudSdk sdk)
        {
            OnReady?.Invoke(sdk);
        }
    }

    /// <summary>
    /// Log sink that discards every entry.
    /// </summary>
    class MCWriteLogListener : Java.Lang.Object, IMCLogListener

    {
        public void Out(int level, string tag, string message, Java.Lang.Throwable throwable)
        {
        }
    }

    public class MCReadyListener : Java.Lang.Object, MarketingCloudSdk.IWhenReadyListener
    {
        public void Ready(MarketingCloudSdk sdk)
        {
            // Every Ready callback registers new listener instances through the static SDK
            // instance, not through the sdk argument.
            MarketingCloudSdk.Instance.RegistrationManager.RegisterForRegistrationEvents(new RegistrationListener());
            MarketingCloudSdk.Instance.InAppMessageManager.SetInAppMessageListener(new InAppMessageManagerEventListener());
            MarketingCloudSdk.Instance.InboxMessageManager.RegisterInboxResponseListener(new ResponseListener());
            MarketingCloudSdk.Instance.PushMessageManager.EnablePush();
            MarketingCloudSdk.Instance.RegionMessageManager.EnableProximityMessaging();
            var token = MarketingCloudSdk.Instance.RegistrationManager.ContactKey;
        }
    }


    public class MCSdkListner : Java.Lang.Object, MarketingCloudSdk.IInitializationListener
    {
        private readonly global::Android.App.Application _application;
        /// <summary>
        /// TrySet calls ignore later outcomes, so a second Complete callback leaves the first
        /// result in place.
        /// </summary>
        private readonly TaskCompletionSource<string> _taskCompletionSource;

        public MCSdkListner(global::Android.App.Application application)
        {
            _application = application;
            _taskCompletionSource = new TaskCompletionSource<string>();
        }


        #region IInitializationListener Methods

        public void Complete(InitializationStatus status)
        {
            // Indicates that the SDK has initialized. Some/all services may not be enabled!
            // IMPORTANT: You should always test this condition as it is the only thing that
            // gives you guidance as to the status of the MarketingCloudSdk
            if (status.IsUsable)
            {
                // Usable with degraded functionality still completes successfully below; these
                // branches only react to the cause.
                if (status.InvokeStatus() == InitializationStatus.Status.CompletedWithDegradedFunctionality)
                {
                    // A locations problem raises a Google Play services error notification using
                    // the status's Play services code.
                    if (status.LocationsError())
                    {
                        // If only locations has some functionality missing due to permissions revoked
                        // the user can prompted to enable location permissions. Locations require
                        // ACCESS_COARSE_LOCATION or ACCESS_FINE_LOCATION to receive beacon messages.
                        GoogleApiAvailability.Instance.ShowErrorNotification(_application, status.PlayServicesStatus());
                    }
                    else
                    {
                        // There are more reasons the SDK initialization can have less than ideal functionality
                        // checking the status messages status.messagingPermissionError() for RuntimePermissions
                        // is one of them
                        status.MessagingPermissionError();
                    }
                }

                _taskCompletionSource.TrySetResult(null); // Consider SDK init to be available and call it done.
            }
            else
            {
                var ex = status.UnrecoverableException();
                // The unrecoverable exception's text is appended to a fixed prefix; a null
                // exception leaves just the prefix.
                _taskCompletionSource.TrySetException(new Exception("Marketing Cloud SDK init failed. " + ex));
            }
        }

        #endregion
    }

    public class RegistrationListener : Java.Lang.Object, Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IRegistrationEventListener
    {
        public void OnRegistrationReceived(Com.Salesforce.Marketingcloud.Registration.Registration registration)
        {
            // Each registration is recorded as a page view with a fixed URL and title.
            MarketingCloudSdk.Instance.AnalyticsManager.TrackPageView("data://RegistrationEvent", "Registration Event Completed");
        }
    }

    public class MCUrlHandler : Java.Lang.Object, IUrlHandler
    {
        public global::Android.App.PendingIntent HandleUrl(global::Android.Content.Context context, string url, string action)
        {
            // Logs the URL before routing so each in-app link appears in debug output.
            Log.Debug("HandleUrl", "In App Message url: " + url);

            try
            {
                // Routing is waited on inside the main-thread action, which ends only when routing
                // finishes; without a device service nothing is routed, and null is still
                // returned.
                Ioc.Default.GetService<IDeviceService>()?.RunOnMainThread(() =>
                {
                    DeepLinkRouter.RouteLink(url.Trim()).Wait();
                });
                return null;
            }
            catch (Java.Lang.Exception ex)
            {
                ex.TrackError();
                return null;
            }
        }
    }

    public class InAppMessageManagerEventListener : Java.Lang.Object, Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager.IEventListener
    {
        public void DidCloseMessage(Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0)
        {

        }

        public void DidShowMessage(Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0)
        {

        }

        /// <summary>
        /// Every in-app message is allowed to show.
        /// </summary>
        public bool ShouldShowMessage(Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0)
        {
            return true;
        }
    }

    public class ResponseListener : Java.Lang.Object, IInboxMessageManager.IInboxResponseListener
    {
        public void OnInboxMessagesChanged(IList<InboxMessage> messages)
        {
            // Uses the SDK's current count rather than the passed list, and sends the
            // "NewInboxReceived" message only when the count is above zero.
            if (MarketingCloudSdk.Instance.InboxMessageManager.MessageCount > 0)
            {
                MessagingCenter.Send<string>("NewInboxReceived", "NewInboxReceived");
            }
        }
    }

    public class RefreshListener : Java.Lang.Object, IInboxMessageManager.IInboxRefreshListener
    {
        /// <summary>
        /// Refresh results are ignored.
        /// </summary>
        public void OnRefreshComplete(bool p0)
        {
            
        }
    }
}
