/*
 * Drives the game's ad flows end to end. Each test starts a fresh install past the tutorial with
 * short simulated ads, taps through menus and dialogs with Player, and waits with App.RunUntil for
 * conditions that OnGame reads on the game thread. The checks cover the player's coins and
 * shuffles, AdNetwork.Played (whose count grows as the simulated network plays ads) and which
 * dialog is the active child. Board, ResumeWith and Pick come from BoardTests through the static
 * using.
 */
using System;
using AdNetworks;
using Mahjong.GameModel;
using Mahjong.Screens;
using Salad;
using Salad.Advertising;
using Xunit;
using static Mahjong.Tests.BoardTests;

namespace Mahjong.Tests
{
	public class AdsTests : IDisposable
	{
		/// <summary>
		/// The main menu gift's placement, cast to the int that IsVideoAvailable and the other
		/// int-taking calls expect.
		/// </summary>
		const int Gift = (int)AppConstants.Video.VideoAdPlacements.MainMenuGift;

		/// <summary>
		/// xUnit makes a new instance for each test and disposes it afterwards, so the player is
		/// stopped even when a test fails before reaching its own Player.Stop.
		/// </summary>
		public void Dispose() => Player.StopRunning();

		static AppSettings Settings => AppSettingsManager.AppSettings;

		/// <summary>A fresh install past its tutorial, on the main menu, with short ads.</summary>
		static Android.App.Activity Start()
		{
			// At 300 ms a simulated video ends well within a RunUntil wait. A test that needs a
			// video still playing raises the length after Start, as the 5-second case does.
			AdNetwork.AdLength = TimeSpan.FromMilliseconds(300);
			return StartPastTutorial();
		}

		/// <summary>Opens the main menu's gift and says yes to its video.</summary>
		static ShowAdsDialog WatchGift()
		{
			// Tapping the gift button before a video is available would not open the dialog that
			// the next lines expect.
			App.RunUntil(() => OnGame(() => AdManager.Instance.VideoAdController.IsVideoAvailable(Gift)));
			Player.Tap(Player.Menu, MainMenu.ButtonIndexes.GIFT_BUTTON);
			// Assert.IsType fails the test unless the tap opened a ShowAdsDialog, and returns it
			// typed so its YES_BUTTON can be tapped.
			var dialog = Assert.IsType<ShowAdsDialog>(OnGame(() => Player.Menu.ActiveChild));
			Player.Tap(dialog, dialog.YES_BUTTON);
			return dialog;
		}

		/// <summary>The reward's pop-up shows on the screen and is collected.</summary>
		static void Collect(SaladGameComponent screen)
		{
			// The video plays and ends asynchronously, so the pop-up is waited for rather than
			// tapped at once. Button 0 is the one the tests use to collect.
			App.RunUntil(() => OnGame(() => screen.ActiveChild is AutomaticRewardCollectDialog));
			Player.Tap(screen.ActiveChild, 0);
		}

		[Fact]
		public void TheGiftsVideoPaysItsCoinsOnceInARewardPopUp()
		{
			var activity = Start();
			int coins = Settings.PlayerInfo.Coins;
			WatchGift();
			Collect(Player.Menu);
			// Ten idle frames give a second payment or another pop-up time to appear, so the next
			// two asserts prove the reward came only once.
			for (int frame = 0; frame < 10; frame++)
				Player.OnGame(() => { });
			Assert.Null(OnGame(() => Player.Menu.ActiveChild));
			// The gift pays 50 coins. For example, 120 coins before the video gives 170 after
			// collecting.
			Assert.Equal(coins + 50, Settings.PlayerInfo.Coins);
			Player.Stop(activity);
		}

		[Fact]
		public void AVideoClosedBeforeItsEndPaysNothing()
		{
			var activity = Start();
			int coins = Settings.PlayerInfo.Coins, played = AdNetwork.Played.Count;
			var dialog = WatchGift();
			// Closing only after the count grows makes CloseAd end a video that is actually
			// playing, rather than one that never started.
			App.RunUntil(() => AdNetwork.Played.Count > played);
			AdNetwork.CloseAd();
			App.RunUntil(() => OnGame(() => !dialog.Visible));
			for (int frame = 0; frame < 10; frame++)
				Player.OnGame(() => { });
			Assert.Null(OnGame(() => Player.Menu.ActiveChild));
			Assert.Equal(coins, Settings.PlayerInfo.Coins);
			// The gift's timer still allows a video, so a video closed early is not marked as
			// watched.
			Assert.True(Settings.CanWatchVideoDueToTimer(AppConstants.Video.VideoAdPlacements.MainMenuGift));
			Player.Stop(activity);
		}

