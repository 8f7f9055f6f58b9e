/*
 * Exposes the Java RegionMessageManager interface and its three nested listener interfaces to
 * managed code over JNI, with warning 1591 (missing XML documentation) turned off for the public
 * members. Calls from managed code into a Java object go through an Invoker class. It checks the
 * object's Java type, keeps a global reference to its class, looks up each Java method ID on first
 * use and calls it with arguments packed as JValues. Calls from Java into managed code go the
 * other way: each interface method's Register attribute names a static handler getter whose cached
 * delegate wraps an n_ method, which finds the managed peer and calls it. Each Implementor class
 * creates its own Java object and turns every callback into a .NET EventHandler call whose
 * EventArgs hold the callback's arguments.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/RegionMessageManager", "", "Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker")]
	public interface IRegionMessageManager : global::Android.Runtime.IJavaObject {
		/// <summary>
		/// The DiagnosticId lets callers suppress this one obsolete warning by its id without
		/// hiding others. Register ties the constant to the Java field
		/// BUNDLE_KEY_MESSAGING_ENABLED. Because it is a C# const, the string is copied into
		/// calling assemblies at build time.
		/// </summary>
		[global::System.Obsolete ("While this member is 'public', Google considers it internal API and reserves the right to modify or delete it in the future. Use at your own risk.", DiagnosticId = "XAOBS001")]
		[global::Android.Runtime.Register ("BUNDLE_KEY_MESSAGING_ENABLED")]
		public const string BundleKeyMessagingEnabled = "com.salesforce.marketingcloud.messaging.ENABLED";
		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='isGeofenceMessagingEnabled' and count(parameter)=0]"
		bool IsGeofenceMessagingEnabled {
			// The JNI signature "()Z" describes a Java method with no arguments that returns a
			// boolean. The last Register argument holds the handler getter and assembly that the
			// runtime uses for this getter.
			[global::Android.Runtime.Register ("isGeofenceMessagingEnabled", "()Z", "GetIsGeofenceMessagingEnabledHandler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='isProximityMessagingEnabled' and count(parameter)=0]"
		bool IsProximityMessagingEnabled {
			// Same shape as the geofence getter: "()Z" is a no-argument Java method returning
			// boolean, bound to isProximityMessagingEnabled instead of the geofence flag.
			[global::Android.Runtime.Register ("isProximityMessagingEnabled", "()Z", "GetIsProximityMessagingEnabledHandler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='disableGeofenceMessaging' and count(parameter)=0]"
		[global::Android.Runtime.Register ("disableGeofenceMessaging", "()V", "GetDisableGeofenceMessagingHandler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void DisableGeofenceMessaging ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='disableProximityMessaging' and count(parameter)=0]"
		[global::Android.Runtime.Register ("disableProximityMessaging", "()V", "GetDisableProximityMessagingHandler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void DisableProximityMessaging ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='enableGeofenceMessaging' and count(parameter)=0]"
		[global::Android.Runtime.Register ("enableGeofenceMessaging", "()Z", "GetEnableGeofenceMessagingHandler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		bool EnableGeofenceMessaging ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='enableProximityMessaging' and count(parameter)=0]"
		[global::Android.Runtime.Register ("enableProximityMessaging", "()Z", "GetEnableProximityMessagingHandler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		bool EnableProximityMessaging ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='registerGeofenceMessageResponseListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.RegionMessageManager.GeofenceMessageResponseListener']]"
		[global::Android.Runtime.Register ("registerGeofenceMessageResponseListener", "(Lcom/salesforce/marketingcloud/messages/RegionMessageManager$GeofenceMessageResponseListener;)V", "GetRegisterGeofenceMessageResponseListener_Lcom_salesforce_marketingcloud_messages_RegionMessageManager_GeofenceMessageResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void RegisterGeofenceMessageResponseListener (global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IGeofenceMessageResponseListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='registerProximityMessageResponseListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.RegionMessageManager.ProximityMessageResponseListener']]"
		[global::Android.Runtime.Register ("registerProximityMessageResponseListener", "(Lcom/salesforce/marketingcloud/messages/RegionMessageManager$ProximityMessageResponseListener;)V", "GetRegisterProximityMessageResponseListener_Lcom_salesforce_marketingcloud_messages_RegionMessageManager_ProximityMessageResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void RegisterProximityMessageResponseListener (global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IProximityMessageResponseListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='registerRegionTransitionEventListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.RegionMessageManager.RegionTransitionEventListener']]"
		[global::Android.Runtime.Register ("registerRegionTransitionEventListener", "(Lcom/salesforce/marketingcloud/messages/RegionMessageManager$RegionTransitionEventListener;)V", "GetRegisterRegionTransitionEventListener_Lcom_salesforce_marketingcloud_messages_RegionMessageManager_RegionTransitionEventListener_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void RegisterRegionTransitionEventListener (global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IRegionTransitionEventListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='unregisterGeofenceMessageResponseListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.RegionMessageManager.GeofenceMessageResponseListener']]"
		[global::Android.Runtime.Register ("unregisterGeofenceMessageResponseListener", "(Lcom/salesforce/marketingcloud/messages/RegionMessageManager$GeofenceMessageResponseListener;)V", "GetUnregisterGeofenceMessageResponseListener_Lcom_salesforce_marketingcloud_messages_RegionMessageManager_GeofenceMessageResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void UnregisterGeofenceMessageResponseListener (global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IGeofenceMessageResponseListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='unregisterProximityMessageResponseListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.RegionMessageManager.ProximityMessageResponseListener']]"
		[global::Android.Runtime.Register ("unregisterProximityMessageResponseListener", "(Lcom/salesforce/marketingcloud/messages/RegionMessageManager$ProximityMessageResponseListener;)V", "GetUnregisterProximityMessageResponseListener_Lcom_salesforce_marketingcloud_messages_RegionMessageManager_ProximityMessageResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void UnregisterProximityMessageResponseListener (global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IProximityMessageResponseListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='unregisterRegionTransitionEventListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.RegionMessageManager.RegionTransitionEventListener']]"
		[global::Android.Runtime.Register ("unregisterRegionTransitionEventListener", "(Lcom/salesforce/marketingcloud/messages/RegionMessageManager$RegionTransitionEventListener;)V", "GetUnregisterRegionTransitionEventListener_Lcom_salesforce_marketingcloud_messages_RegionMessageManager_RegionTransitionEventListener_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void UnregisterRegionTransitionEventListener (global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IRegionTransitionEventListener p0);

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.GeofenceMessageResponseListener']"
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/RegionMessageManager$GeofenceMessageResponseListener", "", "Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager/IGeofenceMessageResponseListenerInvoker")]
		public interface IGeofenceMessageResponseListener : global::Android.Runtime.IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.GeofenceMessageResponseListener']/method[@name='onGeofenceMessageResponse' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.geofence.GeofenceMessageResponse']]"
			[global::Android.Runtime.Register ("onGeofenceMessageResponse", "(Lcom/salesforce/marketingcloud/messages/geofence/GeofenceMessageResponse;)V", "GetOnGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager/IGeofenceMessageResponseListenerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			void OnGeofenceMessageResponse (global::Com.Salesforce.Marketingcloud.Messages.Geofence.GeofenceMessageResponse p0);
		}

		/// <summary>
		/// DoNotGenerateAcw=true means no Java class is produced for this type, because it only
		/// wraps Java objects that already implement GeofenceMessageResponseListener. The
		/// interface's Register attribute names this class as the wrapper to use for such objects.
		/// </summary>
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/RegionMessageManager$GeofenceMessageResponseListener", DoNotGenerateAcw=true)]
		internal class IGeofenceMessageResponseListenerInvoker : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IGeofenceMessageResponseListener {

			/// <summary>
			/// Member table bound to the listener interface's JNI name and shared by every instance
			/// of this wrapper. java_class_ref and the JniPeerMembers override both read from it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/messages/RegionMessageManager$GeofenceMessageResponseListener", typeof (IGeofenceMessageResponseListenerInvoker));

			/// <summary>
			/// Returns the managed peer for a Java handle. With TransferLocalRef the runtime takes
			/// over the caller's local reference; with DoNotTransfer the caller keeps ownership of
			/// it.
			/// </summary>
			public static global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IGeofenceMessageResponseListener GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IGeofenceMessageResponseListener> (handle, transfer);
			}

			/// <summary>
			/// Class reference of the interface type itself, resolved through _members. Because it
			/// is static, Validate can use it before any wrapper instance exists.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Hands the runtime the shared static member table, so lookups for this wrapper
				// use the interface's JNI name.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Returns class_ref, the concrete Java class of the wrapped object captured in the
				// constructor, not the interface class. It reads IntPtr.Zero after Dispose.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// Reports the managed type recorded in _members, which was built with
				// typeof(IGeofenceMessageResponseListenerInvoker).
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global JNI reference to the wrapped object's runtime class: set once in the
			/// constructor, used for method-ID lookups, and deleted in Dispose. A global reference
			/// is needed because local references are freed when the native frame that created them
			/// returns.
			/// </summary>
			IntPtr class_ref;

			static IntPtr Validate (IntPtr handle)
			{
				// This check runs inside the base(...) call, before the base class adopts the
				// handle. A Java object whose class does not implement the listener therefore
				// throws InvalidCastException, naming both its actual Java class and the expected
				// one.
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.salesforce.marketingcloud.messages.RegionMessageManager.GeofenceMessageResponseListener"));
				// The handle is returned unchanged, which is what lets Validate sit directly in
				// the constructor's base(...) argument.
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The class reference is released before the base class releases the object
				// handle. The zero check and the reset to IntPtr.Zero make a second Dispose skip
				// the delete instead of deleting the same reference twice.
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IGeofenceMessageResponseListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Handle is already set by the base constructor at this point. GetObjectClass
				// returns a local reference, which is promoted to a global one and then deleted at
				// once, so the constructor leaves no local reference in the current JNI frame.
				IntPtr local_ref  = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
				this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate handed to Java for onGeofenceMessageResponse. It is built on the first
			/// request and held in a static field, so later requests return the same delegate and
			/// it stays referenced, out of reach of garbage collection.
			/// </summary>
			static Delegate? cb_onGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_;

			/// <summary>
			/// Per-instance cache of the Java method ID for onGeofenceMessageResponse on class_ref.
			/// IntPtr.Zero means it has not been looked up yet.
			/// </summary>
			IntPtr id_onGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_;

			static Delegate GetOnGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_Handler ()
			{
				// The interface method's Register attribute names this getter.
				// JNINativeWrapper.CreateDelegate wraps the static n_ method so Java can call it,
				// and the null check normally limits creation to one time.
				if (cb_onGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_ == null)
					cb_onGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_);
				return cb_onGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_;
			}

			static void n_OnGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Entry point from Java. native__this and native_p0 are references borrowed from
				// the JNI call, so both are mapped with DoNotTransfer and the calling frame keeps
				// ownership. The call then goes to whichever managed object is the peer of
				// native__this.
				global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IGeofenceMessageResponseListener __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IGeofenceMessageResponseListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Salesforce.Marketingcloud.Messages.Geofence.GeofenceMessageResponse? p0 = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Geofence.GeofenceMessageResponse> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnGeofenceMessageResponse (p0);
			}

			public unsafe void OnGeofenceMessageResponse (global::Com.Salesforce.Marketingcloud.Messages.Geofence.GeofenceMessageResponse? p0)
			{
				// Managed-to-Java path. The method ID is found on the object's own class on the
				// first call only, and the cached value is reused on every later call through this
				// wrapper.
				if (id_onGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_ == IntPtr.Zero)
					id_onGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_ = JNIEnv.GetMethodID (class_ref, "onGeofenceMessageResponse", "(Lcom/salesforce/marketingcloud/messages/geofence/GeofenceMessageResponse;)V");
				// stackalloc places the one-slot argument block on the stack. No heap allocation
				// or pinning is needed, and the block is freed when the method returns.
				JValue* __args = stackalloc JValue [1];
				// A null response is sent as IntPtr.Zero, a null JNI reference, so Java receives
				// null instead of the code reading Handle from a null object.
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// CallVoidMethod matches the "V" return in the signature. It is a virtual call on
				// Handle, so Java dispatches to the object's own implementation.
				JNIEnv.CallVoidMethod  (Handle, id_onGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_, __args);
			}

		}

		/// <summary>
		/// Carries the single callback argument from OnGeofenceMessageResponse to .NET handlers.
		/// The value is set once in the constructor and exposed only through the read-only P0.
		/// </summary>
		public class GeofenceMessageResponseEventArgs : global::System.EventArgs {
			public GeofenceMessageResponseEventArgs (global::Com.Salesforce.Marketingcloud.Messages.Geofence.GeofenceMessageResponse p0)
			{
				this.p0 = p0;
			}

			global::Com.Salesforce.Marketingcloud.Messages.Geofence.GeofenceMessageResponse p0;
			public global::Com.Salesforce.Marketingcloud.Messages.Geofence.GeofenceMessageResponse P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Managed listener that owns a Java object of the registered mono/... class, so it can be
		/// passed wherever a GeofenceMessageResponseListener is expected. Each Java callback
		/// reaches OnGeofenceMessageResponse and is forwarded to Handler.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/salesforce/marketingcloud/messages/RegionMessageManager_GeofenceMessageResponseListenerImplementor")]
		internal sealed class IGeofenceMessageResponseListenerImplementor : global::Java.Lang.Object, IGeofenceMessageResponseListener {

			/// <summary>
			/// Passed as the sender argument on every Handler call. It is fixed when the
			/// implementor is constructed.
			/// </summary>
			object sender;

			/// <summary>
			/// A public delegate field, not an event, so callers combine and remove handlers
			/// directly with += and -=. Null means no handler is attached.
			/// </summary>
			public EventHandler<global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.GeofenceMessageResponseEventArgs>? Handler;

			public unsafe IGeofenceMessageResponseListenerImplementor (object sender) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base call starts with no Java object. If Handle is already non-zero here,
				// that object is kept and no second Java instance is created.
				if (Handle != IntPtr.Zero)
					return;

				// The Java instance is created in two steps for this runtime type, using the
				// no-argument "()V" constructor. SetHandle sits between StartCreateInstance and
				// FinishCreateInstance, so the managed peer is attached before the Java
				// constructor finishes.
				var h = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// TransferLocalRef makes the base class take over the local reference returned by
				// StartCreateInstance, so it is not deleted here.
				SetHandle (h.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
				this.sender = sender;
			}

			public void OnGeofenceMessageResponse (global::Com.Salesforce.Marketingcloud.Messages.Geofence.GeofenceMessageResponse? p0)
			{
				// Handler is copied to a local before the null check, so a handler removed on
				// another thread between the check and the call cannot cause a
				// NullReferenceException. With no handler the callback is dropped. Example: two
				// handlers added with += both run, in the order they were added, and both receive
				// the same EventArgs instance.
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.GeofenceMessageResponseEventArgs (p0));
			}

			internal static bool __IsEmpty (IGeofenceMessageResponseListenerImplementor value)
			{
				// True once Handler is null, for example after -= has removed the last handler.
				return value.Handler == null;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.ProximityMessageResponseListener']"
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/RegionMessageManager$ProximityMessageResponseListener", "", "Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager/IProximityMessageResponseListenerInvoker")]
		public interface IProximityMessageResponseListener : global::Android.Runtime.IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.ProximityMessageResponseListener']/method[@name='onProximityMessageResponse' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.proximity.ProximityMessageResponse']]"
			[global::Android.Runtime.Register ("onProximityMessageResponse", "(Lcom/salesforce/marketingcloud/messages/proximity/ProximityMessageResponse;)V", "GetOnProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager/IProximityMessageResponseListenerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			void OnProximityMessageResponse (global::Com.Salesforce.Marketingcloud.Messages.Proximity.ProximityMessageResponse p0);
		}

		/// <summary>
		/// Wraps a Java ProximityMessageResponseListener with the same steps as the geofence
		/// invoker: a type check in Validate, a global class reference, a lazily looked-up method
		/// ID, and a call with JValue arguments.
		/// </summary>
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/RegionMessageManager$ProximityMessageResponseListener", DoNotGenerateAcw=true)]
		internal class IProximityMessageResponseListenerInvoker : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IProximityMessageResponseListener {

			/// <summary>
			/// Static member table keyed by the proximity listener's JNI name and shared by all
			/// instances of this wrapper.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/messages/RegionMessageManager$ProximityMessageResponseListener", typeof (IProximityMessageResponseListenerInvoker));

			/// <summary>
			/// Maps a handle to its managed peer. TransferLocalRef hands the caller's local
			/// reference to the runtime, while DoNotTransfer leaves it with the caller.
			/// </summary>
			public static global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IProximityMessageResponseListener GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IProximityMessageResponseListener> (handle, transfer);
			}

			static IntPtr java_class_ref {
				get {
					// This is the interface's class, not an implementation's, and it exists before
					// any instance, which is why the static Validate can use it.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Gives the runtime the shared static table from _members.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reads the per-instance class_ref, so the value is the wrapped object's concrete
				// Java class and becomes IntPtr.Zero after Dispose.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// The managed type recorded in _members is this Invoker type.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Owned by this instance: set in the constructor, read for the method-ID lookup, and
			/// deleted and zeroed in Dispose.
			/// </summary>
			IntPtr class_ref;

			static IntPtr Validate (IntPtr handle)
			{
				// Fails with InvalidCastException before the base class adopts the handle when the
				// Java object does not implement ProximityMessageResponseListener. In that case no
				// wrapper instance is produced.
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.salesforce.marketingcloud.messages.RegionMessageManager.ProximityMessageResponseListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The delete runs only while the reference is non-zero, and the field is cleared
				// afterwards, so repeated Dispose calls skip it. The base Dispose runs last and
				// releases the object handle.
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IProximityMessageResponseListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Promotes the local class reference to a global one and frees the local one
				// immediately, so nothing stays tied to the current JNI frame.
				IntPtr local_ref  = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
				this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate given to Java for onProximityMessageResponse. It is created on the first
			/// request and then reused.
			/// </summary>
			static Delegate? cb_onProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_;

			/// <summary>
			/// Method ID cache for this wrapper; it stays zero until the first
			/// OnProximityMessageResponse call through it.
			/// </summary>
			IntPtr id_onProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_;

			static Delegate GetOnProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_Handler ()
			{
				// The runtime reaches this getter through the name in the interface's Register
				// attribute, and the null check normally builds the delegate only once.
				if (cb_onProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_ == null)
					cb_onProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_);
				return cb_onProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_;
			}

			static void n_OnProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Java-to-managed path. Both references are borrowed from the JNI call
				// (DoNotTransfer), and the response is handed to whichever managed object is the
				// peer of native__this.
				global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IProximityMessageResponseListener __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IProximityMessageResponseListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Salesforce.Marketingcloud.Messages.Proximity.ProximityMessageResponse? p0 = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Proximity.ProximityMessageResponse> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnProximityMessageResponse (p0);
			}

			public unsafe void OnProximityMessageResponse (global::Com.Salesforce.Marketingcloud.Messages.Proximity.ProximityMessageResponse? p0)
			{
				// Managed-to-Java path. The method ID is looked up on class_ref on the first call
				// through this wrapper and reused after that.
				if (id_onProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_ == IntPtr.Zero)
					id_onProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_ = JNIEnv.GetMethodID (class_ref, "onProximityMessageResponse", "(Lcom/salesforce/marketingcloud/messages/proximity/ProximityMessageResponse;)V");
				JValue* __args = stackalloc JValue [1];
				// A null response becomes IntPtr.Zero in the argument block, so Java receives
				// null.
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Virtual JNI call on the wrapped object, with no return value to read.
				JNIEnv.CallVoidMethod  (Handle, id_onProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_, __args);
			}

		}

		/// <summary>
		/// EventArgs for one proximity response. P0 returns exactly the object that the Java
		/// callback delivered.
		/// </summary>
		public class ProximityMessageResponseEventArgs : global::System.EventArgs {
			public ProximityMessageResponseEventArgs (global::Com.Salesforce.Marketingcloud.Messages.Proximity.ProximityMessageResponse p0)
			{
				this.p0 = p0;
			}

			global::Com.Salesforce.Marketingcloud.Messages.Proximity.ProximityMessageResponse p0;
			public global::Com.Salesforce.Marketingcloud.Messages.Proximity.ProximityMessageResponse P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Event-style adapter that owns a new Java listener object of the registered class. It
		/// forwards each onProximityMessageResponse callback to Handler, with sender as the first
		/// argument.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/salesforce/marketingcloud/messages/RegionMessageManager_ProximityMessageResponseListenerImplementor")]
		internal sealed class IProximityMessageResponseListenerImplementor : global::Java.Lang.Object, IProximityMessageResponseListener {

			/// <summary>
			/// Sender value reported to every handler, fixed at construction.
			/// </summary>
			object sender;

			/// <summary>
			/// Null means no handler is attached, and callbacks are then ignored.
			/// </summary>
			public EventHandler<global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.ProximityMessageResponseEventArgs>? Handler;

			public unsafe IProximityMessageResponseListenerImplementor (object sender) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle here means a Java object is already attached, so creating
				// another one is skipped.
				if (Handle != IntPtr.Zero)
					return;

				// Allocation, SetHandle and FinishCreateInstance must keep this order so the Java
				// object is bound to this managed peer before its constructor completes.
				var h = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (h.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
				this.sender = sender;
			}

			public void OnProximityMessageResponse (global::Com.Salesforce.Marketingcloud.Messages.Proximity.ProximityMessageResponse? p0)
			{
				// The local copy keeps the null check and the invocation on the same delegate even
				// if Handler changes on another thread in between.
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.ProximityMessageResponseEventArgs (p0));
			}

			internal static bool __IsEmpty (IProximityMessageResponseListenerImplementor value)
			{
				// Reports whether no handler remains attached.
				return value.Handler == null;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.RegionTransitionEventListener']"
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/RegionMessageManager$RegionTransitionEventListener", DoNotGenerateAcw=true)]
		[global::System.Obsolete ("Use the 'Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IRegionTransitionEventListener' type. This class will be removed in a future release.")]
		public abstract class RegionTransitionEventListener : global::Java.Lang.Object {

			/// <summary>
			/// Holds the same value, 1, as IRegionTransitionEventListener.TransitionEntered, and
			/// both are registered to the Java field TRANSITION_ENTERED. Either name therefore
			/// compares equal to the p0 passed to OnTransitionEvent for that transition.
			/// </summary>
			[global::Android.Runtime.Register ("TRANSITION_ENTERED")]
			[global::System.Obsolete ("Use 'Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IRegionTransitionEventListener.TransitionEntered'. This class will be removed in a future release.")]
			public const  int TransitionEntered = (int) 1;
			/// <summary>
			/// Same value, 2, as IRegionTransitionEventListener.TransitionExited, registered to the
			/// same Java field TRANSITION_EXITED.
			/// </summary>
			[global::Android.Runtime.Register ("TRANSITION_EXITED")]
			[global::System.Obsolete ("Use 'Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IRegionTransitionEventListener.TransitionExited'. This class will be removed in a future release.")]
			public const  int TransitionExited = (int) 2;

			/// <summary>
			/// The internal constructor stops code outside this assembly from deriving from this
			/// abstract class, so only its constants are usable from outside.
			/// </summary>
			internal RegionTransitionEventListener ()
			{
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.RegionTransitionEventListener']"
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/RegionMessageManager$RegionTransitionEventListener", "", "Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager/IRegionTransitionEventListenerInvoker")]
		public interface IRegionTransitionEventListener : global::Android.Runtime.IJavaObject {

			/// <summary>
			/// Values that arrive as p0 in OnTransitionEvent. For example, a Java call passing
			/// TRANSITION_EXITED arrives as p0 == 2, which equals TransitionExited.
			/// </summary>
			[global::Android.Runtime.Register ("TRANSITION_ENTERED")]
			public const  int TransitionEntered = (int) 1;
			[global::Android.Runtime.Register ("TRANSITION_EXITED")]
			public const  int TransitionExited = (int) 2;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.RegionTransitionEventListener']/method[@name='onTransitionEvent' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.salesforce.marketingcloud.messages.Region']]"
			[global::Android.Runtime.Register ("onTransitionEvent", "(ILcom/salesforce/marketingcloud/messages/Region;)V", "GetOnTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager/IRegionTransitionEventListenerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			void OnTransitionEvent (int p0, global::Com.Salesforce.Marketingcloud.Messages.Region? p1);
		}

		/// <summary>
		/// Wraps a Java RegionTransitionEventListener for calls from managed code, following the
		/// same pattern as the two response-listener invokers but with two arguments per call.
		/// </summary>
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/RegionMessageManager$RegionTransitionEventListener", DoNotGenerateAcw=true)]
		internal class IRegionTransitionEventListenerInvoker : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IRegionTransitionEventListener {

			/// <summary>
			/// Member table bound to the region transition listener's JNI name.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/messages/RegionMessageManager$RegionTransitionEventListener", typeof (IRegionTransitionEventListenerInvoker));

			public static global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IRegionTransitionEventListener GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				// With TransferLocalRef the runtime takes over the caller's local reference; with
				// DoNotTransfer the caller keeps it.
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IRegionTransitionEventListener> (handle, transfer);
			}

			static IntPtr java_class_ref {
				get {
					// Interface class reference used by the static Validate before any instance
					// exists.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// The wrapped object's own Java class, taken from class_ref.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global class reference created in the constructor and freed in Dispose.
			/// </summary>
			IntPtr class_ref;

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects, with InvalidCastException, any Java object that does not implement
				// RegionTransitionEventListener, before the base class adopts its handle.
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.salesforce.marketingcloud.messages.RegionMessageManager.RegionTransitionEventListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Clears the reference after deleting it, so a later Dispose finds zero and skips
				// the delete.
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IRegionTransitionEventListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Promotes the class reference to global and drops the local one within the
				// constructor.
				IntPtr local_ref  = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
				this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Static delegate for onTransitionEvent, the only callback in this interface group
			/// that takes two parameters: an int and an object.
			/// </summary>
			static Delegate? cb_onTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_;
#pragma warning disable 0169
			static Delegate GetOnTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_Handler ()
			{
				// Creates the wrapped delegate on the first request only; later requests return
				// the cached one.
				if (cb_onTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_ == null)
					cb_onTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_);
				return cb_onTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_;
			}

			static void n_OnTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				// p0 arrives as a plain int and needs no conversion. Only native_p1 is an object
				// reference, and it is mapped to a Region peer with DoNotTransfer because the JNI
				// frame still owns it.
				global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IRegionTransitionEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.IRegionTransitionEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Salesforce.Marketingcloud.Messages.Region? p1 = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Region> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				__this.OnTransitionEvent (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID of onTransitionEvent, looked up on class_ref on the first call and reused
			/// after that.
			/// </summary>
			IntPtr id_onTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_;
			public unsafe void OnTransitionEvent (int p0, global::Com.Salesforce.Marketingcloud.Messages.Region? p1)
			{
				if (id_onTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_ == IntPtr.Zero)
					id_onTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_ = JNIEnv.GetMethodID (class_ref, "onTransitionEvent", "(ILcom/salesforce/marketingcloud/messages/Region;)V");
				// Two-slot argument block in the order of the JNI signature "(ILcom/...;)V": slot
				// 0 holds the int and slot 1 holds the Region reference.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// A null Region is passed as IntPtr.Zero, so Java receives null for the second
				// argument.
				__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Both arguments are read from the stack block during this call, which returns
				// nothing.
				JNIEnv.CallVoidMethod  (Handle, id_onTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_, __args);
			}

		}

		/// <summary>
		/// Carries both callback values: P0 is the transition code, compared against
		/// TransitionEntered (1) or TransitionExited (2), and P1 is the Region, which may be null.
		/// </summary>
		public class RegionTransitionEventEventArgs : global::System.EventArgs {
			public RegionTransitionEventEventArgs (int p0, global::Com.Salesforce.Marketingcloud.Messages.Region? p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			int p0;
			public int P0 {
				get { return p0; }
			}

			global::Com.Salesforce.Marketingcloud.Messages.Region? p1;
			public global::Com.Salesforce.Marketingcloud.Messages.Region? P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Owns a new Java RegionTransitionEventListener object and forwards each onTransitionEvent
		/// callback to Handler as a RegionTransitionEventEventArgs.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/salesforce/marketingcloud/messages/RegionMessageManager_RegionTransitionEventListenerImplementor")]
		internal sealed class IRegionTransitionEventListenerImplementor : global::Java.Lang.Object, IRegionTransitionEventListener {

			/// <summary>
			/// Reported as the sender on every Handler call.
			/// </summary>
			object sender;

			/// <summary>
			/// Handlers are combined directly on this field, and null means none is attached.
			/// </summary>
			public EventHandler<global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.RegionTransitionEventEventArgs>? Handler;

			public unsafe IRegionTransitionEventListenerImplementor (object sender) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java object is already attached, it is kept and no new one is created.
				if (Handle != IntPtr.Zero)
					return;

				// Allocates the Java object, attaches its local reference to this peer, then
				// completes the no-argument Java constructor, in that order.
				var h = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (h.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
				this.sender = sender;
			}

			public void OnTransitionEvent (int p0, global::Com.Salesforce.Marketingcloud.Messages.Region? p1)
			{
				// Copying Handler first means a handler removed on another thread cannot turn the
				// invocation into a NullReferenceException. Example: a Java call with code 1 and a
				// region reaches every handler as P0 = 1 and P1 = that region.
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::Com.Salesforce.Marketingcloud.Messages.IRegionMessageManager.RegionTransitionEventEventArgs (p0, p1));
			}

			internal static bool __IsEmpty (IRegionTransitionEventListenerImplementor value)
			{
				// True when every handler has been removed and Handler is null.
				return value.Handler == null;
			}
		}
	}
}
