/*
 * Exposes a Java message-response object to C# as two read-only properties, a nullable location
 * centre and an integer radius, each tied to a Java getter by name and JNI signature, with the
 * named invoker type supplying the connector that performs the call.
 */
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Messages {
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/MessageResponse", "", "Com.Salesforce.Marketingcloud.Messages.IMessageResponseInvoker")]
	public partial interface IMessageResponse : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='MessageResponse']/method[@name='getRefreshCenter' and count(parameter)=0]"
		global::Com.Salesforce.Marketingcloud.Location.LatLon? RefreshCenter {
			// The signature "()L…/LatLon;" means the getter takes no arguments and returns an
			// object reference, which is why this property is nullable.
			[global::Android.Runtime.Register ("getRefreshCenter", "()Lcom/salesforce/marketingcloud/location/LatLon;", "GetGetRefreshCenterHandler:Com.Salesforce.Marketingcloud.Messages.IMessageResponseInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='MessageResponse']/method[@name='getRefreshRadius' and count(parameter)=0]"
		int RefreshRadius {
			// The signature "()I" means a primitive Java int, so unlike RefreshCenter this value
			// cannot be null.
			[global::Android.Runtime.Register ("getRefreshRadius", "()I", "GetGetRefreshRadiusHandler:Com.Salesforce.Marketingcloud.Messages.IMessageResponseInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			get;
		}
	}
}