		[Fact]
		public void WhileAZonesVideoPlaysNoOtherAdOfTheZoneLoadsAndAfterThePlayOneDoes()
		{
			var activity = Start();
			// Five seconds keeps the video playing through the 20 frames below. The 300 ms that
			// Start sets would end it first.
			AdNetwork.AdLength = TimeSpan.FromSeconds(5);
			int played = AdNetwork.Played.Count;
			WatchGift();
			App.RunUntil(() => AdNetwork.Played.Count > played);
			// The main menu asks for the gift's video at each frame while it plays.
			for (int frame = 0; frame < 20; frame++)
				Player.OnGame(() => { });
			Assert.False(OnGame(() => AdManager.Instance.VideoAdController.IsVideoAvailable(Gift)));
			AdNetwork.CloseAd();
			// Once the playing video is closed, the zone is expected to load a new video.
			App.RunUntil(() => OnGame(() => AdManager.Instance.VideoAdController.IsVideoAvailable(Gift)));
			Player.Stop(activity);
		}

		[Fact]
		public void ASecondGiftWithinTheIntervalIsRefusedAndItsButtonShowsTheTimeLeft()
		{
			var activity = Start();
			App.RunUntil(() => OnGame(() => AdManager.Instance.VideoAdController.IsVideoAvailable(Gift)));
			// Marking the gift as watched starts its interval now, on the game thread where the
			// settings are used.
			Player.OnGame(() => Settings.MarkVideoWasWatched(AppConstants.Video.VideoAdPlacements.MainMenuGift));
			Player.Tap(Player.Menu, MainMenu.ButtonIndexes.GIFT_BUTTON);
			// A refused gift opens no dialog at all.
			Assert.Null(OnGame(() => Player.Menu.ActiveChild));
			// The gift button's caption must parse as a TimeSpan counting down the interval.
			var left = TimeSpan.Parse(OnGame(() => Player.Menu.DrawMode.Buttons[MainMenu.ButtonIndexes.GIFT_BUTTON].Caption));
			// The 5 s allowance covers the time that passed since the mark. With an interval of 10
			// minutes, a caption anywhere from 9:55 to 10:00 passes.
			Assert.InRange(left, AppConstants.Video.VideoInterval - TimeSpan.FromSeconds(5), AppConstants.Video.VideoInterval);
			Player.Stop(activity);
		}

		[Fact]
		public void AVideoAtGameOverPaysItsShufflesOnceAndThenTheReshuffleIsOffered()
		{
			var activity = Start();
			// With no shuffles left, the stuck board below offers the video dialog instead of the
			// reshuffle question.
			Player.OnGame(() => Settings.PlayerInfo.Shuffles = 0);
			App.RunUntil(() => OnGame(() => AdManager.Instance.VideoAdController.IsVideoAvailable((int)AppConstants.Video.VideoAdPlacements.GameOverReshuffle)));
			// The two tiles differ (Bamboos and Coins), so no pair can be removed and the game is
			// over as soon as the board resumes.
			ResumeWith((new Point3d(0, 0, 0), new Tile(TileType.Bamboos, 0)), (new Point3d(4, 0, 0), new Tile(TileType.Coins, 0)));

			Assert.Same(Board.videoOnGameOver, OnGame(() => Board.ActiveChild));
			Player.Tap(Board.videoOnGameOver, Board.videoOnGameOver.YES_BUTTON);
			Collect(Board);
			App.RunUntil(() => OnGame(() => Board.ActiveChild == Board.askReshuffleOnGameOver));
			// The count started at 0, so 3 here means the video paid its shuffles exactly once.
			Assert.Equal(3, Settings.PlayerInfo.Shuffles);
			Player.Stop(activity);
		}

		[Fact]
		public void TheWinDialogsVideoPaysItsShufflesAndTheDialogStays()
		{
			var activity = Start();
			App.RunUntil(() => OnGame(() => AdManager.Instance.VideoAdController.IsVideoAvailable((int)AppConstants.Video.VideoAdPlacements.GameOverReshuffle)));
			int shuffles = Settings.PlayerInfo.Shuffles;
			// The two tiles match, so picking both clears the board and brings up the win dialog.
			ResumeWith((new Point3d(0, 0, 0), new Tile(TileType.Bamboos, 0)), (new Point3d(4, 0, 0), new Tile(TileType.Bamboos, 0)));
			Pick(new Point3d(0, 0, 0));
			Pick(new Point3d(4, 0, 0));
			App.RunUntil(() => OnGame(() => Board.ActiveChild == Board.gameWinDialog));
			Player.Tap(Board.gameWinDialog, GameWinDialog.ButtonIndexes.GET_SHUFFLES_BUTTON);
			var video = Assert.IsType<ShowAdsDialog>(OnGame(() => Board.gameWinDialog.ActiveChild));
			Player.Tap(video, video.YES_BUTTON);
			Collect(Board.gameWinDialog);
			Assert.Equal(shuffles + 3, Settings.PlayerInfo.Shuffles);
			// After paying, the win dialog is still showing.
			Assert.True(Board.gameWinDialog.Visible);
			Player.Stop(activity);
		}

