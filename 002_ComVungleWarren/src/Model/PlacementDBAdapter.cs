/*
 * Maps placement records between Java placement objects and Android ContentValues rows for the
 * placement table, and implements the persistence adapter interface over Java.Lang.Object. Each
 * conversion calls the Java method of the same name through the shared _members table. Each public
 * method also has a cached delegate and an n_ callback, so Java callers reach managed overrides.
 * The explicit interface members cast between the loose Object type and Placement, then call the
 * typed methods. The nested columns class keeps the column and table names as constants that match
 * the CREATE TABLE text.
 */
using Android.Content;
using System;
using Android.Runtime;
using Java.Interop;
using Com.Vungle.Warren.Persistence;
using Java.Lang;

namespace Com.Vungle.Warren.Model
{
    [global::Android.Runtime.RegisterAttribute("com/vungle/warren/model/PlacementDBAdapter", DoNotGenerateAcw = true)]
    public class PlacementDBAdapter : global::Java.Lang.Object, global::Com.Vungle.Warren.Persistence.IDBAdapter
    {

        [global::Android.Runtime.RegisterAttribute("CREATE_PLACEMENT_TABLE_QUERY")]
        public const string CreatePlacementTableQuery = (string)@"CREATE TABLE IF NOT EXISTS placement(_id INTEGER PRIMARY KEY AUTOINCREMENT, item_id TEXT UNIQUE, incentivized SHORT, auto_cached SHORT, is_valid SHORT, wakeup_time NUMERIC )";

        internal static IntPtr class_ref
        {
            get => _members.JniPeerType.PeerReference.Handle;
        }

        /// <summary>
        /// Caches the Java adapter class and the method IDs resolved from the signature strings
        /// below.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/vungle/warren/model/PlacementDBAdapter", typeof(PlacementDBAdapter));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass { get => _members.JniPeerType.PeerReference.Handle; }

        protected override global::System.Type ThresholdType { get => _members.ManagedPeerType; }

