using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Messages.Iam {
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessageManager", "", "Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerInvoker")]
	public partial interface IInAppMessageManager : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.iam']/interface[@name='InAppMessageManager']/method[@name='setInAppMessageListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.iam.InAppMessageManager.EventListener']]"
		[global::Android.Runtime.Register ("setInAppMessageListener", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessageManager$EventListener;)V", "GetSetInAppMessageListener_Lcom_salesforce_marketingcloud_messages_iam_InAppMessageManager_EventListener_Handler:Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void SetInAppMessageListener (global::Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager.IEventListener? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.iam']/interface[@name='InAppMessageManager']/method[@name='setStatusBarColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setStatusBarColor", "(I)V", "GetSetStatusBarColor_IHandler:Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void SetStatusBarColor (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.iam']/interface[@name='InAppMessageManager']/method[@name='setTypeface' and count(parameter)=1 and parameter[1][@type='android.graphics.Typeface']]"
		[global::Android.Runtime.Register ("setTypeface", "(Landroid/graphics/Typeface;)V", "GetSetTypeface_Landroid_graphics_Typeface_Handler:Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void SetTypeface (global::Android.Graphics.Typeface? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.iam']/interface[@name='InAppMessageManager']/method[@name='showMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("showMessage", "(Ljava/lang/String;)V", "GetShowMessage_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void ShowMessage (string? p0);
	}
}