		[Fact]
		public void AnInterstitialShowsAtGameOverAndNoneOnceAdsAreRemoved()
		{
			// The cast to MainActivity gives access to SetAdsRemoved, used in the loop's second
			// round.
			var activity = (MainActivity)Start();
			App.RunUntil(() => OnGame(() => AdManager.Instance.VideoAdController.IsVideoAvailable(Gift)));
			foreach (bool adsRemoved in new[] { false, true })
			{
				if (adsRemoved)
					activity.SetAdsRemoved();
				int played = AdNetwork.Played.Count;
				ResumeWith((new Point3d(0, 0, 0), new Tile(TileType.Bamboos, 0)), (new Point3d(4, 0, 0), new Tile(TileType.Coins, 0)));
				// Declining the reshuffle is what leads to the game-over dialog, where the
				// interstitial is shown.
				Player.Tap(Board.askReshuffleOnGameOver, ConfirmDialog.ButtonIndexes.NO_BUTTON);
				Assert.Same(Board.gameOverDialog, OnGame(() => Board.ActiveChild));
				// In the ads-removed round the condition is true at once, because no ad is
				// expected. The next assert then checks that the count did not grow.
				App.RunUntil(() => AdNetwork.Played.Count > played || adsRemoved);
				Assert.Equal(adsRemoved ? played : played + 1, AdNetwork.Played.Count);
				// Closing the game-over dialog leaves the board free for the next round's
				// ResumeWith.
				Player.OnGame(() => Board.gameOverDialog.ChildPopOut());
			}
			// The last entry comes from the first round, since the second round played nothing.
			Assert.Equal("IronSource GameOver", AdNetwork.Played[^1]);
			Player.Stop(activity);
		}

		[Fact]
		public void WithVungleAsTheGiftsProviderItsClientPlaysTheVideoAndThePrizeComes()
		{
			var activity = Start();
			int coins = Settings.PlayerInfo.Coins, played = AdNetwork.Played.Count;
			Player.OnGame(() =>
			{
				// The existing zones are cleared, the gift is re-initialized on the SDK client's
				// provider, and initialization is finished, all on the game thread.
				AdManager.Instance.ClearZones();
				MainActivity.InitAdProvider_Vungle("5c1f0e7a9d3b2a0011aa22bb", "MAINMENUGIFT-6093812", "PURCHASEMENUCOINS-6093813", "PURCHASEMENUSHUFFLES-6093814", "GAMEOVERRESHUFFLE-6093815");
				MainActivity.FinishAdProviderInitialization();
			});
			WatchGift();
			Collect(Player.Menu);
			Assert.Equal(coins + 50, Settings.PlayerInfo.Coins);
			// The unchanged count shows that the SDK client played the video, not the simulated
			// AdNetwork.
			Assert.Equal(played, AdNetwork.Played.Count);
			Player.Stop(activity);
		}

		[Fact]
		public void AZoneWhoseFirstProviderCannotLoadFallsBackToTheNext()
		{
			var activity = Start();
			// Settings that name no IronSource placement for the interstitial: IronSource cannot load it.
			Player.OnGame(() =>
			{
				AdManager.Instance.ClearZones();
				MainActivity.InitAdProvider_Interstitials("8a2f51c5", null, "Xk3mQ9vT2pLw7RzA", null);
				MainActivity.FinishAdProviderInitialization();
			});
			int played = AdNetwork.Played.Count;
			// ShowInterstitial is asked again on every wait, because the first provider cannot
			// load. Waiting continues until a provider further down the zone's list plays.
			App.RunUntil(() =>
			{
				AdManager.Instance.ShowInterstitial(AppConstants.Interstitial.GameOver);
				return AdNetwork.Played.Count > played;
			});
			// The entry at the old count is the first ad played after the baseline, so it names
			// the provider that the zone fell back to.
			Assert.Equal("Leadbolt inapp", AdNetwork.Played[played]);
			Player.Stop(activity);
		}
	}
}
