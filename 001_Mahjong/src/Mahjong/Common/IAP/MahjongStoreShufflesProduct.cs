using Salad;

namespace Mahjong.Common.IAP
{
	/// <summary>
	/// A pack of shuffles bought with coins.
	/// </summary>
	public class MahjongStoreShufflesProduct
	{
		readonly int shuffles;
		readonly int costInCoins;

		public MahjongStoreShufflesProduct(int shuffles, int costInCoins)
		{
			this.shuffles = shuffles;
			this.costInCoins = costInCoins;
		}

		public int GetNumRecievedShuffles() => shuffles;

		public int GetCostInCoins() => costInCoins;

		/// <summary>Pays the coins for the shuffles; the caller has checked that the player has them.</summary>
		public void Consume()
		{
			var player = AppSettingsManager.AppSettings.PlayerInfo;
			player.Coins -= costInCoins;
			player.Shuffles += shuffles;
		}
	}
}
