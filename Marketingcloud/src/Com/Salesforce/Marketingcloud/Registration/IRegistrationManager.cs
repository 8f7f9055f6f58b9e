/*
 * Exposes the Java RegistrationManager interface to .NET. Its read-only properties and methods map
 * by JNI name and signature to Java getters and calls. A nested Editor interface stages tag,
 * attribute, contact-key and signed-string changes, with every call except Commit returning an
 * Editor so calls can be chained. IEditorInvoker and IRegistrationEventListenerInvoker wrap Java
 * objects for managed callers: each checks the object's class when it is built, holds a global
 * reference to that class and caches method IDs per instance, while its static n_ callbacks carry
 * calls from Java into managed implementations. IRegistrationEventListenerImplementor creates its
 * own Java peer and forwards each received Registration to a managed EventHandler as
 * RegistrationEventEventArgs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Registration {
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']"
	[Register ("com/salesforce/marketingcloud/registration/RegistrationManager", "", "Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker")]
	public partial interface IRegistrationManager : IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// Peer metadata for the Java interface type, which the A getter uses to read a static Java
		/// field. Because it is a static field of the interface, it is set up once, before the
		/// first use of a static member such as A, and is shared by every implementation rather
		/// than held per object.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/registration/RegistrationManager", typeof (IRegistrationManager), true);

		/// <summary>
		/// The Register attribute binds this getter to Java getAttributes with signature
		/// ()Ljava/util/Map;, so the Java Map is seen here as a string-to-string dictionary. It
		/// also names the connector method that answers when Java calls into a managed
		/// implementation. Attribute changes are made through IEditor's SetAttribute,
		/// ClearAttribute and ClearAttributes, reached through Edit.
		/// </summary>
		System.Collections.Generic.IDictionary<string, string> Attributes {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getAttributes' and count(parameter)=0]"
			[Register ("getAttributes", "()Ljava/util/Map;", "GetGetAttributesHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			get;
		}

		/// <summary>
		/// Read-only here. The matching write path is IEditor.SetContactKey, so a new value is
		/// staged through Edit and then Commit rather than set on this interface.
		/// </summary>
		string ContactKey {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getContactKey' and count(parameter)=0]"
			[Register ("getContactKey", "()Ljava/lang/String;", "GetGetContactKeyHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			get;
		}

		/// <summary>
		/// Bound to Java getDeviceId. IEditor has no setter for this value, so managed code can
		/// read it but the shown API offers no way to change it.
		/// </summary>
		string DeviceId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getDeviceId' and count(parameter)=0]"
			[Register ("getDeviceId", "()Ljava/lang/String;", "GetGetDeviceIdHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			get;
		}

		/// <summary>
		/// Read-only. The write path is IEditor.SetSignedString, reached through Edit, with the
		/// change followed by Commit.
		/// </summary>
		string SignedString {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getSignedString' and count(parameter)=0]"
			[Register ("getSignedString", "()Ljava/lang/String;", "GetGetSignedStringHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			get;
		}

		/// <summary>
		/// Bound to Java getSystemToken. Like DeviceId, it has no counterpart on IEditor, so the
		/// shown API only reads it.
		/// </summary>
		string SystemToken {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getSystemToken' and count(parameter)=0]"
			[Register ("getSystemToken", "()Ljava/lang/String;", "GetGetSystemTokenHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			get;
		}

		/// <summary>
		/// The JNI signature returns java.util.Set, so under the Set contract each tag appears at
		/// most once. Tags change only through IEditor's AddTag, AddTags, RemoveTag, RemoveTags and
		/// ClearTags, and the change is finished with Commit.
		/// </summary>
		System.Collections.Generic.ICollection<string> Tags {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getTags' and count(parameter)=0]"
			[Register ("getTags", "()Ljava/util/Set;", "GetGetTagsHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			get;
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/field[@name='a']"
		[Register ("a")]
		[Obsolete ("While this member is 'public', Google considers it internal API and reserves the right to modify or delete it in the future. Use at your own risk.", DiagnosticId = "XAOBS001")]
		public static string A {
			// Reads the Java static field a on every access; nothing is cached. GetObjectValue
			// returns a local reference. TransferLocalRef lets GetString take ownership and
			// release that reference once it has copied the characters, so repeated reads do not
			// pile up local references.
			get { return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("a.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!; }
		}

		/// <summary>
		/// A C# const, so the value is copied into each calling assembly when that assembly is
		/// compiled. Unlike A, it is never read from the Java class at run time.
		/// </summary>
		[Register ("b")]
		[Obsolete ("While this member is 'public', Google considers it internal API and reserves the right to modify or delete it in the future. Use at your own risk.", DiagnosticId = "XAOBS001")]
		public const string B = (string) "Android";

		/// <summary>
		/// Compile-time constant 128 mirroring Java field c. As a const it is built into callers,
		/// so changing it here only reaches assemblies that are recompiled.
		/// </summary>
		[Register ("c")]
		public const int C = (int) 128;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='edit' and count(parameter)=0]"
		[Register ("edit", "()Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetEditHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		IRegistrationManager.IEditor Edit ();

		/// <summary>
		/// Hands the listener to Java registerForRegistrationEvents. A managed EventHandler can be
		/// adapted by wrapping it in IRegistrationEventListenerImplementor, whose
		/// OnRegistrationReceived raises its Handler whenever Java calls back.
		/// </summary>
		[Register ("registerForRegistrationEvents", "(Lcom/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener;)V", "GetRegisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void RegisterForRegistrationEvents (IRegistrationManager.IRegistrationEventListener? p0);

		/// <summary>
		/// Same JNI parameter type as RegisterForRegistrationEvents. The listener object is the
		/// only argument, so it is the only thing the call carries to identify which registration
		/// to end.
		/// </summary>
		[Register ("unregisterForRegistrationEvents", "(Lcom/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener;)V", "GetUnregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		void UnregisterForRegistrationEvents (IRegistrationManager.IRegistrationEventListener? p0);

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']"
		[Register ("com/salesforce/marketingcloud/registration/RegistrationManager$Editor", DoNotGenerateAcw=true)]
		internal partial class IEditorInvoker : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor {
			/// <summary>
			/// Peer metadata for the Editor interface. It is static, so one instance serves every
			/// IEditorInvoker, unlike the per-instance class_ref.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/registration/RegistrationManager$Editor", typeof (IEditorInvoker));

			/// <summary>
			/// Handle of the Editor interface class itself, taken from the shared peer metadata.
			/// Validate uses it for the instance-of check; method lookups use class_ref instead.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Returns the shared static metadata, so the base Java.Lang.Object machinery resolves
			/// members against the Editor interface. The attributes hide it from debugger views and
			/// IntelliSense.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the object's actual runtime class (class_ref) rather than the interface
			/// class, which is the class the base type uses when it decides how to dispatch calls
			/// for this peer.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The managed peer type recorded in the static metadata, which is IEditorInvoker as
			/// passed to XAPeerMembers.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class. It is created in the
			/// constructor, owned by this instance and deleted in Dispose. Every GetMethodID call
			/// looks methods up on it, so method IDs resolve against the concrete implementing
			/// class.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed wrapper for a Java Editor handle, reusing an existing peer where
			/// the runtime has one. transfer says whether the wrapper takes ownership of handle;
			/// with TransferLocalRef the caller must not delete that reference afterwards.
			/// </summary>
			public static IRegistrationManager.IEditor? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (handle, transfer);
			}

			/// <summary>
			/// Fails fast when the handle's Java object does not implement Editor. For example, a
			/// handle to a java.lang.String throws InvalidCastException naming java.lang.String,
			/// instead of failing later at GetMethodID or CallObjectMethod.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.salesforce.marketingcloud.registration.RegistrationManager.Editor'.");
				return handle;
			}

			/// <summary>
			/// Releases the class global reference before the base Dispose releases the object
			/// handle. Setting the field to zero makes a second Dispose skip DeleteGlobalRef, so
			/// the same global reference is never deleted twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs as an argument to the base constructor, so a wrong handle throws
			/// before any peer state is set up.
			/// </summary>
			public IEditorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is only valid during the current
				// JNI call. It is promoted to a global reference that can outlive this call, and
				// the local reference is then deleted so local references do not build up.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for Java-to-managed addTag calls. It is built once on first request
			/// and then reused, so repeated lookups by the runtime do not allocate new wrappers.
			/// </summary>
			static Delegate? cb_addTag_Ljava_lang_String_;
			/// <summary>
			/// Named as the connector in the addTag Register attribute. The runtime calls it to get
			/// the native callback used when Java invokes addTag on an object whose implementation
			/// is managed. CreateDelegate wraps n_AddTag for use from native code.
			/// </summary>
			static Delegate GetAddTag_Ljava_lang_String_Handler ()
			{
				if (cb_addTag_Ljava_lang_String_ == null)
					cb_addTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_AddTag_Ljava_lang_String_));
				return cb_addTag_Ljava_lang_String_;
			}

			/// <summary>
			/// Runs when Java calls addTag on a managed IEditor. The incoming this and string
			/// references belong to the JVM call frame, hence DoNotTransfer. The returned editor is
			/// turned into a new local reference, which the JVM frees after this native method
			/// returns.
			/// </summary>
			static IntPtr n_AddTag_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AddTag (p0));
			}

			/// <summary>
			/// Per-instance cache of the Java method ID. It starts at zero and is filled on the
			/// first AddTag call from class_ref, the runtime class of the wrapped object.
			/// </summary>
			IntPtr id_addTag_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='addTag' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("addTag", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetAddTag_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor AddTag (string? p0)
			{
				// Lazy lookup: the first call finds the ID is zero and asks JNI for it, and every
				// later call on this instance reuses the stored ID. Two invoker instances each do
				// their own lookup once.
				if (id_addTag_Ljava_lang_String_ == IntPtr.Zero)
					id_addTag_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addTag", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				// NewString creates a Java string as a local reference owned by this method, which
				// is why it is deleted after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The method returns a local reference, which GetObject takes over with
				// TransferLocalRef. That returned editor may be the same Java object as this one,
				// which allows chained calls.
				global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor __ret = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_addTag_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				// Deleted only after the Java call has returned, because the argument must stay
				// valid during the call. Deleting it keeps repeated calls in one native frame from
				// using up local reference slots.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static Delegate? cb_addTags_Ljava_lang_Iterable_;
			static Delegate GetAddTags_Ljava_lang_Iterable_Handler ()
			{
				if (cb_addTags_Ljava_lang_Iterable_ == null)
					cb_addTags_Ljava_lang_Iterable_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_AddTags_Ljava_lang_Iterable_));
				return cb_addTags_Ljava_lang_Iterable_;
			}

			/// <summary>
			/// Java-to-managed path for the Iterable overload. The Java Iterable is wrapped as
			/// IIterable without taking ownership, because the reference belongs to the calling JVM
			/// frame.
			/// </summary>
			static IntPtr n_AddTags_Ljava_lang_Iterable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AddTags (p0));
			}

			IntPtr id_addTags_Ljava_lang_Iterable_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='addTags' and count(parameter)=1 and parameter[1][@type='java.lang.Iterable']]"
			[Register ("addTags", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetAddTags_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor AddTags (global::Java.Lang.IIterable? p0)
			{
				if (id_addTags_Ljava_lang_Iterable_ == IntPtr.Zero)
					id_addTags_Ljava_lang_Iterable_ = JNIEnv.GetMethodID (class_ref, "addTags", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				JValue* __args = stackalloc JValue [1];
				// The JValue is built straight from the managed Java object, so no temporary local
				// reference is created and nothing needs deleting afterwards, unlike the string
				// overloads.
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_addTags_Ljava_lang_Iterable_, __args), JniHandleOwnership.TransferLocalRef)!;
			}

			static Delegate? cb_addTags_arrayLjava_lang_String_;
			static Delegate GetAddTags_arrayLjava_lang_String_Handler ()
			{
				if (cb_addTags_arrayLjava_lang_String_ == null)
					cb_addTags_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_AddTags_arrayLjava_lang_String_));
				return cb_addTags_arrayLjava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for the String[] overload. GetArray copies the Java array into
			/// a new managed string array, and the implementation works on that copy.
			/// </summary>
			static IntPtr n_AddTags_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = (string[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddTags (p0));
				// After the managed implementation has run, its array is copied back into the Java
				// array so in-place edits reach the Java caller. For example, if Java passes
				// ["a","b"] and the implementation sets element 0 to "x", Java then sees
				// ["x","b"]. A null array skips the copy.
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
				return __ret;
			}

			IntPtr id_addTags_arrayLjava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='addTags' and count(parameter)=1 and parameter[1][@type='java.lang.String...']]"
			[Register ("addTags", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetAddTags_arrayLjava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor AddTags (params string?[]? p0)
			{
				if (id_addTags_arrayLjava_lang_String_ == IntPtr.Zero)
					id_addTags_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addTags", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				// NewArray builds a Java String[] holding copies of the managed elements. The
				// params modifier lets callers write AddTags("a", "b") and get a two-element
				// array.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor __ret = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_addTags_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				// The copy back from the Java array into the managed one makes any change Java
				// made to the array visible to the caller, and the local array reference is then
				// released. Both steps run only for a non-null managed array.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				return __ret;
			}

			static Delegate? cb_clearAttribute_Ljava_lang_String_;
			static Delegate GetClearAttribute_Ljava_lang_String_Handler ()
			{
				if (cb_clearAttribute_Ljava_lang_String_ == null)
					cb_clearAttribute_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_ClearAttribute_Ljava_lang_String_));
				return cb_clearAttribute_Ljava_lang_String_;
			}

			/// <summary>
			/// Same single-string unwrapping as n_AddTag, dispatching to the managed ClearAttribute
			/// and handing back a new local reference to the editor it returns.
			/// </summary>
			static IntPtr n_ClearAttribute_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ClearAttribute (p0));
			}

			IntPtr id_clearAttribute_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='clearAttribute' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clearAttribute", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearAttribute_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor ClearAttribute (string? p0)
			{
				// Same method-ID caching and string marshalling as AddTag: a temporary Java string
				// is made, passed as the only argument, and deleted once the call returns.
				if (id_clearAttribute_Ljava_lang_String_ == IntPtr.Zero)
					id_clearAttribute_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "clearAttribute", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor __ret = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_clearAttribute_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static Delegate? cb_clearAttributes_Ljava_lang_Iterable_;
			static Delegate GetClearAttributes_Ljava_lang_Iterable_Handler ()
			{
				if (cb_clearAttributes_Ljava_lang_Iterable_ == null)
					cb_clearAttributes_Ljava_lang_Iterable_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_ClearAttributes_Ljava_lang_Iterable_));
				return cb_clearAttributes_Ljava_lang_Iterable_;
			}

			/// <summary>
			/// Wraps the incoming Iterable without taking ownership, then passes it to the managed
			/// ClearAttributes overload that takes IIterable.
			/// </summary>
			static IntPtr n_ClearAttributes_Ljava_lang_Iterable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ClearAttributes (p0));
			}

			IntPtr id_clearAttributes_Ljava_lang_Iterable_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='clearAttributes' and count(parameter)=1 and parameter[1][@type='java.lang.Iterable']]"
			[Register ("clearAttributes", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearAttributes_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor ClearAttributes (global::Java.Lang.IIterable? p0)
			{
				// Passes the Iterable's existing handle, so no temporary reference needs
				// releasing. GetObject takes ownership of the returned local reference.
				if (id_clearAttributes_Ljava_lang_Iterable_ == IntPtr.Zero)
					id_clearAttributes_Ljava_lang_Iterable_ = JNIEnv.GetMethodID (class_ref, "clearAttributes", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_clearAttributes_Ljava_lang_Iterable_, __args), JniHandleOwnership.TransferLocalRef)!;
			}

			static Delegate? cb_clearAttributes_arrayLjava_lang_String_;
			static Delegate GetClearAttributes_arrayLjava_lang_String_Handler ()
			{
				if (cb_clearAttributes_arrayLjava_lang_String_ == null)
					cb_clearAttributes_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_ClearAttributes_arrayLjava_lang_String_));
				return cb_clearAttributes_arrayLjava_lang_String_;
			}

			/// <summary>
			/// Copies the Java array into managed form, runs ClearAttributes, then writes the
			/// managed array back into the Java array so that edits made by the implementation
			/// become visible to Java.
			/// </summary>
			static IntPtr n_ClearAttributes_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = (string[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClearAttributes (p0));
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
				return __ret;
			}

			IntPtr id_clearAttributes_arrayLjava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='clearAttributes' and count(parameter)=1 and parameter[1][@type='java.lang.String...']]"
			[Register ("clearAttributes", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearAttributes_arrayLjava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor ClearAttributes (params string?[]? p0)
			{
				if (id_clearAttributes_arrayLjava_lang_String_ == IntPtr.Zero)
					id_clearAttributes_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "clearAttributes", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				// A temporary Java String[] is built from the params array. After the call it is
				// copied back into the managed array and released, but only when the managed array
				// is non-null.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor __ret = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_clearAttributes_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				return __ret;
			}

			static Delegate? cb_clearTags;
			static Delegate GetClearTagsHandler ()
			{
				if (cb_clearTags == null)
					cb_clearTags = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_ClearTags));
				return cb_clearTags;
			}

			/// <summary>
			/// No-argument callback. The _JniMarshal_PP_L delegate type matches this signature: the
			/// JNI environment and this pointers, returning an object handle.
			/// </summary>
			static IntPtr n_ClearTags (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.ClearTags ());
			}

			IntPtr id_clearTags;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='clearTags' and count(parameter)=0]"
			[Register ("clearTags", "()Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearTagsHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor ClearTags ()
			{
				// Only the method ID is cached, since there are no arguments and so no JValue
				// buffer is needed. The returned local reference goes to GetObject with
				// TransferLocalRef.
				if (id_clearTags == IntPtr.Zero)
					id_clearTags = JNIEnv.GetMethodID (class_ref, "clearTags", "()Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_clearTags), JniHandleOwnership.TransferLocalRef)!;
			}

			static Delegate? cb_commit;
			static Delegate GetCommitHandler ()
			{
				// Uses _JniMarshal_PP_Z because n_Commit returns a bool rather than an object
				// handle, matching the ()Z signature.
				if (cb_commit == null)
					cb_commit = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_Commit));
				return cb_commit;
			}

			/// <summary>
			/// Returns the managed Commit result directly as a JNI boolean. No reference conversion
			/// happens because no object crosses back to Java.
			/// </summary>
			static bool n_Commit (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.Commit ();
			}

			IntPtr id_commit;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='commit' and count(parameter)=0]"
			[Register ("commit", "()Z", "GetCommitHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe bool Commit ()
			{
				// Lazily caches the commit method ID like the other members. CallBooleanMethod
				// returns the primitive result, so there is no reference to take over or release.
				if (id_commit == IntPtr.Zero)
					id_commit = JNIEnv.GetMethodID (class_ref, "commit", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_commit);
			}

			static Delegate? cb_removeTag_Ljava_lang_String_;
			static Delegate GetRemoveTag_Ljava_lang_String_Handler ()
			{
				if (cb_removeTag_Ljava_lang_String_ == null)
					cb_removeTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_RemoveTag_Ljava_lang_String_));
				return cb_removeTag_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for removeTag: the string is read without taking ownership,
			/// RemoveTag is dispatched, and the returned editor is handed back as a new local
			/// reference.
			/// </summary>
			static IntPtr n_RemoveTag_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.RemoveTag (p0));
			}

			IntPtr id_removeTag_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='removeTag' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("removeTag", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetRemoveTag_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor RemoveTag (string? p0)
			{
				// Same pattern as AddTag: cache the ID, create a temporary Java string, call,
				// delete the string, then return the wrapped editor for chaining.
				if (id_removeTag_Ljava_lang_String_ == IntPtr.Zero)
					id_removeTag_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeTag", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor __ret = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_removeTag_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static Delegate? cb_removeTags_Ljava_lang_Iterable_;
			static Delegate GetRemoveTags_Ljava_lang_Iterable_Handler ()
			{
				if (cb_removeTags_Ljava_lang_Iterable_ == null)
					cb_removeTags_Ljava_lang_Iterable_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_RemoveTags_Ljava_lang_Iterable_));
				return cb_removeTags_Ljava_lang_Iterable_;
			}

			/// <summary>
			/// Iterable overload of the Java-to-managed removeTags path. The argument reference
			/// stays owned by the JVM frame.
			/// </summary>
			static IntPtr n_RemoveTags_Ljava_lang_Iterable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.RemoveTags (p0));
			}

			IntPtr id_removeTags_Ljava_lang_Iterable_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='removeTags' and count(parameter)=1 and parameter[1][@type='java.lang.Iterable']]"
			[Register ("removeTags", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetRemoveTags_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor RemoveTags (global::Java.Lang.IIterable? p0)
			{
				// The Iterable's own handle is the argument, so unlike the string overloads there
				// is no local reference to delete.
				if (id_removeTags_Ljava_lang_Iterable_ == IntPtr.Zero)
					id_removeTags_Ljava_lang_Iterable_ = JNIEnv.GetMethodID (class_ref, "removeTags", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_removeTags_Ljava_lang_Iterable_, __args), JniHandleOwnership.TransferLocalRef)!;
			}

			static Delegate? cb_removeTags_arrayLjava_lang_String_;
			static Delegate GetRemoveTags_arrayLjava_lang_String_Handler ()
			{
				if (cb_removeTags_arrayLjava_lang_String_ == null)
					cb_removeTags_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_RemoveTags_arrayLjava_lang_String_));
				return cb_removeTags_arrayLjava_lang_String_;
			}

			/// <summary>
			/// Array copy-in and copy-back around the managed RemoveTags, so changes to element
			/// values made by the implementation reach the Java caller's array.
			/// </summary>
			static IntPtr n_RemoveTags_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = (string[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.RemoveTags (p0));
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
				return __ret;
			}

			IntPtr id_removeTags_arrayLjava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='removeTags' and count(parameter)=1 and parameter[1][@type='java.lang.String...']]"
			[Register ("removeTags", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetRemoveTags_arrayLjava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor RemoveTags (params string?[]? p0)
			{
				// Builds a temporary Java String[]. For a non-null managed array, any change Java
				// made to it is copied back into that array before the local reference is
				// released.
				if (id_removeTags_arrayLjava_lang_String_ == IntPtr.Zero)
					id_removeTags_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeTags", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor __ret = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_removeTags_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				return __ret;
			}

			static Delegate? cb_setAttribute_Ljava_lang_String_Ljava_lang_String_;
			static Delegate GetSetAttribute_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_setAttribute_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_setAttribute_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_L (n_SetAttribute_Ljava_lang_String_Ljava_lang_String_));
				return cb_setAttribute_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Two-argument callback using _JniMarshal_PPLL_L. Each string is read from the JVM
			/// frame's reference without taking ownership, in parameter order.
			/// </summary>
			static IntPtr n_SetAttribute_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetAttribute (p0, p1));
			}

			IntPtr id_setAttribute_Ljava_lang_String_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='setAttribute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
			[Register ("setAttribute", "(Ljava/lang/String;Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetAttribute_Ljava_lang_String_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor SetAttribute (string? p0, string? p1)
			{
				if (id_setAttribute_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_setAttribute_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAttribute", "(Ljava/lang/String;Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				// Both strings become separate local references, stored at indexes 0 and 1 of a
				// two-slot JValue buffer in Java parameter order. Both are deleted only after
				// CallObjectMethod returns, so the Java side sees valid arguments for the whole
				// call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor __ret = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_setAttribute_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				return __ret;
			}

			static Delegate? cb_setContactKey_Ljava_lang_String_;
			static Delegate GetSetContactKey_Ljava_lang_String_Handler ()
			{
				if (cb_setContactKey_Ljava_lang_String_ == null)
					cb_setContactKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SetContactKey_Ljava_lang_String_));
				return cb_setContactKey_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for setContactKey, with the same single-string unwrapping and
			/// the returned editor handed back as a new local reference.
			/// </summary>
			static IntPtr n_SetContactKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetContactKey (p0));
			}

			IntPtr id_setContactKey_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='setContactKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setContactKey", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetContactKey_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor SetContactKey (string? p0)
			{
				// Same temporary-string pattern: the contact key is copied into a Java string for
				// the call and deleted after it, and the returned editor is wrapped with
				// TransferLocalRef.
				if (id_setContactKey_Ljava_lang_String_ == IntPtr.Zero)
					id_setContactKey_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setContactKey", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor __ret = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_setContactKey_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static Delegate? cb_setSignedString_Ljava_lang_String_;
			static Delegate GetSetSignedString_Ljava_lang_String_Handler ()
			{
				if (cb_setSignedString_Ljava_lang_String_ == null)
					cb_setSignedString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SetSignedString_Ljava_lang_String_));
				return cb_setSignedString_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for setSignedString. The string reference belongs to the JVM
			/// frame, so it is read with DoNotTransfer.
			/// </summary>
			static IntPtr n_SetSignedString_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetSignedString (p0));
			}

			IntPtr id_setSignedString_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.Editor']/method[@name='setSignedString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setSignedString", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetSignedString_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor SetSignedString (string? p0)
			{
				// Creates one temporary Java string for the argument and deletes it after the
				// call. The Java result becomes the returned editor.
				if (id_setSignedString_Ljava_lang_String_ == IntPtr.Zero)
					id_setSignedString_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSignedString", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor __ret = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IEditor> (JNIEnv.CallObjectMethod (Handle, id_setSignedString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}
		}

		[Register ("com/salesforce/marketingcloud/registration/RegistrationManager$Editor", "", "Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker")]
		public partial interface IEditor : IJavaObject, IDisposable, IJavaPeerable {

			/// <summary>
			/// Every Editor method except Commit returns an Editor, so calls chain, for example
			/// Edit().AddTag("x").SetContactKey("k").Commit(). The Register connectors point at
			/// IEditorInvoker's handler methods, which the runtime uses when Java calls a managed
			/// implementation.
			/// </summary>
			[Register ("addTag", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetAddTag_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor AddTag (string? p0);

			/// <summary>
			/// The Iterable and params string[] overloads share the Java name addTags and differ
			/// only in JNI signature, so each has its own connector and method-ID cache in
			/// IEditorInvoker.
			/// </summary>
			[Register ("addTags", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetAddTags_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor AddTags (Java.Lang.IIterable? p0);

			[Register ("addTags", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetAddTags_arrayLjava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor AddTags (params string?[]? p0);

			[Register ("clearAttribute", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearAttribute_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor ClearAttribute (string? p0);

			[Register ("clearAttributes", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearAttributes_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor ClearAttributes (Java.Lang.IIterable? p0);

			[Register ("clearAttributes", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearAttributes_arrayLjava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor ClearAttributes (params string?[]? p0);

			[Register ("clearTags", "()Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearTagsHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor ClearTags ();

			/// <summary>
			/// Commit is the only Editor member that does not return an Editor. Its bool result,
			/// JNI type Z, is passed through unchanged in both directions.
			/// </summary>
			[Register ("commit", "()Z", "GetCommitHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			bool Commit ();

			[Register ("removeTag", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetRemoveTag_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor RemoveTag (string? p0);

			[Register ("removeTags", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetRemoveTags_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor RemoveTags (Java.Lang.IIterable? p0);

			[Register ("removeTags", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetRemoveTags_arrayLjava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor RemoveTags (params string?[]? p0);

			[Register ("setAttribute", "(Ljava/lang/String;Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetAttribute_Ljava_lang_String_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor SetAttribute (string? p0, string? p1);

			[Register ("setContactKey", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetContactKey_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor SetContactKey (string? p0);

			[Register ("setSignedString", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetSignedString_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IEditorInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			IRegistrationManager.IEditor SetSignedString (string? p0);

		}

		/// <summary>
		/// Carries the Registration that a listener received into managed EventHandler callbacks.
		/// IRegistrationEventListenerImplementor creates one per OnRegistrationReceived call.
		/// </summary>
		public class RegistrationEventEventArgs : global::System.EventArgs {

			public RegistrationEventEventArgs (global::Com.Salesforce.Marketingcloud.Registration.Registration p0)
			{
				this.p0 = p0;
			}

			/// <summary>
			/// Set only by the constructor and exposed through the read-only P0 property, so a
			/// handler cannot swap the Registration seen by later handlers.
			/// </summary>
			Registration p0;
			public Registration P0 {
				get { return p0; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/salesforce/marketingcloud/registration/RegistrationManager_RegistrationEventListenerImplementor")]
		internal sealed partial class IRegistrationEventListenerImplementor : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IRegistrationEventListener {
			/// <summary>
			/// The object passed as the sender argument of each Handler call. It is set at the end
			/// of the constructor, after the Java peer exists.
			/// </summary>
			object sender;

			/// <summary>
			/// Starts with no handle, then creates a Java instance through its no-argument
			/// constructor.
			/// </summary>
			public IRegistrationEventListenerImplementor (object sender)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero handle at this point means a Java peer is already attached, so
				// creating another would leave two Java objects for one managed listener. The
				// method returns early in that case.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;
				// Creation is split into three steps: StartCreateInstance allocates the Java
				// object, SetHandle ties it to this managed instance while taking over the local
				// reference, and FinishCreateInstance runs the Java constructor. The handle has to
				// be set before the constructor runs so calls arriving during construction can
				// find this object.
				JniObjectReference h = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (h.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
				this.sender = sender;
			}

			#pragma warning disable 0169
			public EventHandler<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.RegistrationEventEventArgs> Handler;
			#pragma warning restore 0169
			/// <summary>
			/// Called when a Registration arrives. The args are built only when at least one
			/// handler is attached, and every attached handler gets the same args instance and
			/// sender.
			/// </summary>
			public void OnRegistrationReceived (global::Com.Salesforce.Marketingcloud.Registration.Registration p0)
			{
				// Copying the field into a local first means a handler removed by another thread
				// between the null check and the call cannot cause a NullReferenceException.
				EventHandler<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.RegistrationEventEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.RegistrationEventEventArgs (p0));
			}

			/// <summary>
			/// True when no handler is attached, letting code that holds an implementor check
			/// whether it still forwards to anything.
			/// </summary>
			internal static bool __IsEmpty (IRegistrationEventListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		[Register ("com/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener", "", "Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IRegistrationEventListenerInvoker")]
		public partial interface IRegistrationEventListener : IJavaObject, IDisposable, IJavaPeerable {

			/// <summary>
			/// The single callback Java invokes with each Registration. Its Register connector
			/// points to IRegistrationEventListenerInvoker, which handles calls from Java into
			/// managed implementations.
			/// </summary>
			[Register ("onRegistrationReceived", "(Lcom/salesforce/marketingcloud/registration/Registration;)V", "GetOnRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IRegistrationEventListenerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			void OnRegistrationReceived (global::Com.Salesforce.Marketingcloud.Registration.Registration p0);

		}

		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener", DoNotGenerateAcw=true)]
		internal partial class IRegistrationEventListenerInvoker : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager.IRegistrationEventListener {
			/// <summary>
			/// Static peer metadata for the listener interface, shared by all invoker instances.
			/// java_class_ref below comes from it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener", typeof (IRegistrationEventListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped listener's runtime class. It is created in the
			/// constructor, released in Dispose and used for the onRegistrationReceived method-ID
			/// lookup.
			/// </summary>
			IntPtr class_ref;

			public static IRegistrationManager.IRegistrationEventListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IRegistrationManager.IRegistrationEventListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects handles whose Java object does not implement RegistrationEventListener,
			/// throwing InvalidCastException with the actual class name before any peer state
			/// exists.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.salesforce.marketingcloud.registration.RegistrationManager.RegistrationEventListener'.");
				return handle;
			}

			/// <summary>
			/// Deletes the class global reference once and then zeroes it, so a repeated Dispose
			/// does not delete it again. The base then releases the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The handle is validated before the base constructor stores it. The local class
			/// reference from GetObjectClass is promoted to a global reference and then freed at
			/// once.
			/// </summary>
			public IRegistrationEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_;
			/// <summary>
			/// Lazily builds and caches the void-returning callback delegate (_JniMarshal_PPL_V)
			/// that the runtime registers for Java-to-managed onRegistrationReceived calls.
			/// </summary>
			static Delegate GetOnRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_Handler ()
			{
				if (cb_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_ == null)
					cb_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_));
				return cb_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_;
			}

			/// <summary>
			/// Runs when Java calls onRegistrationReceived on a managed listener. Both references
			/// belong to the JVM frame, hence DoNotTransfer, and nothing is handed back because the
			/// method returns void.
			/// </summary>
			static void n_OnRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<IRegistrationManager.IRegistrationEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.Registration> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The null-forgiving operator only satisfies the non-nullable interface parameter;
				// a null Java argument still reaches the managed implementation as null.
				__this.OnRegistrationReceived (p0!);
			}

			IntPtr id_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.RegistrationEventListener']/method[@name='onRegistrationReceived' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.registration.Registration']]"
			[Register ("onRegistrationReceived", "(Lcom/salesforce/marketingcloud/registration/Registration;)V", "GetOnRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManager/IRegistrationEventListenerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
			public unsafe void OnRegistrationReceived (global::Com.Salesforce.Marketingcloud.Registration.Registration? p0)
			{
				// Lazily resolves the method ID on the wrapped object's runtime class, after which
				// CallVoidMethod invokes it with the Registration's handle as the only argument
				// and returns nothing.
				if (id_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_ == IntPtr.Zero)
					id_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_ = JNIEnv.GetMethodID (class_ref, "onRegistrationReceived", "(Lcom/salesforce/marketingcloud/registration/Registration;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_, __args);
			}

		}
	}
}
