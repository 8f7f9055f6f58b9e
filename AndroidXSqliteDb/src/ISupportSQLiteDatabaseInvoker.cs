/*
 * Lets managed code use a Java object that implements androidx.sqlite.db.SupportSQLiteDatabase
 * through the ISupportSQLiteDatabase interface, and gives Java a way to call into a managed
 * implementation of the same interface. For calls from managed code, each member finds its JNI
 * method ID against class_ref the first time it runs and keeps it in a per-instance id_ field. It
 * then packs its arguments into a stackalloc'd JValue array, makes the call on Handle, and deletes
 * any local references it created for the arguments. For calls from Java, each static n_ method
 * finds the managed object behind the incoming handle and forwards to it, and each Get…Handler
 * method builds the delegate for its n_ method once and keeps it in a static cb_ field. The
 * constructor checks the handle's type and takes class_ref, Dispose releases class_ref, and every
 * lookup between the two depends on that reference.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace AndroidX.Sqlite.Db {
	/// <summary>
	/// RegisterAttribute binds this managed type to the Java type name
	/// androidx/sqlite/db/SupportSQLiteDatabase, and DoNotGenerateAcw=true means no Java callable
	/// wrapper is produced for it, so instances only ever wrap Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("androidx/sqlite/db/SupportSQLiteDatabase", DoNotGenerateAcw=true)]
	internal class ISupportSQLiteDatabaseInvoker : global::Java.Lang.Object, global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase {
		/// <summary>
		/// Global reference to the runtime class of the wrapped object, not the interface class. It
		/// is taken once in the constructor and serves as the lookup class for every GetMethodID
		/// call in this type. ThresholdClass also exposes it, and Dispose deletes it and sets it to
		/// zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The static `new` hides Java.Lang.Object.GetObject and returns the managed object for
		/// handle, typed as ISupportSQLiteDatabase. transfer states whether the runtime takes over
		/// the passed reference (for example TransferLocalRef) or leaves it with the caller
		/// (DoNotTransfer).
		/// </summary>
		public static new global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so the type check happens before
		/// Java.Lang.Object stores the handle. A handle whose object is not a SupportSQLiteDatabase
		/// raises InvalidCastException naming its real Java class, and no wrapper is built. It is
		/// static because no instance exists yet, which is why it tests against java_class_ref and
		/// not class_ref.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (String.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "androidx.sqlite.db.SupportSQLiteDatabase"));
			return handle;
		}

		/// <summary>
		/// The global class reference is deleted only when one is held, and the field is then set
		/// to zero. A second Dispose therefore finds IntPtr.Zero and does not delete the same
		/// global reference twice. base.Dispose runs last and deals with the wrapped object handle
		/// itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate has already run, and the base constructor has set Handle by the time this body
		/// runs. GetObjectClass returns a local reference, which is only valid inside the current
		/// JNI native frame. It is promoted to a global reference because class_ref is used by
		/// every later call on this instance, and the local one is deleted at once so it does not
		/// hold a slot in the local reference table.
		/// </summary>
		public ISupportSQLiteDatabaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static, shared by every instance: the delegate Java invokes for getAttachedDbs, created
		/// the first time GetGetAttachedDbsHandler is called. Every cb_ field below follows this
		/// pattern for its own Java method.
		/// </summary>
		static Delegate cb_getAttachedDbs;
		/// <summary>
		/// Per-instance cache of the JNI method ID, where IntPtr.Zero means it has not been looked
		/// up yet. It is filled lazily because the lookup uses this instance's class_ref. Every id_
		/// field below follows this pattern.
		/// </summary>
		IntPtr id_getAttachedDbs;
		/// <summary>
		/// Entry point from Java: jnienv is the JNI environment and native__this is the Java object
		/// the call was made on. GetObject uses DoNotTransfer because that reference still belongs
		/// to the Java caller. The managed list is turned into a new local JNI handle, which Java
		/// receives as the return value.
		/// </summary>
		static IntPtr n_GetAttachedDbs (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Android.Util.Pair>.ToLocalJniHandle (__this.AttachedDbs);
		}

		/// <summary>
		/// Creates the delegate around n_GetAttachedDbs only while cb_getAttachedDbs is null, and
		/// afterwards returns the same instance. Keeping it in a static field keeps the delegate
		/// reachable for as long as native code may call it.
		/// </summary>
		static Delegate GetGetAttachedDbsHandler ()
		{
			if (cb_getAttachedDbs == null)
				cb_getAttachedDbs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAttachedDbs);
			return cb_getAttachedDbs;
		}

		/// <summary>
		/// Each read makes a new Java call to getAttachedDbs; the list is not cached in this
		/// wrapper.
		/// </summary>
		public System.Collections.Generic.IList<global::Android.Util.Pair> AttachedDbs {
			get {
				// The signature string "()Ljava/util/List;" has to match the Java method exactly,
				// because GetMethodID finds the method by name and signature together.
				if (id_getAttachedDbs == IntPtr.Zero)
					id_getAttachedDbs = JNIEnv.GetMethodID (class_ref, "getAttachedDbs", "()Ljava/util/List;");
				// TransferLocalRef hands the local reference returned by CallObjectMethod to the
				// JavaList wrapper, so this getter does not delete it.
				return JavaList<global::Android.Util.Pair>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getAttachedDbs), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_isDatabaseIntegrityOk;
		IntPtr id_isDatabaseIntegrityOk;
		/// <summary>
		/// Same forwarding pattern as n_GetAttachedDbs, but the bool is returned to Java directly,
		/// with no reference conversion.
		/// </summary>
		static bool n_IsDatabaseIntegrityOk (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDatabaseIntegrityOk;
		}

		static Delegate GetIsDatabaseIntegrityOkHandler ()
		{
			if (cb_isDatabaseIntegrityOk == null)
				cb_isDatabaseIntegrityOk = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDatabaseIntegrityOk);
			return cb_isDatabaseIntegrityOk;
		}

		/// <summary>
		/// Read through CallBooleanMethod with the signature "()Z". The result is whatever the Java
		/// method returns on this call, with nothing stored on the managed side.
		/// </summary>
		public bool IsDatabaseIntegrityOk {
			get {
				if (id_isDatabaseIntegrityOk == IntPtr.Zero)
					id_isDatabaseIntegrityOk = JNIEnv.GetMethodID (class_ref, "isDatabaseIntegrityOk", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isDatabaseIntegrityOk);
			}
		}

		static Delegate cb_isDbLockedByCurrentThread;
		IntPtr id_isDbLockedByCurrentThread;
		/// <summary>
		/// Forwards Java's isDbLockedByCurrentThread to the managed object found for native__this.
		/// </summary>
		static bool n_IsDbLockedByCurrentThread (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDbLockedByCurrentThread;
		}

		static Delegate GetIsDbLockedByCurrentThreadHandler ()
		{
			if (cb_isDbLockedByCurrentThread == null)
				cb_isDbLockedByCurrentThread = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDbLockedByCurrentThread);
			return cb_isDbLockedByCurrentThread;
		}

		/// <summary>
		/// A new Java call is made on each read, so the answer reflects the lock state at that
		/// moment on the calling thread.
		/// </summary>
		public bool IsDbLockedByCurrentThread {
			get {
				if (id_isDbLockedByCurrentThread == IntPtr.Zero)
					id_isDbLockedByCurrentThread = JNIEnv.GetMethodID (class_ref, "isDbLockedByCurrentThread", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isDbLockedByCurrentThread);
			}
		}

		static Delegate cb_isOpen;
		IntPtr id_isOpen;
		static bool n_IsOpen (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsOpen;
		}

		static Delegate GetIsOpenHandler ()
		{
			if (cb_isOpen == null)
				cb_isOpen = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsOpen);
			return cb_isOpen;
		}

		/// <summary>
		/// Evaluated anew on every read, so two reads can disagree if Close runs between them.
		/// </summary>
		public bool IsOpen {
			get {
				if (id_isOpen == IntPtr.Zero)
					id_isOpen = JNIEnv.GetMethodID (class_ref, "isOpen", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isOpen);
			}
		}

		static Delegate cb_isReadOnly;
		IntPtr id_isReadOnly;
		static bool n_IsReadOnly (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsReadOnly;
		}

		static Delegate GetIsReadOnlyHandler ()
		{
			if (cb_isReadOnly == null)
				cb_isReadOnly = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsReadOnly);
			return cb_isReadOnly;
		}

		/// <summary>
		/// Maps to isReadOnly "()Z" and, like the other bool properties here, has its own cached
		/// method ID.
		/// </summary>
		public bool IsReadOnly {
			get {
				if (id_isReadOnly == IntPtr.Zero)
					id_isReadOnly = JNIEnv.GetMethodID (class_ref, "isReadOnly", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isReadOnly);
			}
		}

		static Delegate cb_isWriteAheadLoggingEnabled;
		IntPtr id_isWriteAheadLoggingEnabled;
		static bool n_IsWriteAheadLoggingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsWriteAheadLoggingEnabled;
		}

		static Delegate GetIsWriteAheadLoggingEnabledHandler ()
		{
			if (cb_isWriteAheadLoggingEnabled == null)
				cb_isWriteAheadLoggingEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsWriteAheadLoggingEnabled);
			return cb_isWriteAheadLoggingEnabled;
		}

		/// <summary>
		/// Reports the Java object's current write-ahead logging state. EnableWriteAheadLogging and
		/// DisableWriteAheadLogging are separate Java calls that can change it.
		/// </summary>
		public bool IsWriteAheadLoggingEnabled {
			get {
				if (id_isWriteAheadLoggingEnabled == IntPtr.Zero)
					id_isWriteAheadLoggingEnabled = JNIEnv.GetMethodID (class_ref, "isWriteAheadLoggingEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isWriteAheadLoggingEnabled);
			}
		}

		static Delegate cb_getMaximumSize;
		IntPtr id_getMaximumSize;
		/// <summary>
		/// Returns the managed MaximumSize to Java as a long, unchanged.
		/// </summary>
		static long n_GetMaximumSize (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaximumSize;
		}

		static Delegate GetGetMaximumSizeHandler ()
		{
			if (cb_getMaximumSize == null)
				cb_getMaximumSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetMaximumSize);
			return cb_getMaximumSize;
		}

		/// <summary>
		/// Read-only: the matching Java setter returns a value, so it is exposed as the
		/// SetMaximumSize method rather than as a property setter.
		/// </summary>
		public long MaximumSize {
			get {
				// The signature "()J" tells JNI the return type is a Java long, which is why the
				// getter uses CallLongMethod.
				if (id_getMaximumSize == IntPtr.Zero)
					id_getMaximumSize = JNIEnv.GetMethodID (class_ref, "getMaximumSize", "()J");
				return JNIEnv.CallLongMethod (Handle, id_getMaximumSize);
			}
		}

		static Delegate cb_getPageSize;
		IntPtr id_getPageSize;
		/// <summary>
		/// The getter and setter of PageSize are separate Java methods (getPageSize and
		/// setPageSize), so each has its own delegate and method-ID cache.
		/// </summary>
		static Delegate cb_setPageSize_J;
		IntPtr id_setPageSize_J;
		static long n_GetPageSize (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PageSize;
		}

		static Delegate GetGetPageSizeHandler ()
		{
			if (cb_getPageSize == null)
				cb_getPageSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetPageSize);
			return cb_getPageSize;
		}

		/// <summary>
		/// Java-to-managed setter: the long arrives by value and is assigned to the managed
		/// PageSize, and nothing is returned.
		/// </summary>
		static void n_SetPageSize_J (IntPtr jnienv, IntPtr native__this, long value)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PageSize = value;
		}

		static Delegate GetSetPageSize_JHandler ()
		{
			if (cb_setPageSize_J == null)
				cb_setPageSize_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetPageSize_J);
			return cb_setPageSize_J;
		}

		/// <summary>
		/// Marked unsafe because the setter builds its argument in a stackalloc'd JValue buffer.
		/// </summary>
		public unsafe long PageSize {
			get {
				if (id_getPageSize == IntPtr.Zero)
					id_getPageSize = JNIEnv.GetMethodID (class_ref, "getPageSize", "()J");
				return JNIEnv.CallLongMethod (Handle, id_getPageSize);
			}

			set {
				if (id_setPageSize_J == IntPtr.Zero)
					id_setPageSize_J = JNIEnv.GetMethodID (class_ref, "setPageSize", "(J)V");
				// One JValue is enough for the single long argument of "(J)V". The buffer lives on
				// this stack frame, which lasts through the synchronous CallVoidMethod.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setPageSize_J, __args);
			}
		}

		static Delegate cb_getPath;
		IntPtr id_getPath;
		/// <summary>
		/// Returns a Java string made by NewString from the managed Path. That new local reference
		/// becomes the return value Java receives.
		/// </summary>
		static IntPtr n_GetPath (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Path);
		}

		static Delegate GetGetPathHandler ()
		{
			if (cb_getPath == null)
				cb_getPath = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPath);
			return cb_getPath;
		}

		public string Path {
			get {
				if (id_getPath == IntPtr.Zero)
					id_getPath = JNIEnv.GetMethodID (class_ref, "getPath", "()Ljava/lang/String;");
				// GetString with TransferLocalRef converts the returned Java string to a .NET
				// string and releases the local reference that the call produced.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getPath), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getVersion;
		IntPtr id_getVersion;
		static Delegate cb_setVersion_I;
		IntPtr id_setVersion_I;
		/// <summary>
		/// Version is a Java int, so it passes as an int both ways; the getter and setter have
		/// separate delegates just as PageSize does.
		/// </summary>
		static int n_GetVersion (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Version;
		}

		static Delegate GetGetVersionHandler ()
		{
			if (cb_getVersion == null)
				cb_getVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetVersion);
			return cb_getVersion;
		}

		static void n_SetVersion_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Version = value;
		}

		static Delegate GetSetVersion_IHandler ()
		{
			if (cb_setVersion_I == null)
				cb_setVersion_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetVersion_I);
			return cb_setVersion_I;
		}

		/// <summary>
		/// The setter passes the int through a one-element JValue buffer to setVersion "(I)V", and
		/// the getter reads it back with CallIntMethod.
		/// </summary>
		public unsafe int Version {
			get {
				if (id_getVersion == IntPtr.Zero)
					id_getVersion = JNIEnv.GetMethodID (class_ref, "getVersion", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getVersion);
			}

			set {
				if (id_setVersion_I == IntPtr.Zero)
					id_setVersion_I = JNIEnv.GetMethodID (class_ref, "setVersion", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setVersion_I, __args);
			}
		}

		static Delegate cb_beginTransaction;
		IntPtr id_beginTransaction;
		/// <summary>
		/// Forwards a Java beginTransaction call to the managed BeginTransaction, with nothing to
		/// marshal.
		/// </summary>
		static void n_BeginTransaction (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BeginTransaction ();
		}

		static Delegate GetBeginTransactionHandler ()
		{
			if (cb_beginTransaction == null)
				cb_beginTransaction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_BeginTransaction);
			return cb_beginTransaction;
		}

		/// <summary>
		/// A call with no arguments, so no JValue array is built and CallVoidMethod takes only the
		/// object and the method ID.
		/// </summary>
		public void BeginTransaction ()
		{
			if (id_beginTransaction == IntPtr.Zero)
				id_beginTransaction = JNIEnv.GetMethodID (class_ref, "beginTransaction", "()V");
			JNIEnv.CallVoidMethod (Handle, id_beginTransaction);
		}

		static Delegate cb_beginTransactionNonExclusive;
		IntPtr id_beginTransactionNonExclusive;
		static void n_BeginTransactionNonExclusive (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BeginTransactionNonExclusive ();
		}

		static Delegate GetBeginTransactionNonExclusiveHandler ()
		{
			if (cb_beginTransactionNonExclusive == null)
				cb_beginTransactionNonExclusive = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_BeginTransactionNonExclusive);
			return cb_beginTransactionNonExclusive;
		}

		/// <summary>
		/// Uses its own method ID for beginTransactionNonExclusive, even though its shape matches
		/// BeginTransaction exactly.
		/// </summary>
		public void BeginTransactionNonExclusive ()
		{
			if (id_beginTransactionNonExclusive == IntPtr.Zero)
				id_beginTransactionNonExclusive = JNIEnv.GetMethodID (class_ref, "beginTransactionNonExclusive", "()V");
			JNIEnv.CallVoidMethod (Handle, id_beginTransactionNonExclusive);
		}

		static Delegate cb_beginTransactionWithListener_Landroid_database_sqlite_SQLiteTransactionListener_;
		IntPtr id_beginTransactionWithListener_Landroid_database_sqlite_SQLiteTransactionListener_;
		/// <summary>
		/// Both the database reference and the listener reference are looked up with DoNotTransfer,
		/// because both still belong to the Java caller.
		/// </summary>
		static void n_BeginTransactionWithListener_Landroid_database_sqlite_SQLiteTransactionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_transactionListener)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var transactionListener = global::Java.Lang.Object.GetObject<global::Android.Database.Sqlite.ISQLiteTransactionListener> (native_transactionListener, JniHandleOwnership.DoNotTransfer);
			__this.BeginTransactionWithListener (transactionListener);
		}

		static Delegate GetBeginTransactionWithListener_Landroid_database_sqlite_SQLiteTransactionListener_Handler ()
		{
			if (cb_beginTransactionWithListener_Landroid_database_sqlite_SQLiteTransactionListener_ == null)
				cb_beginTransactionWithListener_Landroid_database_sqlite_SQLiteTransactionListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_BeginTransactionWithListener_Landroid_database_sqlite_SQLiteTransactionListener_);
			return cb_beginTransactionWithListener_Landroid_database_sqlite_SQLiteTransactionListener_;
		}

		/// <summary>
		/// A null listener is passed as IntPtr.Zero, which Java sees as null. Otherwise the
		/// listener's existing Handle is passed as it is, so no new reference is created and none
		/// has to be deleted after the call.
		/// </summary>
		public unsafe void BeginTransactionWithListener (global::Android.Database.Sqlite.ISQLiteTransactionListener transactionListener)
		{
			if (id_beginTransactionWithListener_Landroid_database_sqlite_SQLiteTransactionListener_ == IntPtr.Zero)
				id_beginTransactionWithListener_Landroid_database_sqlite_SQLiteTransactionListener_ = JNIEnv.GetMethodID (class_ref, "beginTransactionWithListener", "(Landroid/database/sqlite/SQLiteTransactionListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (transactionListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) transactionListener).Handle);
			JNIEnv.CallVoidMethod (Handle, id_beginTransactionWithListener_Landroid_database_sqlite_SQLiteTransactionListener_, __args);
		}

		static Delegate cb_beginTransactionWithListenerNonExclusive_Landroid_database_sqlite_SQLiteTransactionListener_;
		IntPtr id_beginTransactionWithListenerNonExclusive_Landroid_database_sqlite_SQLiteTransactionListener_;
		static void n_BeginTransactionWithListenerNonExclusive_Landroid_database_sqlite_SQLiteTransactionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_transactionListener)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var transactionListener = global::Java.Lang.Object.GetObject<global::Android.Database.Sqlite.ISQLiteTransactionListener> (native_transactionListener, JniHandleOwnership.DoNotTransfer);
			__this.BeginTransactionWithListenerNonExclusive (transactionListener);
		}

		static Delegate GetBeginTransactionWithListenerNonExclusive_Landroid_database_sqlite_SQLiteTransactionListener_Handler ()
		{
			if (cb_beginTransactionWithListenerNonExclusive_Landroid_database_sqlite_SQLiteTransactionListener_ == null)
				cb_beginTransactionWithListenerNonExclusive_Landroid_database_sqlite_SQLiteTransactionListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_BeginTransactionWithListenerNonExclusive_Landroid_database_sqlite_SQLiteTransactionListener_);
			return cb_beginTransactionWithListenerNonExclusive_Landroid_database_sqlite_SQLiteTransactionListener_;
		}

		/// <summary>
		/// Same marshalling as BeginTransactionWithListener, aimed at
		/// beginTransactionWithListenerNonExclusive.
		/// </summary>
		public unsafe void BeginTransactionWithListenerNonExclusive (global::Android.Database.Sqlite.ISQLiteTransactionListener transactionListener)
		{
			if (id_beginTransactionWithListenerNonExclusive_Landroid_database_sqlite_SQLiteTransactionListener_ == IntPtr.Zero)
				id_beginTransactionWithListenerNonExclusive_Landroid_database_sqlite_SQLiteTransactionListener_ = JNIEnv.GetMethodID (class_ref, "beginTransactionWithListenerNonExclusive", "(Landroid/database/sqlite/SQLiteTransactionListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (transactionListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) transactionListener).Handle);
			JNIEnv.CallVoidMethod (Handle, id_beginTransactionWithListenerNonExclusive_Landroid_database_sqlite_SQLiteTransactionListener_, __args);
		}

		static Delegate cb_compileStatement_Ljava_lang_String_;
		IntPtr id_compileStatement_Ljava_lang_String_;
		/// <summary>
		/// The SQL text is read without taking ownership of native_sql. The managed statement that
		/// comes back is converted to a local handle for Java.
		/// </summary>
		static IntPtr n_CompileStatement_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sql)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var sql = JNIEnv.GetString (native_sql, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CompileStatement (sql));
		}

		static Delegate GetCompileStatement_Ljava_lang_String_Handler ()
		{
			if (cb_compileStatement_Ljava_lang_String_ == null)
				cb_compileStatement_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CompileStatement_Ljava_lang_String_);
			return cb_compileStatement_Ljava_lang_String_;
		}

		/// <summary>
		/// The steps run in this order: make a Java string from sql, call compileStatement, wrap
		/// the returned statement, then delete the temporary string reference. For sql = "SELECT
		/// 1", one local string reference is created and deleted once the call has returned.
		/// </summary>
		public unsafe AndroidX.Sqlite.Db.ISupportSQLiteStatement CompileStatement (string sql)
		{
			if (id_compileStatement_Ljava_lang_String_ == IntPtr.Zero)
				id_compileStatement_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "compileStatement", "(Ljava/lang/String;)Landroidx/sqlite/db/SupportSQLiteStatement;");
			IntPtr native_sql = JNIEnv.NewString (sql);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_sql);
			// The statement wrapper takes ownership of the returned local reference through
			// TransferLocalRef, so it is not deleted here.
			var __rm = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteStatement> (JNIEnv.CallObjectMethod (Handle, id_compileStatement_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// native_sql is only needed for the duration of the call. Deleting it frees its
			// local-reference slot, which matters when many calls run inside one native frame.
			JNIEnv.DeleteLocalRef (native_sql);
			return __rm;
		}

		static Delegate cb_delete_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_;
		IntPtr id_delete_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_;
		/// <summary>
		/// After the managed Delete returns, the managed array is copied back into the Java array,
		/// so element changes the implementation made reach the Java caller. The copy is skipped
		/// when GetArray produced null.
		/// </summary>
		static int n_Delete_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_table, IntPtr native_whereClause, IntPtr native_whereArgs)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var table = JNIEnv.GetString (native_table, JniHandleOwnership.DoNotTransfer);
			var whereClause = JNIEnv.GetString (native_whereClause, JniHandleOwnership.DoNotTransfer);
			var whereArgs = (global::Java.Lang.Object[]) JNIEnv.GetArray (native_whereArgs, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			int __ret = __this.Delete (table, whereClause, whereArgs);
			if (whereArgs != null)
				JNIEnv.CopyArray (whereArgs, native_whereArgs);
			return __ret;
		}

		static Delegate GetDelete_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
		{
			if (cb_delete_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ == null)
				cb_delete_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_I) n_Delete_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_);
			return cb_delete_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_;
		}

		/// <summary>
		/// table and whereClause become new Java strings and whereArgs becomes a new Java array.
		/// They are passed in the order the signature
		/// "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)I" requires, and the int that
		/// Java returns is handed back unchanged.
		/// </summary>
		public unsafe int Delete (string table, string whereClause, global::Java.Lang.Object[] whereArgs)
		{
			if (id_delete_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
				id_delete_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)I");
			IntPtr native_table = JNIEnv.NewString (table);
			IntPtr native_whereClause = JNIEnv.NewString (whereClause);
			IntPtr native_whereArgs = JNIEnv.NewArray (whereArgs);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_table);
			__args [1] = new JValue (native_whereClause);
			__args [2] = new JValue (native_whereArgs);
			int __ret = JNIEnv.CallIntMethod (Handle, id_delete_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_, __args);
			// The two string references are deleted unconditionally once the call has returned.
			JNIEnv.DeleteLocalRef (native_table);
			JNIEnv.DeleteLocalRef (native_whereClause);
			// Only when a managed array was supplied are the Java array's elements copied back
			// into it and the array reference deleted. For whereArgs of length 2, a 2-element Java
			// array is created, passed, copied back element by element, then freed.
			if (whereArgs != null) {
				JNIEnv.CopyArray (native_whereArgs, whereArgs);
				JNIEnv.DeleteLocalRef (native_whereArgs);
			}
			return __ret;
		}

		static Delegate cb_disableWriteAheadLogging;
		IntPtr id_disableWriteAheadLogging;
		/// <summary>
		/// Forwards Java's disableWriteAheadLogging to the managed implementation.
		/// </summary>
		static void n_DisableWriteAheadLogging (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableWriteAheadLogging ();
		}

		static Delegate GetDisableWriteAheadLoggingHandler ()
		{
			if (cb_disableWriteAheadLogging == null)
				cb_disableWriteAheadLogging = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DisableWriteAheadLogging);
			return cb_disableWriteAheadLogging;
		}

		public void DisableWriteAheadLogging ()
		{
			if (id_disableWriteAheadLogging == IntPtr.Zero)
				id_disableWriteAheadLogging = JNIEnv.GetMethodID (class_ref, "disableWriteAheadLogging", "()V");
			JNIEnv.CallVoidMethod (Handle, id_disableWriteAheadLogging);
		}

		static Delegate cb_enableWriteAheadLogging;
		IntPtr id_enableWriteAheadLogging;
		static bool n_EnableWriteAheadLogging (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EnableWriteAheadLogging ();
		}

		static Delegate GetEnableWriteAheadLoggingHandler ()
		{
			if (cb_enableWriteAheadLogging == null)
				cb_enableWriteAheadLogging = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_EnableWriteAheadLogging);
			return cb_enableWriteAheadLogging;
		}

		/// <summary>
		/// Returns the bool that Java's enableWriteAheadLogging "()Z" produces; this wrapper does
		/// not interpret it.
		/// </summary>
		public bool EnableWriteAheadLogging ()
		{
			if (id_enableWriteAheadLogging == IntPtr.Zero)
				id_enableWriteAheadLogging = JNIEnv.GetMethodID (class_ref, "enableWriteAheadLogging", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_enableWriteAheadLogging);
		}

		static Delegate cb_endTransaction;
		IntPtr id_endTransaction;
		/// <summary>
		/// Forwards Java's endTransaction to the managed EndTransaction.
		/// </summary>
		static void n_EndTransaction (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EndTransaction ();
		}

		static Delegate GetEndTransactionHandler ()
		{
			if (cb_endTransaction == null)
				cb_endTransaction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EndTransaction);
			return cb_endTransaction;
		}

		/// <summary>
		/// Makes a plain "()V" call. Pairing it with a Begin… call and SetTransactionSuccessful is
		/// left entirely to the Java object.
		/// </summary>
		public void EndTransaction ()
		{
			if (id_endTransaction == IntPtr.Zero)
				id_endTransaction = JNIEnv.GetMethodID (class_ref, "endTransaction", "()V");
			JNIEnv.CallVoidMethod (Handle, id_endTransaction);
		}

		static Delegate cb_execSQL_Ljava_lang_String_;
		IntPtr id_execSQL_Ljava_lang_String_;
		/// <summary>
		/// Converts the SQL reference to a .NET string without taking ownership, then forwards it.
		/// </summary>
		static void n_ExecSQL_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sql)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var sql = JNIEnv.GetString (native_sql, JniHandleOwnership.DoNotTransfer);
			__this.ExecSQL (sql);
		}

		static Delegate GetExecSQL_Ljava_lang_String_Handler ()
		{
			if (cb_execSQL_Ljava_lang_String_ == null)
				cb_execSQL_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ExecSQL_Ljava_lang_String_);
			return cb_execSQL_Ljava_lang_String_;
		}

		/// <summary>
		/// The single-string overload: creates one Java string, calls execSQL
		/// "(Ljava/lang/String;)V", then deletes the string reference.
		/// </summary>
		public unsafe void ExecSQL (string sql)
		{
			if (id_execSQL_Ljava_lang_String_ == IntPtr.Zero)
				id_execSQL_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "execSQL", "(Ljava/lang/String;)V");
			IntPtr native_sql = JNIEnv.NewString (sql);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_sql);
			JNIEnv.CallVoidMethod (Handle, id_execSQL_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_sql);
		}

		static Delegate cb_execSQL_Ljava_lang_String_arrayLjava_lang_Object_;
		IntPtr id_execSQL_Ljava_lang_String_arrayLjava_lang_Object_;
		/// <summary>
		/// bindArgs is converted to a managed array for the call and afterwards copied back into
		/// the Java array when it is non-null, so changes to its elements are visible on both
		/// sides.
		/// </summary>
		static void n_ExecSQL_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sql, IntPtr native_bindArgs)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var sql = JNIEnv.GetString (native_sql, JniHandleOwnership.DoNotTransfer);
			var bindArgs = (global::Java.Lang.Object[]) JNIEnv.GetArray (native_bindArgs, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			__this.ExecSQL (sql, bindArgs);
			if (bindArgs != null)
				JNIEnv.CopyArray (bindArgs, native_bindArgs);
		}

		static Delegate GetExecSQL_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
		{
			if (cb_execSQL_Ljava_lang_String_arrayLjava_lang_Object_ == null)
				cb_execSQL_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_ExecSQL_Ljava_lang_String_arrayLjava_lang_Object_);
			return cb_execSQL_Ljava_lang_String_arrayLjava_lang_Object_;
		}

		/// <summary>
		/// Has its own method ID because Java tells the two execSQL overloads apart by signature,
		/// here "(Ljava/lang/String;[Ljava/lang/Object;)V".
		/// </summary>
		public unsafe void ExecSQL (string sql, global::Java.Lang.Object[] bindArgs)
		{
			if (id_execSQL_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
				id_execSQL_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "execSQL", "(Ljava/lang/String;[Ljava/lang/Object;)V");
			IntPtr native_sql = JNIEnv.NewString (sql);
			IntPtr native_bindArgs = JNIEnv.NewArray (bindArgs);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_sql);
			__args [1] = new JValue (native_bindArgs);
			JNIEnv.CallVoidMethod (Handle, id_execSQL_Ljava_lang_String_arrayLjava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_sql);
			// The sql reference has already been deleted at this point. The array is copied back
			// and freed only when the caller passed an array.
			if (bindArgs != null) {
				JNIEnv.CopyArray (native_bindArgs, bindArgs);
				JNIEnv.DeleteLocalRef (native_bindArgs);
			}
		}

		static Delegate cb_inTransaction;
		IntPtr id_inTransaction;
		/// <summary>
		/// Returns the managed InTransaction result to Java as a bool.
		/// </summary>
		static bool n_InTransaction (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InTransaction ();
		}

		static Delegate GetInTransactionHandler ()
		{
			if (cb_inTransaction == null)
				cb_inTransaction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_InTransaction);
			return cb_inTransaction;
		}

		public bool InTransaction ()
		{
			if (id_inTransaction == IntPtr.Zero)
				id_inTransaction = JNIEnv.GetMethodID (class_ref, "inTransaction", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_inTransaction);
		}

		static Delegate cb_insert_Ljava_lang_String_ILandroid_content_ContentValues_;
		IntPtr id_insert_Ljava_lang_String_ILandroid_content_ContentValues_;
		/// <summary>
		/// conflictAlgorithm arrives as a plain int and is forwarded unchanged. values is looked up
		/// with DoNotTransfer, because Java still owns it.
		/// </summary>
		static long n_Insert_Ljava_lang_String_ILandroid_content_ContentValues_ (IntPtr jnienv, IntPtr native__this, IntPtr native_table, int conflictAlgorithm, IntPtr native_values)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var table = JNIEnv.GetString (native_table, JniHandleOwnership.DoNotTransfer);
			var values = global::Java.Lang.Object.GetObject<global::Android.Content.ContentValues> (native_values, JniHandleOwnership.DoNotTransfer);
			return __this.Insert (table, conflictAlgorithm, values);
		}

		static Delegate GetInsert_Ljava_lang_String_ILandroid_content_ContentValues_Handler ()
		{
			if (cb_insert_Ljava_lang_String_ILandroid_content_ContentValues_ == null)
				cb_insert_Ljava_lang_String_ILandroid_content_ContentValues_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_J) n_Insert_Ljava_lang_String_ILandroid_content_ContentValues_);
			return cb_insert_Ljava_lang_String_ILandroid_content_ContentValues_;
		}

		/// <summary>
		/// Only table needs a new Java string, and it is deleted after the call. values passes its
		/// existing Handle, or IntPtr.Zero when null, and is not deleted. The long that Java's
		/// insert returns is handed back unchanged.
		/// </summary>
		public unsafe long Insert (string table, int conflictAlgorithm, global::Android.Content.ContentValues values)
		{
			if (id_insert_Ljava_lang_String_ILandroid_content_ContentValues_ == IntPtr.Zero)
				id_insert_Ljava_lang_String_ILandroid_content_ContentValues_ = JNIEnv.GetMethodID (class_ref, "insert", "(Ljava/lang/String;ILandroid/content/ContentValues;)J");
			IntPtr native_table = JNIEnv.NewString (table);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_table);
			// The argument slots follow the signature order (table, int, ContentValues); swapping
			// them would pass wrongly typed values to Java.
			__args [1] = new JValue (conflictAlgorithm);
			__args [2] = new JValue (values == null ? IntPtr.Zero : ((global::Java.Lang.Object) values).Handle);
			long __ret = JNIEnv.CallLongMethod (Handle, id_insert_Ljava_lang_String_ILandroid_content_ContentValues_, __args);
			JNIEnv.DeleteLocalRef (native_table);
			return __ret;
		}

		static Delegate cb_needUpgrade_I;
		IntPtr id_needUpgrade_I;
		/// <summary>
		/// Forwards newVersion as an int and returns the managed bool to Java.
		/// </summary>
		static bool n_NeedUpgrade_I (IntPtr jnienv, IntPtr native__this, int newVersion)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NeedUpgrade (newVersion);
		}

		static Delegate GetNeedUpgrade_IHandler ()
		{
			if (cb_needUpgrade_I == null)
				cb_needUpgrade_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_NeedUpgrade_I);
			return cb_needUpgrade_I;
		}

		/// <summary>
		/// Passes newVersion to needUpgrade "(I)Z" through a one-element JValue buffer.
		/// </summary>
		public unsafe bool NeedUpgrade (int newVersion)
		{
			if (id_needUpgrade_I == IntPtr.Zero)
				id_needUpgrade_I = JNIEnv.GetMethodID (class_ref, "needUpgrade", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (newVersion);
			return JNIEnv.CallBooleanMethod (Handle, id_needUpgrade_I, __args);
		}

		static Delegate cb_query_Landroidx_sqlite_db_SupportSQLiteQuery_;
		IntPtr id_query_Landroidx_sqlite_db_SupportSQLiteQuery_;
		/// <summary>
		/// This is one of four query entry points, each with its own cb_ and id_ pair, because Java
		/// overloads query by parameter types.
		/// </summary>
		static IntPtr n_Query_Landroidx_sqlite_db_SupportSQLiteQuery_ (IntPtr jnienv, IntPtr native__this, IntPtr native_query)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var query = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.ISupportSQLiteQuery> (native_query, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Query (query));
		}

		static Delegate GetQuery_Landroidx_sqlite_db_SupportSQLiteQuery_Handler ()
		{
			if (cb_query_Landroidx_sqlite_db_SupportSQLiteQuery_ == null)
				cb_query_Landroidx_sqlite_db_SupportSQLiteQuery_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Query_Landroidx_sqlite_db_SupportSQLiteQuery_);
			return cb_query_Landroidx_sqlite_db_SupportSQLiteQuery_;
		}

		/// <summary>
		/// Creates no temporary references. The query object passes by its existing Handle, or
		/// IntPtr.Zero when null, so the only cleanup is the cursor wrapper's ownership of the
		/// returned reference through TransferLocalRef.
		/// </summary>
		public unsafe global::Android.Database.ICursor Query (global::AndroidX.Sqlite.Db.ISupportSQLiteQuery query)
		{
			if (id_query_Landroidx_sqlite_db_SupportSQLiteQuery_ == IntPtr.Zero)
				id_query_Landroidx_sqlite_db_SupportSQLiteQuery_ = JNIEnv.GetMethodID (class_ref, "query", "(Landroidx/sqlite/db/SupportSQLiteQuery;)Landroid/database/Cursor;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (query == null ? IntPtr.Zero : ((global::Java.Lang.Object) query).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Android.Database.ICursor> (JNIEnv.CallObjectMethod (Handle, id_query_Landroidx_sqlite_db_SupportSQLiteQuery_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_query_Landroidx_sqlite_db_SupportSQLiteQuery_Landroid_os_CancellationSignal_;
		IntPtr id_query_Landroidx_sqlite_db_SupportSQLiteQuery_Landroid_os_CancellationSignal_;
		/// <summary>
		/// Looks up the query object and the cancellation signal with DoNotTransfer, then converts
		/// the managed cursor to a local handle for Java.
		/// </summary>
		static IntPtr n_Query_Landroidx_sqlite_db_SupportSQLiteQuery_Landroid_os_CancellationSignal_ (IntPtr jnienv, IntPtr native__this, IntPtr native_query, IntPtr native_cancellationSignal)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var query = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.ISupportSQLiteQuery> (native_query, JniHandleOwnership.DoNotTransfer);
			var cancellationSignal = global::Java.Lang.Object.GetObject<global::Android.OS.CancellationSignal> (native_cancellationSignal, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Query (query, cancellationSignal));
		}

		static Delegate GetQuery_Landroidx_sqlite_db_SupportSQLiteQuery_Landroid_os_CancellationSignal_Handler ()
		{
			if (cb_query_Landroidx_sqlite_db_SupportSQLiteQuery_Landroid_os_CancellationSignal_ == null)
				cb_query_Landroidx_sqlite_db_SupportSQLiteQuery_Landroid_os_CancellationSignal_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Query_Landroidx_sqlite_db_SupportSQLiteQuery_Landroid_os_CancellationSignal_);
			return cb_query_Landroidx_sqlite_db_SupportSQLiteQuery_Landroid_os_CancellationSignal_;
		}

		/// <summary>
		/// Each reference argument is mapped to IntPtr.Zero when null and otherwise passes its
		/// existing Handle. The two slots must stay in the order query, then signal, to match the
		/// signature.
		/// </summary>
		public unsafe global::Android.Database.ICursor Query (global::AndroidX.Sqlite.Db.ISupportSQLiteQuery query, global::Android.OS.CancellationSignal cancellationSignal)
		{
			if (id_query_Landroidx_sqlite_db_SupportSQLiteQuery_Landroid_os_CancellationSignal_ == IntPtr.Zero)
				id_query_Landroidx_sqlite_db_SupportSQLiteQuery_Landroid_os_CancellationSignal_ = JNIEnv.GetMethodID (class_ref, "query", "(Landroidx/sqlite/db/SupportSQLiteQuery;Landroid/os/CancellationSignal;)Landroid/database/Cursor;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (query == null ? IntPtr.Zero : ((global::Java.Lang.Object) query).Handle);
			__args [1] = new JValue (cancellationSignal == null ? IntPtr.Zero : ((global::Java.Lang.Object) cancellationSignal).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Android.Database.ICursor> (JNIEnv.CallObjectMethod (Handle, id_query_Landroidx_sqlite_db_SupportSQLiteQuery_Landroid_os_CancellationSignal_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_query_Ljava_lang_String_;
		IntPtr id_query_Ljava_lang_String_;
		/// <summary>
		/// The text overload: the query string is converted without taking ownership, and the
		/// cursor is returned as a local handle.
		/// </summary>
		static IntPtr n_Query_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_query)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var query = JNIEnv.GetString (native_query, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Query (query));
		}

		static Delegate GetQuery_Ljava_lang_String_Handler ()
		{
			if (cb_query_Ljava_lang_String_ == null)
				cb_query_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Query_Ljava_lang_String_);
			return cb_query_Ljava_lang_String_;
		}

		/// <summary>
		/// Creates one Java string for the query text and wraps the returned cursor before deleting
		/// that string. The call has already finished by then, so Java no longer needs the
		/// argument.
		/// </summary>
		public unsafe global::Android.Database.ICursor Query (string query)
		{
			if (id_query_Ljava_lang_String_ == IntPtr.Zero)
				id_query_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "query", "(Ljava/lang/String;)Landroid/database/Cursor;");
			IntPtr native_query = JNIEnv.NewString (query);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_query);
			var __rm = global::Java.Lang.Object.GetObject<global::Android.Database.ICursor> (JNIEnv.CallObjectMethod (Handle, id_query_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_query);
			return __rm;
		}

		static Delegate cb_query_Ljava_lang_String_arrayLjava_lang_Object_;
		IntPtr id_query_Ljava_lang_String_arrayLjava_lang_Object_;
		/// <summary>
		/// The cursor is converted to a local handle first, and only then is bindArgs copied back.
		/// The managed Query has already run, so the copy reflects anything it changed in the
		/// array.
		/// </summary>
		static IntPtr n_Query_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_query, IntPtr native_bindArgs)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var query = JNIEnv.GetString (native_query, JniHandleOwnership.DoNotTransfer);
			var bindArgs = (global::Java.Lang.Object[]) JNIEnv.GetArray (native_bindArgs, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			var __ret = JNIEnv.ToLocalJniHandle (__this.Query (query, bindArgs));
			if (bindArgs != null)
				JNIEnv.CopyArray (bindArgs, native_bindArgs);
			return __ret;
		}

		static Delegate GetQuery_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
		{
			if (cb_query_Ljava_lang_String_arrayLjava_lang_Object_ == null)
				cb_query_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Query_Ljava_lang_String_arrayLjava_lang_Object_);
			return cb_query_Ljava_lang_String_arrayLjava_lang_Object_;
		}

		/// <summary>
		/// Combines the string and array marshalling used by ExecSQL with bind arguments, and
		/// returns a wrapped cursor.
		/// </summary>
		public unsafe global::Android.Database.ICursor Query (string query, global::Java.Lang.Object[] bindArgs)
		{
			if (id_query_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
				id_query_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "query", "(Ljava/lang/String;[Ljava/lang/Object;)Landroid/database/Cursor;");
			IntPtr native_query = JNIEnv.NewString (query);
			IntPtr native_bindArgs = JNIEnv.NewArray (bindArgs);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_query);
			__args [1] = new JValue (native_bindArgs);
			var __rm = global::Java.Lang.Object.GetObject<global::Android.Database.ICursor> (JNIEnv.CallObjectMethod (Handle, id_query_Ljava_lang_String_arrayLjava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_query);
			// The array is copied back into the caller's managed array and its local reference
			// freed only when bindArgs was non-null.
			if (bindArgs != null) {
				JNIEnv.CopyArray (native_bindArgs, bindArgs);
				JNIEnv.DeleteLocalRef (native_bindArgs);
			}
			return __rm;
		}

		static Delegate cb_setForeignKeyConstraintsEnabled_Z;
		IntPtr id_setForeignKeyConstraintsEnabled_Z;
		/// <summary>
		/// The Java boolean arrives as a .NET bool and is forwarded unchanged.
		/// </summary>
		static void n_SetForeignKeyConstraintsEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetForeignKeyConstraintsEnabled (enabled);
		}

		static Delegate GetSetForeignKeyConstraintsEnabled_ZHandler ()
		{
			if (cb_setForeignKeyConstraintsEnabled_Z == null)
				cb_setForeignKeyConstraintsEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetForeignKeyConstraintsEnabled_Z);
			return cb_setForeignKeyConstraintsEnabled_Z;
		}

		/// <summary>
		/// Passes enabled through one JValue to setForeignKeyConstraintsEnabled "(Z)V".
		/// </summary>
		public unsafe void SetForeignKeyConstraintsEnabled (bool enabled)
		{
			if (id_setForeignKeyConstraintsEnabled_Z == IntPtr.Zero)
				id_setForeignKeyConstraintsEnabled_Z = JNIEnv.GetMethodID (class_ref, "setForeignKeyConstraintsEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (enabled);
			JNIEnv.CallVoidMethod (Handle, id_setForeignKeyConstraintsEnabled_Z, __args);
		}

		static Delegate cb_setLocale_Ljava_util_Locale_;
		IntPtr id_setLocale_Ljava_util_Locale_;
		/// <summary>
		/// The locale reference is looked up with DoNotTransfer, so the wrapper obtained here does
		/// not take over the caller's reference.
		/// </summary>
		static void n_SetLocale_Ljava_util_Locale_ (IntPtr jnienv, IntPtr native__this, IntPtr native_locale)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var locale = global::Java.Lang.Object.GetObject<global::Java.Util.Locale> (native_locale, JniHandleOwnership.DoNotTransfer);
			__this.SetLocale (locale);
		}

		static Delegate GetSetLocale_Ljava_util_Locale_Handler ()
		{
			if (cb_setLocale_Ljava_util_Locale_ == null)
				cb_setLocale_Ljava_util_Locale_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLocale_Ljava_util_Locale_);
			return cb_setLocale_Ljava_util_Locale_;
		}

		/// <summary>
		/// A null locale becomes IntPtr.Zero; otherwise its own Handle is passed, and no reference
		/// is created or deleted here.
		/// </summary>
		public unsafe void SetLocale (global::Java.Util.Locale locale)
		{
			if (id_setLocale_Ljava_util_Locale_ == IntPtr.Zero)
				id_setLocale_Ljava_util_Locale_ = JNIEnv.GetMethodID (class_ref, "setLocale", "(Ljava/util/Locale;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (locale == null ? IntPtr.Zero : ((global::Java.Lang.Object) locale).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setLocale_Ljava_util_Locale_, __args);
		}

		static Delegate cb_setMaxSqlCacheSize_I;
		IntPtr id_setMaxSqlCacheSize_I;
		/// <summary>
		/// Forwards cacheSize as an int with no range check in this wrapper; any limits are left to
		/// the implementation.
		/// </summary>
		static void n_SetMaxSqlCacheSize_I (IntPtr jnienv, IntPtr native__this, int cacheSize)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxSqlCacheSize (cacheSize);
		}

		static Delegate GetSetMaxSqlCacheSize_IHandler ()
		{
			if (cb_setMaxSqlCacheSize_I == null)
				cb_setMaxSqlCacheSize_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMaxSqlCacheSize_I);
			return cb_setMaxSqlCacheSize_I;
		}

		/// <summary>
		/// Passes cacheSize straight to setMaxSqlCacheSize "(I)V".
		/// </summary>
		public unsafe void SetMaxSqlCacheSize (int cacheSize)
		{
			if (id_setMaxSqlCacheSize_I == IntPtr.Zero)
				id_setMaxSqlCacheSize_I = JNIEnv.GetMethodID (class_ref, "setMaxSqlCacheSize", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (cacheSize);
			JNIEnv.CallVoidMethod (Handle, id_setMaxSqlCacheSize_I, __args);
		}

		static Delegate cb_setMaximumSize_J;
		IntPtr id_setMaximumSize_J;
		/// <summary>
		/// Unlike the other setters, this entry point returns a long: whatever the managed
		/// SetMaximumSize returns goes back to Java.
		/// </summary>
		static long n_SetMaximumSize_J (IntPtr jnienv, IntPtr native__this, long numBytes)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SetMaximumSize (numBytes);
		}

		static Delegate GetSetMaximumSize_JHandler ()
		{
			if (cb_setMaximumSize_J == null)
				cb_setMaximumSize_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_J) n_SetMaximumSize_J);
			return cb_setMaximumSize_J;
		}

		/// <summary>
		/// Calls setMaximumSize "(J)J" with numBytes and returns the long that Java produces, which
		/// can differ from the value requested. That return value is why this is a method rather
		/// than a property setter.
		/// </summary>
		public unsafe long SetMaximumSize (long numBytes)
		{
			if (id_setMaximumSize_J == IntPtr.Zero)
				id_setMaximumSize_J = JNIEnv.GetMethodID (class_ref, "setMaximumSize", "(J)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (numBytes);
			return JNIEnv.CallLongMethod (Handle, id_setMaximumSize_J, __args);
		}

		static Delegate cb_setTransactionSuccessful;
		IntPtr id_setTransactionSuccessful;
		/// <summary>
		/// Forwards Java's setTransactionSuccessful to the managed implementation.
		/// </summary>
		static void n_SetTransactionSuccessful (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTransactionSuccessful ();
		}

		static Delegate GetSetTransactionSuccessfulHandler ()
		{
			if (cb_setTransactionSuccessful == null)
				cb_setTransactionSuccessful = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetTransactionSuccessful);
			return cb_setTransactionSuccessful;
		}

		/// <summary>
		/// A plain "()V" call with no arguments; it has no effect of its own on the managed side.
		/// </summary>
		public void SetTransactionSuccessful ()
		{
			if (id_setTransactionSuccessful == IntPtr.Zero)
				id_setTransactionSuccessful = JNIEnv.GetMethodID (class_ref, "setTransactionSuccessful", "()V");
			JNIEnv.CallVoidMethod (Handle, id_setTransactionSuccessful);
		}

		static Delegate cb_update_Ljava_lang_String_ILandroid_content_ContentValues_Ljava_lang_String_arrayLjava_lang_Object_;
		IntPtr id_update_Ljava_lang_String_ILandroid_content_ContentValues_Ljava_lang_String_arrayLjava_lang_Object_;
		/// <summary>
		/// Unpacks five arguments: table and whereClause as strings, values as ContentValues,
		/// conflictAlgorithm as an int, and whereArgs as an array. After Update returns, the array
		/// is copied back to Java when it is non-null.
		/// </summary>
		static int n_Update_Ljava_lang_String_ILandroid_content_ContentValues_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_table, int conflictAlgorithm, IntPtr native_values, IntPtr native_whereClause, IntPtr native_whereArgs)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var table = JNIEnv.GetString (native_table, JniHandleOwnership.DoNotTransfer);
			var values = global::Java.Lang.Object.GetObject<global::Android.Content.ContentValues> (native_values, JniHandleOwnership.DoNotTransfer);
			var whereClause = JNIEnv.GetString (native_whereClause, JniHandleOwnership.DoNotTransfer);
			var whereArgs = (global::Java.Lang.Object[]) JNIEnv.GetArray (native_whereArgs, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			int __ret = __this.Update (table, conflictAlgorithm, values, whereClause, whereArgs);
			if (whereArgs != null)
				JNIEnv.CopyArray (whereArgs, native_whereArgs);
			return __ret;
		}

		static Delegate GetUpdate_Ljava_lang_String_ILandroid_content_ContentValues_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
		{
			if (cb_update_Ljava_lang_String_ILandroid_content_ContentValues_Ljava_lang_String_arrayLjava_lang_Object_ == null)
				cb_update_Ljava_lang_String_ILandroid_content_ContentValues_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILLL_I) n_Update_Ljava_lang_String_ILandroid_content_ContentValues_Ljava_lang_String_arrayLjava_lang_Object_);
			return cb_update_Ljava_lang_String_ILandroid_content_ContentValues_Ljava_lang_String_arrayLjava_lang_Object_;
		}

		/// <summary>
		/// Builds five argument slots in the exact order of the signature: table,
		/// conflictAlgorithm, values, whereClause, whereArgs. Two strings and one array are created
		/// for the call, and the int row result from Java is returned unchanged.
		/// </summary>
		public unsafe int Update (string table, int conflictAlgorithm, global::Android.Content.ContentValues values, string whereClause, global::Java.Lang.Object[] whereArgs)
		{
			if (id_update_Ljava_lang_String_ILandroid_content_ContentValues_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
				id_update_Ljava_lang_String_ILandroid_content_ContentValues_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/lang/String;ILandroid/content/ContentValues;Ljava/lang/String;[Ljava/lang/Object;)I");
			IntPtr native_table = JNIEnv.NewString (table);
			IntPtr native_whereClause = JNIEnv.NewString (whereClause);
			IntPtr native_whereArgs = JNIEnv.NewArray (whereArgs);
			JValue* __args = stackalloc JValue [5];
			__args [0] = new JValue (native_table);
			__args [1] = new JValue (conflictAlgorithm);
			__args [2] = new JValue (values == null ? IntPtr.Zero : ((global::Java.Lang.Object) values).Handle);
			// The whereClause string must sit in slot 3, after the ContentValues handle, to line
			// up with "Landroid/content/ContentValues;Ljava/lang/String;" in the signature.
			__args [3] = new JValue (native_whereClause);
			__args [4] = new JValue (native_whereArgs);
			int __ret = JNIEnv.CallIntMethod (Handle, id_update_Ljava_lang_String_ILandroid_content_ContentValues_Ljava_lang_String_arrayLjava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_table);
			JNIEnv.DeleteLocalRef (native_whereClause);
			// Copy-back and deletion of the array follow the same rule as in Delete: they happen
			// only when the caller passed an array.
			if (whereArgs != null) {
				JNIEnv.CopyArray (native_whereArgs, whereArgs);
				JNIEnv.DeleteLocalRef (native_whereArgs);
			}
			return __ret;
		}

		static Delegate cb_yieldIfContendedSafely;
		IntPtr id_yieldIfContendedSafely;
		/// <summary>
		/// Returns the managed bool from the no-argument yieldIfContendedSafely to Java.
		/// </summary>
		static bool n_YieldIfContendedSafely (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.YieldIfContendedSafely ();
		}

		static Delegate GetYieldIfContendedSafelyHandler ()
		{
			if (cb_yieldIfContendedSafely == null)
				cb_yieldIfContendedSafely = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_YieldIfContendedSafely);
			return cb_yieldIfContendedSafely;
		}

		/// <summary>
		/// The no-argument overload, with its own method ID, separate from the long overload.
		/// </summary>
		public bool YieldIfContendedSafely ()
		{
			if (id_yieldIfContendedSafely == IntPtr.Zero)
				id_yieldIfContendedSafely = JNIEnv.GetMethodID (class_ref, "yieldIfContendedSafely", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_yieldIfContendedSafely);
		}

		static Delegate cb_yieldIfContendedSafely_J;
		IntPtr id_yieldIfContendedSafely_J;
		/// <summary>
		/// sleepAfterYieldDelayMillis arrives as a long and is forwarded without any check.
		/// </summary>
		static bool n_YieldIfContendedSafely_J (IntPtr jnienv, IntPtr native__this, long sleepAfterYieldDelayMillis)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.YieldIfContendedSafely (sleepAfterYieldDelayMillis);
		}

		static Delegate GetYieldIfContendedSafely_JHandler ()
		{
			if (cb_yieldIfContendedSafely_J == null)
				cb_yieldIfContendedSafely_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_Z) n_YieldIfContendedSafely_J);
			return cb_yieldIfContendedSafely_J;
		}

		/// <summary>
		/// Passes the delay through one JValue to yieldIfContendedSafely "(J)Z" and returns Java's
		/// bool.
		/// </summary>
		public unsafe bool YieldIfContendedSafely (long sleepAfterYieldDelayMillis)
		{
			if (id_yieldIfContendedSafely_J == IntPtr.Zero)
				id_yieldIfContendedSafely_J = JNIEnv.GetMethodID (class_ref, "yieldIfContendedSafely", "(J)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (sleepAfterYieldDelayMillis);
			return JNIEnv.CallBooleanMethod (Handle, id_yieldIfContendedSafely_J, __args);
		}

		static Delegate cb_close;
		IntPtr id_close;
		/// <summary>
		/// Forwards Java's close to the managed Close.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Sqlite.Db.ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}

		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Calls close on the Java object only. It does not dispose this wrapper, so class_ref
		/// stays held until Dispose runs.
		/// </summary>
		public void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			JNIEnv.CallVoidMethod (Handle, id_close);
		}

		/// <summary>
		/// The class of the SupportSQLiteDatabase type itself, read from the shared _members. It is
		/// static so that Validate can use it before any instance or class_ref exists.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Every instance returns the same static _members.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the per-instance runtime class rather than the interface class, so it is
		/// IntPtr.Zero after Dispose has run.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type recorded in _members, which is ISupportSQLiteDatabaseInvoker.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Created once in the type initializer from the JNI type name and the managed type. Static
		/// readonly, so java_class_ref, JniPeerMembers and ThresholdType all read the same object.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("androidx/sqlite/db/SupportSQLiteDatabase", typeof (ISupportSQLiteDatabaseInvoker));
	}
}
