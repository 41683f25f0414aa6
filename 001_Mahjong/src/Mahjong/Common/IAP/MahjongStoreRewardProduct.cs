using System;
using Salad;

namespace Mahjong.Common.IAP
{
	/// <summary>
	/// Coins or shuffles given for free (the newsletter, the Facebook page, a video); they come as a prize.
	/// </summary>
	public class MahjongStoreRewardProduct
	{
		readonly bool coins;
		readonly int amount;
		readonly bool facebook;

		public MahjongStoreRewardProduct(bool coins, int amount, bool facebook = false)
		{
			this.coins = coins;
			this.amount = amount;
			this.facebook = facebook;
		}

		public void Consume()
		{
			// Opening the Facebook page pays once; the shop greys both Facebook offers after it.
			if (facebook)
			{
				if (AppSettingsManager.AppSettings.FacebookOpened)
					return;
				AppSettingsManager.AppSettings.FacebookOpened = true;
			}

			if (coins)
				DelayedPrize.CreateAndRegisterAwardCoins(amount, DateTime.Now);
			else
				DelayedPrize.CreateAndRegisterAwardShuffles(amount, DateTime.Now);
		}
	}
}
