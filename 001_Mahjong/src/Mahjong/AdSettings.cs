using Salad.Advertising;

namespace Mahjong
{
	/// <summary>
	/// The ids of the analytics back end and the ad networks, from the ads.txt asset shipped with the
	/// game, and the start of the game's analytics and ads with them.
	/// </summary>
	internal static class AdSettings
	{
		const string Ads = "ads.txt";

		/// <summary>Runs at each start of MainActivity, once Current is set.</summary>
		public static void StartAds()
		{
			// A recreated activity registers its providers anew, in place of the last one's.
			AdManager.Instance.ClearZones();
			MainActivity.InitAnalytics(int.Parse(ServerSettings.Get("analytics_sampling_percent", Ads)), ServerSettings.Get("analytics_release_id", Ads), ServerSettings.Get("analytics_debug_id", Ads));
			MainActivity.InitAdProvider_IronSource(ServerSettings.Get("ironsource_app_key", Ads), ServerSettings.Get("ironsource_main_menu_gift", Ads), ServerSettings.Get("ironsource_purchase_menu_coins", Ads), ServerSettings.Get("ironsource_purchase_menu_shuffles", Ads), ServerSettings.Get("ironsource_game_over_reshuffle", Ads));
			MainActivity.InitAdProvider_Vungle(ServerSettings.Get("vungle_app_id", Ads), ServerSettings.Get("vungle_main_menu_gift", Ads), ServerSettings.Get("vungle_purchase_menu_coins", Ads), ServerSettings.Get("vungle_purchase_menu_shuffles", Ads), ServerSettings.Get("vungle_game_over_reshuffle", Ads));
			MainActivity.InitAdProvider_Interstitials(ServerSettings.Get("ironsource_app_key", Ads), ServerSettings.Get("ironsource_interstitial", Ads), ServerSettings.Get("leadbolt_api_key", Ads), ServerSettings.Get("applovin_zone_id", Ads));
			MainActivity.FinishAdProviderInitialization();
		}
	}
}
