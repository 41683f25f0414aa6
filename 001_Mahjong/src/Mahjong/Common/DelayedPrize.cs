/*
 * Pays coins or shuffles owed to the player. Each static creator builds a prize and hands it to
 * AppSettings.AddDelayedPrize, and ExecuteAward later adds the amount to the player's counter and
 * queues a dialog announcing it.
 */
using System;
using System.Runtime.Serialization;
using Mahjong.Screens;
using Salad;

namespace Mahjong.Common
{
	/// <summary>
	/// Coins or shuffles owed to the player from a given time on; the running game awards them
	/// through AppSettings.ExecuteDelayedPrizeIfAny, and an AutomaticRewardCollectDialog shows each award.
	/// </summary>
	[DataContract]
	public class DelayedPrize
	{
		public enum PrizeKind { Coins, Shuffles }

		[DataMember]
		public PrizeKind Kind { get; set; }

		[DataMember]
		public int Amount { get; set; }

		[DataMember]
		public DateTime Time { get; set; }

		/// <summary>The shuffles were the reward of the game-over offer.</summary>
		[DataMember]
		public bool GameOverTrigger { get; set; }

		/// <summary>
		/// All three public creators funnel through here and differ only in kind and the game-over
		/// flag.
		/// </summary>
		static void Register(PrizeKind kind, int amount, DateTime time, bool gameOverTrigger)
		{
			AppSettingsManager.AppSettings.AddDelayedPrize(new DelayedPrize { Kind = kind, Amount = amount, Time = time, GameOverTrigger = gameOverTrigger });
		}

		public static void CreateAndRegisterAwardCoins(int coins, DateTime time) => Register(PrizeKind.Coins, coins, time, false);

		public static void CreateAndRegisterAwardShuffles(int shuffles, DateTime time) => Register(PrizeKind.Shuffles, shuffles, time, false);

		public static void CreateAndRegisterAwardShufflesWithGameOverTrigger(int shuffles, DateTime time) => Register(PrizeKind.Shuffles, shuffles, time, true);

		public void ExecuteAward()
		{
			var settings = AppSettingsManager.AppSettings;
			// Any kind other than Coins is treated as shuffles, both for the counter and for the
			// dialog's title and image.
			bool coins = Kind == PrizeKind.Coins;
			if (coins)
				settings.PlayerInfo.Coins += Amount;
			else
				settings.PlayerInfo.Shuffles += Amount;
			// The message is the amount with a plus sign, so an Amount of 50 shows "+50".
			AutomaticRewardCollectDialog.EnqueueMessage(SaladGame.Instance.GetResourceString(coins ? "Dialog/TitleFreeCoins" : "Dialog/TitleFreeShuffles"), "+" + Amount,
				SaladGame.Instance.GetResourceString("OK"), coins ? AutomaticRewardCollectDialog.ImageMode.ImageModeCoins : AutomaticRewardCollectDialog.ImageMode.ImageModeShuffles);

			// GameModelUI.Update reads and resets this flag, and reopens the game-over offers
			// while the board is still over.
			if (GameOverTrigger)
				settings.WasGameOverRewardGiven = true;
		}
	}
}
