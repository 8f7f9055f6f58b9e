/*
 * Binds a Java inbox message manager interface so .NET code can read message lists and counts,
 * mark or delete messages, and refresh the inbox over JNI. Each member carries a Register
 * attribute that pairs it with a Java method name and JNI signature, plus a connector string
 * naming the invoker handler that marshals the call. Two nested listener interfaces, for refresh
 * completion and message-change callbacks, each come with two helper classes and an EventArgs
 * class. An implementor class is a Java-visible object that turns an incoming Java callback into a
 * .NET EventHandler call. An invoker class wraps an existing Java listener so managed code can
 * call into it, caching its class reference and method IDs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Messages.Inbox
{
  /// <summary>
  /// The third Register argument names the invoker type that is used when a Java object has to be
  /// surfaced to managed code as this interface.
  /// </summary>
  [global::Android.Runtime.RegisterAttribute("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager", "", "Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker")]
  public interface IInboxMessageManager : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
  {
    /// <summary>
    /// Peer members for the Java interface itself, created with isInterface set; Tag reads its
    /// static field through them.
    /// </summary>
    private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager", typeof (IInboxMessageManager), isInterface: true);

    /// <summary>
    /// Maps to Java getDeletedMessageCount with signature "()I", so the Java int arrives as a .NET
    /// int.
    /// </summary>
    int DeletedMessageCount {
      // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getDeletedMessageCount' and count(parameter)=0]"
      [global::Android.Runtime.Register ("getDeletedMessageCount", "()I", "GetGetDeletedMessageCountHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
      get;
    }

    /// <summary>
    /// The Java side returns a java.util.List, and the binding exposes it as an IList of
    /// InboxMessage wrappers.
    /// </summary>
    global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> DeletedMessages {
      // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getDeletedMessages' and count(parameter)=0]"
      [global::Android.Runtime.Register ("getDeletedMessages", "()Ljava/util/List;", "GetGetDeletedMessagesHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
      get;
    }

    int MessageCount {
      // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getMessageCount' and count(parameter)=0]"
      [global::Android.Runtime.Register ("getMessageCount", "()I", "GetGetMessageCountHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
      get;
    }

    /// <summary>
    /// Same shape as DeletedMessages; these list getters differ only in the Java getter each one
    /// maps to.
    /// </summary>
    global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> Messages {
      // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getMessages' and count(parameter)=0]"
      [global::Android.Runtime.Register ("getMessages", "()Ljava/util/List;", "GetGetMessagesHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
      get;
    }

    int ReadMessageCount {
      // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getReadMessageCount' and count(parameter)=0]"
      [global::Android.Runtime.Register ("getReadMessageCount", "()I", "GetGetReadMessageCountHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
      get;
    }

    global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> ReadMessages {
      // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getReadMessages' and count(parameter)=0]"
      [global::Android.Runtime.Register ("getReadMessages", "()Ljava/util/List;", "GetGetReadMessagesHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
      get;
    }

    /// <summary>
    /// The count getters map one to one onto Java getters; this binding does no counting of its
    /// own, so each value is whatever the Java call returns.
    /// </summary>
    int UnreadMessageCount {
      // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getUnreadMessageCount' and count(parameter)=0]"
      [global::Android.Runtime.Register ("getUnreadMessageCount", "()I", "GetGetUnreadMessageCountHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
      get;
    }

    global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> UnreadMessages {
      // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getUnreadMessages' and count(parameter)=0]"
      [global::Android.Runtime.Register ("getUnreadMessages", "()Ljava/util/List;", "GetGetUnreadMessagesHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
      get;
    }

    /// <summary>
    /// The two DeleteMessage overloads differ only in JNI signature: this one passes an
    /// InboxMessage object, and the next passes a Java String.
    /// </summary>
    [global::Android.Runtime.Register ("deleteMessage", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessage;)V", "GetDeleteMessage_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessage_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
    void DeleteMessage (global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage p0);

    [global::Android.Runtime.Register ("deleteMessage", "(Ljava/lang/String;)V", "GetDeleteMessage_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
    void DeleteMessage (string p0);

    /// <summary>
    /// Takes no arguments; the call goes to Java markAllMessagesDeleted with signature "()V".
    /// </summary>
    [global::Android.Runtime.Register ("markAllMessagesDeleted", "()V", "GetMarkAllMessagesDeletedHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
    void MarkAllMessagesDeleted ();

    [global::Android.Runtime.Register ("markAllMessagesRead", "()V", "GetMarkAllMessagesReadHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
    void MarkAllMessagesRead ();

    /// <summary>
    /// The listener passed here implements IInboxRefreshListener, whose single callback
    /// OnRefreshComplete receives one boolean from Java.
    /// </summary>
    [global::Android.Runtime.Register ("refreshInbox", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxRefreshListener;)V", "GetRefreshInbox_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessageManager_InboxRefreshListener_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
    void RefreshInbox (global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxRefreshListener p0);

    /// <summary>
    /// Pairs with UnregisterInboxResponseListener below, and both take the same
    /// IInboxResponseListener type.
    /// </summary>
    [global::Android.Runtime.Register ("registerInboxResponseListener", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxResponseListener;)V", "GetRegisterInboxResponseListener_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessageManager_InboxResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
    void RegisterInboxResponseListener (global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxResponseListener p0);

    /// <summary>
    /// Like DeleteMessage, this method is overloaded on an InboxMessage and on a string, and the
    /// JNI signature selects the Java overload.
    /// </summary>
    [global::Android.Runtime.Register ("setMessageRead", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessage;)V", "GetSetMessageRead_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessage_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
    void SetMessageRead (global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage p0);

    [global::Android.Runtime.Register ("setMessageRead", "(Ljava/lang/String;)V", "GetSetMessageRead_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
    void SetMessageRead (string p0);

    [global::Android.Runtime.Register ("unregisterInboxResponseListener", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxResponseListener;)V", "GetUnregisterInboxResponseListener_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessageManager_InboxResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
    void UnregisterInboxResponseListener (global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxResponseListener p0);

    /// <summary>
    /// Exposes the Java static String field TAG as a read-only .NET property.
    /// </summary>
    [global::Android.Runtime.Register ("TAG")]
    [global::System.Obsolete ("While this member is 'public', Google considers it internal API and reserves the right to modify or delete it in the future. Use at your own risk.", DiagnosticId="XAOBS001")]
    public static string Tag {
      get {
        // The field key joins the field name and its JNI type descriptor; the local reference it
        // yields goes to GetString with TransferLocalRef, so the reference is released once the
        // text is copied into a .NET string.
        return global::Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    /// <summary>
    /// Registered under a separate Java class name so that a Java object exists that can be handed
    /// to RefreshInbox; when Java calls onRefreshComplete on it, the call reaches this object and
    /// is turned into an EventHandler call.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/salesforce/marketingcloud/messages/inbox/InboxMessageManager_InboxRefreshListenerImplementor")]
    internal sealed class IInboxRefreshListenerImplementor : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxRefreshListener
    {

      /// <summary>
      /// Passed as the sender argument whenever Handler is raised.
      /// </summary>
      object sender;

      /// <summary>
      /// Public delegate field, so callers combine or remove handlers on it directly; while it is
      /// null, callbacks are dropped.
      /// </summary>
      public global::System.EventHandler<global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.InboxRefreshEventArgs> Handler;

      /// <summary>
      /// Passing IntPtr.Zero to the base means no Java object exists yet, and the body creates one
      /// unless a handle is already present.
      /// </summary>
      public unsafe IInboxRefreshListenerImplementor (object sender)
        : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
      {
        // A non-zero handle means the peer is already bound, so no second Java instance is
        // created; on this path sender is left null.
        if (Handle != IntPtr.Zero)
          return;

        // The Java instance is created in three steps: the object is allocated from the class
        // registered for GetType(), the handle is attached to this peer, and then the "()V"
        // constructor is run.
        JniObjectReference __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
        SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
        JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
        this.sender = sender;
      }

      public void OnRefreshComplete (bool p0)
      {
        // The handler is copied to a local first, so a concurrent removal between the null check
        // and the call cannot produce a null invocation.
        global::System.EventHandler<global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.InboxRefreshEventArgs> __h = Handler;
        if (__h != null)
          __h (sender, new global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.InboxRefreshEventArgs (p0));
      }

      /// <summary>
      /// Returns true when no handler is attached; a null argument raises NullReferenceException,
      /// because the field is read without a check.
      /// </summary>
      internal static bool __IsEmpty (IInboxRefreshListenerImplementor value)
      {
        return value.Handler == null;
      }
}

    /// <summary>
    /// Wraps a Java object that already implements the listener; DoNotGenerateAcw means no Java
    /// class is produced for this managed type.
    /// </summary>
    [global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxRefreshListener", DoNotGenerateAcw=true)]
    internal class IInboxRefreshListenerInvoker : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxRefreshListener
    {
      /// <summary>
      /// Validate runs before the base constructor takes the handle, so a wrong type fails early;
      /// the object's class is then pinned as a global reference and the temporary local reference
      /// is deleted.
      /// </summary>
      public IInboxRefreshListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer) {
        IntPtr native_class = JNIEnv.GetObjectClass (Handle);
        this.class_ref = JNIEnv.NewGlobalRef (native_class);
        JNIEnv.DeleteLocalRef (native_class);
      }

      /// <summary>
      /// Hides the base GetObject and returns the handle as the listener interface, wrapping it
      /// when needed.
      /// </summary>
      public static new global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxRefreshListener GetObject (IntPtr handle, JniHandleOwnership transfer)
      {
        return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxRefreshListener> (handle, transfer);
      }

      /// <summary>
      /// Global reference owned by this instance; it is used for method ID lookups and as
      /// ThresholdClass, and is released in Dispose.
      /// </summary>
      IntPtr class_ref;

      /// <summary>
      /// Class reference for the listener interface taken from _members, used only by Validate for
      /// the instance-of check.
      /// </summary>
      static IntPtr java_class_ref {
        get {
          return _members.JniPeerType.PeerReference.Handle;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      /// <summary>
      /// ThresholdClass and ThresholdType hand the base class this instance's own Java class and
      /// the peer type from _members.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override IntPtr ThresholdClass {
        get { return class_ref; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// Example: a handle to a java.lang.String fails IsInstanceOf and throws InvalidCastException
      /// naming java.lang.String and the listener interface; a matching handle is returned
      /// unchanged.
      /// </summary>
      static IntPtr Validate (IntPtr handle)
      {
        if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
          throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance (handle), "com.salesforce.marketingcloud.messages.inbox.InboxMessageManager.InboxRefreshListener"));
        return handle;
      }

      /// <summary>
      /// Zeroing class_ref after deleting it makes a second Dispose skip DeleteGlobalRef instead of
      /// freeing the same reference twice.
      /// </summary>
      protected override void Dispose (bool disposing)
      {
        if (this.class_ref != IntPtr.Zero)
          JNIEnv.DeleteGlobalRef (this.class_ref);
        this.class_ref = IntPtr.Zero;
        base.Dispose (disposing);
      }

      /// <summary>
      /// Holds the native callback delegate once it is built, so repeated handler lookups reuse one
      /// instance.
      /// </summary>
      static Delegate cb_onRefreshComplete_Z;
#pragma warning disable 0169
      /// <summary>
      /// This is the handler named in the connector string of
      /// IInboxRefreshListener.OnRefreshComplete, and it builds the delegate on first request.
      /// </summary>
      static Delegate GetOnRefreshComplete_ZHandler ()
      {
        if (cb_onRefreshComplete_Z == null)
          cb_onRefreshComplete_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnRefreshComplete_Z);
        return cb_onRefreshComplete_Z;
      }

      /// <summary>
      /// Entry point for calls from Java: it finds the managed object behind native__this without
      /// taking ownership of that reference, then dispatches to its OnRefreshComplete, which for
      /// the implementor raises Handler.
      /// </summary>
      static void n_OnRefreshComplete_Z (IntPtr jnienv, IntPtr native__this, bool p0)
      {
        global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxRefreshListener __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxRefreshListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        __this.OnRefreshComplete (p0);
      }
#pragma warning restore 0169

      /// <summary>
      /// Per-instance cache, filled from class_ref on the first call and reused after that.
      /// </summary>
      IntPtr id_onRefreshComplete_Z;
      public unsafe void OnRefreshComplete (bool p0)
      {
        if (id_onRefreshComplete_Z == IntPtr.Zero)
          id_onRefreshComplete_Z = JNIEnv.GetMethodID (class_ref, "onRefreshComplete", "(Z)V");
        // One JValue slot on the stack holds the single boolean argument for the duration of the
        // call.
        JValue* __args = stackalloc JValue [1];
        __args [0] = new JValue (p0);
        JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onRefreshComplete_Z, __args);
      }

      static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxRefreshListener", typeof (IInboxRefreshListenerInvoker));
    }


    /// <summary>
    /// Carries the boolean from OnRefreshComplete to event handlers, exposed as P0.
    /// </summary>
    public class InboxRefreshEventArgs : global::System.EventArgs
    {

      public InboxRefreshEventArgs (bool p0)
      {
        this.p0 = p0;
      }

      bool p0;
      public bool P0 {
        get { return p0; }
      }
    }

    /// <summary>
    /// Same design as the refresh implementor, except that the callback carries a list of inbox
    /// messages and raises InboxResponseEventArgs.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/salesforce/marketingcloud/messages/inbox/InboxMessageManager_InboxResponseListenerImplementor")]
    internal sealed class IInboxResponseListenerImplementor : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxResponseListener
    {

      object sender;

      public global::System.EventHandler<global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.InboxResponseEventArgs> Handler;

      /// <summary>
      /// As with the refresh implementor, an existing handle skips instance creation and leaves
      /// sender null.
      /// </summary>
      public unsafe IInboxResponseListenerImplementor (object sender)
        : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
      {
        if (Handle != IntPtr.Zero)
          return;

        JniObjectReference __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
        SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
        JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
        this.sender = sender;
      }

      public void OnInboxMessagesChanged (global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> p0)
      {
        // The handler is read into a local once, so a concurrent removal cannot cause a null
        // invocation between check and call.
        global::System.EventHandler<global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.InboxResponseEventArgs> __h = Handler;
        if (__h != null)
          __h (sender, new global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.InboxResponseEventArgs (p0));
      }

      /// <summary>
      /// Returns true when no handler is attached; like the refresh version, it dereferences value
      /// without a null check.
      /// </summary>
      internal static bool __IsEmpty (IInboxResponseListenerImplementor value)
      {
        return value.Handler == null;
      }
}

    /// <summary>
    /// Wraps a Java InboxResponseListener for calls from managed code; the layout matches the
    /// refresh invoker.
    /// </summary>
    [global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxResponseListener", DoNotGenerateAcw=true)]
    internal class IInboxResponseListenerInvoker : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxResponseListener
    {
      /// <summary>
      /// The handle is checked against the listener interface before the base constructor keeps it,
      /// and the object's class is then held as a global reference.
      /// </summary>
      public IInboxResponseListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer) {
        IntPtr native_class = JNIEnv.GetObjectClass (Handle);
        this.class_ref = JNIEnv.NewGlobalRef (native_class);
        JNIEnv.DeleteLocalRef (native_class);
      }

      public static new global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxResponseListener GetObject (IntPtr handle, JniHandleOwnership transfer)
      {
        return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxResponseListener> (handle, transfer);
      }

      IntPtr class_ref;

      static IntPtr java_class_ref {
        get {
          return _members.JniPeerType.PeerReference.Handle;
        }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override IntPtr ThresholdClass {
        get { return class_ref; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// A handle whose object does not implement the response listener throws InvalidCastException
      /// naming its actual class.
      /// </summary>
      static IntPtr Validate (IntPtr handle)
      {
        if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
          throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance (handle), "com.salesforce.marketingcloud.messages.inbox.InboxMessageManager.InboxResponseListener"));
        return handle;
      }

      /// <summary>
      /// Frees the class reference at most once, then lets the base release the object handle.
      /// </summary>
      protected override void Dispose (bool disposing)
      {
        if (this.class_ref != IntPtr.Zero)
          JNIEnv.DeleteGlobalRef (this.class_ref);
        this.class_ref = IntPtr.Zero;
        base.Dispose (disposing);
      }

      static Delegate cb_onInboxMessagesChanged_Ljava_util_List_;
#pragma warning disable 0169
      /// <summary>
      /// Named by the connector string of IInboxResponseListener.OnInboxMessagesChanged, this
      /// builds the native delegate lazily and caches it.
      /// </summary>
      static Delegate GetOnInboxMessagesChanged_Ljava_util_List_Handler ()
      {
        if (cb_onInboxMessagesChanged_Ljava_util_List_ == null)
          cb_onInboxMessagesChanged_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnInboxMessagesChanged_Ljava_util_List_);
        return cb_onInboxMessagesChanged_Ljava_util_List_;
      }

      /// <summary>
      /// The Java list arrives as a raw handle; FromJniHandle with DoNotTransfer wraps it without
      /// taking over the reference JNI passed in.
      /// </summary>
      static void n_OnInboxMessagesChanged_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
      {
        global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxResponseListener __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager.IInboxResponseListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> p0 = global::Android.Runtime.JavaList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
        __this.OnInboxMessagesChanged (p0);
      }
#pragma warning restore 0169

      /// <summary>
      /// Method ID cache for onInboxMessagesChanged, looked up against class_ref on the first call.
      /// </summary>
      IntPtr id_onInboxMessagesChanged_Ljava_util_List_;
      public unsafe void OnInboxMessagesChanged (global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> p0)
      {
        if (id_onInboxMessagesChanged_Ljava_util_List_ == IntPtr.Zero)
          id_onInboxMessagesChanged_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onInboxMessagesChanged", "(Ljava/util/List;)V");
        // Converts the managed list into a local JNI reference; it is deleted after the call, so
        // repeated calls do not fill the local reference table.
        IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage>.ToLocalJniHandle (p0);
        JValue* __args = stackalloc JValue [1];
        __args [0] = new JValue (native_p0);
        JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onInboxMessagesChanged_Ljava_util_List_, __args);
        JNIEnv.DeleteLocalRef (native_p0);
      }

      static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxResponseListener", typeof (IInboxResponseListenerInvoker));
    }


    /// <summary>
    /// Carries the message list from OnInboxMessagesChanged to event handlers as P0.
    /// </summary>
    public class InboxResponseEventArgs : global::System.EventArgs
    {

      public InboxResponseEventArgs (global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> p0)
      {
        this.p0 = p0;
      }

      global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> p0;
      public global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> P0 {
        get { return p0; }
      }
    }

    /// <summary>
    /// The third Register argument points at IInboxRefreshListenerInvoker, which wraps Java objects
    /// presented as this interface.
    /// </summary>
    [global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxRefreshListener", "", "Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager/IInboxRefreshListenerInvoker")]
    public interface IInboxRefreshListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

      /// <summary>
      /// The connector names GetOnRefreshComplete_ZHandler, which supplies the delegate Java uses
      /// to call back into managed code.
      /// </summary>
      [global::Android.Runtime.Register ("onRefreshComplete", "(Z)V", "GetOnRefreshComplete_ZHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager/IInboxRefreshListenerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
      void OnRefreshComplete (bool p0);
    }

    /// <summary>
    /// The third Register argument points at IInboxResponseListenerInvoker, which wraps Java
    /// objects presented as this interface.
    /// </summary>
    [global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxResponseListener", "", "Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager/IInboxResponseListenerInvoker")]
    public interface IInboxResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

      /// <summary>
      /// The list parameter is marshalled as java.util.List in both directions, through JavaList
      /// conversions in the invoker.
      /// </summary>
      [global::Android.Runtime.Register ("onInboxMessagesChanged", "(Ljava/util/List;)V", "GetOnInboxMessagesChanged_Ljava_util_List_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManager/IInboxResponseListenerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
      void OnInboxMessagesChanged (global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> p0);
    }
  }
}
