using System.Collections.Generic;
using System.IO;
using Android.App;
using Salad.Advertising;

namespace Mahjong
{
	/// <summary>
	/// The ids of the analytics back end and the ad networks, from the ads.txt asset shipped with the
	/// game, and the start of the game's analytics and ads with them.
	/// </summary>
	internal static class AdSettings
	{
		/// <summary>Runs at each start of MainActivity, once Current is set.</summary>
		public static void StartAds()
		{
			var ids = new Dictionary<string, string>();
			using (var reader = new StreamReader(Application.Context.Assets.Open("ads.txt")))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					int equals = line.IndexOf('=');
					if (!line.StartsWith("#") && equals > 0)
						ids[line.Substring(0, equals)] = line.Substring(equals + 1).Trim();
				}
			}
			string Id(string name) => ids.GetValueOrDefault(name);

			// A recreated activity registers its providers anew, in place of the last one's.
			AdManager.Instance.ClearZones();
			MainActivity.InitAnalytics(int.Parse(Id("analytics_sampling_percent")), Id("analytics_release_id"), Id("analytics_debug_id"));
			MainActivity.InitAdProvider_IronSource(Id("ironsource_app_key"), Id("ironsource_main_menu_gift"), Id("ironsource_purchase_menu_coins"), Id("ironsource_purchase_menu_shuffles"), Id("ironsource_game_over_reshuffle"));
			MainActivity.InitAdProvider_Vungle(Id("vungle_app_id"), Id("vungle_main_menu_gift"), Id("vungle_purchase_menu_coins"), Id("vungle_purchase_menu_shuffles"), Id("vungle_game_over_reshuffle"));
			MainActivity.InitAdProvider_Interstitials(Id("ironsource_app_key"), Id("ironsource_interstitial"), Id("leadbolt_api_key"), Id("applovin_zone_id"));
			MainActivity.FinishAdProviderInitialization();
		}
	}
}
