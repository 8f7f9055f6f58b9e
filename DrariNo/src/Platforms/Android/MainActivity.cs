/*
 * Declares two Android components. One is an exported browser-tab activity for MSAL sign-in whose
 * view intent filters match redirects with host "auth" on the listed schemes, bringing the result
 * back into the app. The other is a Firebase messaging service. It passes new push tokens to
 * FlyBuy and, when an SDK instance exists, to the Marketing Cloud push manager. Incoming messages
 * go to Marketing Cloud or to the Flybuy service from the IoC container, and errors are reported
 * through TrackError without being rethrown.
 */
using Android.App;
using Android.Content;
using System;
using Com.Salesforce.Marketingcloud;
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels;
using DrariNo.Services.Data;

namespace DrariNo.Platforms.Android
{
    [Activity(Exported = true)]// enabling the activity and making it accessible to external apps.
    [IntentFilter(new[] { Intent.ActionView },
    Categories = new[] { Intent.CategoryBrowsable, Intent.CategoryDefault }, DataHost = "auth",
    DataScheme = "msal00000000-0000-0000-0000-000000000001")]
    [IntentFilter(new[] { Intent.ActionView },
    Categories = new[] { Intent.CategoryBrowsable, Intent.CategoryDefault }, DataHost = "auth", DataScheme = "msal00000000-0000-0000-0000-000000000002")]
    [IntentFilter(new[] { Intent.ActionView },
    Categories = new[] { Intent.CategoryBrowsable, Intent.CategoryDefault }, DataHost = "auth", DataScheme = "msal00000000-0000-0000-0000-000000000003")]
    [IntentFilter(new[] { "android.intent.action.VIEW" }, Categories = new[] { "android.intent.category.BROWSABLE", "android.intent.category.DEFAULT" }, DataHost = "auth", DataScheme = "#{B2C.DataScheme}")]
    public class MsalActivity : Microsoft.Identity.Client.BrowserTabActivity
    {
    }
}

namespace DrariNo.Platforms.Android.Services
{
    /// <summary>
    /// Not exported, so only the system's Firebase MESSAGING_EVENT intents reach this service.
    /// </summary>
    [Service(Exported = false), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class CloudMessagingService : Firebase.Messaging.FirebaseMessagingService
    {
        public override void OnNewToken(string token)
        {
            // Null or empty tokens are dropped before any SDK is called.
            if (!string.IsNullOrEmpty(token))
            {
                try
                {
                    FlyBuy.Core.OnNewPushToken(token);

                    // If the Marketing Cloud SDK has no instance yet, only FlyBuy receives the
                    // token.
                    if (Com.Salesforce.Marketingcloud.MarketingCloudSdk.Instance != null)
                    {
                        Com.Salesforce.Marketingcloud.MarketingCloudSdk.Instance.PushMessageManager.PushToken = token;
                    }
                }
                catch (Exception ex)
                {
                    ex.TrackError();
                }
            }
        }

        public override void OnMessageReceived(Firebase.Messaging.RemoteMessage message)
        {
            try
            {
                // Routing depends on the message data alone: marketing pushes never reach the
                // Flybuy service.
                if (Com.Salesforce.Marketingcloud.Messages.Push.PushMessageManager.IsMarketingCloudPush(message.Data))
                {
                    // Handling waits until the SDK reports ready, through the delegate's OnReady
                    // action.
                    MarketingCloudSdk.RequestSdk(new MobilePush.MarketingCloudSdkDelegate
                    {
                        OnReady = sdk =>
                        {
                            sdk.PushMessageManager.HandleMessage(message.Data);
                        },
                    });
                }
                else
                {
                    var flyBuyService = Ioc.Default.GetService<IFlybuyService>();
                    // If the container has no Flybuy service registered, the message is dropped.
                    flyBuyService?.OnMessageReceived(message.Data);
                }

                // The base handler runs after either branch.
                base.OnMessageReceived(message);
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
        }
    }
}
