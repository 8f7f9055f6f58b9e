using System;
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Sqlite.Db;

/// <summary>
/// Added in 1.0.0.
/// Class for handling setup and management of a SupportSQLiteDatabase object.
/// </summary>
[global::Android.Runtime.Register("androidx/sqlite/db/SupportSQLiteOpenHelper$Callback", DoNotGenerateAcw = true)]
internal class SupportSQLiteOpenHelperCallbackInvoker : SupportSQLiteOpenHelperCallback
{
    /// <summary>
    /// Used when Java hands over a callback object that has no managed subclass, such as one
    /// created on the Java side. The runtime then wraps it in this type.
    /// </summary>
    public SupportSQLiteOpenHelperCallbackInvoker(nint javaReference, global::Android.Runtime.JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

    protected override global::System.Type ThresholdType => _members.ManagedPeerType;

    /// <summary>
    /// Added in 1.0.0.
    /// Called when the database is created for the first time.
    /// This is where the creation of tables and the initial population of the tables should happen.
    /// </summary>
    [global::Android.Runtime.Register("onCreate", "(Landroidx/sqlite/db/SupportSQLiteDatabase;)V", "GetOnCreate_Landroidx_sqlite_db_SupportSQLiteDatabase_Handler")]
    public override unsafe void OnCreate(global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase? db)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((db is null) ? IntPtr.Zero : ((global::Java.Lang.Object)db).Handle);

            // An abstract invoke calls the Java object's own implementation directly. This is
            // needed because there is no managed override to fall back to.
            _members.InstanceMethods.InvokeAbstractVoidMethod("onCreate.(Landroidx/sqlite/db/SupportSQLiteDatabase;)V", this, __args);
        }
        finally
        {
            // Keeps db reachable until Java returns, so its handle stays valid during the call.
            GC.KeepAlive(db);
        }
    }

    /// <summary>
    /// Added in 1.0.0.
    /// Called when the database needs to be upgraded.
    /// The implementation should use this method to drop tables, add tables, or do anything else it needs to upgrade to the new schema version.
    /// The version number of this database (as recorded in the database file) will be newVersion after this method returns.
    /// If an upgrade fails, the database will be restored to the version that existed prior to the upgrade.
    /// </summary>
    [global::Android.Runtime.Register("onUpgrade", "(Landroidx/sqlite/db/SupportSQLiteDatabase;II)V", "GetOnUpgrade_Landroidx_sqlite_db_SupportSQLiteDatabase_IIHandler")]
    public override unsafe void OnUpgrade(global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase? db, int oldVersion, int newVersion)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue((db is null) ? IntPtr.Zero : ((global::Java.Lang.Object)db).Handle);
            __args[1] = new JniArgumentValue(oldVersion);
            __args[2] = new JniArgumentValue(newVersion);

            // The arguments follow the JNI signature order of database, old version and new
            // version. Swapping the two ints would turn an upgrade into a downgrade on the Java
            // side.
            _members.InstanceMethods.InvokeAbstractVoidMethod("onUpgrade.(Landroidx/sqlite/db/SupportSQLiteDatabase;II)V", this, __args);
        }
        finally
        {
            GC.KeepAlive(db);
        }
    }

    /// <summary>
    /// Bound to the invoker type so that member lookups and the peer type refer to this wrapper
    /// rather than the abstract base.
    /// </summary>
    static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("androidx/sqlite/db/SupportSQLiteOpenHelper$Callback", typeof(SupportSQLiteOpenHelperCallbackInvoker));
}
