/*
 * Binds a Java listener interface with three message callbacks (closed, shown, should-show) to C#
 * in both directions. The invoker wraps a Java object that already implements the interface, so C#
 * calls go out through JNI using method IDs looked up once against a global class reference that
 * lives until Dispose. The static Get…Handler methods named in the Register connector strings
 * build cached delegates over the n_ methods, through which calls arriving from Java find the
 * managed peer and forward to it. The implementor is a Java-visible listener that turns each
 * callback into a C# EventHandler field, passing a stored sender and one of the event-args
 * classes, and ShouldShowMessage reports back the args' Handled flag.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Messages.Iam {
	public partial interface IInAppMessageManager {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.iam']/interface[@name='InAppMessageManager.EventListener']"
		[global::Android.Runtime.RegisterAttribute ("com/salesforce/marketingcloud/messages/iam/InAppMessageManager$EventListener", "", "Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager/IEventListenerInvoker")]
		public interface IEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

			// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.iam']/interface[@name='InAppMessageManager.EventListener']/method[@name='didCloseMessage' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.iam.InAppMessage']]"
			[global::Android.Runtime.Register ("didCloseMessage", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage;)V", "GetDidCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_Handler:Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager/IEventListenerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")] void DidCloseMessage (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0);

			// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.iam']/interface[@name='InAppMessageManager.EventListener']/method[@name='didShowMessage' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.iam.InAppMessage']]"
			[global::Android.Runtime.Register ("didShowMessage", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage;)V", "GetDidShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_Handler:Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager/IEventListenerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")] void DidShowMessage (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0);

			// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.iam']/interface[@name='InAppMessageManager.EventListener']/method[@name='shouldShowMessage' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.iam.InAppMessage']]"
			[global::Android.Runtime.Register ("shouldShowMessage", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage;)Z", "GetShouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_Handler:Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager/IEventListenerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")] bool ShouldShowMessage (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0);
		}

		/// <summary>
		/// DoNotGenerateAcw=true keeps a Java callable wrapper from being produced for this class;
		/// it only wraps Java objects that already exist.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/salesforce/marketingcloud/messages/iam/InAppMessageManager$EventListener", DoNotGenerateAcw=true)]
		internal class IEventListenerInvoker : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager.IEventListener {

			/// <summary>
			/// Handle of the Java interface type itself, taken from _members; Validate checks
			/// incoming handles against it.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Global reference to the concrete runtime class of the wrapped object, not the
			/// interface; the method IDs are resolved against it, and Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Returning the concrete class rather than the interface lets base-class lookups
				// work on the actual implementing type.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the managed wrapper for a JNI handle; transfer states whether the wrapper
			/// takes ownership of that reference.
			/// </summary>
			public static new IEventListener GetObject (global::System.IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IEventListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base-constructor argument, so a handle whose object does not
			/// implement the Java interface throws InvalidCastException before any wrapping or
			/// reference work happens.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.salesforce.marketingcloud.messages.iam.InAppMessageManager.EventListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference and zeroes it, so a second Dispose call skips the
			/// delete instead of freeing the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}


			/// <summary>
			/// GetObjectClass returns a local reference that is valid only in the current JNI
			/// frame, so it is promoted to a global reference for the lifetime of the wrapper and
			/// the local one is deleted to free its slot.
			/// </summary>
			public IEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached per process; null until the first registration request for didCloseMessage.
			/// </summary>
			static Delegate cb_didCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate on first use and returns the same instance afterwards;
			/// _JniMarshal_PPL_V matches the Java signature: env, receiver, one object argument,
			/// void.
			/// </summary>
			static Delegate GetDidCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_Handler ()
			{
				if (cb_didCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ == null)
					cb_didCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_);
				return cb_didCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_;
			}

			/// <summary>
			/// Entry point for Java calls: it resolves the receiver and the message to managed
			/// objects with DoNotTransfer, because the JNI references still belong to the calling
			/// frame, then forwards the call.
			/// </summary>
			static void n_DidCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.DidCloseMessage (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID cache; IntPtr.Zero means it has not been looked up yet.
			/// </summary>
			IntPtr id_didCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_;
			public unsafe void DidCloseMessage (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0)
			{
				if (id_didCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ == IntPtr.Zero)
					id_didCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ = JNIEnv.GetMethodID (class_ref, "didCloseMessage", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage;)V");
				// Builds the single JNI argument on the stack from p0's handle and calls the Java
				// method on the wrapped object.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_didCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_, __args);
			}

			static Delegate cb_didShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_;
#pragma warning disable 0169
			static Delegate GetDidShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_Handler ()
			{
				if (cb_didShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ == null)
					cb_didShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_);
				return cb_didShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_;
			}

			static void n_DidShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.DidShowMessage (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Same lazy lookup as the close callback, keyed to the didShowMessage name and
			/// signature.
			/// </summary>
			IntPtr id_didShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_;
			public unsafe void DidShowMessage (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0)
			{
				if (id_didShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ == IntPtr.Zero)
					id_didShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ = JNIEnv.GetMethodID (class_ref, "didShowMessage", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_didShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_, __args);
			}

			static Delegate cb_shouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_;
#pragma warning disable 0169
			/// <summary>
			/// Uses _JniMarshal_PPL_Z instead of _V because the Java method returns boolean ("Z").
			/// </summary>
			static Delegate GetShouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_Handler ()
			{
				if (cb_shouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ == null)
					cb_shouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ShouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_);
				return cb_shouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_;
			}

			/// <summary>
			/// The listener's bool goes straight back to Java as the callback's return value.
			/// </summary>
			static bool n_ShouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				bool __ret = __this.ShouldShowMessage (p0);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached method ID for shouldShowMessage, resolved against class_ref on the first
			/// call.
			/// </summary>
			IntPtr id_shouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_;
			public unsafe bool ShouldShowMessage (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0)
			{
				if (id_shouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ == IntPtr.Zero)
					id_shouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_ = JNIEnv.GetMethodID (class_ref, "shouldShowMessage", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// CallBooleanMethod matches the "Z" return in the signature, so the Java result
				// reaches the C# caller.
				var __rm = JNIEnv.CallBooleanMethod  (Handle, id_shouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_, __args);
				return __rm;
			}

			/// <summary>
			/// Peer members for the Java interface name and this invoker type; java_class_ref,
			/// JniPeerMembers and ThresholdType are all read from it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessageManager$EventListener", typeof (IEventListenerInvoker));
		}

		/// <summary>
		/// Carries the message passed to DidCloseMessage to each C# handler.
		/// </summary>
		public class DidCloseMessageEventArgs : global::System.EventArgs {

			public DidCloseMessageEventArgs (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0)
			{
				this.p0 = p0;
			}

			global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0;
			public global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Carries the message passed to DidShowMessage to each C# handler.
		/// </summary>
		public class DidShowMessageEventArgs : global::System.EventArgs {

			public DidShowMessageEventArgs (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0)
			{
				this.p0 = p0;
			}

			global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0;
			public global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Handled is settable, so a handler can change the answer that ShouldShowMessage returns
		/// to Java.
		/// </summary>
		public class ShouldShowMessageEventArgs : global::System.EventArgs {

			public ShouldShowMessageEventArgs (bool handled, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0)
			{
				this.handled = handled;
				this.p0 = p0;
			}

			bool handled;
			global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0;
			public bool Handled {
				get { return handled; }
				set { this.handled = value; }
			}

			public global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Registered under a mono/ Java class name, so Java holds a real listener instance whose
		/// callbacks reach the handler fields below.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/salesforce/marketingcloud/messages/iam/InAppMessageManager_EventListenerImplementor")]
		internal sealed class IEventListenerImplementor : global::Java.Lang.Object, IEventListener {

			/// <summary>
			/// True only when all three handler fields are null, which lets a caller tell when no
			/// C# handler is left on this listener.
			/// </summary>
			internal static bool __IsEmpty (IEventListenerImplementor value)
			{
				return (value.DidCloseMessageHandler == null && value.DidShowMessageHandler == null && value.ShouldShowMessageHandler == null);
			}

			/// <summary>
			/// Passed as the first argument to every handler invocation.
			/// </summary>
			object sender;

			/// <summary>
			/// The base is constructed with no handle; if one is already set, the constructor
			/// returns at once, otherwise it creates the Java instance through its no-argument
			/// constructor, takes ownership of the returned local reference, finishes construction
			/// and then stores sender.
			/// </summary>
			public unsafe IEventListenerImplementor (object sender)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;
				var __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
				this.sender = sender;
			}

			public global::System.EventHandler<global::Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager.DidCloseMessageEventArgs>? DidCloseMessageHandler;
			public void DidCloseMessage (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0)
			{
				// Copying the field to a local means the null check and the call use the same
				// delegate, even if the field is reassigned in between.
				var __h = DidCloseMessageHandler;
				if (__h != null)
					__h (sender, new global::Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager.DidCloseMessageEventArgs (p0));
			}

			public global::System.EventHandler<global::Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager.DidShowMessageEventArgs>? DidShowMessageHandler;
			public void DidShowMessage (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0)
			{
				var __h = DidShowMessageHandler;
				if (__h != null)
					__h (sender, new global::Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager.DidShowMessageEventArgs (p0));
			}

			public global::System.EventHandler<global::Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager.ShouldShowMessageEventArgs>? ShouldShowMessageHandler;
			public bool ShouldShowMessage (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0)
			{
				var __h = ShouldShowMessageHandler;
				// With no handler attached, Java receives false, the default for bool.
				if (__h == null)
					return default (bool);
				// Handled starts as true, so a handler that only logs yields true, while one that
				// sets Handled = false yields false; with several handlers each sees the previous
				// value, and the last write wins.
				var __e = new global::Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager.ShouldShowMessageEventArgs (true, p0);
				__h (sender, __e);
				return __e.Handled;
			}
		}
	}
}
