using System;
using System.Collections.Generic;
using System.IO;
using Android.Emulation;
using Host;
using Mahjong.Common;
using Mahjong.GameModel;
using Salad;
using Xunit;
using static Salad.AppConstants.Video;

namespace Mahjong.Tests
{
	public class SaveTests
	{
		static AppSettings Settings => AppSettingsManager.AppSettings;

		/// <summary>A fresh device whose Google account keeps its saved games in a fresh cloud folder.</summary>
		static void FreshDeviceAndCloud()
		{
			App.FreshDevice();
			GoogleAccount.Name = "Test Player";
			GoogleAccount.CloudDir = Path.Combine(Path.GetTempPath(), "mahjong-cloud-" + Guid.NewGuid().ToString("N"));
		}

		static MainActivity StartApp()
		{
			var activity = (MainActivity)Launcher.Launch(Launcher.FindMainActivity());
			App.RunUntil(() => GameServicesHelper.Instance.Ready);
			return activity;
		}

		[Fact]
		public void ProgressSavedWhileSignedInComesBackOnAFreshDataFolderAfterSignIn()
		{
			FreshDeviceAndCloud();
			var activity = StartApp();
			GameServicesHelper.Instance.SignIn();
			App.RunUntil(() => GameServicesHelper.Instance.SignedIn);
			Settings.PlayerInfo.Coins = 4321;
			GameServicesHelper.Instance.SaveSettings();
			Launcher.Destroy(activity);

			App.FreshDevice();
			activity = StartApp();
			Assert.False(GameServicesHelper.Instance.SignedIn);
			Assert.Equal(750, Settings.PlayerInfo.Coins);
			GameServicesHelper.Instance.SignIn();
			App.RunUntil(() => Settings.PlayerInfo.Coins == 4321);
			Launcher.Destroy(activity);

			// The cloud copy was kept on this device too.
			AppSettingsManager.LoadSettings();
			Assert.Equal(4321, Settings.PlayerInfo.Coins);
			GameServicesHelper.Instance.SignOut();
		}

		[Fact]
		public void AGameInProgressComesBackFromTheLocalAndTheCloudCopyAsItWas()
		{
			App.FreshDevice();
			AppSettingsManager.LoadSettings();
			var moves = new Stack<Move>();
			moves.Push(new Move { Point1 = new Point3d(1, 2, 0), Tile1 = new Tile(TileType.Bamboos, 3), Score = 10 });
			moves.Push(new Move { Point1 = new Point3d(4, 5, 1), Tile1 = new Tile(TileType.Coins, 7), Score = 20 });
			Settings.CurrentGameData["moves"] = moves;
			Settings.CurrentGameData["board"] = new Dictionary<Point3d, Tile> { [new Point3d(3, 4, 2)] = new Tile(TileType.Seasons, 1) };
			Settings.PlayerInfo.Coins = 1234;

			void AssertGameIsBack()
			{
				var back = (Stack<Move>)Settings.CurrentGameData["moves"];
				Assert.Equal(new[] { 20, 10 }, new[] { back.Pop().Score, back.Peek().Score });
				Assert.Equal(new Point3d(1, 2, 0), back.Peek().Point1);
				Assert.Equal(TileType.Bamboos, back.Peek().Tile1.Type);
				var board = (Dictionary<Point3d, Tile>)Settings.CurrentGameData["board"];
				Assert.Equal(1, board[new Point3d(3, 4, 2)].Kind);
				Assert.Equal(1234, Settings.PlayerInfo.Coins);
			}

			var cloud = CloudSettings.Prepare();
			AppSettingsManager.SaveSettings();
			AppSettingsManager.LoadSettings();
			AssertGameIsBack();

			AppSettingsManager.LoadSettings();
			Settings.CurrentGameData.Clear();
			cloud.Load();
			AssertGameIsBack();
		}

