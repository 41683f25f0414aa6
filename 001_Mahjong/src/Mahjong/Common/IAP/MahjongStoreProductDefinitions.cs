/*
 * Declares each shop product once, as a shared read-only instance: coin packs, the remove-ads
 * item, shuffle packs priced in coins, and free rewards. Each amount or price comes from the
 * currency constant named in its row, so changing a value means changing that constant, not this
 * list. Other code reads these fields and does not build products of its own.
 */
using Coins = Salad.AppConstants.Currency.IAPCoins;
using Shuffles = Salad.AppConstants.Currency.IAPShuffles;
using Rewards = Salad.AppConstants.Currency.Rewards;

namespace Mahjong.Common.IAP
{
	/// <summary>
	/// The products of the shop. WombatConfig.RegisterIAPProducts gives the paid ones their store ids.
	/// </summary>
	public static class MahjongStoreProductDefinitions
	{
		/// <summary>
		/// Each coin pack pairs its name string with the number of coins it grants, and the four
		/// rows differ only in those two values.
		/// </summary>
		public static readonly CoinsProduct CoinsPouch = new CoinsProduct("Pouch", Coins.RecieveNumCoinsPouch);
		public static readonly CoinsProduct CoinsBucket = new CoinsProduct("Bucket", Coins.RecieveNumCoinsBucket);
		public static readonly CoinsProduct CoinsChest = new CoinsProduct("Chest", Coins.RecieveNumCoinsChest);
		public static readonly CoinsProduct CoinsWagon = new CoinsProduct("Wagon", Coins.RecieveNumCoinsWagon);
		public static readonly RemoveAdsProduct RemoveAds = new RemoveAdsProduct();

		/// <summary>
		/// A shuffle pack takes the number of shuffles it grants first and its cost in coins
		/// second.
		/// </summary>
		public static readonly MahjongStoreShufflesProduct ShufflesPouch = new MahjongStoreShufflesProduct(Shuffles.RecieveNumShufflesPouch, Shuffles.PurchasePouchCostCoins);
		public static readonly MahjongStoreShufflesProduct ShufflesBucket = new MahjongStoreShufflesProduct(Shuffles.RecieveNumShufflesBucket, Shuffles.PurchaseBucketCoins);
		public static readonly MahjongStoreShufflesProduct ShufflesChest = new MahjongStoreShufflesProduct(Shuffles.RecieveNumShufflesChest, Shuffles.PurchaseChestCostCoins);
		public static readonly MahjongStoreShufflesProduct ShufflesWagon = new MahjongStoreShufflesProduct(Shuffles.RecieveNumShufflesWagon, Shuffles.PurchaseWagonCostCoins);

		/// <summary>
		/// The first argument is true on each coins reward and false on each shuffles reward, and
		/// only the two rows below these set facebook to true.
		/// </summary>
		public static readonly MahjongStoreRewardProduct CoinsStoreSubscribe = new MahjongStoreRewardProduct(true, Rewards.NewsletterRewardCoins);
		public static readonly MahjongStoreRewardProduct ShufflesStoreSubscribe = new MahjongStoreRewardProduct(false, Rewards.NewsletterRewardShuffles);
		public static readonly MahjongStoreRewardProduct CoinsStoreFacebook = new MahjongStoreRewardProduct(true, Rewards.FacebookRewardCoins, facebook: true);
		public static readonly MahjongStoreRewardProduct ShufflesStoreFacebook = new MahjongStoreRewardProduct(false, Rewards.FacebookRewardShuffles, facebook: true);
		public static readonly MahjongStoreRewardProduct CoinsStoreVideo = new MahjongStoreRewardProduct(true, Rewards.VideoRewardPurchaseMenuCoins);
		public static readonly MahjongStoreRewardProduct ShufflesStoreVideo = new MahjongStoreRewardProduct(false, Rewards.VideoRewardPurchaseMenuShuffles);
	}
}
