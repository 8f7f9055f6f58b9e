using System;
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Sqlite.Db;

/// <summary>
/// Added in 1.0.0.
/// Class for handling setup and management of a SupportSQLiteDatabase object.
/// </summary>
[global::Android.Runtime.Register("androidx/sqlite/db/SupportSQLiteOpenHelper$Callback", DoNotGenerateAcw = true)]
public abstract class SupportSQLiteOpenHelperCallback : global::Java.Lang.Object
{
    [global::Android.Runtime.Register("version")]
    public int Version
    {
        // The field is read on the Java object each time, so the value always matches what the
        // Java side holds. The "version.I" key names the Java field and its JNI type, int.
        get => _members.InstanceFields.GetInt32Value("version.I", this);
        set => _members.InstanceFields.SetValue("version.I", this, value);
    }

    internal static nint class_ref => _members.JniPeerType.PeerReference.Handle;

    public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

    /// <summary>
    /// The threshold type and class tell the runtime where managed overrides stop, so calls on
    /// subclass instances are not sent back into this binding's own methods.
    /// </summary>
    protected override nint ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    protected override global::System.Type ThresholdType => _members.ManagedPeerType;

    protected SupportSQLiteOpenHelperCallback(nint javaReference, global::Android.Runtime.JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    /// <summary>
    /// Added in 1.0.0.
    /// Creates a new callback with the given database version.
    /// </summary>
    [global::Android.Runtime.Register(".ctor", "(I)V", "")]
    public unsafe SupportSQLiteOpenHelperCallback(int version)
        : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // A peer created for a subclass or from an existing Java object already has a handle, so
        // creating a second Java instance here would leave two Java objects for one managed peer.
        if (Handle != IntPtr.Zero)
            return;

        var __args = stackalloc JniArgumentValue[1];
        __args[0] = new JniArgumentValue(version);
        // The Java object is created in two steps so the handle can be bound to this peer before
        // the Java constructor finishes, and callbacks made during construction then reach this
        // instance.
        var __r = _members.InstanceMethods.StartCreateInstance("(I)V", GetType(), __args);
        // The local reference returned by the create call is handed over here, and the peer then
        // owns it. Using DoNotTransfer would leak the local reference.
        SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
        _members.InstanceMethods.FinishCreateInstance("(I)V", this, __args);
    }

    /// <summary>
    /// Added in 2.0.0.
    /// Called when the database connection is being configured, to enable features such as write-ahead logging or foreign key support.
    /// </summary>
    [global::Android.Runtime.Register("onConfigure", "(Landroidx/sqlite/db/SupportSQLiteDatabase;)V", "GetOnConfigure_Landroidx_sqlite_db_SupportSQLiteDatabase_Handler")]
    public virtual unsafe void OnConfigure(global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase? db)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[1];
            // A null db is passed to Java as a null reference rather than as a handle.
            __args[0] = new JniArgumentValue((db is null) ? IntPtr.Zero : ((global::Java.Lang.Object)db).Handle);

