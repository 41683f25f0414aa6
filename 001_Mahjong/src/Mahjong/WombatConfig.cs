using Mahjong.Common.IAP;
using Salad.Billing;

namespace Mahjong
{
	/// <summary>
	/// The game's store products.
	/// </summary>
	public static class WombatConfig
	{
		const string BillingSettings = "billing.txt";

		/// <summary>Starts billing with the key and product ids shipped with the game.</summary>
		public static void InitBilling()
		{
			MainActivity.InitBilling(ServerSettings.Get("appKey", BillingSettings), ServerSettings.Get("coinsBucket", BillingSettings), ServerSettings.Get("coinsWagon", BillingSettings),
				ServerSettings.Get("coinsChest", BillingSettings), ServerSettings.Get("coinsPouch", BillingSettings), ServerSettings.Get("removeAds", BillingSettings));
		}

		/// <summary>The ids come in MainActivity.InitBilling's order: bucket, wagon, chest, pouch, remove ads.</summary>
		public static void RegisterIAPProducts(AndroidBillingSubsystem billing, string bucketId, string wagonId, string chestId, string pouchId, string removeAdsId)
		{
			billing.RegisterProduct(MahjongStoreProductDefinitions.CoinsBucket, bucketId);
			billing.RegisterProduct(MahjongStoreProductDefinitions.CoinsWagon, wagonId);
			billing.RegisterProduct(MahjongStoreProductDefinitions.CoinsChest, chestId);
			billing.RegisterProduct(MahjongStoreProductDefinitions.CoinsPouch, pouchId);
			billing.RegisterProduct(MahjongStoreProductDefinitions.RemoveAds, removeAdsId);
		}
	}
}
