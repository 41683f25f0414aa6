using Salad.Billing;

namespace Mahjong
{
	/// <summary>
	/// The game's store products.
	/// </summary>
	public static class WombatConfig
	{
		/// <summary>The ids come in MainActivity.InitBilling's order: bucket, wagon, chest, pouch, remove ads.</summary>
		public static void RegisterIAPProducts(AndroidBillingSubsystem billing, string bucketId, string wagonId, string chestId, string pouchId, string removeAdsId)
		{
			billing.RegisterProduct("CoinsBucket", bucketId);
			billing.RegisterProduct("CoinsWagon", wagonId);
			billing.RegisterProduct("CoinsChest", chestId);
			billing.RegisterProduct("CoinsPouch", pouchId);
			billing.RegisterProduct("RemoveAds", removeAdsId);
		}
	}
}
