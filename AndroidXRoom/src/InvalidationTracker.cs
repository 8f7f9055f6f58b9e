/*
 * Wraps the Java androidx.room InvalidationTracker and its nested abstract Observer class so .NET
 * code can use them through JNI. For calls from C# into Java, each method turns managed arguments
 * into JNI local references, packs them into a stack array and calls the Java member through the
 * per-class _members table. It then releases the references and keeps the managed arguments alive
 * in a finally block. For calls from Java into C#, each overridable member's Register attribute
 * names a static Get...Handler that caches a delegate to an n_ method; that method finds the
 * managed peers for the raw handles and calls the virtual C# member, so managed overrides run.
 * ObserverInvoker is a concrete Observer built around an existing Java handle, and its
 * OnInvalidated forwards the call back to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Util.Concurrent.Atomic;
using System.Collections.Generic;

namespace AndroidX.Room
{
    public unsafe partial class InvalidationTracker
    {
        // Metadata.xml XPath field reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker']/field[@name='refreshRunnable']"
        [Register("refreshRunnable")]
        public Java.Lang.IRunnable RefreshRunnable {
            // Reads the Java instance field by its name-and-descriptor id; the local reference
            // returned is handed to GetObject with TransferLocalRef, so the wrapper takes
            // ownership and nothing needs deleting here.
            get {
                // The id joins the Java field name and its JNI type descriptor with a dot;
                // _members uses it to look up and cache the field ID, so it must match the Java
                // field exactly.
                const string __id = "refreshRunnable.Ljava/lang/Runnable;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Java.Lang.Object.GetObject<Java.Lang.IRunnable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "refreshRunnable.Ljava/lang/Runnable;";
                // ToLocalJniHandle makes a new local reference to the value's Java peer; deleting
                // it in the finally keeps repeated sets from filling the JNI local reference
                // table.
                var native_value = Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    // After the write the Java field refers to the object itself, so releasing the
                    // temporary local reference afterwards does not clear the field.
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker']"
    [global::Android.Runtime.Register ("androidx/room/InvalidationTracker", DoNotGenerateAcw=true)]
    public unsafe partial class InvalidationTracker : global::Java.Lang.Object {
        /// <summary>
        /// One table per class, keyed on the JNI class name; it caches the class reference and the
        /// field and method IDs looked up by the __id strings, and every instance and member of
        /// this class shares it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/room/InvalidationTracker", typeof (InvalidationTracker));

        /// <summary>
        /// Raw jclass handle for androidx/room/InvalidationTracker, taken from the shared member
        /// table.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Points the base-class machinery at this class's table, so member lookups resolve against
        /// the Room class rather than java.lang.Object.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Class handle the runtime compares against when deciding how to dispatch calls for
        /// instances of this type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Managed type paired with ThresholdClass; it comes from the same member table, so the two
        /// always describe the same class.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an already existing Java object instead of creating one; transfer says whether
        /// this peer takes over the given reference or only borrows it.
        /// </summary>
        protected InvalidationTracker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker']/constructor[@name='InvalidationTracker' and count(parameter)=2 and parameter[1][@type='androidx.room.RoomDatabase'] and parameter[2][@type='java.lang.String...']]"
        [Register (".ctor", "(Landroidx/room/RoomDatabase;[Ljava/lang/String;)V", "")]
        public InvalidationTracker (global::AndroidX.Room.RoomDatabase database, params string[] tableNames) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already bound to this peer, so creating
            // another Java object here would leave two instances for one managed object.
            if (Handle != IntPtr.Zero)
                return;

            // Copies the managed table names into a new Java String array held as a local
            // reference until the finally block.
            IntPtr native_tableNames = JNIEnv.NewArray (tableNames);
            const string __id = "(Landroidx/room/RoomDatabase;[Ljava/lang/String;)V";
            try {
                // Arguments are built on the stack, which is why the class is marked unsafe; the
                // slot order must match the JNI signature in __id.
                var __args = stackalloc JniArgumentValue [2];
                // A null database is passed to Java as a null reference rather than failing here.
                __args [0] = new JniArgumentValue ((database == null) ? IntPtr.Zero : ((global::Java.Lang.Object) database).Handle);
                __args [1] = new JniArgumentValue (native_tableNames);
                // Creation runs in three steps that must stay in order: allocate for the runtime
                // type (a managed subclass gets its own Java type), bind the returned local
                // reference to this peer with SetHandle taking ownership, then finish construction
                // with the same arguments.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                // The guard keeps a null array from being copied or freed. CopyArray writes the
                // Java array's contents back into the caller's array, so any change made on the
                // Java side during construction is reflected.
                if (tableNames != null) {
                    JNIEnv.CopyArray (native_tableNames, tableNames);
                    JNIEnv.DeleteLocalRef (native_tableNames);
                }
                // Keeps the database and the array reachable until the raw handles taken from them
                // are no longer in use by the JNI call.
                GC.KeepAlive (database);
                GC.KeepAlive (tableNames);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker']/constructor[@name='InvalidationTracker' and count(parameter)=4 and parameter[1][@type='androidx.room.RoomDatabase'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.util.Set&lt;java.lang.String&gt;&gt;'] and parameter[4][@type='java.lang.String...']]"
        [Register (".ctor", "(Landroidx/room/RoomDatabase;Ljava/util/Map;Ljava/util/Map;[Ljava/lang/String;)V", "")]
        public InvalidationTracker (global::AndroidX.Room.RoomDatabase database, global::System.Collections.Generic.IDictionary<string, string> viewTables, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>> shadowTablesMap, params string[] tableNames) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same early return as the other constructor: a peer that already has a Java object
            // must not create a second one.
            if (Handle != IntPtr.Zero)
                return;

            // Converts the managed dictionary into a local reference to a Java Map, which the Java
            // constructor receives as its view-to-table mapping.
            IntPtr native_viewTables = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (viewTables);
            // Each value collection becomes part of a Java Map whose values the Java signature
            // types as Set<String>; duplicate names within one collection therefore cannot be kept
            // apart on the Java side.
            IntPtr native_shadowTablesMap = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (shadowTablesMap);
            IntPtr native_tableNames = JNIEnv.NewArray (tableNames);
            const string __id = "(Landroidx/room/RoomDatabase;Ljava/util/Map;Ljava/util/Map;[Ljava/lang/String;)V";
            try {
                // Four slots in the order of the JNI signature: database, view map, shadow table
                // map, table names.
                var __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue ((database == null) ? IntPtr.Zero : ((global::Java.Lang.Object) database).Handle);
                __args [1] = new JniArgumentValue (native_viewTables);
                __args [2] = new JniArgumentValue (native_shadowTablesMap);
                __args [3] = new JniArgumentValue (native_tableNames);
                // Same start, SetHandle and finish sequence as the two-argument constructor, using
                // the four-argument signature id.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                // Both map references are deleted unconditionally, unlike the array, whose cleanup
                // is guarded by the null check below.
                JNIEnv.DeleteLocalRef (native_viewTables);
                JNIEnv.DeleteLocalRef (native_shadowTablesMap);
                if (tableNames != null) {
                    JNIEnv.CopyArray (native_tableNames, tableNames);
                    JNIEnv.DeleteLocalRef (native_tableNames);
                }
                // All four managed arguments stay reachable until the call has returned, since
                // their JNI handles were taken above.
                GC.KeepAlive (database);
                GC.KeepAlive (viewTables);
                GC.KeepAlive (shadowTablesMap);
                GC.KeepAlive (tableNames);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker']/method[@name='getPendingRefresh' and count(parameter)=0]"
        public unsafe AtomicBoolean PendingRefresh {
            [global::Android.Runtime.Register ("getPendingRefresh", "()Ljava/util/concurrent/atomic/AtomicBoolean;", "")]
            get {
                // No handler is registered for this getter, so it is called nonvirtually and a
                // managed subclass cannot override it as seen from Java.
                const string __id = "getPendingRefresh.()Ljava/util/concurrent/atomic/AtomicBoolean;";
                try {
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                    // The returned local reference is owned by the new AtomicBoolean wrapper
                    // through TransferLocalRef.
                    return global::Java.Lang.Object.GetObject<AtomicBoolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for Java-to-managed calls of addObserver; it stays null until the
        /// handler below is first asked for it.
        /// </summary>
        static Delegate cb_addObserver_Landroidx_room_InvalidationTracker_Observer_;
#pragma warning disable 0169
        /// <summary>
        /// Named in AddObserver's Register attribute; the runtime calls it when binding native
        /// methods for a managed type that overrides AddObserver.
        /// </summary>
        static Delegate GetAddObserver_Landroidx_room_InvalidationTracker_Observer_Handler ()
        {
            // Builds the delegate once and reuses it; CreateDelegate wraps the n_ method so a
            // managed exception is dealt with before control goes back to Java.
            if (cb_addObserver_Landroidx_room_InvalidationTracker_Observer_ == null)
                cb_addObserver_Landroidx_room_InvalidationTracker_Observer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddObserver_Landroidx_room_InvalidationTracker_Observer_);
            return cb_addObserver_Landroidx_room_InvalidationTracker_Observer_;
        }

        /// <summary>
        /// Entry point that Java reaches; all handles are borrowed from the JNI call frame, which
        /// is why every lookup uses DoNotTransfer.
        /// </summary>
        static void n_AddObserver_Landroidx_room_InvalidationTracker_Observer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
        {
            // Finds or creates the managed peer for the Java receiver; the null-forgiving operator
            // assumes Java never calls in with a null receiver.
            global::AndroidX.Room.InvalidationTracker __this = global::Java.Lang.Object.GetObject<global::AndroidX.Room.InvalidationTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::AndroidX.Room.InvalidationTracker.Observer observer = global::Java.Lang.Object.GetObject<global::AndroidX.Room.InvalidationTracker.Observer> (native_observer, JniHandleOwnership.DoNotTransfer)!;
            // A virtual call, so a managed override of AddObserver runs when Java calls
            // addObserver on this object.
            __this.AddObserver (observer);
        }
#pragma warning restore 0169


        /// <summary>
        /// Cached delegate for Java-to-managed calls of addWeakObserver, filled in on first request
        /// like the others.
        /// </summary>
        static Delegate cb_addWeakObserver_Landroidx_room_InvalidationTracker_Observer_;
#pragma warning disable 0169
        /// <summary>
        /// Named in AddWeakObserver's Register attribute and used when native methods are bound for
        /// an overriding managed type.
        /// </summary>
        static Delegate GetAddWeakObserver_Landroidx_room_InvalidationTracker_Observer_Handler ()
        {
            if (cb_addWeakObserver_Landroidx_room_InvalidationTracker_Observer_ == null)
                cb_addWeakObserver_Landroidx_room_InvalidationTracker_Observer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddWeakObserver_Landroidx_room_InvalidationTracker_Observer_);
            return cb_addWeakObserver_Landroidx_room_InvalidationTracker_Observer_;
        }

        /// <summary>
        /// Turns the borrowed receiver and observer handles into managed peers and calls the
        /// virtual AddWeakObserver with them.
        /// </summary>
        static void n_AddWeakObserver_Landroidx_room_InvalidationTracker_Observer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
        {
            global::AndroidX.Room.InvalidationTracker __this = global::Java.Lang.Object.GetObject<global::AndroidX.Room.InvalidationTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::AndroidX.Room.InvalidationTracker.Observer observer = global::Java.Lang.Object.GetObject<global::AndroidX.Room.InvalidationTracker.Observer> (native_observer, JniHandleOwnership.DoNotTransfer)!;
            __this.AddWeakObserver (observer);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for Java-to-managed calls of refreshVersionsAsync.
        /// </summary>
        static Delegate cb_refreshVersionsAsync;
#pragma warning disable 0169
        /// <summary>
        /// Handler named in RefreshVersionsAsync's Register attribute; it creates the delegate on
        /// first use.
        /// </summary>
        static Delegate GetRefreshVersionsAsyncHandler ()
        {
            if (cb_refreshVersionsAsync == null)
                cb_refreshVersionsAsync = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RefreshVersionsAsync);
            return cb_refreshVersionsAsync;
        }

        /// <summary>
        /// Takes no arguments besides the environment and receiver, so only the receiver's peer is
        /// looked up before the virtual call.
        /// </summary>
        static void n_RefreshVersionsAsync (IntPtr jnienv, IntPtr native__this)
        {
            global::AndroidX.Room.InvalidationTracker __this = global::Java.Lang.Object.GetObject<global::AndroidX.Room.InvalidationTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.RefreshVersionsAsync ();
        }
#pragma warning restore 0169


        /// <summary>
        /// Cached delegate for Java-to-managed calls of removeObserver.
        /// </summary>
        static Delegate cb_removeObserver_Landroidx_room_InvalidationTracker_Observer_;
#pragma warning disable 0169
        /// <summary>
        /// Handler named in RemoveObserver's Register attribute; it creates the delegate lazily and
        /// then reuses it.
        /// </summary>
        static Delegate GetRemoveObserver_Landroidx_room_InvalidationTracker_Observer_Handler ()
        {
            if (cb_removeObserver_Landroidx_room_InvalidationTracker_Observer_ == null)
                cb_removeObserver_Landroidx_room_InvalidationTracker_Observer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveObserver_Landroidx_room_InvalidationTracker_Observer_);
            return cb_removeObserver_Landroidx_room_InvalidationTracker_Observer_;
        }

        /// <summary>
        /// Maps the borrowed handles to managed peers and calls the virtual RemoveObserver, so the
        /// observer passed here resolves to the same peer as the one given to AddObserver.
        /// </summary>
        static void n_RemoveObserver_Landroidx_room_InvalidationTracker_Observer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
        {
            global::AndroidX.Room.InvalidationTracker __this = global::Java.Lang.Object.GetObject<global::AndroidX.Room.InvalidationTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::AndroidX.Room.InvalidationTracker.Observer observer = global::Java.Lang.Object.GetObject<global::AndroidX.Room.InvalidationTracker.Observer> (native_observer, JniHandleOwnership.DoNotTransfer)!;
            __this.RemoveObserver (observer);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for Java-to-managed calls of refreshVersionsSync.
        /// </summary>
        static Delegate cb_refreshVersionsSync;
#pragma warning disable 0169
        /// <summary>
        /// Handler named in RefreshVersionsSync's Register attribute.
        /// </summary>
        static Delegate GetRefreshVersionsSyncHandler ()
        {
            if (cb_refreshVersionsSync == null)
                cb_refreshVersionsSync = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RefreshVersionsSync);
            return cb_refreshVersionsSync;
        }

        /// <summary>
        /// Looks up the receiver's peer and runs the virtual RefreshVersionsSync, reaching any
        /// managed override.
        /// </summary>
        static void n_RefreshVersionsSync (IntPtr jnienv, IntPtr native__this)
        {
            global::AndroidX.Room.InvalidationTracker __this = global::Java.Lang.Object.GetObject<global::AndroidX.Room.InvalidationTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.RefreshVersionsSync ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker']/method[@name='addObserver' and count(parameter)=1 and parameter[1][@type='androidx.room.InvalidationTracker.Observer']]"
        [Register ("addObserver", "(Landroidx/room/InvalidationTracker$Observer;)V", "GetAddObserver_Landroidx_room_InvalidationTracker_Observer_Handler")]
        public virtual unsafe void AddObserver (global::AndroidX.Room.InvalidationTracker.Observer? observer)
        {
            // The id is the Java method name followed by its JNI signature; _members uses it to
            // find and cache the method ID.
            const string __id = "addObserver.(Landroidx/room/InvalidationTracker$Observer;)V";
            try {
                var __args = stackalloc JniArgumentValue [1];
                // A null observer goes to Java as a null reference; any other observer must be a
                // Java-backed object, since its Handle is passed directly.
                __args [0] = new JniArgumentValue ((observer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
                // Dispatches virtually; when this instance is a managed subclass, the member
                // helper calls the Java implementation nonvirtually, so an override that calls
                // base does not loop back into itself.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the observer's Java peer alive until the call that used its raw handle has
                // returned.
                GC.KeepAlive (observer);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker']/method[@name='addWeakObserver' and count(parameter)=1 and parameter[1][@type='androidx.room.InvalidationTracker.Observer']]"
        [Register ("addWeakObserver", "(Landroidx/room/InvalidationTracker$Observer;)V", "GetAddWeakObserver_Landroidx_room_InvalidationTracker_Observer_Handler")]
        public virtual unsafe void AddWeakObserver (global::AndroidX.Room.InvalidationTracker.Observer? observer)
        {
            const string __id = "addWeakObserver.(Landroidx/room/InvalidationTracker$Observer;)V";
            try {
                var __args = stackalloc JniArgumentValue [1];
                // Same argument marshalling as AddObserver; only the Java method id differs.
                __args [0] = new JniArgumentValue ((observer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
                // Same virtual dispatch as AddObserver, so a managed override of AddWeakObserver
                // that calls base reaches Java's addWeakObserver.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (observer);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker']/method[@name='notifyObserversByTableNames' and count(parameter)=1 and parameter[1][@type='java.lang.String...']]"
        [Register ("notifyObserversByTableNames", "([Ljava/lang/String;)V", "")]
        public unsafe void NotifyObserversByTableNames (params string[]? p0)
        {
            // The table names become a new Java String array local reference; the method is called
            // nonvirtually and registers no handler, so overriding it in C# does not change what
            // Java callers get.
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            const string __id = "notifyObserversByTableNames.([Ljava/lang/String;)V";
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            } finally {
                // Copies any changes Java made back into the caller's array and frees the Java
                // array; the guard skips both steps when no array was given.
                if (p0 != null) {
                    JNIEnv.CopyArray (native_p0, p0);
                    JNIEnv.DeleteLocalRef (native_p0);
                }
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker']/method[@name='refreshVersionsAsync' and count(parameter)=0]"
        [Register ("refreshVersionsAsync", "()V", "GetRefreshVersionsAsyncHandler")]
        public virtual unsafe void RefreshVersionsAsync ()
        {
            // Takes no arguments, so no argument array is built and null is passed in its place.
            const string __id = "refreshVersionsAsync.()V";
            try {
                // Virtual dispatch, so the same rule as AddObserver applies: a managed override
                // calling base reaches the Java refreshVersionsAsync.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker']/method[@name='refreshVersionsSync' and count(parameter)=0]"
        [Register ("refreshVersionsSync", "()V", "GetRefreshVersionsSyncHandler")]
        public virtual unsafe void RefreshVersionsSync ()
        {
            // Id for the synchronous counterpart of RefreshVersionsAsync; the call pattern is the
            // same.
            const string __id = "refreshVersionsSync.()V";
            try {
                // Dispatched virtually with no arguments, like RefreshVersionsAsync.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker']/method[@name='removeObserver' and count(parameter)=1 and parameter[1][@type='androidx.room.InvalidationTracker.Observer']]"
        [Register ("removeObserver", "(Landroidx/room/InvalidationTracker$Observer;)V", "GetRemoveObserver_Landroidx_room_InvalidationTracker_Observer_Handler")]
        public virtual unsafe void RemoveObserver (global::AndroidX.Room.InvalidationTracker.Observer? observer)
        {
            // Id for Java's removeObserver, taking the same Observer parameter type as
            // addObserver.
            const string __id = "removeObserver.(Landroidx/room/InvalidationTracker$Observer;)V";
            try {
                var __args = stackalloc JniArgumentValue [1];
                // Passes the observer's handle, or a null reference when no observer is given.
                __args [0] = new JniArgumentValue ((observer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
                // Virtual dispatch, so a managed override of RemoveObserver can call base without
                // recursion.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (observer);
            }
        }

    }

    public partial class InvalidationTracker {

        // Metadata.xml XPath class reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker.Observer']"
        [global::Android.Runtime.Register ("androidx/room/InvalidationTracker$Observer", DoNotGenerateAcw=true)]
        public abstract partial class Observer : global::Java.Lang.Object {

            // Metadata.xml XPath method reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker.Observer']/constructor[@name='InvalidationTracker.Observer' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String...']]"
            [Register (".ctor", "(Ljava/lang/String;[Ljava/lang/String;)V", "")]
            protected unsafe Observer (string firstTable, params string[] rest) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Observer is abstract, so this runs from managed subclasses; a non-zero handle
                // means a Java object is already bound and none is created.
                if (Handle != IntPtr.Zero)
                    return;

                // The first table name is copied into a Java string, and the remaining names into
                // a Java String array, both as local references.
                IntPtr native_firstTable = JNIEnv.NewString (firstTable);
                IntPtr native_rest = JNIEnv.NewArray (rest);
                const string __id = "(Ljava/lang/String;[Ljava/lang/String;)V";
                try {
                    var __args = stackalloc JniArgumentValue [2];
                    __args [0] = new JniArgumentValue (native_firstTable);
                    __args [1] = new JniArgumentValue (native_rest);
                    // Allocation uses the runtime type, so the Java object created belongs to the
                    // managed subclass's Java type, and its onInvalidated calls can reach the
                    // subclass's override.
                    var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                    SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
                } finally {
                    // The string reference is always deleted, while the array is copied back and
                    // freed only when rest was given.
                    JNIEnv.DeleteLocalRef (native_firstTable);
                    if (rest != null) {
                        JNIEnv.CopyArray (native_rest, rest);
                        JNIEnv.DeleteLocalRef (native_rest);
                    }
                    GC.KeepAlive (rest);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker.Observer']/constructor[@name='InvalidationTracker.Observer' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
            [Register (".ctor", "([Ljava/lang/String;)V", "")]
            public unsafe Observer (string[] tables) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Same early return as above when a Java object already backs this peer.
                if (Handle != IntPtr.Zero)
                    return;

                // All table names arrive here as a single array instead of a first name plus a
                // params list.
                IntPtr native_tables = JNIEnv.NewArray (tables);
                const string __id = "([Ljava/lang/String;)V";
                try {
                    var __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_tables);
                    var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                    SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
                } finally {
                    // Changes made by Java are written back into the caller's array before the
                    // Java array is freed.
                    if (tables != null) {
                        JNIEnv.CopyArray (native_tables, tables);
                        JNIEnv.DeleteLocalRef (native_tables);
                    }
                    GC.KeepAlive (tables);
                }
            }

            /// <summary>
            /// Cached delegate through which Java's onInvalidated reaches a managed Observer
            /// subclass.
            /// </summary>
            static Delegate cb_onInvalidated_Ljava_util_Set_;
#pragma warning disable 0169
            /// <summary>
            /// Named in OnInvalidated's Register attribute; it creates the delegate on first
            /// request.
            /// </summary>
            static Delegate GetOnInvalidated_Ljava_util_Set_Handler ()
            {
                if (cb_onInvalidated_Ljava_util_Set_ == null)
                    cb_onInvalidated_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnInvalidated_Ljava_util_Set_);
                return cb_onInvalidated_Ljava_util_Set_;
            }

            /// <summary>
            /// Java calls this entry point with the receiver and a Set of table names, all as
            /// borrowed handles.
            /// </summary>
            static void n_OnInvalidated_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tables)
            {
                global::AndroidX.Room.InvalidationTracker.Observer __this = global::Java.Lang.Object.GetObject<global::AndroidX.Room.InvalidationTracker.Observer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                // Wraps the Java Set as a managed collection without taking ownership of the
                // borrowed reference.
                global::System.Collections.Generic.ICollection<string>? tables = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_tables, JniHandleOwnership.DoNotTransfer)!;
                // Calls the abstract OnInvalidated, which resolves to the subclass's
                // implementation.
                __this.OnInvalidated (tables);
            }
#pragma warning restore 0169

            /// <summary>
            /// Observer's own member table; within Observer this nested field hides the outer
            /// class's _members, so lookups resolve against the Observer Java class.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/room/InvalidationTracker$Observer", typeof (Observer));

            internal static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Binds an existing Java Observer to a managed peer, taking or borrowing the reference
            /// as transfer says.
            /// </summary>
            protected Observer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            // Metadata.xml XPath method reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker.Observer']/method[@name='onInvalidated' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;java.lang.String&gt;']]"
            [Register ("onInvalidated", "(Ljava/util/Set;)V", "GetOnInvalidated_Ljava_util_Set_Handler")]
            public abstract void OnInvalidated (global::System.Collections.Generic.ICollection<string> p0);

        }

        [global::Android.Runtime.Register ("androidx/room/InvalidationTracker$Observer", DoNotGenerateAcw=true)]
        internal unsafe partial class ObserverInvoker : global::AndroidX.Room.InvalidationTracker.Observer {

            /// <summary>
            /// Only built around an existing handle; this type never creates a Java object of its
            /// own.
            /// </summary>
            public ObserverInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

            /// <summary>
            /// Uses the same Java class name as Observer but registers ObserverInvoker as the
            /// managed peer type.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/room/InvalidationTracker$Observer", typeof (InvalidationTracker.ObserverInvoker));

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            /// <summary>
            /// Reports ObserverInvoker as the managed type tied to the Observer Java class for this
            /// peer.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='androidx.room']/class[@name='InvalidationTracker.Observer']/method[@name='onInvalidated' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;java.lang.String&gt;']]"
            [Register ("onInvalidated", "(Ljava/util/Set;)V", "GetOnInvalidated_Ljava_util_Set_Handler")]
            public override unsafe void OnInvalidated (global::System.Collections.Generic.ICollection<string> p0)
            {
                const string __id = "onInvalidated.(Ljava/util/Set;)V";
                // Converts the managed collection into a local reference to a Java Set for the
                // call.
                IntPtr native_p0 = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (p0);
                try {
                    var __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    // Calls the Java object's own onInvalidated implementation, since the managed
                    // method here has no body of its own beyond forwarding.
                    _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
                } finally {
                    // The Set reference is always freed, and the managed collection is kept alive
                    // until the call returns.
                    JNIEnv.DeleteLocalRef (native_p0);
                    GC.KeepAlive (p0);
                }
            }

        }
    }
}
