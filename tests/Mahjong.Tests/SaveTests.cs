/*
 * Drives the emulated app through saving and restoring its settings: sign-in with the cloud copy,
 * the daily reward, the serialized game in progress, video timers, delayed prizes and the session
 * counter. Each test starts from App.FreshDevice, which gives it a new, empty data folder, so
 * settings left by one test never reach another; FreshDeviceAndCloud also points the account at a
 * new cloud folder. Settings are saved when the activity pauses (Player.Stop) or through
 * AppSettingsManager.SaveSettings. LoadSettings may swap the settings object, so every read goes
 * through the Settings getter rather than a kept reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Emulation;
using Host;
using Mahjong.Screens;
using Mahjong.Common;
using Mahjong.GameModel;
using Salad;
using Xunit;
using static Salad.AppConstants.Video;

namespace Mahjong.Tests
{
	public class SaveTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test and disposes it afterwards, so the player is
		/// stopped even when a test fails midway.
		/// </summary>
		public void Dispose() => Player.StopRunning();

		/// <summary>
		/// A getter, so code that runs after a LoadSettings reads the newly loaded object and not
		/// one captured earlier.
		/// </summary>
		static AppSettings Settings => AppSettingsManager.AppSettings;

		/// <summary>A fresh device whose Google account keeps its saved games in a fresh cloud folder.</summary>
		static void FreshDeviceAndCloud()
		{
			App.FreshDevice();
			GoogleAccount.Name = "Test Player";
			// A unique folder on each call keeps cloud copies written by earlier tests out of this
			// one.
			GoogleAccount.CloudDir = Path.Combine(Path.GetTempPath(), "mahjong-cloud-" + Guid.NewGuid().ToString("N"));
		}

		static SettingsScreen OpenSettings()
		{
			// Game services must be ready before the settings screen is opened, because the tests
			// read the sign-in state through it.
			App.RunUntil(() => GameServicesHelper.Instance.Ready);
			Player.Tap(Player.Menu, MainMenu.ButtonIndexes.SETTINGS_BUTTON);
			var settings = (SettingsScreen)Player.Menu.ActiveChild;
			Player.Settled(settings);
			return settings;
		}

		/// <summary>Waits for the reward pop-up on the component and collects it.</summary>
		static void Collect(SaladGameComponent on)
		{
			// Runs the UI loop until the pop-up is the component's active child, then taps its
			// button 0 to dismiss it.
			App.RunUntil(() => on.ActiveChild is AutomaticRewardCollectDialog);
			Player.Tap(on.ActiveChild, 0);
		}

		[Fact]
		public void SigningInFromSettingsShowsThePlayerNameAndSigningOutClearsIt()
		{
			FreshDeviceAndCloud();
			var activity = Player.Start();
			var settings = OpenSettings();
			// A fresh device starts signed out, with no player name.
			Assert.Null(GameServicesHelper.Instance.PlayerName);
			// The same Google Play button signs in here and signs out below. Sign-in finishes
			// asynchronously, so the test runs the loop until SignedIn is true.
			Player.Tap(settings, settings.BUTTON_GOOGLE_PLAY);
			App.RunUntil(() => GameServicesHelper.Instance.SignedIn);
			Assert.Equal("Test Player", GameServicesHelper.Instance.PlayerName);
			Player.Stop(activity);

			// The next start signs the player in again without asking.
			activity = Player.Start();
			settings = OpenSettings();
			Assert.Equal("Test Player", GameServicesHelper.Instance.PlayerName);
			// On a signed-in player this tap signs out at once; the asserts follow without running
			// the loop.
			Player.Tap(settings, settings.BUTTON_GOOGLE_PLAY);
			Assert.False(GameServicesHelper.Instance.SignedIn);
			Assert.Null(GameServicesHelper.Instance.PlayerName);
			Player.Stop(activity);
		}

		[Fact]
		public void ProgressSavedWhileSignedInComesBackOnAFreshDataFolderAfterSignIn()
		{
			FreshDeviceAndCloud();
			var activity = Player.Start();
			GameServicesHelper.Instance.SignIn();
			App.RunUntil(() => GameServicesHelper.Instance.SignedIn);
			Settings.PlayerInfo.Coins = 4321;
			// The pause saves the settings.
			Player.Stop(activity);

			// Only the device is reset. The cloud folder set earlier stays, so this acts like a
			// reinstall on the same account.
			App.FreshDevice();
			activity = Player.Start();
			App.RunUntil(() => GameServicesHelper.Instance.Ready);
			// A fresh data folder does not sign in by itself, and its local settings hold the
			// default 750 coins.
			Assert.False(GameServicesHelper.Instance.SignedIn);
			Assert.Equal(750, Settings.PlayerInfo.Coins);
			GameServicesHelper.Instance.SignIn();
			// Signing in pulls the cloud copy. The coins turning into 4321 shows that the copy was
			// loaded.
			App.RunUntil(() => Settings.PlayerInfo.Coins == 4321);
			// Signing out before the stop leaves only the device's own saved files for the
			// LoadSettings below to read.
			GameServicesHelper.Instance.SignOut();
			Player.Stop(activity);

			// The cloud copy was kept on this device too.
			AppSettingsManager.LoadSettings();
			Assert.Equal(4321, Settings.PlayerInfo.Coins);
		}

		[Fact]
		public void SigningInToACloudCopyWithTheSoundOffStopsTheMusic()
		{
			FreshDeviceAndCloud();
			var activity = Player.Start();
			GameServicesHelper.Instance.SignIn();
			App.RunUntil(() => GameServicesHelper.Instance.SignedIn);
			var settings = OpenSettings();
			// Sound is turned off while signed in, so the save on the following stop carries it
			// into the cloud copy.
			Player.Tap(settings, settings.BUTTON_SOUND);
			Player.Stop(activity);

			App.FreshDevice();
			activity = Player.Start();
			// Waits until music is playing on the fresh device, so the check below can see it
			// stop.
			App.RunUntil(() => ScreenTests.Playing() != null);
			GameServicesHelper.Instance.SignIn();
			// Loading the cloud copy turns the sound effects off. The music stopping is awaited
			// separately because it can follow later.
			App.RunUntil(() => !AppSettingsManager.SaladSettings.SFXEnabled);
			App.RunUntil(() => ScreenTests.Playing() == null);
			// Nor does it come back at the next resume.
			Launcher.MoveToBackground(activity);
			Launcher.BringToForeground(activity);
			Assert.Null(ScreenTests.Playing());
			Player.Stop(activity);
		}

		[Fact]
		public void TheDailyRewardIsOfferedOncePerIntervalAndThePickedBoxIsAddedOnceAndShown()
		{
			App.FreshDevice();
			AppSettingsManager.LoadSettings();
			// Backdating the last reward by exactly one interval makes the reward due at the next
			// start.
			Settings.LastDailyRewardGivenTime = DateTime.Now.AddHours(-AppConstants.Delays.DailyRewardIntervalInHours);
			AppSettingsManager.SaveSettings();
			var activity = Player.Start();
			App.RunUntil(() => Player.Menu.ActiveChild is DailyRewardDialog);
			var daily = (DailyRewardDialog)Player.Menu.ActiveChild;
			Player.Settled(daily);

			// Box 1 grants its prize as soon as it is tapped, before the collect pop-up is
			// dismissed.
			Player.Tap(daily, 1);
			var reward = Assert.IsType<AutomaticRewardCollectDialog>(daily.ActiveChild);
			var (coins, shuffles) = (Settings.PlayerInfo.Coins - 750, Settings.PlayerInfo.Shuffles - 3);
			// A box holds either 1 or 2 shuffles and no coins, or 5, 10, 15 or 20 coins and no
			// shuffles. For example, a 10-coin box gives (10, 0).
			Assert.True(coins == 0 ? shuffles is 1 or 2 : shuffles == 0 && coins is 5 or 10 or 15 or 20, $"{coins} coins, {shuffles} shuffles");
			Player.Tap(reward, 0);
			App.RunUntil(() => Player.Menu.ActiveChild == null);
			Assert.False(daily.Visible);
			Player.Stop(activity);

			// On the restart the reward is not offered again within the interval, and the saved
			// totals are the defaults plus what the box gave.
			activity = Player.Start();
			Player.OnGame(() => { });
			Assert.Null(Player.Menu.ActiveChild);
			Assert.Equal((750 + coins, 3 + shuffles), (Settings.PlayerInfo.Coins, Settings.PlayerInfo.Shuffles));
			Player.Stop(activity);
		}

		[Fact]
		public void AGameInProgressComesBackFromTheLocalAndTheCloudCopyAsItWas()
		{
			App.FreshDevice();
			AppSettingsManager.LoadSettings();
			var moves = new Stack<Move>();
			// The second push (score 20) ends up on top, so AssertGameIsBack pops it first. A
			// restored stack must keep that order.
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
				// Kind 1 is the value the Seasons tile was built with, so this also shows that
				// Point3d dictionary keys survive the round trip.
				Assert.Equal(1, board[new Point3d(3, 4, 2)].Kind);
				Assert.Equal(1234, Settings.PlayerInfo.Coins);
			}

			// Prepare snapshots the cloud payload before the local save and reload, and the same
			// snapshot is loaded later, after the local game data is cleared.
			var cloud = CloudSettings.Prepare();
			AppSettingsManager.SaveSettings();
			AppSettingsManager.LoadSettings();
			AssertGameIsBack();

			AppSettingsManager.LoadSettings();
			// Clears the reloaded game data, so only cloud.Load can bring the game back.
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
			// Swaps the tile's assembly-qualified type name in the serialized game data for a type
			// outside the game model.
			var payload = CloudSettings.Prepare().GameSerializedData.Replace("Mahjong.GameModel.Tile, Mahjong", "System.IO.FileInfo, System.IO.FileSystem");
			var before = Settings;

			new CloudSettings { GameSerializedData = payload }.Load();

			// The same reference shows that the refused load neither replaced nor rebuilt the
			// settings.
			Assert.Same(before, Settings);
		}

		[Fact]
		public void OnFreshSettingsEveryVideoMayPlayAndAWatchedOneWaitsItsInterval()
		{
			App.FreshDevice();
			AppSettingsManager.LoadSettings();
			// With no video watched yet, the timer allows it and there is no wait.
			Assert.True(Settings.CanWatchVideoDueToTimer(VideoAdPlacements.MainMenuGift));
			Assert.Equal(TimeSpan.Zero, Settings.GetTimeUntilVideoCanBeWatched(VideoAdPlacements.MainMenuGift));

			Settings.MarkVideoWasWatched(VideoAdPlacements.MainMenuGift);

			Assert.False(Settings.CanWatchVideoDueToTimer(VideoAdPlacements.MainMenuGift));
			var wait = Settings.GetTimeUntilVideoCanBeWatched(VideoAdPlacements.MainMenuGift);
			// The wait should be the full VideoInterval less the moments between marking and
			// reading, so up to 5 s less is allowed.
			Assert.InRange(wait, VideoInterval - TimeSpan.FromSeconds(5), VideoInterval);
			// Timers are kept per placement, so watching one placement does not hold back another.
			Assert.True(Settings.CanWatchVideoDueToTimer(VideoAdPlacements.PurchaseMenuCoins));
		}

		[Fact]
		public void OnlyTheHeadOfTheDelayedPrizesIsAwardedWhenDueAndEachAwardIsShownAndSaved()
		{
			App.FreshDevice();
			AppSettingsManager.LoadSettings();
			DelayedPrize.CreateAndRegisterAwardCoins(100, DateTime.Now.AddHours(1));
			DelayedPrize.CreateAndRegisterAwardShuffles(2, DateTime.Now.AddSeconds(-1));
			// The due shuffles wait behind the coins that are not due yet.
			Assert.False(Settings.CheckPrizeReady());
			// The head prize is not due, so executing awards nothing either, and the wallet keeps
			// the default 750 coins and 3 shuffles.
			Settings.ExecuteDelayedPrizeIfAny();
			Assert.Equal((750, 3), (Settings.PlayerInfo.Coins, Settings.PlayerInfo.Shuffles));

			// A new device drops the prizes registered above.
			App.FreshDevice();
			var activity = Player.Start();
			bool collected = false;
			Player.OnGame(() =>
			{
				// This message is queued ahead of the prizes. Its callback sets collected when its
				// pop-up is dismissed, and the first Collect below proves that it came first.
				AutomaticRewardCollectDialog.EnqueueMessage("", "", "OK", AutomaticRewardCollectDialog.ImageMode.ImageModeNone, () => collected = true);
				// Both prizes are already due. 2 shuffles plus the default 3 gives 5, and 100
				// coins plus 750 gives 850.
				DelayedPrize.CreateAndRegisterAwardShufflesWithGameOverTrigger(2, DateTime.Now.AddSeconds(-1));
				DelayedPrize.CreateAndRegisterAwardCoins(100, DateTime.Now.AddSeconds(-1));
			});
			App.RunUntil(() => Settings.PlayerInfo.Coins == 850);
			Assert.Equal(5, Settings.PlayerInfo.Shuffles);
			// The shuffles prize was registered with the game-over trigger, which sets
			// WasGameOverRewardGiven.
			Assert.True(Settings.WasGameOverRewardGiven);
			Collect(Player.Menu);
			Assert.True(collected);
			// One more pop-up for each of the two awards follows the queued message.
			Collect(Player.Menu);
			Collect(Player.Menu);
			Player.OnGame(() => { });
			Assert.Null(Player.Menu.ActiveChild);
			Player.Stop(activity);

			// Each award was saved with its prize gone.
			AppSettingsManager.LoadSettings();
			// Both prizes were removed from the saved list, so executing again adds nothing to 850
			// and 5.
			Settings.ExecuteDelayedPrizeIfAny();
			Assert.Equal((850, 5), (Settings.PlayerInfo.Coins, Settings.PlayerInfo.Shuffles));
		}

		[Fact]
		public void ASessionIsCountedWhenTheLastOneStartedAtLeastTheTimeoutAgo()
		{
			App.FreshDevice();
			AppSettingsManager.LoadSettings();
			// The first load on a fresh device counts the first session.
			Assert.Equal(1, Settings.SessionCounterNumSessions);
			AppSettingsManager.SaveSettings();

			// A reload straight away falls within the timeout and is not counted.
			AppSettingsManager.LoadSettings();
			Assert.Equal(1, Settings.SessionCounterNumSessions);

			// Moving the last start back by exactly SessionTimeout makes the next load count a new
			// session, so the boundary counts.
			Settings.SessionCounterLastSessionStart = DateTime.Now - SessionCounter.SessionTimeout;
			AppSettingsManager.SaveSettings();
			AppSettingsManager.LoadSettings();
			Assert.Equal(2, Settings.SessionCounterNumSessions);
		}
	}
}
