/*
 * Binds a Java database adapter for the adAsset table: it holds the SQL that creates the table,
 * exposes the Java tableName method, and nests the column-name constants. Managed calls to
 * TableName go through the shared _members cache to the Java object. Java calls on a managed
 * subclass come back through GetTableNameHandler and n_TableName. Construction either wraps an
 * existing Java handle or creates a new Java instance with the no-argument constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Vungle.Warren.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='AdAssetDBAdapter']"
	[global::Android.Runtime.Register ("com/vungle/warren/model/AdAssetDBAdapter", DoNotGenerateAcw=true)]
	public class AdAssetDBAdapter : global::Java.Lang.Object {

		/// <summary>
		/// One cache per type of the Java class and its method IDs, read by every property and call
		/// below, so its class name has to match the Register attribute on the type.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/vungle/warren/model/AdAssetDBAdapter", typeof (AdAssetDBAdapter));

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

		protected AdAssetDBAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_tableName;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='AdAssetDBAdapter']/constructor[@name='AdAssetDBAdapter' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AdAssetDBAdapter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object already exists, as when Java
			// itself created the instance, so creating a second one would leave two Java objects
			// for one peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType lets a managed subclass get its own Java type instead of the
				// plain Java class; the handle is set between the two steps so
				// FinishCreateInstance can run the Java constructor on it.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// item_id is unique on its own and the pair (local_path, ad_identifier) is unique too, so
		/// a second row with the same local path for the same ad is rejected. IF NOT EXISTS makes
		/// the statement a no-op on an existing table, so editing columns here leaves already
		/// created databases unchanged.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("CREATE_ASSET_TABLE_QUERY")]
		public const string CreateAssetTableQuery = (string) "CREATE TABLE IF NOT EXISTS adAsset ( _id INTEGER PRIMARY KEY AUTOINCREMENT, item_id TEXT UNIQUE, paren_id TEXT , ad_identifier TEXT NOT NULL, server_path TEXT, local_path TEXT NOT NULL, file_status SHORT, file_type SHORT, file_size INT, retry_count SHORT, retry_error SHORT, unique ( local_path, ad_identifier ));";

#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first use and then reuses it; only the Register attribute on
		/// TableName refers to this method by name, which is why the unused-member warning is off
		/// here.
		/// </summary>
		static Delegate GetTableNameHandler ()
		{
			if (cb_tableName == null)
				cb_tableName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_TableName);
			return cb_tableName;
		}

		/// <summary>
		/// Finds the managed peer for the Java this without taking over its reference, runs the
		/// managed override and returns its result to Java as a new Java string.
		/// </summary>
		static IntPtr n_TableName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Vungle.Warren.Model.AdAssetDBAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Vungle.Warren.Model.AdAssetDBAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.TableName ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='AdAssetDBAdapter']/method[@name='tableName' and count(parameter)=0]"
		[Register ("tableName", "()Ljava/lang/String;", "GetTableNameHandler")]
		public virtual unsafe string TableName ()
		{
			const string __id = "tableName.()Ljava/lang/String;";

			try {
				// When this is a managed subclass the call is made nonvirtually, so an override
				// that calls base reaches the Java code instead of looping back into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='AdAssetDBAdapter.AdAssetColumns']"
		[global::Android.Runtime.Register ("com/vungle/warren/model/AdAssetDBAdapter$AdAssetColumns", DoNotGenerateAcw=true)]
		public abstract class AdAssetColumns : global::Java.Lang.Object {

			/// <summary>
			/// Each constant is tied by RegisterAttribute to the Java static field of that name,
			/// and its value has to match a column in CreateAssetTableQuery, or SQL built from it
			/// names a column that does not exist.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("COLUMN_AD_ID")]
			public const string ColumnAdId = (string) "ad_identifier";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_FILE_SIZE")]
			public const string ColumnFileSize = (string) "file_size";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_FILE_STATUS")]
			public const string ColumnFileStatus = (string) "file_status";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_FILE_TYPE")]
			public const string ColumnFileType = (string) "file_type";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_IDENTIFIER")]
			public const string ColumnIdentifier = (string) "item_id";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_LOCAL_PATH")]
			public const string ColumnLocalPath = (string) "local_path";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_PARENT_ID")]
			public const string ColumnParentId = (string) "paren_id";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_RETRY_COUNT")]
			public const string ColumnRetryCount = (string) "retry_count";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_RETRY_ERROR")]
			public const string ColumnRetryError = (string) "retry_error";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_SERVER_PATH")]
			public const string ColumnServerPath = (string) "server_path";

			[global::Android.Runtime.RegisterAttribute ("TABLE_NAME")]
			public const string TableName = (string) "adAsset";
			// This is internal as there is specialized code to handle marshaling via the C# constructor
			internal AdAssetColumns ()
			{
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='AdAssetDBAdapter.AdAssetColumns']/../.."
		[global::System.Obsolete ("Use the 'AdAssetColumns' type. This type will be removed in a future release.")]
		[global::Android.Runtime.Register ("com/vungle/warren/model/AdAssetDBAdapter$AdAssetColumns", DoNotGenerateAcw=true)]
		public abstract class AdAssetColumnsConsts : global::Com.Vungle.Warren.Model.AdAssetDBAdapter.AdAssetColumns {

			/// <summary>
			/// Obsolete alias registered to the same Java class; the private constructor means it
			/// cannot be created.
			/// </summary>
			AdAssetColumnsConsts () : base ()
			{
			}
		}
	}
}
