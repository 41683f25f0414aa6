// Stand-in of the Java side of com.vungle.warren.model: the Placement model and the DB adapters that
// turn models into table rows (written from the binding's names, signatures and comments).
using System;
using Android.Content;
using Android.Emulation;

namespace VungleJava
{
	[JavaClass("com/vungle/warren/model/Placement")]
	internal class Placement : JObject
	{
		internal string id;
		internal bool incentivized, autoCached, valid;
		internal long wakeupTime;

		[JavaMember("<init>.(Ljava/lang/String;)V")]
		public Placement(string id) { this.id = id; }

		[JavaMember("getId.()Ljava/lang/String;")]
		string GetId() => id;

		[JavaMember("isAutoCached.()Z")]
		bool IsAutoCached() => autoCached;

		[JavaMember("isIncentivized.()Z")]
		bool IsIncentivized() => incentivized;

		[JavaMember("getWakeupTime.()J")]
		long GetWakeupTime() => wakeupTime;

		[JavaMember("setWakeupTime.(J)V")]
		void SetWakeupTime(long time) => wakeupTime = time;

		[JavaMember("setValid.(Z)V")]
		void SetValid(bool isValid) => valid = isValid;

		/// <summary>Puts the placement to sleep: it wakes up the given milliseconds from now.</summary>
		[JavaMember("snooze.(J)V")]
		void Snooze(long delay) => wakeupTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + delay;
	}

	[JavaClass("com/vungle/warren/model/PlacementDBAdapter", "com/vungle/warren/persistence/DBAdapter")]
	internal class PlacementDBAdapter : JObject
	{
		internal const string CreateQuery = "CREATE TABLE IF NOT EXISTS placement(_id INTEGER PRIMARY KEY AUTOINCREMENT, item_id TEXT UNIQUE, incentivized SHORT, auto_cached SHORT, is_valid SHORT, wakeup_time NUMERIC )";

		[JavaMember("<init>.()V")]
		public PlacementDBAdapter() { }

		[JavaMember("tableName.()Ljava/lang/String;")]
		string TableName() => "placement";

		/// <summary>The placement as a row; its values are read through its getters, so a subclass's own are used.</summary>
		[JavaMember("toContentValues.(Lcom/vungle/warren/model/Placement;)Landroid/content/ContentValues;")]
		ContentValues ToContentValues(Placement placement)
		{
			var values = new ContentValues();
			values.Put("item_id", (string)Jvm.Invoke(placement, "getId.()Ljava/lang/String;"));
			values.Put("incentivized", (bool)Jvm.Invoke(placement, "isIncentivized.()Z"));
			values.Put("auto_cached", (bool)Jvm.Invoke(placement, "isAutoCached.()Z"));
			values.Put("is_valid", placement.valid);
			values.Put("wakeup_time", (long)Jvm.Invoke(placement, "getWakeupTime.()J"));
			return values;
		}

		[JavaMember("fromContentValues.(Landroid/content/ContentValues;)Lcom/vungle/warren/model/Placement;")]
		Placement FromContentValues(ContentValues values) => new Placement(values.GetAsString("item_id"))
		{
			incentivized = values.GetAsBoolean("incentivized") ?? false,
			autoCached = values.GetAsBoolean("auto_cached") ?? false,
			valid = values.GetAsBoolean("is_valid") ?? false,
			wakeupTime = values.GetAsLong("wakeup_time") ?? 0,
		};

		// The DBAdapter methods, as the compiler bridges them to the typed ones.
		[JavaMember("toContentValues.(Ljava/lang/Object;)Landroid/content/ContentValues;")]
		ContentValues ToContentValuesBridge(object model) => (ContentValues)Jvm.Invoke(this, "toContentValues.(Lcom/vungle/warren/model/Placement;)Landroid/content/ContentValues;", model);

		[JavaMember("fromContentValues.(Landroid/content/ContentValues;)Ljava/lang/Object;")]
		object FromContentValuesBridge(ContentValues values) => Jvm.Invoke(this, "fromContentValues.(Landroid/content/ContentValues;)Lcom/vungle/warren/model/Placement;", values);
	}

	/// <summary>
	/// This stub gives the adapter only its table name, whereas the SDK's AdAssetDBAdapter also
	/// turns AdAsset models into rows and back through toContentValues and fromContentValues.
	/// </summary>
	[JavaClass("com/vungle/warren/model/AdAssetDBAdapter")]
	internal class AdAssetDBAdapter : JObject
	{
		internal const string CreateQuery = "CREATE TABLE IF NOT EXISTS adAsset ( _id INTEGER PRIMARY KEY AUTOINCREMENT, item_id TEXT UNIQUE, paren_id TEXT , ad_identifier TEXT NOT NULL, server_path TEXT, local_path TEXT NOT NULL, file_status SHORT, file_type SHORT, file_size INT, retry_count SHORT, retry_error SHORT, unique ( local_path, ad_identifier ));";

		[JavaMember("<init>.()V")]
		public AdAssetDBAdapter() { }

		[JavaMember("tableName.()Ljava/lang/String;")]
		string TableName() => "adAsset";
	}

	/// <summary>
	/// As with AdAssetDBAdapter, only the table name is given here; the SDK's
	/// AdvertisementDBAdapter also converts Advertisement models to and from rows.
	/// </summary>
	[JavaClass("com/vungle/warren/model/AdvertisementDBAdapter")]
	internal class AdvertisementDBAdapter : JObject
	{
		internal const string CreateQuery = "CREATE TABLE IF NOT EXISTS advertisement(_id INTEGER PRIMARY KEY AUTOINCREMENT,  item_id TEXT UNIQUE, ad_config TEXT,ad_type INT, expire_time NUMERIC, delay NUMERIC, show_close_delay INT, show_close_incentivized INT, countdown INT, video_height INT, video_width INT, cta_overlay_enabled SHORT, cta_click_area NUMERIC, retry_count INT, enable_moat SHORT, requires_non_market_install SHORT, app_id TEXT, campaign TEXT, video_url TEXT, md5 TEXT, postroll_bundle_url TEXT, cta_destination_url TEXT, cta_url TEXT, ad_token TEXT, video_identifier TEXT, mute_urls TEXT, unmute_urls TEXT, close_urls TEXT, postroll_click_urls TEXT, postroll_view_urls TEXT, click_urls TEXT, video_click_urls TEXT, template_url TEXT, TEMPLATE_ID TEXT, TEMPLATE_TYPE TEXT, moat_extra_vast TEXT, ad_market_id TEXT,bid_token TEXT,  checkpoints TEXT, template_settings TEXT, mraid_files TEXT, cacheable_assets TEXT, state INT, placement_id TEXT)";

		[JavaMember("<init>.()V")]
		public AdvertisementDBAdapter() { }

		[JavaMember("tableName.()Ljava/lang/String;")]
		string TableName() => "advertisement";
	}
}
