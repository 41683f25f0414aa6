/*
 * Binds a Java database adapter for the advertisement table: it carries the SQL that creates the
 * table, exposes the Java tableName method, and nests one constant per column. The managed
 * TableName call goes out to Java through the shared _members cache. A Java call on a managed
 * subclass comes back through GetTableNameHandler and n_TableName to the managed override.
 * Instances are either wrapped from an existing Java handle or created fresh through the
 * no-argument Java constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Vungle.Warren.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='AdvertisementDBAdapter']"
	[global::Android.Runtime.Register ("com/vungle/warren/model/AdvertisementDBAdapter", DoNotGenerateAcw=true)]
	public class AdvertisementDBAdapter : global::Java.Lang.Object {

		/// <summary>
		/// Cache of the Java class and its method IDs for this type; the class name has to match
		/// the Register attribute above, since every lookup below goes through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/vungle/warren/model/AdvertisementDBAdapter", typeof (AdvertisementDBAdapter));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base object which Java class and managed type
		/// this binding stands for, so a call can tell a plain instance from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer decides whether this peer takes over
		/// the passed reference and releases it later.
		/// </summary>
		protected AdvertisementDBAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds the delegate that Java calls on a managed subclass; it is static so it is built
		/// once and stays reachable.
		/// </summary>
		static Delegate cb_tableName;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='AdvertisementDBAdapter']/constructor[@name='AdvertisementDBAdapter' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AdvertisementDBAdapter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once when the handle is already set, meaning the Java side created the
			// object first and a second Java instance would be orphaned.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creation is split in two: StartCreateInstance allocates the Java object for the
				// runtime type, SetHandle takes over its local reference, and FinishCreateInstance
				// then runs the Java constructor on it.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// item_id is the only unique column apart from _id, and no column is NOT NULL, so a row
		/// can carry any subset of values. IF NOT EXISTS makes the statement a no-op on an existing
		/// table, so a column added here does not reach databases created earlier. SQLite treats
		/// column names case-insensitively, so TEMPLATE_ID and template_id name the same column.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("CREATE_ADVERTISEMENT_TABLE_QUERY")]
		public const string CreateAdvertisementTableQuery = (string) "CREATE TABLE IF NOT EXISTS advertisement(_id INTEGER PRIMARY KEY AUTOINCREMENT,  item_id TEXT UNIQUE, ad_config TEXT,ad_type INT, expire_time NUMERIC, delay NUMERIC, show_close_delay INT, show_close_incentivized INT, countdown INT, video_height INT, video_width INT, cta_overlay_enabled SHORT, cta_click_area NUMERIC, retry_count INT, enable_moat SHORT, requires_non_market_install SHORT, app_id TEXT, campaign TEXT, video_url TEXT, md5 TEXT, postroll_bundle_url TEXT, cta_destination_url TEXT, cta_url TEXT, ad_token TEXT, video_identifier TEXT, mute_urls TEXT, unmute_urls TEXT, close_urls TEXT, postroll_click_urls TEXT, postroll_view_urls TEXT, click_urls TEXT, video_click_urls TEXT, template_url TEXT, TEMPLATE_ID TEXT, TEMPLATE_TYPE TEXT, moat_extra_vast TEXT, ad_market_id TEXT,bid_token TEXT,  checkpoints TEXT, template_settings TEXT, mraid_files TEXT, cacheable_assets TEXT, state INT, placement_id TEXT)";

#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first use and reuses it afterwards; nothing calls this directly,
		/// as the Register attribute on TableName names it, hence the unused-member warning being
		/// off.
		/// </summary>
		static Delegate GetTableNameHandler ()
		{
			if (cb_tableName == null)
				cb_tableName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_TableName);
			return cb_tableName;
		}

		/// <summary>
		/// Resolves the managed peer of the Java this without taking over its reference, calls the
		/// managed TableName and hands Java a new Java string. A null result from the override goes
		/// back as a null string.
		/// </summary>
		static IntPtr n_TableName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Vungle.Warren.Model.AdvertisementDBAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Vungle.Warren.Model.AdvertisementDBAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.TableName ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='AdvertisementDBAdapter']/method[@name='tableName' and count(parameter)=0]"
		[Register ("tableName", "()Ljava/lang/String;", "GetTableNameHandler")]
		public virtual unsafe string TableName ()
		{
			// Java method name plus JNI signature, here no arguments and a String result, used as
			// the key for the cached method ID.
			const string __id = "tableName.()Ljava/lang/String;";

			try {
				// When the runtime type is a managed subclass the call goes out nonvirtually, so
				// an override that calls base reaches the Java method instead of recursing.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the result to a managed string and releases its local reference; a Java
				// null gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='AdvertisementDBAdapter.AdvertisementColumns']"
		[global::Android.Runtime.Register ("com/vungle/warren/model/AdvertisementDBAdapter$AdvertisementColumns", DoNotGenerateAcw=true)]
		public abstract class AdvertisementColumns : global::Java.Lang.Object {

			/// <summary>
			/// Each constant is bound by RegisterAttribute to the Java static field of that name,
			/// and its value has to equal a column in CreateAdvertisementTableQuery; adding a
			/// column means changing both, or queries built from the constant fail.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("COLUMN_AD_CONFIG")]
			public const string ColumnAdConfig = (string) "ad_config";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_AD_MARKET_ID")]
			public const string ColumnAdMarketId = (string) "ad_market_id";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_AD_TOKEN")]
			public const string ColumnAdToken = (string) "ad_token";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_AD_TYPE")]
			public const string ColumnAdType = (string) "ad_type";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_APP_ID")]
			public const string ColumnAppId = (string) "app_id";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_BID_TOKEN")]
			public const string ColumnBidToken = (string) "bid_token";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_CACHEABLE_ASSETS")]
			public const string ColumnCacheableAssets = (string) "cacheable_assets";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_CAMPAIGN")]
			public const string ColumnCampaign = (string) "campaign";

			/// <summary>
			/// The value is checkpoints even though the constant is spelled differently, so search
			/// the SQL by value.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("COLUMN_CHEKPOINTS")]
			public const string ColumnChekpoints = (string) "checkpoints";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_CLICK_URLS")]
			public const string ColumnClickUrls = (string) "click_urls";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_CLOSE_URLS")]
			public const string ColumnCloseUrls = (string) "close_urls";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_COUNTDOWN")]
			public const string ColumnCountdown = (string) "countdown";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_CTA_CLICK_AREA")]
			public const string ColumnCtaClickArea = (string) "cta_click_area";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_CTA_DESTINATION_URL")]
			public const string ColumnCtaDestinationUrl = (string) "cta_destination_url";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_CTA_OVERLAY_ENABLED")]
			public const string ColumnCtaOverlayEnabled = (string) "cta_overlay_enabled";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_CTA_URL")]
			public const string ColumnCtaUrl = (string) "cta_url";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_DELAY")]
			public const string ColumnDelay = (string) "delay";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_ENABLE_MOAT")]
			public const string ColumnEnableMoat = (string) "enable_moat";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_EXPIRE_TIME")]
			public const string ColumnExpireTime = (string) "expire_time";

			/// <summary>
			/// item_id is the column declared UNIQUE, so inserting two rows with the same
			/// identifier fails instead of adding a duplicate.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("COLUMN_IDENTIFIER")]
			public const string ColumnIdentifier = (string) "item_id";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_MD5")]
			public const string ColumnMd5 = (string) "md5";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_MOAT_EXTRA_VAST")]
			public const string ColumnMoatExtraVast = (string) "moat_extra_vast";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_MRAID_FILES")]
			public const string ColumnMraidFiles = (string) "mraid_files";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_MUTE_URLS")]
			public const string ColumnMuteUrls = (string) "mute_urls";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_PLACEMENT_ID")]
			public const string ColumnPlacementId = (string) "placement_id";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_POSTROLL_BUNDLE_URL")]
			public const string ColumnPostrollBundleUrl = (string) "postroll_bundle_url";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_POSTROLL_CLICK_URLS")]
			public const string ColumnPostrollClickUrls = (string) "postroll_click_urls";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_POSTROLL_VIEW_URLS")]
			public const string ColumnPostrollViewUrls = (string) "postroll_view_urls";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_REQUIRES_NON_MARKET_INSTALL")]
			public const string ColumnRequiresNonMarketInstall = (string) "requires_non_market_install";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_RETRY_COUNT")]
			public const string ColumnRetryCount = (string) "retry_count";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_SHOW_CLOSE_DELAY")]
			public const string ColumnShowCloseDelay = (string) "show_close_delay";

			/// <summary>
			/// The value is spelled show_close_incentivized, as in the create statement, while the
			/// constant and field names use another spelling.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("COLUMN_SHOW_CLOSE_INCENTIVISED")]
			public const string ColumnShowCloseIncentivised = (string) "show_close_incentivized";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_STATE")]
			public const string ColumnState = (string) "state";

			/// <summary>
			/// The value is upper case, as in the create statement; SQLite matches it to any
			/// casing, but code that compares column names as strings needs this exact form.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("COLUMN_TEMPLATE_ID")]
			public const string ColumnTemplateId = (string) "TEMPLATE_ID";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_TEMPLATE_SETTINGS")]
			public const string ColumnTemplateSettings = (string) "template_settings";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_TEMPLATE_TYPE")]
			public const string ColumnTemplateType = (string) "TEMPLATE_TYPE";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_TEMPLATE_URL")]
			public const string ColumnTemplateUrl = (string) "template_url";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_UNMUTE_URLS")]
			public const string ColumnUnmuteUrls = (string) "unmute_urls";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_VIDEO_CLICK_URLS")]
			public const string ColumnVideoClickUrls = (string) "video_click_urls";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_VIDEO_HEIGHT")]
			public const string ColumnVideoHeight = (string) "video_height";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_VIDEO_IDENTIFIER")]
			public const string ColumnVideoIdentifier = (string) "video_identifier";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_VIDEO_URL")]
			public const string ColumnVideoUrl = (string) "video_url";

			[global::Android.Runtime.RegisterAttribute ("COLUMN_VIDEO_WIDTH")]
			public const string ColumnVideoWidth = (string) "video_width";

			/// <summary>
			/// Same value the table is created with.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("TABLE_NAME")]
			public const string TableName = (string) "advertisement";
			// This is internal as there is specialized code to handle marshaling via the C# constructor
			internal AdvertisementColumns ()
			{
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren.model']/class[@name='AdvertisementDBAdapter.AdvertisementColumns']/../.."
		[global::System.Obsolete ("Use the 'AdvertisementColumns' type. This type will be removed in a future release.")]
		[global::Android.Runtime.Register ("com/vungle/warren/model/AdvertisementDBAdapter$AdvertisementColumns", DoNotGenerateAcw=true)]
		public abstract class AdvertisementColumnsConsts : global::Com.Vungle.Warren.Model.AdvertisementDBAdapter.AdvertisementColumns {

			/// <summary>
			/// Obsolete alias registered to the same Java class; its private constructor means it
			/// cannot be created.
			/// </summary>
			AdvertisementColumnsConsts () : base ()
			{
			}
		}
	}
}