		[Fact]
		public void ACloudPayloadNamingATypeTheBinderRefusesLeavesTheSettingsAsTheyAre()
		{
			App.FreshDevice();
			AppSettingsManager.LoadSettings();
			Settings.CurrentGameData["tile"] = new Tile();
			var payload = CloudSettings.Prepare().GameSerializedData.Replace("Mahjong.GameModel.Tile, Mahjong", "System.IO.FileInfo, System.IO.FileSystem");
			var before = Settings;

			new CloudSettings { GameSerializedData = payload }.Load();

			Assert.Same(before, Settings);
		}

		[Fact]
		public void OnFreshSettingsEveryVideoMayPlayAndAWatchedOneWaitsItsInterval()
		{
			App.FreshDevice();
			AppSettingsManager.LoadSettings();
			Assert.True(Settings.CanWatchVideoDueToTimer(VideoAdPlacements.MainMenuGift));
			Assert.Equal(TimeSpan.Zero, Settings.GetTimeUntilVideoCanBeWatched(VideoAdPlacements.MainMenuGift));

			Settings.MarkVideoWasWatched(VideoAdPlacements.MainMenuGift);

			Assert.False(Settings.CanWatchVideoDueToTimer(VideoAdPlacements.MainMenuGift));
			var wait = Settings.GetTimeUntilVideoCanBeWatched(VideoAdPlacements.MainMenuGift);
			Assert.InRange(wait, VideoInterval - TimeSpan.FromSeconds(5), VideoInterval);
			Assert.True(Settings.CanWatchVideoDueToTimer(VideoAdPlacements.PurchaseMenuCoins));
		}

		[Fact]
		public void OnlyTheHeadOfTheDelayedPrizesIsAwardedOnceItIsDue()
		{
			App.FreshDevice();
			AppSettingsManager.LoadSettings();
			DelayedPrize.CreateAndRegisterAwardCoins(100, DateTime.Now.AddHours(1));
			DelayedPrize.CreateAndRegisterAwardShuffles(2, DateTime.Now.AddSeconds(-1));

			// The due shuffles wait behind the coins that are not due yet.
			Assert.False(Settings.CheckPrizeReady());
			Settings.ExecuteDelayedPrizeIfAny();
			Assert.Equal((750, 3), (Settings.PlayerInfo.Coins, Settings.PlayerInfo.Shuffles));

			App.FreshDevice();
			AppSettingsManager.LoadSettings();
			DelayedPrize.CreateAndRegisterAwardShufflesWithGameOverTrigger(2, DateTime.Now.AddSeconds(-1));
			DelayedPrize.CreateAndRegisterAwardCoins(100, DateTime.Now.AddSeconds(-1));
			Settings.ExecuteDelayedPrizeIfAny();
			Assert.Equal((750, 5), (Settings.PlayerInfo.Coins, Settings.PlayerInfo.Shuffles));
			Assert.True(Settings.WasGameOverRewardGiven);

			// Each award is saved at once, without the prize it paid.
			AppSettingsManager.LoadSettings();
			Settings.ExecuteDelayedPrizeIfAny();
			Settings.ExecuteDelayedPrizeIfAny();
			Assert.Equal((850, 5), (Settings.PlayerInfo.Coins, Settings.PlayerInfo.Shuffles));
		}

		[Fact]
		public void ASessionIsCountedWhenTheLastOneStartedAtLeastTheTimeoutAgo()
		{
			App.FreshDevice();
			AppSettingsManager.LoadSettings();
			Assert.Equal(1, Settings.SessionCounterNumSessions);
			AppSettingsManager.SaveSettings();

			AppSettingsManager.LoadSettings();
			Assert.Equal(1, Settings.SessionCounterNumSessions);

			Settings.SessionCounterLastSessionStart = DateTime.Now - SessionCounter.SessionTimeout;
			AppSettingsManager.SaveSettings();
			AppSettingsManager.LoadSettings();
			Assert.Equal(2, Settings.SessionCounterNumSessions);
		}
	}
}