            // A virtual invoke goes through Java dispatch, so a Java subclass override runs. When
            // this is a managed subclass, that dispatch returns to the override through the
            // registered handler.
            _members.InstanceMethods.InvokeVirtualVoidMethod("onConfigure.(Landroidx/sqlite/db/SupportSQLiteDatabase;)V", this, __args);
        }
        finally
        {
            // Keeps db reachable until the Java call returns, so its handle stays valid while Java
            // uses it even if nothing else refers to db.
            GC.KeepAlive(db);
        }
    }

    /// <summary>
    /// Cached so that each handler delegate is built once and kept alive. A delegate that was
    /// collected while Java still held the native callback would crash the app.
    /// </summary>
    static Delegate? cb_onConfigure_Landroidx_sqlite_db_SupportSQLiteDatabase_;
    static Delegate GetOnConfigure_Landroidx_sqlite_db_SupportSQLiteDatabase_Handler() =>
        cb_onConfigure_Landroidx_sqlite_db_SupportSQLiteDatabase_ ??= JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_OnConfigure_Landroidx_sqlite_db_SupportSQLiteDatabase_);

    static void n_OnConfigure_Landroidx_sqlite_db_SupportSQLiteDatabase_(nint jnienv, nint native__this, nint native_db)
    {
        // Runs when Java calls into a managed subclass. DoNotTransfer leaves the JNI references
        // owned by the caller, so this code must not release them.
        var __this = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.SupportSQLiteOpenHelperCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // May give null when Java passes a null database. The override then receives null.
        var db = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase>(native_db, JniHandleOwnership.DoNotTransfer);
        __this.OnConfigure(db);
    }

    /// <summary>
    /// Added in 1.0.0.
    /// Called when the database file is corrupt.
    /// </summary>
    [global::Android.Runtime.Register("onCorruption", "(Landroidx/sqlite/db/SupportSQLiteDatabase;)V", "GetOnCorruption_Landroidx_sqlite_db_SupportSQLiteDatabase_Handler")]
    public virtual unsafe void OnCorruption(global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase? db)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((db is null) ? IntPtr.Zero : ((global::Java.Lang.Object)db).Handle);

            _members.InstanceMethods.InvokeVirtualVoidMethod("onCorruption.(Landroidx/sqlite/db/SupportSQLiteDatabase;)V", this, __args);
        }
        finally
        {
            GC.KeepAlive(db);
        }
    }

    static Delegate? cb_onCorruption_Landroidx_sqlite_db_SupportSQLiteDatabase_;
    static Delegate GetOnCorruption_Landroidx_sqlite_db_SupportSQLiteDatabase_Handler() =>
        cb_onCorruption_Landroidx_sqlite_db_SupportSQLiteDatabase_ ??= JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_OnCorruption_Landroidx_sqlite_db_SupportSQLiteDatabase_);

    /// <summary>
    /// The marshalling shape is the same for onConfigure, onCorruption, onCreate and onOpen, which
    /// each take one object and return void, per _JniMarshal_PPL_V.
    /// </summary>
    static void n_OnCorruption_Landroidx_sqlite_db_SupportSQLiteDatabase_(nint jnienv, nint native__this, nint native_db)
    {
        var __this = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.SupportSQLiteOpenHelperCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        var db = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase>(native_db, JniHandleOwnership.DoNotTransfer);
        __this.OnCorruption(db);
    }

    /// <summary>
    /// Added in 1.0.0.
    /// Called when the database is created for the first time.
    /// This is where the creation of tables and the initial population of the tables should happen.
    /// </summary>
    [global::Android.Runtime.Register("onCreate", "(Landroidx/sqlite/db/SupportSQLiteDatabase;)V", "GetOnCreate_Landroidx_sqlite_db_SupportSQLiteDatabase_Handler")]
    public abstract void OnCreate(global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase? db);

    static Delegate? cb_onCreate_Landroidx_sqlite_db_SupportSQLiteDatabase_;
    static Delegate GetOnCreate_Landroidx_sqlite_db_SupportSQLiteDatabase_Handler() =>
        cb_onCreate_Landroidx_sqlite_db_SupportSQLiteDatabase_ ??= JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_OnCreate_Landroidx_sqlite_db_SupportSQLiteDatabase_);

    static void n_OnCreate_Landroidx_sqlite_db_SupportSQLiteDatabase_(nint jnienv, nint native__this, nint native_db)
    {
        var __this = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.SupportSQLiteOpenHelperCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        var db = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase>(native_db, JniHandleOwnership.DoNotTransfer);
        __this.OnCreate(db);
    }

    /// <summary>
    /// Added in 1.0.0.
    /// Called when the database needs to be downgraded.
    /// This is strictly similar to onUpgrade(SupportSQLiteDatabase, int, int) method, but is called whenever current version is newer than requested one.
    /// However, this method is not abstract, so it is not mandatory for a customer to implement it.
    /// If not overridden, default implementation will reject downgrade and throws SQLiteException
    /// </summary>
    [global::Android.Runtime.Register("onDowngrade", "(Landroidx/sqlite/db/SupportSQLiteDatabase;II)V", "GetOnDowngrade_Landroidx_sqlite_db_SupportSQLiteDatabase_IIHandler")]
    public virtual unsafe void OnDowngrade(global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase? db, int oldVersion, int newVersion)
    {
        try
        {
            // The argument order must match the (SupportSQLiteDatabase, int, int) JNI signature:
            // database, then oldVersion, then newVersion.
            var __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue((db is null) ? IntPtr.Zero : ((global::Java.Lang.Object)db).Handle);
            __args[1] = new JniArgumentValue(oldVersion);
            __args[2] = new JniArgumentValue(newVersion);

            _members.InstanceMethods.InvokeVirtualVoidMethod("onDowngrade.(Landroidx/sqlite/db/SupportSQLiteDatabase;II)V", this, __args);
        }
        finally
        {
            GC.KeepAlive(db);
        }
    }

    static Delegate? cb_onDowngrade_Landroidx_sqlite_db_SupportSQLiteDatabase_II;
    static Delegate GetOnDowngrade_Landroidx_sqlite_db_SupportSQLiteDatabase_IIHandler() =>
        cb_onDowngrade_Landroidx_sqlite_db_SupportSQLiteDatabase_II ??= JNINativeWrapper.CreateDelegate((_JniMarshal_PPLII_V)n_OnDowngrade_Landroidx_sqlite_db_SupportSQLiteDatabase_II);

    /// <summary>
    /// The two trailing ints come straight from Java unchanged, so their ordering, such as
    /// oldVersion being greater than newVersion on a downgrade, is whatever the caller supplies.
    /// </summary>
    static void n_OnDowngrade_Landroidx_sqlite_db_SupportSQLiteDatabase_II(nint jnienv, nint native__this, nint native_db, int oldVersion, int newVersion)
    {
        var __this = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.SupportSQLiteOpenHelperCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        var db = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase>(native_db, JniHandleOwnership.DoNotTransfer);
        __this.OnDowngrade(db, oldVersion, newVersion);
    }

    /// <summary>
    /// Added in 1.0.0.
    /// Called when the database has been opened.
    /// </summary>
    [global::Android.Runtime.Register("onOpen", "(Landroidx/sqlite/db/SupportSQLiteDatabase;)V", "GetOnOpen_Landroidx_sqlite_db_SupportSQLiteDatabase_Handler")]
    public virtual unsafe void OnOpen(global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase? db)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((db is null) ? IntPtr.Zero : ((global::Java.Lang.Object)db).Handle);

            _members.InstanceMethods.InvokeVirtualVoidMethod("onOpen.(Landroidx/sqlite/db/SupportSQLiteDatabase;)V", this, __args);
        }
        finally
        {
            GC.KeepAlive(db);
        }
    }

    static Delegate? cb_onOpen_Landroidx_sqlite_db_SupportSQLiteDatabase_;
    static Delegate GetOnOpen_Landroidx_sqlite_db_SupportSQLiteDatabase_Handler() =>
        cb_onOpen_Landroidx_sqlite_db_SupportSQLiteDatabase_ ??= JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_OnOpen_Landroidx_sqlite_db_SupportSQLiteDatabase_);

    static void n_OnOpen_Landroidx_sqlite_db_SupportSQLiteDatabase_(nint jnienv, nint native__this, nint native_db)
    {
        var __this = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.SupportSQLiteOpenHelperCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        var db = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase>(native_db, JniHandleOwnership.DoNotTransfer);
        __this.OnOpen(db);
    }

    /// <summary>
    /// Added in 1.0.0.
    /// Called when the database needs to be upgraded.
    /// The implementation should use this method to drop tables, add tables, or do anything else it needs to upgrade to the new schema version.
    /// The version number of this database (as recorded in the database file) will be newVersion after this method returns.
    /// If an upgrade fails, the database will be restored to the version that existed prior to the upgrade.
    /// </summary>
    [global::Android.Runtime.Register("onUpgrade", "(Landroidx/sqlite/db/SupportSQLiteDatabase;II)V", "GetOnUpgrade_Landroidx_sqlite_db_SupportSQLiteDatabase_IIHandler")]
    public abstract void OnUpgrade(global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase? db, int oldVersion, int newVersion);

    static Delegate? cb_onUpgrade_Landroidx_sqlite_db_SupportSQLiteDatabase_II;
    static Delegate GetOnUpgrade_Landroidx_sqlite_db_SupportSQLiteDatabase_IIHandler() =>
        cb_onUpgrade_Landroidx_sqlite_db_SupportSQLiteDatabase_II ??= JNINativeWrapper.CreateDelegate((_JniMarshal_PPLII_V)n_OnUpgrade_Landroidx_sqlite_db_SupportSQLiteDatabase_II);

    static void n_OnUpgrade_Landroidx_sqlite_db_SupportSQLiteDatabase_II(nint jnienv, nint native__this, nint native_db, int oldVersion, int newVersion)
    {
        var __this = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.SupportSQLiteOpenHelperCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        var db = global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.ISupportSQLiteDatabase>(native_db, JniHandleOwnership.DoNotTransfer);
        __this.OnUpgrade(db, oldVersion, newVersion);
    }

    /// <summary>
    /// Keyed on the Java class name. Member lookups with string keys resolve against this class, so
    /// each key must match the Java name and signature exactly.
    /// </summary>
    static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("androidx/sqlite/db/SupportSQLiteOpenHelper$Callback", typeof(SupportSQLiteOpenHelperCallback));
}
