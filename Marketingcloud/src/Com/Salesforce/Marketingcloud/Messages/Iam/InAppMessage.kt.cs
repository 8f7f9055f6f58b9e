/*
 * Lets managed code create, read, copy and parcel a Java in-app message object and its nested
 * value and enum classes by calling across JNI. Each wrapper class holds one static JniPeerMembers
 * table bound to its Java class name. Every member looks up its Java method, constructor or static
 * field in that table by a "name.signature" key and then calls it. Constructors pack arguments
 * into a stack array in Java parameter order, create the Java object in two steps and bind its
 * handle to the managed peer. References the code makes itself are freed in finally blocks, and
 * GC.KeepAlive holds passed wrappers until each call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Messages.Iam
{
    /// <summary>
    /// The Register attribute binds this managed class to the Java class named by its
    /// slash-separated path. DoNotGenerateAcw=true says that Java class already exists, so no Java
    /// callable wrapper is produced for it. Because the class is sealed, this.GetType() in the
    /// constructors is always InAppMessage, and the nonvirtual calls below always target this exact
    /// Java class.
    /// </summary>
    [global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage", DoNotGenerateAcw=true)]
    public sealed class InAppMessage : global::Java.Lang.Object, global::Android.OS.IParcelable {
    
    	/// <summary>
    	/// Exposes the Java static CREATOR field, which Android's Parcel machinery uses to rebuild
    	/// an instance from parcel data. The property stores nothing: each read fetches the field
    	/// again through _members and wraps it anew, so a caller that needs it often can keep the
    	/// returned wrapper.
    	/// </summary>
    	[global::Android.Runtime.Register ("CREATOR")]
    
    	public static new global::Android.OS.IParcelableCreator Creator {
    		// The key joins the Java field name and its JNI type with a dot. GetObjectValue yields
    		// a local reference, and TransferLocalRef hands that reference to GetObject. The
    		// wrapper then owns it, so no local reference is left behind after the getter returns.
    		get { return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator>(_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef); }
    	}
    
    	/// <summary>
    	/// One lookup table per Java class. It resolves the class by the given path, where a nested
    	/// class is written with a dollar sign, and caches each method and field ID under the key
    	/// strings used below. The first call to a member pays for the lookup, and later calls
    	/// reuse the cached ID. A mistyped path or key fails only at run time, when the member is
    	/// first called.
    	/// </summary>
    	static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessage", typeof (InAppMessage));
    
    	/// <summary>
    	/// Gives other code in the assembly the JNI class handle from the same table, without
    	/// needing an instance.
    	/// </summary>
    	internal static nint class_ref {
    		get { return _members.JniPeerType.PeerReference.Handle; }
    	}
    
    	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    		get { return _members; }
    	}
    
    	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    	protected override nint ThresholdClass {
    		get { return _members.JniPeerType.PeerReference.Handle; }
    	}
    
    	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    	protected override global::System.Type ThresholdType {
    		get { return _members.ManagedPeerType; }
    	}
    
    	/// <summary>
    	/// Wraps an existing Java object instead of making a new one; the runtime uses it when a
    	/// returned handle must become an InAppMessage, as in the GetObject calls below. The
    	/// transfer value decides whether the wrapper takes over the reference or leaves it with
    	/// the caller.
    	/// </summary>
    	internal InAppMessage (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    
    	[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;ILjava/util/Date;Ljava/util/Date;Ljava/util/Date;ILcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;Ljava/lang/String;JLjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;Ljava/util/List;)V", "")]
    	public unsafe InAppMessage (string? p0, string? p1, int p2, global::Java.Util.Date? p3, global::Java.Util.Date? p4, global::Java.Util.Date? p5, int p6, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type? p7, string? p8, long p9, string? p10, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p11, string? p12, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p13, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder? p14, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media? p15, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? p16, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? p17, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton? p18, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig? p19, global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button?> p20)
    		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    	{
    		// A non-zero handle means the base constructor already bound this peer to a Java
    		// object. Creating a second Java object would leave the first unowned, so the
    		// constructor stops here in that case.
    		if (Handle != IntPtr.Zero)
    			return;
    
    		// Java strings must exist as JNI local references before they can be passed. Each of
    		// the five string parameters, p0, p1, p8, p10 and p12, gets one here, and the finally
    		// block deletes each of them after the call.
    		IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
    		IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
    		IntPtr native_p8 = global::Android.Runtime.JNIEnv.NewString (p8);
    		IntPtr native_p10 = global::Android.Runtime.JNIEnv.NewString (p10);
    		IntPtr native_p12 = global::Android.Runtime.JNIEnv.NewString (p12);
    		// Turns the managed list of Button into a java.util.List local reference so it can
    		// fill the last slot. Like the strings, that reference is released in the finally
    		// block.
    		IntPtr native_p20 = global::Android.Runtime.JavaList<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button>.ToLocalJniHandle (p20);
    		try {
    			// stackalloc needs the unsafe context declared on the constructor. The 21 slots
    			// hold one value per Java parameter. The long p9 still takes only one slot,
    			// because JniArgumentValue mirrors JNI's jvalue union, which is wide enough for
    			// any single argument.
    			JniArgumentValue* __args = stackalloc JniArgumentValue [21];
    			__args [0] = new JniArgumentValue (native_p0);
    			__args [1] = new JniArgumentValue (native_p1);
    			__args [2] = new JniArgumentValue (p2);
    			// Wrapper arguments pass their existing Java handle, and a null argument passes
    			// IntPtr.Zero, which Java receives as null. No new reference is made, so these
    			// slots need nothing deleted, only the wrapper kept alive.
    			__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
    			__args [4] = new JniArgumentValue (p4 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
    			__args [5] = new JniArgumentValue (p5 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
    			__args [6] = new JniArgumentValue (p6);
    			__args [7] = new JniArgumentValue (p7 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p7).Handle);
    			__args [8] = new JniArgumentValue (native_p8);
    			// The C# long type selects the 64-bit JniArgumentValue constructor, which matches
    			// the J at this position. The parameter type and the signature must change
    			// together.
    			__args [9] = new JniArgumentValue (p9);
    			__args [10] = new JniArgumentValue (native_p10);
    			__args [11] = new JniArgumentValue (p11 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p11).Handle);
    			__args [12] = new JniArgumentValue (native_p12);
    			__args [13] = new JniArgumentValue (p13 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p13).Handle);
    			__args [14] = new JniArgumentValue (p14 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p14).Handle);
    			__args [15] = new JniArgumentValue (p15 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p15).Handle);
    			__args [16] = new JniArgumentValue (p16 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p16).Handle);
    			__args [17] = new JniArgumentValue (p17 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p17).Handle);
    			__args [18] = new JniArgumentValue (p18 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p18).Handle);
    			__args [19] = new JniArgumentValue (p19 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p19).Handle);
    			__args [20] = new JniArgumentValue (native_p20);
    			// First creation step. It produces the Java object for this.GetType() using this
    			// signature and these arguments, and returns a local reference to it.
    			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;ILjava/util/Date;Ljava/util/Date;Ljava/util/Date;ILcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;Ljava/lang/String;JLjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;Ljava/util/List;)V", this.GetType (), __args);
    			// Binds the new Java object to this wrapper before the second step. With
    			// TransferLocalRef, SetHandle takes over the returned local reference, which is
    			// why it is not among the references deleted in the finally block.
    			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    			// Second creation step, with the same signature and arguments. It completes
    			// construction for the object already bound to this peer, which is why SetHandle
    			// must come first.
    			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;ILjava/util/Date;Ljava/util/Date;Ljava/util/Date;ILcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;Ljava/lang/String;JLjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;Ljava/util/List;)V", this, __args);
    		} finally {
    			// Runs even when the Java call throws, so the string and list references made
    			// above never build up in the thread's local reference table. Deleting a local
    			// reference only drops this method's hold on the object, not any hold the new Java
    			// object keeps.
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p8);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p10);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p12);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p20);
    			// Keeps each passed wrapper reachable until the Java call has returned. Otherwise
    			// the collector could finalize a wrapper whose handle is still in the argument
    			// array and release that Java reference mid-call.
    			GC.KeepAlive (p3);
    			GC.KeepAlive (p4);
    			GC.KeepAlive (p5);
    			GC.KeepAlive (p7);
    			GC.KeepAlive (p11);
    			GC.KeepAlive (p13);
    			GC.KeepAlive (p14);
    			GC.KeepAlive (p15);
    			GC.KeepAlive (p16);
    			GC.KeepAlive (p17);
    			GC.KeepAlive (p18);
    			GC.KeepAlive (p19);
    			// The managed list is held as well, so it lives at least as long as the call that
    			// used the reference made from it.
    			GC.KeepAlive (p20);
    		}
    	}
    
    	/// <summary>
    	/// Binds the Kotlin default-argument constructor: the same 21 parameters, followed by an
    	/// int bit mask and a DefaultConstructorMarker. Under Kotlin's convention, setting bit i of
    	/// the mask makes parameter i take its declared default, and whatever value is passed in
    	/// that slot is ignored.
    	/// </summary>
    	[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;ILjava/util/Date;Ljava/util/Date;Ljava/util/Date;ILcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;Ljava/lang/String;JLjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;Ljava/util/List;ILkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
    	public unsafe InAppMessage (string? p0, string? p1, int p2, global::Java.Util.Date? p3, global::Java.Util.Date? p4, global::Java.Util.Date? p5, int p6, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type? p7, string? p8, long p9, string? p10, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p11, string? p12, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p13, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder? p14, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media? p15, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? p16, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? p17, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton? p18, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig? p19, global::System.Collections.IList? p20, int p21, global::Kotlin.Jvm.Internal.DefaultConstructorMarker? p22)
    		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    	{
    		// Same early exit as the other constructors when this peer is already bound to a Java
    		// object.
    		if (Handle != IntPtr.Zero)
    			return;
    
    		IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
    		IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
    		IntPtr native_p8 = global::Android.Runtime.JNIEnv.NewString (p8);
    		IntPtr native_p10 = global::Android.Runtime.JNIEnv.NewString (p10);
    		IntPtr native_p12 = global::Android.Runtime.JNIEnv.NewString (p12);
    		// Here the list parameter is the non-generic IList, so the non-generic JavaList
    		// converter builds the java.util.List reference. Its elements are not typed as Button
    		// on the managed side.
    		IntPtr native_p20 = global::Android.Runtime.JavaList.ToLocalJniHandle (p20);
    		try {
    			// 23 slots: the 21 values, then the mask, then the marker, in the order the
    			// signature lists them.
    			JniArgumentValue* __args = stackalloc JniArgumentValue [23];
    			__args [0] = new JniArgumentValue (native_p0);
    			__args [1] = new JniArgumentValue (native_p1);
    			__args [2] = new JniArgumentValue (p2);
    			__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
    			__args [4] = new JniArgumentValue (p4 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
    			__args [5] = new JniArgumentValue (p5 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
    			__args [6] = new JniArgumentValue (p6);
    			__args [7] = new JniArgumentValue (p7 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p7).Handle);
    			__args [8] = new JniArgumentValue (native_p8);
    			__args [9] = new JniArgumentValue (p9);
    			__args [10] = new JniArgumentValue (native_p10);
    			__args [11] = new JniArgumentValue (p11 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p11).Handle);
    			__args [12] = new JniArgumentValue (native_p12);
    			__args [13] = new JniArgumentValue (p13 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p13).Handle);
    			__args [14] = new JniArgumentValue (p14 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p14).Handle);
    			__args [15] = new JniArgumentValue (p15 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p15).Handle);
    			__args [16] = new JniArgumentValue (p16 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p16).Handle);
    			__args [17] = new JniArgumentValue (p17 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p17).Handle);
    			__args [18] = new JniArgumentValue (p18 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p18).Handle);
    			__args [19] = new JniArgumentValue (p19 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p19).Handle);
    			__args [20] = new JniArgumentValue (native_p20);
    			// The mask chooses which parameters fall back to defaults. For example, 1 << 20 =
    			// 1048576 sets only bit 20, so p20 takes its default list and the other twenty
    			// values are used as given. A mask of 0 uses every value given. All 21 parameter
    			// bits fit in the one 32-bit int.
    			__args [21] = new JniArgumentValue (p21);
    			// By Kotlin's convention the marker carries no data and is passed as null. Its
    			// type only keeps this signature distinct from any ordinary constructor.
    			__args [22] = new JniArgumentValue (p22 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p22).Handle);
    			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;ILjava/util/Date;Ljava/util/Date;Ljava/util/Date;ILcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;Ljava/lang/String;JLjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;Ljava/util/List;ILkotlin/jvm/internal/DefaultConstructorMarker;)V", this.GetType (), __args);
    			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;ILjava/util/Date;Ljava/util/Date;Ljava/util/Date;ILcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;Ljava/lang/String;JLjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;Ljava/util/List;ILkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
    		} finally {
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p8);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p10);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p12);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p20);
    			GC.KeepAlive (p3);
    			GC.KeepAlive (p4);
    			GC.KeepAlive (p5);
    			GC.KeepAlive (p7);
    			GC.KeepAlive (p11);
    			GC.KeepAlive (p13);
    			GC.KeepAlive (p14);
    			GC.KeepAlive (p15);
    			GC.KeepAlive (p16);
    			GC.KeepAlive (p17);
    			GC.KeepAlive (p18);
    			GC.KeepAlive (p19);
    			GC.KeepAlive (p20);
    			// The marker wrapper is held too, in case a non-null one is passed.
    			GC.KeepAlive (p22);
    		}
    	}
    
    	/// <summary>
    	/// Builds the message from a JSONObject by handing it to the single-argument Java
    	/// constructor. No string or list references are made here, so the finally block only keeps
    	/// the argument alive.
    	/// </summary>
    	[global::Android.Runtime.Register (".ctor", "(Lorg/json/JSONObject;)V", "")]
    	public unsafe InAppMessage (global::Org.Json.JSONObject? p0)
    		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    	{
    		if (Handle != IntPtr.Zero)
    			return;
    
    		try {
    			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    			// The JSON wrapper passes its existing handle; a null argument reaches Java as a
    			// null reference.
    			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    			// Uses the short "(Lorg/json/JSONObject;)V" key. That key is distinct from the two
    			// longer constructor keys above, so each resolves its own Java constructor.
    			var __r = _members.InstanceMethods.StartCreateInstance ("(Lorg/json/JSONObject;)V", this.GetType (), __args);
    			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    			_members.InstanceMethods.FinishCreateInstance ("(Lorg/json/JSONObject;)V", this, __args);
    		} finally {
    			// Holds the JSON wrapper until both creation steps have finished using its handle.
    			GC.KeepAlive (p0);
    		}
    	}
    
    	/// <summary>
    	/// The JNI name begins with a hyphen, which no Java source can declare or call by name.
    	/// This member can therefore be reached only through the exact key string below. It returns
    	/// the Java string result as a managed string.
    	/// </summary>
    	[global::Android.Runtime.Register ("-activityInstanceId", "()Ljava/lang/String;", "")]
    	public unsafe string? _activityInstanceId ()
    	{
    		// Keys follow the form method name, a dot, then the JNI signature, and _members caches
    		// the method ID under that whole string.
    		const string __id = "-activityInstanceId.()Ljava/lang/String;";
    
    		// A nonvirtual call runs the method as declared on this Java class and skips any
    		// override. Passing null as the argument pointer means the method takes no arguments.
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		// Copies the Java string into a managed string and, through TransferLocalRef, releases
    		// the local reference the call returned.
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    #pragma warning disable 0809
    
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_backgroundColor", "()Ljava/lang/String;", "")]
    	public unsafe string? _deprecated_backgroundColor ()
    	{
    		// Resolves the Java method named -deprecated_backgroundColor. This is a different JNI
    		// name from backgroundColor, used by BackgroundColor further down.
    		const string __id = "-deprecated_backgroundColor.()Ljava/lang/String;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    #pragma warning restore 0809
    
    	/// <summary>
    	/// Object results go through GetObject&lt;T&gt;, which returns a managed TextField peer for
    	/// the Java object and takes over the returned local reference.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_body", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? _deprecated_body ()
    	{
    		const string __id = "-deprecated_body.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		// The type argument must match the JNI return type in the key. A mismatch would make
    		// GetObject try to present the Java object as the wrong managed wrapper.
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    #pragma warning disable 0809
    
    	/// <summary>
    	/// Same pattern as the other deprecated string getters; only the hyphenated JNI name
    	/// differs.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_borderColor", "()Ljava/lang/String;", "")]
    	public unsafe string? _deprecated_borderColor ()
    	{
    		const string __id = "-deprecated_borderColor.()Ljava/lang/String;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    #pragma warning restore 0809
    
    	/// <summary>
    	/// Returns a Size enum wrapper read through the hyphenated -deprecated_borderWidth method.
    	/// BorderWidth below calls the Java method borderWidth instead.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_borderWidth", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? _deprecated_borderWidth ()
    	{
    		const string __id = "-deprecated_borderWidth.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns the ButtonConfig enum wrapper from the hyphenated Java method. The key must
    	/// carry the full nested class path with the dollar sign.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_buttonConfiguration", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig? _deprecated_buttonConfiguration ()
    	{
    		const string __id = "-deprecated_buttonConfiguration.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns the Java list of buttons, viewed from managed code as IList&lt;Button&gt;.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_buttons", "()Ljava/util/List;", "")]
    	public unsafe global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button?>? _deprecated_buttons ()
    	{
    		const string __id = "-deprecated_buttons.()Ljava/util/List;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		// JavaList<Button>.FromJniHandle wraps the java.util.List and, with TransferLocalRef,
    		// owns its reference. Reading the wrapper reads the Java list through JNI rather than
    		// a managed snapshot.
    		return global::Android.Runtime.JavaList<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns the CloseButton value wrapper; the nested class path in the key ends in
    	/// $CloseButton.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_closeButton", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton? _deprecated_closeButton ()
    	{
    		const string __id = "-deprecated_closeButton.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// A second Size getter. Its key differs from -deprecated_borderWidth only in the method
    	/// name, so each resolves its own Java method.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_cornerRadius", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? _deprecated_cornerRadius ()
    	{
    		const string __id = "-deprecated_cornerRadius.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    #pragma warning disable 0809
    
    	/// <summary>
    	/// A J return is read with InvokeNonvirtualInt64Method and returned as a long directly,
    	/// with no reference to convert or release.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_displayDuration", "()J", "")]
    	public unsafe long _deprecated_displayDuration ()
    	{
    		const string __id = "-deprecated_displayDuration.()J";
    
    		// The primitive result needs no wrapper, so no JniHandleOwnership is involved.
    		var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
    		return __rm;
    	}
    
    #pragma warning restore 0809
    
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_displayLimit", "()I", "")]
    	public unsafe int _deprecated_displayLimit ()
    	{
    		const string __id = "-deprecated_displayLimit.()I";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
    		return __rm;
    	}
    
    	/// <summary>
    	/// Returns a java.util.Date wrapper, not a System.DateTime; callers convert it themselves
    	/// if they need a managed date.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_endDateUtc", "()Ljava/util/Date;", "")]
    	public unsafe global::Java.Util.Date? _deprecated_endDateUtc ()
    	{
    		const string __id = "-deprecated_endDateUtc.()Ljava/util/Date;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    #pragma warning disable 0809
    
    	/// <summary>
    	/// Reads the hyphenated -deprecated_id method; Id further down calls the plain id method.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_id", "()Ljava/lang/String;", "")]
    	public unsafe string? _deprecated_id ()
    	{
    		const string __id = "-deprecated_id.()Ljava/lang/String;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    #pragma warning restore 0809
    
    	/// <summary>
    	/// Returns the LayoutOrder enum wrapper from the hyphenated Java method.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_layoutOrder", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder? _deprecated_layoutOrder ()
    	{
    		const string __id = "-deprecated_layoutOrder.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns the Media value wrapper, which implements IParcelable like this class.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_media", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media? _deprecated_media ()
    	{
    		const string __id = "-deprecated_media.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns another Date wrapper read through a hyphenated method name.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_modifiedDateUtc", "()Ljava/util/Date;", "")]
    	public unsafe global::Java.Util.Date? _deprecated_modifiedDateUtc ()
    	{
    		const string __id = "-deprecated_modifiedDateUtc.()Ljava/util/Date;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    #pragma warning disable 0809
    
    	/// <summary>
    	/// Reads an int through the hyphenated -deprecated_priority method; Priority below reads
    	/// the plain priority method.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_priority", "()I", "")]
    	public unsafe int _deprecated_priority ()
    	{
    		const string __id = "-deprecated_priority.()I";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
    		return __rm;
    	}
    
    #pragma warning restore 0809
    
    	/// <summary>
    	/// Date getter through the hyphenated name; same ownership handling as the other Date
    	/// getters.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_startDateUtc", "()Ljava/util/Date;", "")]
    	public unsafe global::Java.Util.Date? _deprecated_startDateUtc ()
    	{
    		const string __id = "-deprecated_startDateUtc.()Ljava/util/Date;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns a TextField wrapper, the same type that _deprecated_body returns, from a
    	/// different Java method.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_title", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? _deprecated_title ()
    	{
    		const string __id = "-deprecated_title.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns the Type enum wrapper. Every use of the nested Type is fully qualified, so it
    	/// cannot be mistaken for System.Type, which appears in ThresholdType.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_type", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type? _deprecated_type ()
    	{
    		const string __id = "-deprecated_type.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Last of the deprecated string getters; it reads -deprecated_windowColor.
    	/// </summary>
    	[global::System.Obsolete ("deprecated")]
    	[global::Android.Runtime.Register ("-deprecated_windowColor", "()Ljava/lang/String;", "")]
    	public unsafe string? _deprecated_windowColor ()
    	{
    		const string __id = "-deprecated_windowColor.()Ljava/lang/String;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// The DiagnosticId lets callers silence this particular warning by its id XAOBS001 without
    	/// turning off other obsolete warnings. The method name begins with a hyphen, like the
    	/// deprecated getters.
    	/// </summary>
    	[global::System.Obsolete ("While this member is 'public', Google considers it internal API and reserves the right to modify or delete it in the future. Use at your own risk.", DiagnosticId = "XAOBS001")]
    	[global::Android.Runtime.Register ("-toJson", "()Lorg/json/JSONObject;", "")]
    	public unsafe global::Org.Json.JSONObject? _toJson ()
    	{
    		// The key's return type is org/json/JSONObject, so the result is wrapped as
    		// Org.Json.JSONObject.
    		const string __id = "-toJson.()Lorg/json/JSONObject;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		// The returned JSONObject is a managed view of a Java object. Changes made to it
    		// through its own methods act on that Java object.
    		return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Non-deprecated getters from here on call the plain JNI names, such as backgroundColor,
    	/// with the same nonvirtual, no-argument pattern.
    	/// </summary>
    	[global::Android.Runtime.Register ("backgroundColor", "()Ljava/lang/String;", "")]
    	public unsafe string? BackgroundColor ()
    	{
    		const string __id = "backgroundColor.()Ljava/lang/String;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns the body TextField through the plain body method.
    	/// </summary>
    	[global::Android.Runtime.Register ("body", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? Body ()
    	{
    		const string __id = "body.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Reads the plain borderColor string.
    	/// </summary>
    	[global::Android.Runtime.Register ("borderColor", "()Ljava/lang/String;", "")]
    	public unsafe string? BorderColor ()
    	{
    		const string __id = "borderColor.()Ljava/lang/String;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns a Size enum wrapper read through the plain borderWidth method.
    	/// </summary>
    	[global::Android.Runtime.Register ("borderWidth", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? BorderWidth ()
    	{
    		const string __id = "borderWidth.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns the ButtonConfig enum wrapper through the plain buttonConfiguration method.
    	/// </summary>
    	[global::Android.Runtime.Register ("buttonConfiguration", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig? ButtonConfiguration ()
    	{
    		const string __id = "buttonConfiguration.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns the buttons as a live IList&lt;Button&gt; over the Java list, with the same
    	/// ownership handling as _deprecated_buttons.
    	/// </summary>
    	[global::Android.Runtime.Register ("buttons", "()Ljava/util/List;", "")]
    	public unsafe global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button?>? Buttons ()
    	{
    		const string __id = "buttons.()Ljava/util/List;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Android.Runtime.JavaList<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Named InvokeCloseButton rather than CloseButton because C# forbids a member with the
    	/// same name as a nested type of its class, and CloseButton is a nested type here. The JNI
    	/// name stays closeButton.
    	/// </summary>
    	[global::Android.Runtime.Register ("closeButton", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton? InvokeCloseButton ()
    	{
    		const string __id = "closeButton.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Kotlin data classes number their primary-constructor properties, and componentN returns
    	/// the Nth of them. Component1 returns a string, which matches p0 in the constructor
    	/// signature.
    	/// </summary>
    	[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
    	public unsafe string? Component1 ()
    	{
    		const string __id = "component1.()Ljava/lang/String;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component10 returns a long, which matches p9, the only J in the constructor signature.
    	/// This shows that componentN lines up with parameter p(N-1).
    	/// </summary>
    	[global::Android.Runtime.Register ("component10", "()J", "")]
    	public unsafe long Component10 ()
    	{
    		const string __id = "component10.()J";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
    		return __rm;
    	}
    
    	/// <summary>
    	/// Component11 returns a string, which matches p10 in the constructor.
    	/// </summary>
    	[global::Android.Runtime.Register ("component11", "()Ljava/lang/String;", "")]
    	public unsafe string? Component11 ()
    	{
    		const string __id = "component11.()Ljava/lang/String;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component12 returns Size, which matches p11.
    	/// </summary>
    	[global::Android.Runtime.Register ("component12", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? Component12 ()
    	{
    		const string __id = "component12.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component13 returns a string, which matches p12, the last of the five constructor
    	/// strings.
    	/// </summary>
    	[global::Android.Runtime.Register ("component13", "()Ljava/lang/String;", "")]
    	public unsafe string? Component13 ()
    	{
    		const string __id = "component13.()Ljava/lang/String;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component14 returns Size, which matches p13. Compare by value or by enum identity,
    	/// because each call makes a new wrapper reference.
    	/// </summary>
    	[global::Android.Runtime.Register ("component14", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? Component14 ()
    	{
    		const string __id = "component14.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component15 returns LayoutOrder, which matches p14.
    	/// </summary>
    	[global::Android.Runtime.Register ("component15", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder? Component15 ()
    	{
    		const string __id = "component15.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component16 returns Media, which matches p15.
    	/// </summary>
    	[global::Android.Runtime.Register ("component16", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media? Component16 ()
    	{
    		const string __id = "component16.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component17 and Component18 both return TextField, which match p16 and p17.
    	/// </summary>
    	[global::Android.Runtime.Register ("component17", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? Component17 ()
    	{
    		const string __id = "component17.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component18 returns the second TextField, which matches p17.
    	/// </summary>
    	[global::Android.Runtime.Register ("component18", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? Component18 ()
    	{
    		const string __id = "component18.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component19 returns CloseButton, which matches p18.
    	/// </summary>
    	[global::Android.Runtime.Register ("component19", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton? Component19 ()
    	{
    		const string __id = "component19.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component20 returns ButtonConfig, which matches p19.
    	/// </summary>
    	[global::Android.Runtime.Register ("component20", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig? Component20 ()
    	{
    		const string __id = "component20.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component21 returns the button list, which matches p20, wrapped as IList&lt;Button&gt;
    	/// over the Java list.
    	/// </summary>
    	[global::Android.Runtime.Register ("component21", "()Ljava/util/List;", "")]
    	public unsafe global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button?>? Component21 ()
    	{
    		const string __id = "component21.()Ljava/util/List;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Android.Runtime.JavaList<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	[global::Android.Runtime.Register ("component3", "()I", "")]
    	public unsafe int Component3 ()
    	{
    		const string __id = "component3.()I";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
    		return __rm;
    	}
    
    	/// <summary>
    	/// Component4 to Component6 return the three Date values, which match p3, p4 and p5 in that
    	/// order.
    	/// </summary>
    	[global::Android.Runtime.Register ("component4", "()Ljava/util/Date;", "")]
    	public unsafe global::Java.Util.Date? Component4 ()
    	{
    		const string __id = "component4.()Ljava/util/Date;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component5 returns the second Date, which matches p4.
    	/// </summary>
    	[global::Android.Runtime.Register ("component5", "()Ljava/util/Date;", "")]
    	public unsafe global::Java.Util.Date? Component5 ()
    	{
    		const string __id = "component5.()Ljava/util/Date;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component6 returns the third Date, which matches p5.
    	/// </summary>
    	[global::Android.Runtime.Register ("component6", "()Ljava/util/Date;", "")]
    	public unsafe global::Java.Util.Date? Component6 ()
    	{
    		const string __id = "component6.()Ljava/util/Date;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	[global::Android.Runtime.Register ("component7", "()I", "")]
    	public unsafe int Component7 ()
    	{
    		const string __id = "component7.()I";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
    		return __rm;
    	}
    
    	/// <summary>
    	/// Component8 returns Type, which matches p7.
    	/// </summary>
    	[global::Android.Runtime.Register ("component8", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type? Component8 ()
    	{
    		const string __id = "component8.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Component9 returns a string, which matches p8.
    	/// </summary>
    	[global::Android.Runtime.Register ("component9", "()Ljava/lang/String;", "")]
    	public unsafe string? Component9 ()
    	{
    		const string __id = "component9.()Ljava/lang/String;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns a new message built from the 21 given values, following Kotlin's data-class
    	/// copy. This instance is left unchanged. C# callers must supply every argument, because
    	/// this overload declares no defaults.
    	/// </summary>
    	[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;Ljava/lang/String;ILjava/util/Date;Ljava/util/Date;Ljava/util/Date;ILcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;Ljava/lang/String;JLjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;Ljava/util/List;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage? Copy (string? p0, string? p1, int p2, global::Java.Util.Date? p3, global::Java.Util.Date? p4, global::Java.Util.Date? p5, int p6, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type? p7, string? p8, long p9, string? p10, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p11, string? p12, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p13, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder? p14, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media? p15, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? p16, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? p17, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton? p18, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig? p19, global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button?> p20)
    	{
    		// The key's return part names the InAppMessage class itself, so the result is wrapped
    		// as a new InAppMessage rather than bound to this one.
    		const string __id = "copy.(Ljava/lang/String;Ljava/lang/String;ILjava/util/Date;Ljava/util/Date;Ljava/util/Date;ILcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;Ljava/lang/String;JLjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;Ljava/util/List;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage;";
    		IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
    		IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
    		IntPtr native_p8 = global::Android.Runtime.JNIEnv.NewString (p8);
    		IntPtr native_p10 = global::Android.Runtime.JNIEnv.NewString (p10);
    		IntPtr native_p12 = global::Android.Runtime.JNIEnv.NewString (p12);
    		// List conversion and the five string conversions mirror the constructor, and so does
    		// their cleanup in finally.
    		IntPtr native_p20 = global::Android.Runtime.JavaList<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button>.ToLocalJniHandle (p20);
    		try {
    			// 21 slots, with indexes matching the constructor's order, so values built for the
    			// constructor can be passed here unchanged.
    			JniArgumentValue* __args = stackalloc JniArgumentValue [21];
    			__args [0] = new JniArgumentValue (native_p0);
    			__args [1] = new JniArgumentValue (native_p1);
    			__args [2] = new JniArgumentValue (p2);
    			__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
    			__args [4] = new JniArgumentValue (p4 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
    			__args [5] = new JniArgumentValue (p5 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
    			__args [6] = new JniArgumentValue (p6);
    			__args [7] = new JniArgumentValue (p7 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p7).Handle);
    			__args [8] = new JniArgumentValue (native_p8);
    			__args [9] = new JniArgumentValue (p9);
    			__args [10] = new JniArgumentValue (native_p10);
    			__args [11] = new JniArgumentValue (p11 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p11).Handle);
    			__args [12] = new JniArgumentValue (native_p12);
    			__args [13] = new JniArgumentValue (p13 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p13).Handle);
    			__args [14] = new JniArgumentValue (p14 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p14).Handle);
    			__args [15] = new JniArgumentValue (p15 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p15).Handle);
    			__args [16] = new JniArgumentValue (p16 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p16).Handle);
    			__args [17] = new JniArgumentValue (p17 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p17).Handle);
    			__args [18] = new JniArgumentValue (p18 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p18).Handle);
    			__args [19] = new JniArgumentValue (p19 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p19).Handle);
    			__args [20] = new JniArgumentValue (native_p20);
    			// Unlike a constructor, copy is an ordinary instance method, so it is invoked on
    			// this object with the argument array.
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
    			// The returned InAppMessage wraps a separate Java object from this one; changes to
    			// one do not affect the other.
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		} finally {
    			// Releases the string and list references once copy has returned or thrown.
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p8);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p10);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p12);
    			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p20);
    			// Holds each wrapper argument until copy has finished with its handle.
    			GC.KeepAlive (p3);
    			GC.KeepAlive (p4);
    			GC.KeepAlive (p5);
    			GC.KeepAlive (p7);
    			GC.KeepAlive (p11);
    			GC.KeepAlive (p13);
    			GC.KeepAlive (p14);
    			GC.KeepAlive (p15);
    			GC.KeepAlive (p16);
    			GC.KeepAlive (p17);
    			GC.KeepAlive (p18);
    			GC.KeepAlive (p19);
    			GC.KeepAlive (p20);
    		}
    	}
    
    	/// <summary>
    	/// Returns the cornerRadius Size wrapper through the plain method name.
    	/// </summary>
    	[global::Android.Runtime.Register ("cornerRadius", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? CornerRadius ()
    	{
    		const string __id = "cornerRadius.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Implements the IParcelable method. It reports content flags from the Java side for
    	/// Android's parcel handling.
    	/// </summary>
    	[global::Android.Runtime.Register ("describeContents", "()I", "")]
    	public unsafe int DescribeContents ()
    	{
    		const string __id = "describeContents.()I";
    
    		// InvokeAbstractInt32Method dispatches through the object's class, as an interface
    		// method needs, unlike the nonvirtual accessors.
    		var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
    		return __rm;
    	}
    
    	/// <summary>
    	/// Reads the plain displayDuration method as a long.
    	/// </summary>
    	[global::Android.Runtime.Register ("displayDuration", "()J", "")]
    	public unsafe long DisplayDuration ()
    	{
    		const string __id = "displayDuration.()J";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
    		return __rm;
    	}
    
    	/// <summary>
    	/// Reads displayLimit as an int.
    	/// </summary>
    	[global::Android.Runtime.Register ("displayLimit", "()I", "")]
    	public unsafe int DisplayLimit ()
    	{
    		const string __id = "displayLimit.()I";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
    		return __rm;
    	}
    
    	/// <summary>
    	/// Returns the endDateUtc Date wrapper.
    	/// </summary>
    	[global::Android.Runtime.Register ("endDateUtc", "()Ljava/util/Date;", "")]
    	public unsafe global::Java.Util.Date? EndDateUtc ()
    	{
    		const string __id = "endDateUtc.()Ljava/util/Date;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Reads the plain id string.
    	/// </summary>
    	[global::Android.Runtime.Register ("id", "()Ljava/lang/String;", "")]
    	public unsafe string? Id ()
    	{
    		const string __id = "id.()Ljava/lang/String;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Named InvokeLayoutOrder because the nested type LayoutOrder already uses the name
    	/// LayoutOrder in this class.
    	/// </summary>
    	[global::Android.Runtime.Register ("layoutOrder", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder? InvokeLayoutOrder ()
    	{
    		const string __id = "layoutOrder.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Named InvokeMedia for the same reason: the nested class Media takes the plain name.
    	/// </summary>
    	[global::Android.Runtime.Register ("media", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media? InvokeMedia ()
    	{
    		const string __id = "media.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns the modifiedDateUtc Date wrapper.
    	/// </summary>
    	[global::Android.Runtime.Register ("modifiedDateUtc", "()Ljava/util/Date;", "")]
    	public unsafe global::Java.Util.Date? ModifiedDateUtc ()
    	{
    		const string __id = "modifiedDateUtc.()Ljava/util/Date;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Reads the priority int.
    	/// </summary>
    	[global::Android.Runtime.Register ("priority", "()I", "")]
    	public unsafe int Priority ()
    	{
    		const string __id = "priority.()I";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
    		return __rm;
    	}
    
    	/// <summary>
    	/// Returns the startDateUtc Date wrapper.
    	/// </summary>
    	[global::Android.Runtime.Register ("startDateUtc", "()Ljava/util/Date;", "")]
    	public unsafe global::Java.Util.Date? StartDateUtc ()
    	{
    		const string __id = "startDateUtc.()Ljava/util/Date;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Returns the title TextField.
    	/// </summary>
    	[global::Android.Runtime.Register ("title", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? Title ()
    	{
    		const string __id = "title.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Named InvokeType because the nested enum Type holds the plain name.
    	/// </summary>
    	[global::Android.Runtime.Register ("type", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;", "")]
    	public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type? InvokeType ()
    	{
    		const string __id = "type.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	/// <summary>
    	/// Reads the windowColor string.
    	/// </summary>
    	[global::Android.Runtime.Register ("windowColor", "()Ljava/lang/String;", "")]
    	public unsafe string? WindowColor ()
    	{
    		const string __id = "windowColor.()Ljava/lang/String;";
    
    		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    	}
    
    	[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
    	public unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
    	{
    		const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
    		try {
    			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
    			// Although p0 is declared non-null, a null still maps to IntPtr.Zero here, and
    			// Java then receives a null Parcel.
    			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    			// The cast keeps the enum's numeric flag value, so combined flags pass through
    			// unchanged as one int.
    			__args [1] = new JniArgumentValue ((int) p1);
    			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
    		} finally {
    			// Holds the Parcel wrapper so its handle stays valid for the whole write.
    			GC.KeepAlive (p0);
    		}
    	}
    
    	/// <summary>
    	/// Wraps a Java enum. Each constant is exposed as a static property, and ValueOf and Values
    	/// call the enum's static valueOf and values methods.
    	/// </summary>
    	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment", DoNotGenerateAcw=true)]
    	public sealed class Alignment : global::Java.Lang.Enum {
    
    		[global::Android.Runtime.Register ("beginning")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? Beginning {
    			// Each read fetches the static field again and wraps it. The Java constants
    			// themselves are single objects, so compare the wrappers with Equals or by handle,
    			// not by reference.
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment> (_members.StaticFields.GetObjectValue ("beginning.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		[global::Android.Runtime.Register ("center")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? Center {
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment> (_members.StaticFields.GetObjectValue ("center.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		[global::Android.Runtime.Register ("end")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? End {
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment> (_members.StaticFields.GetObjectValue ("end.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		/// <summary>
    		/// The class path ends in $Alignment because the enum is nested in InAppMessage on the
    		/// Java side.
    		/// </summary>
    		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment", typeof (Alignment));
    
    		internal static nint class_ref {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    			get { return _members; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override nint ThresholdClass {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override global::System.Type ThresholdType {
    			get { return _members.ManagedPeerType; }
    		}
    
    		/// <summary>
    		/// Used when a returned handle must become an Alignment, as in the GetObject calls
    		/// above.
    		/// </summary>
    		internal Alignment (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    
    		/// <summary>
    		/// Maps a constant name to its constant. Java's Enum.valueOf matches names exactly, so
    		/// "center" works and "Center" does not. An unknown name makes Java throw
    		/// IllegalArgumentException, which reaches managed code as an exception.
    		/// </summary>
    		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;", "")]
    		public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? ValueOf (string? p0)
    		{
    			const string __id = "valueOf.(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;";
    			// The name string is a local reference made here and deleted in the finally block.
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    				__args [0] = new JniArgumentValue (native_p0);
    				// A static call has no receiver, so StaticMethods resolves the method against
    				// the class in _members.
    				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
    				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    			}
    		}
    
    		/// <summary>
    		/// Returns the enum's constants in declaration order. Java's values() returns a new
    		/// array on each call, and GetArray converts it to a managed Alignment array and
    		/// releases the local reference.
    		/// </summary>
    		[global::Android.Runtime.Register ("values", "()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;", "")]
    		public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment[]? Values ()
    		{
    			const string __id = "values.()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;";
    
    			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
    			return (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment));
    		}
    	}
    
    	/// <summary>
    	/// Wraps one button of the message. It is a parcelable value class with the same creation,
    	/// accessor, component, copy and parcel pattern as the outer class, over 11 constructor
    	/// values.
    	/// </summary>
    	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Button", DoNotGenerateAcw=true)]
    	public sealed class Button : global::Java.Lang.Object, global::Android.OS.IParcelable {
    
    		/// <summary>
    		/// Same CREATOR lookup as the outer class, but against this nested class's own _members
    		/// table.
    		/// </summary>
    		[global::Android.Runtime.Register ("CREATOR")]
    		public static global::Android.OS.IParcelableCreator Creator {
    			get { return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator>(_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		/// <summary>
    		/// Its own lookup table, keyed by the $Button class path; members of this class never
    		/// use the outer class's table.
    		/// </summary>
    		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Button", typeof (Button));
    
    		internal static nint class_ref {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    			get { return _members; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override nint ThresholdClass {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override global::System.Type ThresholdType {
    			get { return _members.ManagedPeerType; }
    		}
    
    		/// <summary>
    		/// Wraps an existing Java Button handle, for example one taken from the list returned
    		/// by Buttons.
    		/// </summary>
    		internal Button (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    
    		/// <summary>
    		/// Eleven parameters: strings p0, p2, p4, p5, p7 and p8, int p1, ActionType p3, and
    		/// Size p6, p9 and p10. The key is held in a const so both creation steps use the same
    		/// string.
    		/// </summary>
    		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;ILjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;Ljava/lang/String;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;)V", "")]
    		public unsafe Button (string? p0, int p1, string? p2, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType? p3, string? p4, string? p5, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p6, string? p7, string? p8, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p9, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p10)
    			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    		{
    			const string __id = "(Ljava/lang/String;ILjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;Ljava/lang/String;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;)V";
    
    			// Stops if the peer already has a Java object, as in the outer constructors.
    			if (Handle != IntPtr.Zero)
    				return;
    
    			// Makes local references for the six string parameters; each is deleted in the
    			// finally block.
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			IntPtr native_p2 = JNIEnv.NewString (p2);
    			IntPtr native_p4 = JNIEnv.NewString (p4);
    			IntPtr native_p5 = JNIEnv.NewString (p5);
    			IntPtr native_p7 = JNIEnv.NewString (p7);
    			IntPtr native_p8 = JNIEnv.NewString (p8);
    			try {
    				// 11 slots, filled in the signature's order.
    				JniArgumentValue* __args = stackalloc JniArgumentValue [11];
    				__args [0] = new JniArgumentValue (native_p0);
    				__args [1] = new JniArgumentValue (p1);
    				__args [2] = new JniArgumentValue (native_p2);
    				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
    				__args [4] = new JniArgumentValue (native_p4);
    				__args [5] = new JniArgumentValue (native_p5);
    				__args [6] = new JniArgumentValue (p6 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p6).Handle);
    				__args [7] = new JniArgumentValue (native_p7);
    				__args [8] = new JniArgumentValue (native_p8);
    				__args [9] = new JniArgumentValue (p9 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p9).Handle);
    				__args [10] = new JniArgumentValue (p10 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p10).Handle);
    				// Two-step creation as in the outer class, here with the Button class table.
    				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
    				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    				JNIEnv.DeleteLocalRef (native_p2);
    				JNIEnv.DeleteLocalRef (native_p4);
    				JNIEnv.DeleteLocalRef (native_p5);
    				JNIEnv.DeleteLocalRef (native_p7);
    				JNIEnv.DeleteLocalRef (native_p8);
    				GC.KeepAlive (p3);
    				GC.KeepAlive (p6);
    				GC.KeepAlive (p9);
    				GC.KeepAlive (p10);
    			}
    		}
    
    		/// <summary>
    		/// Kotlin default-argument form with an int mask and a marker. For example, a mask of 1
    		/// &lt;&lt; 10 = 1024 gives p10 its default, and a mask of 3 gives p0 and p1 theirs.
    		/// </summary>
    		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;ILjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;Ljava/lang/String;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;ILkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
    		public unsafe Button (string? p0, int p1, string? p2, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType? p3, string? p4, string? p5, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p6, string? p7, string? p8, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p9, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p10, int p11, global::Kotlin.Jvm.Internal.DefaultConstructorMarker? p12)
    			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    		{
    			const string __id = "(Ljava/lang/String;ILjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;Ljava/lang/String;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;ILkotlin/jvm/internal/DefaultConstructorMarker;)V";
    
    			if (Handle != IntPtr.Zero)
    				return;
    
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			IntPtr native_p2 = JNIEnv.NewString (p2);
    			IntPtr native_p4 = JNIEnv.NewString (p4);
    			IntPtr native_p5 = JNIEnv.NewString (p5);
    			IntPtr native_p7 = JNIEnv.NewString (p7);
    			IntPtr native_p8 = JNIEnv.NewString (p8);
    			try {
    				// 13 slots: the 11 values, the mask and the marker.
    				JniArgumentValue* __args = stackalloc JniArgumentValue [13];
    				__args [0] = new JniArgumentValue (native_p0);
    				__args [1] = new JniArgumentValue (p1);
    				__args [2] = new JniArgumentValue (native_p2);
    				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
    				__args [4] = new JniArgumentValue (native_p4);
    				__args [5] = new JniArgumentValue (native_p5);
    				__args [6] = new JniArgumentValue (p6 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p6).Handle);
    				__args [7] = new JniArgumentValue (native_p7);
    				__args [8] = new JniArgumentValue (native_p8);
    				__args [9] = new JniArgumentValue (p9 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p9).Handle);
    				__args [10] = new JniArgumentValue (p10 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p10).Handle);
    				__args [11] = new JniArgumentValue (p11);
    				// By Kotlin's convention the marker is passed as null; it only makes the
    				// signature distinct.
    				__args [12] = new JniArgumentValue (p12 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p12).Handle);
    				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
    				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    				JNIEnv.DeleteLocalRef (native_p2);
    				JNIEnv.DeleteLocalRef (native_p4);
    				JNIEnv.DeleteLocalRef (native_p5);
    				JNIEnv.DeleteLocalRef (native_p7);
    				JNIEnv.DeleteLocalRef (native_p8);
    				GC.KeepAlive (p3);
    				GC.KeepAlive (p6);
    				GC.KeepAlive (p9);
    				GC.KeepAlive (p10);
    				// The marker wrapper is held alongside the other object arguments.
    				GC.KeepAlive (p12);
    			}
    		}
    
    		/// <summary>
    		/// Deprecated getters in Button follow the same hyphenated-name pattern as the outer
    		/// class, read against this class's table.
    		/// </summary>
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_action", "()Ljava/lang/String;", "")]
    		public unsafe string? _deprecated_action ()
    		{
    			const string __id = "-deprecated_action.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns the nested ActionType enum wrapper, whose class path is $Button$ActionType.
    		/// </summary>
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_actionType", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType? _deprecated_actionType ()
    		{
    			const string __id = "-deprecated_actionType.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_backgroundColor", "()Ljava/lang/String;", "")]
    		public unsafe string? _deprecated_backgroundColor ()
    		{
    			const string __id = "-deprecated_backgroundColor.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_borderColor", "()Ljava/lang/String;", "")]
    		public unsafe string? _deprecated_borderColor ()
    		{
    			const string __id = "-deprecated_borderColor.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns an InAppMessage.Size wrapper. The fully qualified name points to the outer
    		/// class's Size enum.
    		/// </summary>
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_borderWidth", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? _deprecated_borderWidth ()
    		{
    			const string __id = "-deprecated_borderWidth.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_cornerRadius", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? _deprecated_cornerRadius ()
    		{
    			const string __id = "-deprecated_cornerRadius.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_fontColor", "()Ljava/lang/String;", "")]
    		public unsafe string? _deprecated_fontColor ()
    		{
    			const string __id = "-deprecated_fontColor.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_fontSize", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? _deprecated_fontSize ()
    		{
    			const string __id = "-deprecated_fontSize.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_id", "()Ljava/lang/String;", "")]
    		public unsafe string? _deprecated_id ()
    		{
    			const string __id = "-deprecated_id.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Reads an int through the hyphenated -deprecated_index method.
    		/// </summary>
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_index", "()I", "")]
    		public unsafe int _deprecated_index ()
    		{
    			const string __id = "-deprecated_index.()I";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
    			return __rm;
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_text", "()Ljava/lang/String;", "")]
    		public unsafe string? _deprecated_text ()
    		{
    			const string __id = "-deprecated_text.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Not marked Obsolete, unlike the outer class's _toJson, though it uses the same
    		/// hyphenated JNI name.
    		/// </summary>
    		[global::Android.Runtime.Register ("-toJson", "()Lorg/json/JSONObject;", "")]
    		public unsafe global::Org.Json.JSONObject? _toJson ()
    		{
    			const string __id = "-toJson.()Lorg/json/JSONObject;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Reads the action string through the plain action method.
    		/// </summary>
    		[global::Android.Runtime.Register ("action", "()Ljava/lang/String;", "")]
    		public unsafe string? Action ()
    		{
    			const string __id = "action.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Named InvokeActionType because Button contains the nested type ActionType.
    		/// </summary>
    		[global::Android.Runtime.Register ("actionType", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType? InvokeActionType ()
    		{
    			const string __id = "actionType.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("backgroundColor", "()Ljava/lang/String;", "")]
    		public unsafe string? BackgroundColor ()
    		{
    			const string __id = "backgroundColor.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("borderColor", "()Ljava/lang/String;", "")]
    		public unsafe string? BorderColor ()
    		{
    			const string __id = "borderColor.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("borderWidth", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? BorderWidth ()
    		{
    			const string __id = "borderWidth.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Button's componentN follow the same numbering. Component1 returns a string, which
    		/// matches p0 of the Button constructor.
    		/// </summary>
    		[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
    		public unsafe string? Component1 ()
    		{
    			const string __id = "component1.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Component10 and Component11 return Size, which match p9 and p10.
    		/// </summary>
    		[global::Android.Runtime.Register ("component10", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? Component10 ()
    		{
    			const string __id = "component10.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("component11", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? Component11 ()
    		{
    			const string __id = "component11.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("component2", "()I", "")]
    		public unsafe int Component2 ()
    		{
    			const string __id = "component2.()I";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
    			return __rm;
    		}
    
    		[global::Android.Runtime.Register ("component3", "()Ljava/lang/String;", "")]
    		public unsafe string? Component3 ()
    		{
    			const string __id = "component3.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Component4 returns ActionType, which matches p3.
    		/// </summary>
    		[global::Android.Runtime.Register ("component4", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType? Component4 ()
    		{
    			const string __id = "component4.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("component5", "()Ljava/lang/String;", "")]
    		public unsafe string? Component5 ()
    		{
    			const string __id = "component5.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("component6", "()Ljava/lang/String;", "")]
    		public unsafe string? Component6 ()
    		{
    			const string __id = "component6.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Component7 returns Size, which matches p6.
    		/// </summary>
    		[global::Android.Runtime.Register ("component7", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? Component7 ()
    		{
    			const string __id = "component7.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("component8", "()Ljava/lang/String;", "")]
    		public unsafe string? Component8 ()
    		{
    			const string __id = "component8.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("component9", "()Ljava/lang/String;", "")]
    		public unsafe string? Component9 ()
    		{
    			const string __id = "component9.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns a new Button from 11 given values, following Kotlin's data-class copy. This
    		/// button is left unchanged.
    		/// </summary>
    		[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;ILjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;Ljava/lang/String;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button? Copy (string? p0, int p1, string? p2, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType? p3, string? p4, string? p5, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p6, string? p7, string? p8, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p9, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p10)
    		{
    			const string __id = "copy.(Ljava/lang/String;ILjava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;Ljava/lang/String;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button;";
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			IntPtr native_p2 = JNIEnv.NewString (p2);
    			IntPtr native_p4 = JNIEnv.NewString (p4);
    			IntPtr native_p5 = JNIEnv.NewString (p5);
    			IntPtr native_p7 = JNIEnv.NewString (p7);
    			IntPtr native_p8 = JNIEnv.NewString (p8);
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [11];
    				__args [0] = new JniArgumentValue (native_p0);
    				__args [1] = new JniArgumentValue (p1);
    				__args [2] = new JniArgumentValue (native_p2);
    				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
    				__args [4] = new JniArgumentValue (native_p4);
    				__args [5] = new JniArgumentValue (native_p5);
    				__args [6] = new JniArgumentValue (p6 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p6).Handle);
    				__args [7] = new JniArgumentValue (native_p7);
    				__args [8] = new JniArgumentValue (native_p8);
    				__args [9] = new JniArgumentValue (p9 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p9).Handle);
    				__args [10] = new JniArgumentValue (p10 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p10).Handle);
    				// Invoked on this button; the result wraps a separate Java Button.
    				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
    				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    				JNIEnv.DeleteLocalRef (native_p2);
    				JNIEnv.DeleteLocalRef (native_p4);
    				JNIEnv.DeleteLocalRef (native_p5);
    				JNIEnv.DeleteLocalRef (native_p7);
    				JNIEnv.DeleteLocalRef (native_p8);
    				GC.KeepAlive (p3);
    				GC.KeepAlive (p6);
    				GC.KeepAlive (p9);
    				GC.KeepAlive (p10);
    			}
    		}
    
    		[global::Android.Runtime.Register ("cornerRadius", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? CornerRadius ()
    		{
    			const string __id = "cornerRadius.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Interface method for parceling, dispatched virtually as in the outer class.
    		/// </summary>
    		[global::Android.Runtime.Register ("describeContents", "()I", "")]
    		public unsafe int DescribeContents ()
    		{
    			const string __id = "describeContents.()I";
    
    			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
    			return __rm;
    		}
    
    		[global::Android.Runtime.Register ("fontColor", "()Ljava/lang/String;", "")]
    		public unsafe string? FontColor ()
    		{
    			const string __id = "fontColor.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns an InAppMessage.Size wrapper for the fontSize method.
    		/// </summary>
    		[global::Android.Runtime.Register ("fontSize", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? FontSize ()
    		{
    			const string __id = "fontSize.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("id", "()Ljava/lang/String;", "")]
    		public unsafe string? Id ()
    		{
    			const string __id = "id.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Reads the index int through the plain index method.
    		/// </summary>
    		[global::Android.Runtime.Register ("index", "()I", "")]
    		public unsafe int Index ()
    		{
    			const string __id = "index.()I";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
    			return __rm;
    		}
    
    		[global::Android.Runtime.Register ("text", "()Ljava/lang/String;", "")]
    		public unsafe string? Text ()
    		{
    			const string __id = "text.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Writes this button to a Parcel; same argument packing as the outer WriteToParcel.
    		/// </summary>
    		[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
    		public unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
    		{
    			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
    				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    				__args [1] = new JniArgumentValue ((int) p1);
    				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
    			} finally {
    				GC.KeepAlive (p0);
    			}
    		}
    
    		/// <summary>
    		/// Enum nested in Button. Its constants are close, locationSettings, pushSettings and
    		/// url, read as static fields.
    		/// </summary>
    		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType", DoNotGenerateAcw=true)]
    		public sealed class ActionType : global::Java.Lang.Enum {
    
    			[global::Android.Runtime.Register ("close")]
    			public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType? Close {
    				// Each access re-reads the static field close and wraps the constant.
    				get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType> (_members.StaticFields.GetObjectValue ("close.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;").Handle, JniHandleOwnership.TransferLocalRef); }
    			}
    
    			[global::Android.Runtime.Register ("locationSettings")]
    			public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType? LocationSettings {
    				get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType> (_members.StaticFields.GetObjectValue ("locationSettings.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;").Handle, JniHandleOwnership.TransferLocalRef); }
    			}
    
    			[global::Android.Runtime.Register ("pushSettings")]
    			public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType? PushSettings {
    				get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType> (_members.StaticFields.GetObjectValue ("pushSettings.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;").Handle, JniHandleOwnership.TransferLocalRef); }
    			}
    
    			[global::Android.Runtime.Register ("url")]
    			public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType? Url {
    				get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType> (_members.StaticFields.GetObjectValue ("url.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;").Handle, JniHandleOwnership.TransferLocalRef); }
    			}
    
    			/// <summary>
    			/// The class path has two dollar signs because the enum sits two levels deep.
    			/// </summary>
    			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType", typeof (ActionType));
    
    			internal static nint class_ref {
    				get { return _members.JniPeerType.PeerReference.Handle; }
    			}
    
    			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    				get { return _members; }
    			}
    
    			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    			protected override nint ThresholdClass {
    				get { return _members.JniPeerType.PeerReference.Handle; }
    			}
    
    			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    			protected override global::System.Type ThresholdType {
    				get { return _members.ManagedPeerType; }
    			}
    
    			internal ActionType (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    
    			/// <summary>
    			/// Pass the exact constant name, for example "pushSettings". Any other spelling
    			/// makes Java's valueOf throw.
    			/// </summary>
    			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;", "")]
    			public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType? ValueOf (string? p0)
    			{
    				const string __id = "valueOf.(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;";
    				IntPtr native_p0 = JNIEnv.NewString (p0);
    				try {
    					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    					__args [0] = new JniArgumentValue (native_p0);
    					// Static call resolved through ActionType's own table.
    					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
    					return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    				} finally {
    					JNIEnv.DeleteLocalRef (native_p0);
    				}
    			}
    
    			/// <summary>
    			/// Returns the four constants as a managed array, in declaration order.
    			/// </summary>
    			[global::Android.Runtime.Register ("values", "()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;", "")]
    			public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType[]? Values ()
    			{
    				const string __id = "values.()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Button$ActionType;";
    
    				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
    				return (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Button.ActionType));
    			}
    		}
    	}
    
    	/// <summary>
    	/// Enum with two constants, stacked and twoUp, read as static fields.
    	/// </summary>
    	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig", DoNotGenerateAcw=true)]
    	public sealed class ButtonConfig : global::Java.Lang.Enum {
    
    		[global::Android.Runtime.Register ("stacked")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig? Stacked {
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig> (_members.StaticFields.GetObjectValue ("stacked.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		/// <summary>
    		/// The Java field is twoUp; the C# property capitalizes it to TwoUp, but valueOf still
    		/// needs "twoUp".
    		/// </summary>
    		[global::Android.Runtime.Register ("twoUp")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig? TwoUp {
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig> (_members.StaticFields.GetObjectValue ("twoUp.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		/// <summary>
    		/// Table for the $ButtonConfig class path.
    		/// </summary>
    		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig", typeof (ButtonConfig));
    
    		internal static nint class_ref {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    			get { return _members; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override nint ThresholdClass {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override global::System.Type ThresholdType {
    			get { return _members.ManagedPeerType; }
    		}
    
    		internal ButtonConfig (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    
    		/// <summary>
    		/// Maps "stacked" or "twoUp" to the constant. Other names throw in Java.
    		/// </summary>
    		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;", "")]
    		public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig? ValueOf (string? p0)
    		{
    			const string __id = "valueOf.(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;";
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    				__args [0] = new JniArgumentValue (native_p0);
    				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
    				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    			}
    		}
    
    		/// <summary>
    		/// Returns both constants in declaration order.
    		/// </summary>
    		[global::Android.Runtime.Register ("values", "()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;", "")]
    		public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig[]? Values ()
    		{
    			const string __id = "values.()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$ButtonConfig;";
    
    			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
    			return (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.ButtonConfig));
    		}
    	}
    
    	/// <summary>
    	/// Parcelable value class with a single Alignment property. It also has a no-argument
    	/// constructor and a static factory.
    	/// </summary>
    	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton", DoNotGenerateAcw=true)]
    	public sealed class CloseButton : global::Java.Lang.Object, global::Android.OS.IParcelable {
    
    		[global::Android.Runtime.Register ("CREATOR")]
    		public static global::Android.OS.IParcelableCreator Creator {
    			get { return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator>(_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton", typeof (CloseButton));
    
    		internal static nint class_ref {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    			get { return _members; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override nint ThresholdClass {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override global::System.Type ThresholdType {
    			get { return _members.ManagedPeerType; }
    		}
    
    		internal CloseButton (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    
    		/// <summary>
    		/// No-argument constructor. Its signature is "()V", so no argument array is built.
    		/// </summary>
    		[global::Android.Runtime.Register (".ctor", "()V", "")]
    		public unsafe CloseButton ()
    			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    		{
    			const string __id = "()V";
    
    			if (Handle != IntPtr.Zero)
    				return;
    
    			// Passing null as the arguments tells both creation steps that the constructor
    			// takes none.
    			var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), null);
    			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
    		}
    
    		/// <summary>
    		/// Builds a close button from one Alignment. A null p0 passes IntPtr.Zero.
    		/// </summary>
    		[global::Android.Runtime.Register (".ctor", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;)V", "")]
    		public unsafe CloseButton (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? p0)
    			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    		{
    			const string __id = "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;)V";
    
    			if (Handle != IntPtr.Zero)
    				return;
    
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
    				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
    			} finally {
    				GC.KeepAlive (p0);
    			}
    		}
    
    		/// <summary>
    		/// Default-argument form. With only one parameter, the mask is 0 to use p0 as given or
    		/// 1 to take its default.
    		/// </summary>
    		[global::Android.Runtime.Register (".ctor", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;ILkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
    		public unsafe CloseButton (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? p0, int p1, global::Kotlin.Jvm.Internal.DefaultConstructorMarker? p2)
    			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    		{
    			const string __id = "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;ILkotlin/jvm/internal/DefaultConstructorMarker;)V";
    
    			if (Handle != IntPtr.Zero)
    				return;
    
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
    				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    				__args [1] = new JniArgumentValue (p1);
    				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
    				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
    				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
    			} finally {
    				GC.KeepAlive (p0);
    				GC.KeepAlive (p2);
    			}
    		}
    
    		/// <summary>
    		/// Reads the alignment through the hyphenated -deprecated_alignment method.
    		/// </summary>
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_alignment", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? _deprecated_alignment ()
    		{
    			const string __id = "-deprecated_alignment.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns this close button as a JSONObject through the hyphenated -toJson method.
    		/// </summary>
    		[global::Android.Runtime.Register ("-toJson", "()Lorg/json/JSONObject;", "")]
    		public unsafe global::Org.Json.JSONObject? _toJson ()
    		{
    			const string __id = "-toJson.()Lorg/json/JSONObject;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// The method is named Alignment, like the outer enum type. Inside this class the plain
    		/// name Alignment refers to the method, which is why the enum is written with its full
    		/// name throughout.
    		/// </summary>
    		[global::Android.Runtime.Register ("alignment", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? Alignment ()
    		{
    			const string __id = "alignment.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Component1 returns the Alignment, which matches p0 of the one-argument constructor.
    		/// </summary>
    		[global::Android.Runtime.Register ("component1", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? Component1 ()
    		{
    			const string __id = "component1.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns a new CloseButton with the given alignment; this one is left unchanged.
    		/// </summary>
    		[global::Android.Runtime.Register ("copy", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton? Copy (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? p0)
    		{
    			const string __id = "copy.(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;";
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
    				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    			} finally {
    				GC.KeepAlive (p0);
    			}
    		}
    
    		/// <summary>
    		/// Static factory. It calls the Java method defaultCloseButton with no receiver and
    		/// wraps the CloseButton it returns.
    		/// </summary>
    		[global::Android.Runtime.Register ("defaultCloseButton", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;", "")]
    		public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton? DefaultCloseButton ()
    		{
    			const string __id = "defaultCloseButton.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$CloseButton;";
    
    			// StaticMethods resolves the call against the $CloseButton class; null means no
    			// arguments.
    			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.CloseButton> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Parcel support, dispatched virtually like the other DescribeContents members.
    		/// </summary>
    		[global::Android.Runtime.Register ("describeContents", "()I", "")]
    		public unsafe int DescribeContents ()
    		{
    			const string __id = "describeContents.()I";
    
    			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
    			return __rm;
    		}
    
    		/// <summary>
    		/// Writes this close button to a Parcel; p1's flags are cast to int.
    		/// </summary>
    		[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
    		public unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
    		{
    			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
    				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    				__args [1] = new JniArgumentValue ((int) p1);
    				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
    			} finally {
    				GC.KeepAlive (p0);
    			}
    		}
    	}
    
    	/// <summary>
    	/// Enum with constants ImageTitleBody and TitleImageBody. Unlike the other enums, these
    	/// Java field names start upper-case.
    	/// </summary>
    	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder", DoNotGenerateAcw=true)]
    	public sealed class LayoutOrder : global::Java.Lang.Enum {
    
    		[global::Android.Runtime.Register ("ImageTitleBody")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder? ImageTitleBody {
    			// The field key starts with the upper-case name ImageTitleBody, matching the Java
    			// constant exactly.
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder> (_members.StaticFields.GetObjectValue ("ImageTitleBody.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		[global::Android.Runtime.Register ("TitleImageBody")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder? TitleImageBody {
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder> (_members.StaticFields.GetObjectValue ("TitleImageBody.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder", typeof (LayoutOrder));
    
    		internal static nint class_ref {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    			get { return _members; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override nint ThresholdClass {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override global::System.Type ThresholdType {
    			get { return _members.ManagedPeerType; }
    		}
    
    		internal LayoutOrder (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    
    		/// <summary>
    		/// valueOf needs "ImageTitleBody" or "TitleImageBody" exactly; a lower-case first
    		/// letter does not match.
    		/// </summary>
    		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;", "")]
    		public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder? ValueOf (string? p0)
    		{
    			const string __id = "valueOf.(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;";
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    				__args [0] = new JniArgumentValue (native_p0);
    				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
    				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    			}
    		}
    
    		/// <summary>
    		/// Returns both layout constants in declaration order.
    		/// </summary>
    		[global::Android.Runtime.Register ("values", "()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;", "")]
    		public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder[]? Values ()
    		{
    			const string __id = "values.()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$LayoutOrder;";
    
    			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
    			return (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.LayoutOrder));
    		}
    	}
    
    	/// <summary>
    	/// Parcelable value class over six values: a string, an ImageSize, a string, a Size, a
    	/// string and a Size, in that order.
    	/// </summary>
    	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Media", DoNotGenerateAcw=true)]
    	public sealed class Media : global::Java.Lang.Object, global::Android.OS.IParcelable {
    
    		[global::Android.Runtime.Register ("CREATOR")]
    		public static global::Android.OS.IParcelableCreator Creator {
    			get { return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator>(_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Media", typeof (Media));
    
    		internal static nint class_ref {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    			get { return _members; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override nint ThresholdClass {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override global::System.Type ThresholdType {
    			get { return _members.ManagedPeerType; }
    		}
    
    		internal Media (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    
    		/// <summary>
    		/// Strings p0, p2 and p4 become local references. p1, p3 and p5 pass their wrapper
    		/// handles.
    		/// </summary>
    		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;)V", "")]
    		public unsafe Media (string? p0, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize? p1, string? p2, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p3, string? p4, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p5)
    			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    		{
    			const string __id = "(Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;)V";
    
    			if (Handle != IntPtr.Zero)
    				return;
    
    			// Three string references, each deleted in the finally block.
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			IntPtr native_p2 = JNIEnv.NewString (p2);
    			IntPtr native_p4 = JNIEnv.NewString (p4);
    			try {
    				// Six slots, in the signature's order.
    				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
    				__args [0] = new JniArgumentValue (native_p0);
    				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
    				__args [2] = new JniArgumentValue (native_p2);
    				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
    				__args [4] = new JniArgumentValue (native_p4);
    				__args [5] = new JniArgumentValue (p5 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
    				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
    				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    				JNIEnv.DeleteLocalRef (native_p2);
    				JNIEnv.DeleteLocalRef (native_p4);
    				GC.KeepAlive (p1);
    				GC.KeepAlive (p3);
    				GC.KeepAlive (p5);
    			}
    		}
    
    		/// <summary>
    		/// Default-argument form. For example, a mask of 1 &lt;&lt; 5 = 32 gives p5 its
    		/// default, and 63 gives all six their defaults.
    		/// </summary>
    		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;ILkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
    		public unsafe Media (string? p0, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize? p1, string? p2, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p3, string? p4, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p5, int p6, global::Kotlin.Jvm.Internal.DefaultConstructorMarker? p7)
    			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    		{
    			const string __id = "(Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;ILkotlin/jvm/internal/DefaultConstructorMarker;)V";
    
    			if (Handle != IntPtr.Zero)
    				return;
    
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			IntPtr native_p2 = JNIEnv.NewString (p2);
    			IntPtr native_p4 = JNIEnv.NewString (p4);
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
    				__args [0] = new JniArgumentValue (native_p0);
    				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
    				__args [2] = new JniArgumentValue (native_p2);
    				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
    				__args [4] = new JniArgumentValue (native_p4);
    				__args [5] = new JniArgumentValue (p5 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
    				// The mask goes into slot 6 and the marker into slot 7.
    				__args [6] = new JniArgumentValue (p6);
    				__args [7] = new JniArgumentValue (p7 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p7).Handle);
    				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
    				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    				JNIEnv.DeleteLocalRef (native_p2);
    				JNIEnv.DeleteLocalRef (native_p4);
    				GC.KeepAlive (p1);
    				GC.KeepAlive (p3);
    				GC.KeepAlive (p5);
    				GC.KeepAlive (p7);
    			}
    		}
    
    		/// <summary>
    		/// Deprecated Media getters use hyphenated names against the $Media table.
    		/// </summary>
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_altText", "()Ljava/lang/String;", "")]
    		public unsafe string? _deprecated_altText ()
    		{
    			const string __id = "-deprecated_altText.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_borderColor", "()Ljava/lang/String;", "")]
    		public unsafe string? _deprecated_borderColor ()
    		{
    			const string __id = "-deprecated_borderColor.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_borderWidth", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? _deprecated_borderWidth ()
    		{
    			const string __id = "-deprecated_borderWidth.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_cornerRadius", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? _deprecated_cornerRadius ()
    		{
    			const string __id = "-deprecated_cornerRadius.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns the nested ImageSize enum, not the outer Size, through -deprecated_size.
    		/// </summary>
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_size", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize? _deprecated_size ()
    		{
    			const string __id = "-deprecated_size.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_url", "()Ljava/lang/String;", "")]
    		public unsafe string? _deprecated_url ()
    		{
    			const string __id = "-deprecated_url.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns this media's JSONObject form through the hyphenated -toJson method.
    		/// </summary>
    		[global::Android.Runtime.Register ("-toJson", "()Lorg/json/JSONObject;", "")]
    		public unsafe global::Org.Json.JSONObject? _toJson ()
    		{
    			const string __id = "-toJson.()Lorg/json/JSONObject;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Reads the altText string.
    		/// </summary>
    		[global::Android.Runtime.Register ("altText", "()Ljava/lang/String;", "")]
    		public unsafe string? AltText ()
    		{
    			const string __id = "altText.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("borderColor", "()Ljava/lang/String;", "")]
    		public unsafe string? BorderColor ()
    		{
    			const string __id = "borderColor.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns the outer Size enum, written in full, for borderWidth.
    		/// </summary>
    		[global::Android.Runtime.Register ("borderWidth", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? BorderWidth ()
    		{
    			const string __id = "borderWidth.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Component1 returns a string, which matches p0 of the Media constructor.
    		/// </summary>
    		[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
    		public unsafe string? Component1 ()
    		{
    			const string __id = "component1.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Component2 returns ImageSize, which matches p1.
    		/// </summary>
    		[global::Android.Runtime.Register ("component2", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize? Component2 ()
    		{
    			const string __id = "component2.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("component3", "()Ljava/lang/String;", "")]
    		public unsafe string? Component3 ()
    		{
    			const string __id = "component3.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Component4 and Component6 return Size, which match p3 and p5.
    		/// </summary>
    		[global::Android.Runtime.Register ("component4", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? Component4 ()
    		{
    			const string __id = "component4.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("component5", "()Ljava/lang/String;", "")]
    		public unsafe string? Component5 ()
    		{
    			const string __id = "component5.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::Android.Runtime.Register ("component6", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? Component6 ()
    		{
    			const string __id = "component6.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns a new Media from six given values; this one is left unchanged.
    		/// </summary>
    		[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media? Copy (string? p0, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize? p1, string? p2, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p3, string? p4, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p5)
    		{
    			const string __id = "copy.(Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media;";
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			IntPtr native_p2 = JNIEnv.NewString (p2);
    			IntPtr native_p4 = JNIEnv.NewString (p4);
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
    				__args [0] = new JniArgumentValue (native_p0);
    				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
    				__args [2] = new JniArgumentValue (native_p2);
    				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
    				__args [4] = new JniArgumentValue (native_p4);
    				__args [5] = new JniArgumentValue (p5 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
    				// Invoked on this Media; the result wraps a separate Java object.
    				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
    				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    				JNIEnv.DeleteLocalRef (native_p2);
    				JNIEnv.DeleteLocalRef (native_p4);
    				GC.KeepAlive (p1);
    				GC.KeepAlive (p3);
    				GC.KeepAlive (p5);
    			}
    		}
    
    		[global::Android.Runtime.Register ("cornerRadius", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? CornerRadius ()
    		{
    			const string __id = "cornerRadius.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Parcel support, dispatched virtually.
    		/// </summary>
    		[global::Android.Runtime.Register ("describeContents", "()I", "")]
    		public unsafe int DescribeContents ()
    		{
    			const string __id = "describeContents.()I";
    
    			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
    			return __rm;
    		}
    
    		/// <summary>
    		/// The method is named Size. Inside Media the plain name Size refers to this method,
    		/// which is why every reference to the outer Size enum in this class is fully
    		/// qualified. It returns ImageSize, not Size.
    		/// </summary>
    		[global::Android.Runtime.Register ("size", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize? Size ()
    		{
    			const string __id = "size.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Reads the url string through the plain url method.
    		/// </summary>
    		[global::Android.Runtime.Register ("url", "()Ljava/lang/String;", "")]
    		public unsafe string? Url ()
    		{
    			const string __id = "url.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Writes this media to a Parcel, packing the arguments as the other WriteToParcel
    		/// members do.
    		/// </summary>
    		[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
    		public unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
    		{
    			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
    				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    				__args [1] = new JniArgumentValue ((int) p1);
    				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
    			} finally {
    				GC.KeepAlive (p0);
    			}
    		}
    
    		/// <summary>
    		/// Enum nested in Media, with constants e2e, full and inset read as static fields.
    		/// </summary>
    		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize", DoNotGenerateAcw=true)]
    		public sealed class ImageSize : global::Java.Lang.Enum {
    
    			/// <summary>
    			/// The property E2e reads the Java static field e2e, and valueOf needs that
    			/// lower-case spelling.
    			/// </summary>
    			[global::Android.Runtime.Register ("e2e")]
    			public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize? E2e {
    				get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize> (_members.StaticFields.GetObjectValue ("e2e.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;").Handle, JniHandleOwnership.TransferLocalRef); }
    			}
    
    			[global::Android.Runtime.Register ("full")]
    			public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize? Full {
    				get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize> (_members.StaticFields.GetObjectValue ("full.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;").Handle, JniHandleOwnership.TransferLocalRef); }
    			}
    
    			[global::Android.Runtime.Register ("inset")]
    			public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize? Inset {
    				get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize> (_members.StaticFields.GetObjectValue ("inset.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;").Handle, JniHandleOwnership.TransferLocalRef); }
    			}
    
    			/// <summary>
    			/// Class path $Media$ImageSize, two levels deep.
    			/// </summary>
    			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize", typeof (ImageSize));
    
    			internal static nint class_ref {
    				get { return _members.JniPeerType.PeerReference.Handle; }
    			}
    
    			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    				get { return _members; }
    			}
    
    			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    			protected override nint ThresholdClass {
    				get { return _members.JniPeerType.PeerReference.Handle; }
    			}
    
    			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    			protected override global::System.Type ThresholdType {
    				get { return _members.ManagedPeerType; }
    			}
    
    			internal ImageSize (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    
    			/// <summary>
    			/// Accepts "e2e", "full" or "inset". Other names throw in Java.
    			/// </summary>
    			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;", "")]
    			public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize? ValueOf (string? p0)
    			{
    				const string __id = "valueOf.(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;";
    				IntPtr native_p0 = JNIEnv.NewString (p0);
    				try {
    					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    					__args [0] = new JniArgumentValue (native_p0);
    					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
    					return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    				} finally {
    					JNIEnv.DeleteLocalRef (native_p0);
    				}
    			}
    
    			/// <summary>
    			/// Returns the three constants in declaration order.
    			/// </summary>
    			[global::Android.Runtime.Register ("values", "()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;", "")]
    			public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize[]? Values ()
    			{
    				const string __id = "values.()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Media$ImageSize;";
    
    				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
    				return (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Media.ImageSize));
    			}
    		}
    	}
    
    	/// <summary>
    	/// Enum of the Size values used for widths, radii and fonts above. It exposes constants
    	/// read from the static fields l, m and s.
    	/// </summary>
    	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Size", DoNotGenerateAcw=true)]
    	public sealed class Size : global::Java.Lang.Enum {
    
    		/// <summary>
    		/// Reads the Java static field l and wraps it.
    		/// </summary>
    		[global::Android.Runtime.Register ("l")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? L {
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (_members.StaticFields.GetObjectValue ("l.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		/// <summary>
    		/// Reads the Java static field m and wraps it.
    		/// </summary>
    		[global::Android.Runtime.Register ("m")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? M {
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (_members.StaticFields.GetObjectValue ("m.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		/// <summary>
    		/// Reads the Java static field s and wraps it.
    		/// </summary>
    		[global::Android.Runtime.Register ("s")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? S {
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (_members.StaticFields.GetObjectValue ("s.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		/// <summary>
    		/// Table for the $Size class path, shared by every Size getter in this namespace
    		/// through GetObject.
    		/// </summary>
    		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Size", typeof (Size));
    
    		internal static nint class_ref {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    			get { return _members; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override nint ThresholdClass {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override global::System.Type ThresholdType {
    			get { return _members.ManagedPeerType; }
    		}
    
    		internal Size (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    
    		/// <summary>
    		/// Accepts "l", "m" or "s" exactly. Upper-case "L" does not match the Java field name.
    		/// </summary>
    		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? ValueOf (string? p0)
    		{
    			const string __id = "valueOf.(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    				__args [0] = new JniArgumentValue (native_p0);
    				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
    				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    			}
    		}
    
    		/// <summary>
    		/// Returns the three Size constants in declaration order.
    		/// </summary>
    		[global::Android.Runtime.Register ("values", "()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size[]? Values ()
    		{
    			const string __id = "values.()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
    			return (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size));
    		}
    	}
    
    	/// <summary>
    	/// Parcelable value class over four values: a string, a Size, a string and an Alignment.
    	/// </summary>
    	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage$TextField", DoNotGenerateAcw=true)]
    	public sealed class TextField : global::Java.Lang.Object, global::Android.OS.IParcelable {
    
    		[global::Android.Runtime.Register ("CREATOR")]
    		public static global::Android.OS.IParcelableCreator Creator {
    			get { return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator>(_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessage$TextField", typeof (TextField));
    
    		internal static nint class_ref {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    			get { return _members; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override nint ThresholdClass {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override global::System.Type ThresholdType {
    			get { return _members.ManagedPeerType; }
    		}
    
    		internal TextField (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    
    		/// <summary>
    		/// Strings p0 and p2 become local references. p1 and p3 pass their wrapper handles,
    		/// with null mapping to IntPtr.Zero.
    		/// </summary>
    		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;)V", "")]
    		public unsafe TextField (string? p0, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p1, string? p2, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? p3)
    			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    		{
    			const string __id = "(Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;)V";
    
    			if (Handle != IntPtr.Zero)
    				return;
    
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			IntPtr native_p2 = JNIEnv.NewString (p2);
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
    				__args [0] = new JniArgumentValue (native_p0);
    				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
    				__args [2] = new JniArgumentValue (native_p2);
    				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
    				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
    				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    				JNIEnv.DeleteLocalRef (native_p2);
    				GC.KeepAlive (p1);
    				GC.KeepAlive (p3);
    			}
    		}
    
    		/// <summary>
    		/// Default-argument form. For example, a mask of 8 (bit 3) gives p3 its default
    		/// alignment, and 15 gives all four their defaults.
    		/// </summary>
    		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;ILkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
    		public unsafe TextField (string? p0, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p1, string? p2, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? p3, int p4, global::Kotlin.Jvm.Internal.DefaultConstructorMarker? p5)
    			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    		{
    			const string __id = "(Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;ILkotlin/jvm/internal/DefaultConstructorMarker;)V";
    
    			if (Handle != IntPtr.Zero)
    				return;
    
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			IntPtr native_p2 = JNIEnv.NewString (p2);
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
    				__args [0] = new JniArgumentValue (native_p0);
    				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
    				__args [2] = new JniArgumentValue (native_p2);
    				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
    				// The mask goes into slot 4 and the marker into slot 5.
    				__args [4] = new JniArgumentValue (p4);
    				__args [5] = new JniArgumentValue (p5 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
    				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
    				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    				JNIEnv.DeleteLocalRef (native_p2);
    				GC.KeepAlive (p1);
    				GC.KeepAlive (p3);
    				GC.KeepAlive (p5);
    			}
    		}
    
    		/// <summary>
    		/// Deprecated TextField getters use hyphenated names against the $TextField table.
    		/// </summary>
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_alignment", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? _deprecated_alignment ()
    		{
    			const string __id = "-deprecated_alignment.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_fontColor", "()Ljava/lang/String;", "")]
    		public unsafe string? _deprecated_fontColor ()
    		{
    			const string __id = "-deprecated_fontColor.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_fontSize", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? _deprecated_fontSize ()
    		{
    			const string __id = "-deprecated_fontSize.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		[global::System.Obsolete ("deprecated")]
    		[global::Android.Runtime.Register ("-deprecated_text", "()Ljava/lang/String;", "")]
    		public unsafe string? _deprecated_text ()
    		{
    			const string __id = "-deprecated_text.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns this text field's JSONObject form through the hyphenated -toJson method.
    		/// </summary>
    		[global::Android.Runtime.Register ("-toJson", "()Lorg/json/JSONObject;", "")]
    		public unsafe global::Org.Json.JSONObject? _toJson ()
    		{
    			const string __id = "-toJson.()Lorg/json/JSONObject;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// As in CloseButton, the method name Alignment refers to the method inside this class,
    		/// so the enum type is fully qualified.
    		/// </summary>
    		[global::Android.Runtime.Register ("alignment", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? Alignment ()
    		{
    			const string __id = "alignment.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Component1 returns a string, which matches p0 of the TextField constructor.
    		/// </summary>
    		[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
    		public unsafe string? Component1 ()
    		{
    			const string __id = "component1.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Component2 returns Size, which matches p1.
    		/// </summary>
    		[global::Android.Runtime.Register ("component2", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? Component2 ()
    		{
    			const string __id = "component2.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Component3 returns a string, which matches p2.
    		/// </summary>
    		[global::Android.Runtime.Register ("component3", "()Ljava/lang/String;", "")]
    		public unsafe string? Component3 ()
    		{
    			const string __id = "component3.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Component4 returns Alignment, which matches p3.
    		/// </summary>
    		[global::Android.Runtime.Register ("component4", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? Component4 ()
    		{
    			const string __id = "component4.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns a new TextField from four given values; this one is left unchanged.
    		/// </summary>
    		[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField? Copy (string? p0, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? p1, string? p2, global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Alignment? p3)
    		{
    			const string __id = "copy.(Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;Ljava/lang/String;Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Alignment;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$TextField;";
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			IntPtr native_p2 = JNIEnv.NewString (p2);
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
    				__args [0] = new JniArgumentValue (native_p0);
    				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
    				__args [2] = new JniArgumentValue (native_p2);
    				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
    				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
    				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.TextField> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    				JNIEnv.DeleteLocalRef (native_p2);
    				GC.KeepAlive (p1);
    				GC.KeepAlive (p3);
    			}
    		}
    
    		/// <summary>
    		/// Parcel support, dispatched virtually.
    		/// </summary>
    		[global::Android.Runtime.Register ("describeContents", "()I", "")]
    		public unsafe int DescribeContents ()
    		{
    			const string __id = "describeContents.()I";
    
    			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
    			return __rm;
    		}
    
    		/// <summary>
    		/// Reads the fontColor string.
    		/// </summary>
    		[global::Android.Runtime.Register ("fontColor", "()Ljava/lang/String;", "")]
    		public unsafe string? FontColor ()
    		{
    			const string __id = "fontColor.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Returns the outer Size enum for fontSize.
    		/// </summary>
    		[global::Android.Runtime.Register ("fontSize", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;", "")]
    		public unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size? FontSize ()
    		{
    			const string __id = "fontSize.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Size;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Reads the text string.
    		/// </summary>
    		[global::Android.Runtime.Register ("text", "()Ljava/lang/String;", "")]
    		public unsafe string? Text ()
    		{
    			const string __id = "text.()Ljava/lang/String;";
    
    			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
    			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    
    		/// <summary>
    		/// Writes this text field to a Parcel; p1's flags are cast to int.
    		/// </summary>
    		[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
    		public unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
    		{
    			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
    				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    				__args [1] = new JniArgumentValue ((int) p1);
    				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
    			} finally {
    				GC.KeepAlive (p0);
    			}
    		}
    	}
    
    	/// <summary>
    	/// Enum with five constants: bannerBottom, bannerTop, full, fullImageFill and modal. Its
    	/// name clashes with System.Type, so it is always written with its full name.
    	/// </summary>
    	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Type", DoNotGenerateAcw=true)]
    	public sealed class Type : global::Java.Lang.Enum {
    
    		[global::Android.Runtime.Register ("bannerBottom")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type? BannerBottom {
    			// Each access re-reads the static field bannerBottom and wraps it.
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type> (_members.StaticFields.GetObjectValue ("bannerBottom.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		[global::Android.Runtime.Register ("bannerTop")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type? BannerTop {
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type> (_members.StaticFields.GetObjectValue ("bannerTop.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		/// <summary>
    		/// The Java field full here belongs to the Type enum. It is a different constant from
    		/// ImageSize.full, even though the spelling is the same.
    		/// </summary>
    		[global::Android.Runtime.Register ("full")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type? Full {
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type> (_members.StaticFields.GetObjectValue ("full.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		[global::Android.Runtime.Register ("fullImageFill")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type? FullImageFill {
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type> (_members.StaticFields.GetObjectValue ("fullImageFill.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		[global::Android.Runtime.Register ("modal")]
    		public static global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type? Modal {
    			get { return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type> (_members.StaticFields.GetObjectValue ("modal.Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;").Handle, JniHandleOwnership.TransferLocalRef); }
    		}
    
    		/// <summary>
    		/// Table for the $Type class path.
    		/// </summary>
    		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/iam/InAppMessage$Type", typeof (Type));
    
    		internal static nint class_ref {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    			get { return _members; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override nint ThresholdClass {
    			get { return _members.JniPeerType.PeerReference.Handle; }
    		}
    
    		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    		protected override global::System.Type ThresholdType {
    			get { return _members.ManagedPeerType; }
    		}
    
    		internal Type (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    
    		/// <summary>
    		/// Accepts one of the five exact names, for example "fullImageFill". Other names throw
    		/// in Java.
    		/// </summary>
    		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;", "")]
    		public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type? ValueOf (string? p0)
    		{
    			const string __id = "valueOf.(Ljava/lang/String;)Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;";
    			IntPtr native_p0 = JNIEnv.NewString (p0);
    			try {
    				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    				__args [0] = new JniArgumentValue (native_p0);
    				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
    				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    			} finally {
    				JNIEnv.DeleteLocalRef (native_p0);
    			}
    		}
    
    		/// <summary>
    		/// Returns the five Type constants in declaration order.
    		/// </summary>
    		[global::Android.Runtime.Register ("values", "()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;", "")]
    		public static unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type[]? Values ()
    		{
    			const string __id = "values.()[Lcom/salesforce/marketingcloud/messages/iam/InAppMessage$Type;";
    
    			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
    			return (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage.Type));
    		}
    	}
    }
}
