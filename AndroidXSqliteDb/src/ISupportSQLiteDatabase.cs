/*
 * Exposes a Java database interface to .NET. The Register attribute ties the interface to its Java
 * type and to an invoker class that forwards calls made on Java-owned objects. Only two members
 * carry bodies here, and they call Java directly through the shared _members table; the rest are
 * abstract, and each names a handler on that invoker. For the two bodied members, the
 * Get...Handler methods hand out a cached delegate that lets Java call back into a managed
 * implementation through the n_ methods. Those methods wrap the raw JNI handles, unmarshal the
 * arguments and forward to the interface member.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace AndroidX.Sqlite.Db
{
    [global::Android.Runtime.Register("androidx/sqlite/db/SupportSQLiteDatabase", "", "AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker")]
    public partial interface ISupportSQLiteDatabase : global::Java.IO.ICloseable
    {
        /// <summary>
        /// Holds the member lookups for the Java type, used by the two bodied members below. Each
        /// Java method is found through a "name.signature" key passed to InvokeVirtual....
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/sqlite/db/SupportSQLiteDatabase", typeof (ISupportSQLiteDatabase), true);

        /// <summary>
        /// Cached callback delegate. It stays null until the handler below first asks for it, and
        /// the same delegate is returned on each request after that.
        /// </summary>
        private static Delegate cb_isExecPerConnectionSQLSupported;

        /// <summary>
        /// Named in the Register attribute on the getter, so the runtime finds it by name when it
        /// needs the native entry point for a managed implementation. The _JniMarshal_PP_Z cast
        /// fixes the shape: two pointers in, a boolean out.
        /// </summary>
        private static Delegate GetIsExecPerConnectionSQLSupportedHandler ()
        {
            if (cb_isExecPerConnectionSQLSupported == null)
                cb_isExecPerConnectionSQLSupported = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsExecPerConnectionSQLSupported);
            return cb_isExecPerConnectionSQLSupported;
        }

        /// <summary>
        /// Entry point that Java calls. jnienv is the JNI environment and native__this the Java
        /// object, which is mapped back to its managed peer before the property is read.
        /// </summary>
        private static bool n_IsExecPerConnectionSQLSupported (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer leaves the JNI reference owned by the caller, so the wrapper neither
            // takes it over nor frees it.
            var __this = global::Java.Lang.Object.GetObject<ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsExecPerConnectionSQLSupported;
        }

        /// <summary>
        /// This default body means implementers need not supply the property. Reading it makes a
        /// virtual call on the Java object, so a Java-side override is the one that answers.
        /// </summary>
        public unsafe bool IsExecPerConnectionSQLSupported {
            [Register ("isExecPerConnectionSQLSupported", "()Z", "GetIsExecPerConnectionSQLSupportedHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabase, Xamarin.AndroidX.Sqlite")]
            get {
                // The key pairs the Java method name with its JNI signature, where "()Z" means no
                // arguments and a boolean result. The null stands for the empty argument list.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isExecPerConnectionSQLSupported.()Z", this, null);
            }
        }

        private static Delegate cb_execPerConnectionSQL_Ljava_lang_String_arrayLjava_lang_Object_;

        /// <summary>
        /// Same lazy pattern as above. Here _JniMarshal_PPLL_V describes two extra reference
        /// handles and no return value.
        /// </summary>
        private static Delegate GetExecPerConnectionSQL_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
        {
            if (cb_execPerConnectionSQL_Ljava_lang_String_arrayLjava_lang_Object_ == null)
                cb_execPerConnectionSQL_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_ExecPerConnectionSQL_Ljava_lang_String_arrayLjava_lang_Object_);
            return cb_execPerConnectionSQL_Ljava_lang_String_arrayLjava_lang_Object_;
        }

        /// <summary>
        /// Reverse path of ExecPerConnectionSQL. The Java string and array arrive as raw handles
        /// and must become managed values before the managed implementation runs.
        /// </summary>
        private static void n_ExecPerConnectionSQL_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sql, IntPtr native_bindArgs)
        {
            var __this = global::Java.Lang.Object.GetObject<ISupportSQLiteDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var sql = JNIEnv.GetString (native_sql, JniHandleOwnership.DoNotTransfer);
            // The Java array's elements are read into a separate managed Object[]. The check below
            // skips the copy-back when this array is null.
            var bindArgs = (global::Java.Lang.Object[]) JNIEnv.GetArray (native_bindArgs, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
            __this.ExecPerConnectionSQL (sql, bindArgs);
            // Writes any element changes made by the managed implementation back into the caller's
            // Java array, since the managed array is a separate copy.
            if (bindArgs != null)
                JNIEnv.CopyArray (bindArgs, native_bindArgs);
        }

        /// <summary>
        /// The signature "(Ljava/lang/String;[Ljava/lang/Object;)V" means a String and an Object
        /// array in, nothing returned.
        /// </summary>
        [Register ("execPerConnectionSQL", "(Ljava/lang/String;[Ljava/lang/Object;)V", "GetExecPerConnectionSQL_Ljava_lang_String_arrayLjava_lang_Object_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabase, Xamarin.AndroidX.Sqlite")]
        public unsafe void ExecPerConnectionSQL (string sql, global::Java.Lang.Object[] bindArgs)
        {
            // Each New... call creates a JNI local reference that the finally block must delete.
            // Local references are limited per frame, so leaking them across many calls can
            // exhaust the table.
            IntPtr native_sql = JNIEnv.NewString (sql);
            IntPtr native_bindArgs = JNIEnv.NewArray (bindArgs);
            try {
                // Two argument slots on the stack, in the Java parameter order: sql first, then
                // bindArgs.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_sql);
                __args [1] = new JniArgumentValue (native_bindArgs);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("execPerConnectionSQL.(Ljava/lang/String;[Ljava/lang/Object;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_sql);
                // Only a non-null array needs the copy-back and cleanup here. The Java contents
                // are copied back first, so changes made on the Java side reach the caller's
                // array, and the reference is deleted only afterwards because the copy needs it.
                if (bindArgs != null) {
                    JNIEnv.CopyArray (native_bindArgs, bindArgs);
                    JNIEnv.DeleteLocalRef (native_bindArgs);
                }
                // Keeps the managed array reachable until the native call and the copy-back have
                // finished.
                GC.KeepAlive (bindArgs);
            }
        }

        /// <summary>
        /// The read-only properties from here on map to Java getters by their registered names. The
        /// handler named in each attribute lives on the invoker class, not in this interface.
        /// </summary>
        IList<global::Android.Util.Pair> AttachedDbs {
            [Register ("getAttachedDbs", "()Ljava/util/List;", "GetGetAttachedDbsHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
            get;
        }

        bool IsDatabaseIntegrityOk {
            [Register ("isDatabaseIntegrityOk", "()Z", "GetIsDatabaseIntegrityOkHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
            get;
        }

        bool IsDbLockedByCurrentThread {
            [Register ("isDbLockedByCurrentThread", "()Z", "GetIsDbLockedByCurrentThreadHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
            get;
        }

        bool IsOpen {
            [Register ("isOpen", "()Z", "GetIsOpenHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
            get;
        }

        bool IsReadOnly {
            [Register ("isReadOnly", "()Z", "GetIsReadOnlyHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
            get;
        }

        bool IsWriteAheadLoggingEnabled {
            [Register ("isWriteAheadLoggingEnabled", "()Z", "GetIsWriteAheadLoggingEnabledHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
            get;
        }

        long MaximumSize {
            [Register ("getMaximumSize", "()J", "GetGetMaximumSizeHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
            get;
        }

        /// <summary>
        /// Getter and setter map to separate Java methods, getPageSize and setPageSize, each with
        /// its own handler. "J" in the signature marks a Java long.
        /// </summary>
        long PageSize {
            [Register ("getPageSize", "()J", "GetGetPageSizeHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
            get;
            [Register ("setPageSize", "(J)V", "GetSetPageSize_JHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
            set;
        }

        string Path {
            [Register ("getPath", "()Ljava/lang/String;", "GetGetPathHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
            get;
        }

        /// <summary>
        /// "I" in the signatures marks a Java int, matching the int property type.
        /// </summary>
        int Version {
            [Register ("getVersion", "()I", "GetGetVersionHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
            get;
            [Register ("setVersion", "(I)V", "GetSetVersion_IHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
            set;
        }

        /// <summary>
        /// The methods from here on have no body, so a managed implementer must supply them. Calls
        /// on a Java-owned object go through the invoker handler named in each attribute.
        /// </summary>
        [Register ("beginTransaction", "()V", "GetBeginTransactionHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        void BeginTransaction ();

        [Register ("beginTransactionNonExclusive", "()V", "GetBeginTransactionNonExclusiveHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        void BeginTransactionNonExclusive ();

        [Register ("beginTransactionWithListener", "(Landroid/database/sqlite/SQLiteTransactionListener;)V", "GetBeginTransactionWithListener_Landroid_database_sqlite_SQLiteTransactionListener_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        void BeginTransactionWithListener (global::Android.Database.Sqlite.ISQLiteTransactionListener p0);

        [Register ("beginTransactionWithListenerNonExclusive", "(Landroid/database/sqlite/SQLiteTransactionListener;)V", "GetBeginTransactionWithListenerNonExclusive_Landroid_database_sqlite_SQLiteTransactionListener_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        void BeginTransactionWithListenerNonExclusive (global::Android.Database.Sqlite.ISQLiteTransactionListener p0);

        /// <summary>
        /// Takes a string and returns the bound statement interface, as the signature's return type
        /// shows.
        /// </summary>
        [Register ("compileStatement", "(Ljava/lang/String;)Landroidx/sqlite/db/SupportSQLiteStatement;", "GetCompileStatement_Ljava_lang_String_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        global::AndroidX.Sqlite.Db.ISupportSQLiteStatement CompileStatement (string p0);

        /// <summary>
        /// The parameters keep the names p0, p1 and p2. The signature shows two strings and an
        /// Object array in, an int out.
        /// </summary>
        [Register ("delete", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)I", "GetDelete_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        int Delete (string p0, string p1, global::Java.Lang.Object[] p2);

        [Register ("disableWriteAheadLogging", "()V", "GetDisableWriteAheadLoggingHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        void DisableWriteAheadLogging ();

        [Register ("enableWriteAheadLogging", "()Z", "GetEnableWriteAheadLoggingHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        bool EnableWriteAheadLogging ();

        [Register ("endTransaction", "()V", "GetEndTransactionHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        void EndTransaction ();

        /// <summary>
        /// The two ExecSQL overloads share the Java name execSQL and are told apart only by their
        /// JNI signatures, each with its own handler.
        /// </summary>
        [Register ("execSQL", "(Ljava/lang/String;)V", "GetExecSQL_Ljava_lang_String_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        void ExecSQL (string p0);

        [Register ("execSQL", "(Ljava/lang/String;[Ljava/lang/Object;)V", "GetExecSQL_Ljava_lang_String_arrayLjava_lang_Object_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        void ExecSQL (string p0, global::Java.Lang.Object[] p1);

        [Register ("inTransaction", "()Z", "GetInTransactionHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        bool InTransaction ();

        /// <summary>
        /// The signature places a Java int between the string and the ContentValues argument and
        /// returns a long, matching p1 and the long result.
        /// </summary>
        [Register ("insert", "(Ljava/lang/String;ILandroid/content/ContentValues;)J", "GetInsert_Ljava_lang_String_ILandroid_content_ContentValues_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        long Insert (string p0, int p1, global::Android.Content.ContentValues p2);

        [Register ("needUpgrade", "(I)Z", "GetNeedUpgrade_IHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        bool NeedUpgrade (int p0);

        /// <summary>
        /// Four Query overloads map to the one Java name query and are distinguished by signature:
        /// a query object, a query object with a cancellation signal, a string, or a string with an
        /// Object array.
        /// </summary>
        [Register ("query", "(Landroidx/sqlite/db/SupportSQLiteQuery;)Landroid/database/Cursor;", "GetQuery_Landroidx_sqlite_db_SupportSQLiteQuery_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        global::Android.Database.ICursor Query (global::AndroidX.Sqlite.Db.ISupportSQLiteQuery p0);

        [Register ("query", "(Landroidx/sqlite/db/SupportSQLiteQuery;Landroid/os/CancellationSignal;)Landroid/database/Cursor;", "GetQuery_Landroidx_sqlite_db_SupportSQLiteQuery_Landroid_os_CancellationSignal_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        global::Android.Database.ICursor Query (global::AndroidX.Sqlite.Db.ISupportSQLiteQuery p0, global::Android.OS.CancellationSignal p1);

        [Register ("query", "(Ljava/lang/String;)Landroid/database/Cursor;", "GetQuery_Ljava_lang_String_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        global::Android.Database.ICursor Query (string p0);

        [Register ("query", "(Ljava/lang/String;[Ljava/lang/Object;)Landroid/database/Cursor;", "GetQuery_Ljava_lang_String_arrayLjava_lang_Object_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        global::Android.Database.ICursor Query (string p0, global::Java.Lang.Object[] p1);

        /// <summary>
        /// "(Z)V" means one boolean in and no result.
        /// </summary>
        [Register ("setForeignKeyConstraintsEnabled", "(Z)V", "GetSetForeignKeyConstraintsEnabled_ZHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        void SetForeignKeyConstraintsEnabled (bool p0);

        [Register ("setLocale", "(Ljava/util/Locale;)V", "GetSetLocale_Ljava_util_Locale_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        void SetLocale (global::Java.Util.Locale p0);

        [Register ("setMaxSqlCacheSize", "(I)V", "GetSetMaxSqlCacheSize_IHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        void SetMaxSqlCacheSize (int p0);

        /// <summary>
        /// "(J)J" takes a long and returns a long, unlike the read-only MaximumSize property, which
        /// maps to getMaximumSize.
        /// </summary>
        [Register ("setMaximumSize", "(J)J", "GetSetMaximumSize_JHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        long SetMaximumSize (long p0);

        [Register ("setTransactionSuccessful", "()V", "GetSetTransactionSuccessfulHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        void SetTransactionSuccessful ();

        /// <summary>
        /// The signature lists a string, an int, ContentValues, a string and an Object array in
        /// order, matching p0 through p4, with an int result.
        /// </summary>
        [Register ("update", "(Ljava/lang/String;ILandroid/content/ContentValues;Ljava/lang/String;[Ljava/lang/Object;)I", "GetUpdate_Ljava_lang_String_ILandroid_content_ContentValues_Ljava_lang_String_arrayLjava_lang_Object_Handler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        int Update (string p0, int p1, global::Android.Content.ContentValues p2, string p3, global::Java.Lang.Object[] p4);

        /// <summary>
        /// Two overloads of yieldIfContendedSafely, one with no arguments and one taking a long,
        /// both returning a boolean.
        /// </summary>
        [Register ("yieldIfContendedSafely", "()Z", "GetYieldIfContendedSafelyHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        bool YieldIfContendedSafely ();

        [Register ("yieldIfContendedSafely", "(J)Z", "GetYieldIfContendedSafely_JHandler:AndroidX.Sqlite.Db.ISupportSQLiteDatabaseInvoker, Xamarin.AndroidX.Sqlite")]
        bool YieldIfContendedSafely (long p0);

    }
}
