using System;
using Salad.Billing;

namespace Mahjong.Common.IAP
{
	/// <summary>
	/// A pack of coins sold for real money; the coins come as a prize.
	/// </summary>
	public class CoinsProduct : Product
	{
		readonly string englishIdentifier;
		readonly int coins;

		public CoinsProduct(string englishIdentifier, int coins)
		{
			this.englishIdentifier = englishIdentifier;
			this.coins = coins;
		}

		/// <summary>The pack's name in analytics events.</summary>
		public string GetEnglishIdentifier() => englishIdentifier;

		public override void OnPurchased()
		{
			DelayedPrize.CreateAndRegisterAwardCoins(coins, DateTime.Now);
		}
	}

	/// <summary>
	/// Removing ads, sold for real money; it stays owned.
	/// </summary>
	public class RemoveAdsProduct : Product
	{
		public override bool Consumable => false;

		public override void OnPurchased()
		{
			MainActivity.Current.SetAdsRemoved();
		}
	}
}