        /// <summary>
        /// The runtime uses this to wrap an existing Java adapter instead of creating a new one.
        /// </summary>
        protected PlacementDBAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [global::Android.Runtime.RegisterAttribute(".ctor", "()V", "")]
        public unsafe PlacementDBAdapter() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when the base constructor already bound a Java instance, so no second
            // Java object is made.
            if (Handle != IntPtr.Zero)
                return;
            // The no-argument Java constructor is used, and the null argument pointer matches the
            // empty "()V" signature.
            var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }



        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='PlacementDBAdapter']/method[@name='fromContentValues' and count(parameter)=1 and parameter[1][@type='android.content.ContentValues']]"
        [Register ("fromContentValues", "(Landroid/content/ContentValues;)Lcom/vungle/warren/model/Placement;", "GetFromContentValues_Landroid_content_ContentValues_Handler")]
        public unsafe virtual Placement? FromContentValues(global::Android.Content.ContentValues? p0) {
            const string __id = "fromContentValues.(Landroid/content/ContentValues;)Lcom/vungle/warren/model/Placement;";

            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // A null ContentValues is sent to Java as a zero handle, that is a Java null, instead
            // of being rejected here.
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
            // The result is a local reference, and TransferLocalRef lets the wrapper take it over.
            // A zero handle comes back as null.
            return global::Java.Lang.Object.GetObject<Placement>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

#pragma warning disable 1591

        static Delegate? cb_fromContentValues_Landroid_content_ContentValues_;
#pragma warning restore 1591

        static Delegate GetFromContentValues_Landroid_content_ContentValues_Handler ()
        {
            if (cb_fromContentValues_Landroid_content_ContentValues_ == null)
                cb_fromContentValues_Landroid_content_ContentValues_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FromContentValues_Landroid_content_ContentValues_);
            return cb_fromContentValues_Landroid_content_ContentValues_;
        }

        static IntPtr n_FromContentValues_Landroid_content_ContentValues_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Vungle.Warren.Model.PlacementDBAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Vungle.Warren.Model.PlacementDBAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The ContentValues argument is wrapped without taking ownership, because the
            // reference belongs to the Java caller.
            global::Android.Content.ContentValues? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.ContentValues> (native_p0, JniHandleOwnership.DoNotTransfer);

            // ToLocalJniHandle gives Java a new local reference to the managed result, or a zero
            // handle when the result is null.
            return JNIEnv.ToLocalJniHandle (__this.FromContentValues (p0));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='PlacementDBAdapter']/method[@name='tableName' and count(parameter)=0]"
        [Register ("tableName", "()Ljava/lang/String;", "GetTableNameHandler")]
        public unsafe virtual string? TableName()
        {
            const string __id = "tableName.()Ljava/lang/String;";

            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
            // GetString copies the Java string into a managed one and frees the local reference in
            // the same step.
            return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

#pragma warning disable 1591

        static Delegate? cb_tableName;
#pragma warning restore 1591

        static Delegate GetTableNameHandler()
        {
            if (cb_tableName == null)
                cb_tableName = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_TableName);
            return cb_tableName;
        }

        static IntPtr n_TableName(IntPtr jnienv, IntPtr native__this)
        {
            // Calls the virtual TableName, so a managed override supplies the name Java receives,
            // and a null name goes back as a zero handle.
            return JNIEnv.NewString(global::Java.Lang.Object.GetObject<PlacementDBAdapter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).TableName());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='PlacementDBAdapter']/method[@name='toContentValues' and count(parameter)=1 and parameter[1][@type='com.vungle.warren.model.Placement']]"
        [Register ("toContentValues", "(Lcom/vungle/warren/model/Placement;)Landroid/content/ContentValues;", "GetToContentValues_Lcom_vungle_warren_model_Placement_Handler")]
        public unsafe virtual global::Android.Content.ContentValues? ToContentValues(global::Com.Vungle.Warren.Model.Placement? p0) {
            const string __id = "toContentValues.(Lcom/vungle/warren/model/Placement;)Landroid/content/ContentValues;";

            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // Null is passed through as a Java null, the same as in FromContentValues.
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
            // The returned ContentValues reference is owned by the new wrapper, and no copy of its
            // contents is made.
            return global::Java.Lang.Object.GetObject<global::Android.Content.ContentValues> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

#pragma warning disable 1591

        static Delegate? cb_toContentValues_Lcom_vungle_warren_model_Placement_;
#pragma warning restore 1591

        static Delegate GetToContentValues_Lcom_vungle_warren_model_Placement_Handler ()
        {
            if (cb_toContentValues_Lcom_vungle_warren_model_Placement_ == null)
                cb_toContentValues_Lcom_vungle_warren_model_Placement_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ToContentValues_Lcom_vungle_warren_model_Placement_);
            return cb_toContentValues_Lcom_vungle_warren_model_Placement_;
        }

        static IntPtr n_ToContentValues_Lcom_vungle_warren_model_Placement_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Vungle.Warren.Model.PlacementDBAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Vungle.Warren.Model.PlacementDBAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming placement reference without owning it, so the caller's reference
            // stays valid after the call.
            global::Com.Vungle.Warren.Model.Placement p0 = global::Java.Lang.Object.GetObject<global::Com.Vungle.Warren.Model.Placement> (native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.ToContentValues (p0));
        }

        /// <summary>
        /// The interface needs a Java.Lang.Object, so the typed Placement result is cast to that
        /// type.
        /// </summary>
        global::Java.Lang.Object global::Com.Vungle.Warren.Persistence.IDBAdapter.FromContentValues(global::Android.Content.ContentValues? p0) => global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Object>(this.FromContentValues(p0));

        /// <summary>
        /// The incoming object is cast to Placement at the Java level before the typed overload
        /// runs, so a non-placement object fails the cast instead of being converted.
        /// </summary>
        global::Android.Content.ContentValues global::Com.Vungle.Warren.Persistence.IDBAdapter.ToContentValues(global::Java.Lang.Object? p0) => this.ToContentValues(global::Java.Interop.JavaObjectExtensions.JavaCast<global::Com.Vungle.Warren.Model.Placement>(p0));

        /// <summary>
        /// Holds the column and table names only. The internal constructor keeps it from being
        /// subclassed or instantiated outside this assembly.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("com/vungle/warren/model/PlacementDBAdapter$PlacementColumns", DoNotGenerateAcw = true)]
        public abstract class PlacementColumns : global::Java.Lang.Object
        {
            [global::Android.Runtime.RegisterAttribute("COLUMN_AUTOCACHED")]
            public const string ColumnAutocached = (string)"auto_cached";

            [global::Android.Runtime.RegisterAttribute("COLUMN_INCENTIVIZED")]
            public const string ColumnIncentivized = (string)"incentivized";

            [global::Android.Runtime.RegisterAttribute("COLUMN_IS_VALID")]
            public const string ColumnIsValid = (string)"is_valid";

            [global::Android.Runtime.RegisterAttribute("COLUMN_WAKEUP_TIME")]
            public const string ColumnWakeupTime = (string)"wakeup_time";

            /// <summary>
            /// The identifier is stored in item_id, the column the CREATE TABLE text marks UNIQUE.
            /// </summary>
            [global::Android.Runtime.RegisterAttribute("COLUMN_IDENTIFIER")]
            public const string ColumnIdentifier = (string)"item_id";

            /// <summary>
            /// Equals the table name written into CreatePlacementTableQuery, so queries built from
            /// these constants hit the same table.
            /// </summary>
            [global::Android.Runtime.RegisterAttribute("TABLE_NAME")]
            public const string TableName = (string)"placement";

            internal PlacementColumns() { }
        }

        [global::Android.Runtime.RegisterAttribute("com/vungle/warren/model/PlacementDBAdapter$PlacementColumns", DoNotGenerateAcw = true)]
        [global::System.Obsolete("Use the 'PlacementColumns' type. This type will be removed in a future release.")]
        public abstract class PlacementColumnsConsts : PlacementColumns
        {
            private PlacementColumnsConsts() { }
        }

    }
}
