using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Emulation;
using Android.Media;
using Host;
using Mahjong.Screens;
using Mahjong.UIComponents;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Salad;
using Xunit;

namespace Mahjong.Tests
{
	/// <summary>Drives the running game as a player would: taps and the back key go in through the game's input.</summary>
	static class Player
	{
		static Activity running;

		/// <summary>Launches the app and, unless told not to, waits for the main menu.</summary>
		public static MainActivity Start(Android.OS.Bundle savedState = null, bool waitForMenu = true)
		{
			var activity = (MainActivity)Launcher.Launch(typeof(MainActivity), savedInstanceState: savedState);
			running = activity;
			if (waitForMenu)
				// The game names the screen a moment before it starts to fade in.
				App.RunUntil(() => activity.Game.CurrentScreen == "mainMenu" && Menu.Visible && !Menu.IsTransitioning);
			return activity;
		}

		public static void Stop(Activity activity)
		{
			activity.Finish();
			Launcher.RunUntilFinished(activity);
		}

		/// <summary>Ends the game a failed test left running, so the next one can start.</summary>
		public static void StopRunning()
		{
			if (running != null && !running.IsDestroyed)
				Launcher.Destroy(running);
			running = null;
		}

		public static MainMenu Menu => (MainMenu)MahjongGame.Current["mainMenu"];

		/// <summary>Runs the job in the game's next update and waits for it, or for the app to go to the background, where the game stops.</summary>
		public static void OnGame(Action job)
		{
			var done = new ManualResetEventSlim();
			MahjongGame.Current.DispatchOnGameThread(() => { job(); done.Set(); });
			App.RunUntil(() => done.IsSet || Launcher.IsInBackground(running));
		}

		/// <summary>
		/// A press and, a frame later, a release, at a point of the component's canvas. A component
		/// that the game does not update (byHand) is drawn and updated in the same frames.
		/// </summary>
		public static void Tap(SaladGameComponent component, Vector2 point, Vector2? releaseAt = null, bool byHand = false)
		{
			var mode = component.DrawMode;
			foreach (var (state, p) in new[] { (TouchLocationState.Pressed, point), (TouchLocationState.Released, releaseAt ?? point) })
				OnGame(() =>
				{
					var window = (p + new Vector2(mode.PaddingWidth, mode.PaddingHeight)) * mode.Scale;
					MahjongGame.Current.Touches = new TouchCollection(new[] { new TouchLocation(1, state, window) });
					if (byHand)
					{
						MahjongGame.Current.Batch.Begin();
						component.Draw(new GameTime());
						MahjongGame.Current.Batch.End();
						component.Update(new GameTime());
					}
				});
			OnGame(() => { });
		}

		public static void Tap(SaladGameComponent component, int button) => Tap(component, component.DrawMode.Buttons[button].Center);

		/// <summary>The back key, and a frame later, once the frame that took it has run.</summary>
		public static void Back()
		{
			OnGame(() => MahjongGame.Current.BackPressed = true);
			OnGame(() => { });
		}

		public static void Settled(SaladGameComponent component) => App.RunUntil(() => !component.IsTransitioning);
	}

	public class ScreenTests : IDisposable
	{
		public void Dispose() => Player.StopRunning();

		internal static MediaPlayer Playing() { lock (MediaPlayer.Live) return MediaPlayer.Live.FirstOrDefault(p => p.IsPlaying); }

		[Fact]
		public void TheSoundButtonTurnsMusicOffAndTheChoiceOutlivesARestart()
		{
			App.FreshDevice();
			var activity = Player.Start();
			App.RunUntil(() => Playing()?.DataSource.EndsWith("sounds/gamesong.wav") == true);

			Player.Tap(Player.Menu, MainMenu.ButtonIndexes.SETTINGS_BUTTON);
			var settings = Assert.IsType<SettingsScreen>(Player.Menu.ActiveChild);
			Assert.True(settings.IsTransitioning);
			Player.Settled(settings);
			Player.Tap(settings, settings.BUTTON_SOUND);
			Assert.False(AppSettingsManager.SaladSettings.SFXEnabled);
			App.RunUntil(() => Playing() == null);
			Player.Stop(activity);

			activity = Player.Start();
			Assert.False(AppSettingsManager.SaladSettings.SFXEnabled);
			Player.Tap(Player.Menu, MainMenu.ButtonIndexes.SETTINGS_BUTTON);
			settings = (SettingsScreen)Player.Menu.ActiveChild;
			Player.Settled(settings);
			Assert.Null(Playing());
			Assert.Equal(SettingsScreen.Assets.SoundOff, settings.DrawMode.Buttons[settings.BUTTON_SOUND].ButtonTex);

			Player.Tap(settings, settings.BUTTON_SOUND);
			App.RunUntil(() => Playing() != null);
			Player.Back();
			Assert.Null(Player.Menu.ActiveChild);
			Player.Stop(activity);
		}

		[Fact]
		public void TheMusicComesBackAfterAPauseAndInARecreatedActivity()
		{
			App.FreshDevice();
			var activity = Player.Start();
			App.RunUntil(() => Playing() != null);

			Launcher.MoveToBackground(activity);
			Assert.Null(Playing());
			Launcher.BringToForeground(activity);
			Assert.EndsWith("sounds/gamesong.wav", Playing().DataSource);

			var state = Launcher.MoveToBackground(activity);
			Launcher.Destroy(activity);
			Assert.Equal("sounds/gamesong.wav", state.GetString("musicFile"));
			// The new activity plays the track in OnResume, from its saved state, before the game asks.
			activity = Player.Start(state, waitForMenu: false);
			Assert.EndsWith("sounds/gamesong.wav", Playing().DataSource);
			Player.Stop(activity);
		}

		[Fact]
		public void BackOnTheMainMenuAsksAndYesGoesToTheHomeScreen()
		{
			App.FreshDevice();
			var activity = Player.Start();

			Player.Back();
			var exit = Assert.IsType<ExitConfirmDialog>(Player.Menu.ActiveChild);
			Assert.True(exit.Visible);
			// The menu under the dialog takes no taps.
			Player.Tap(Player.Menu, MainMenu.ButtonIndexes.SETTINGS_BUTTON);
			Assert.Same(exit, Player.Menu.ActiveChild);
			Player.Back();
			Assert.Null(Player.Menu.ActiveChild);
			Assert.False(exit.Visible);
			Assert.Empty(Device.StartedActivities);

			Player.Back();
			Player.Tap(exit, ConfirmDialog.ButtonIndexes.OK_BUTTON);
			Assert.False(exit.Visible);
			var home = Assert.Single(Device.StartedActivities);
			Assert.Equal(Intent.ActionMain, home.Action);
			Assert.Equal(new[] { Intent.CategoryHome }, home.Categories);
			Assert.Equal(ActivityFlags.NewTask, home.Flags);
			App.RunUntil(() => Launcher.IsInBackground(activity));
			Player.Stop(activity);
		}

		static void SetLaunchCount(int launches)
		{
			AppSettingsManager.LoadSettings();
			AppSettingsManager.AppSettings.FeedbackHelperLaunchCount = launches;
			AppSettingsManager.SaveSettings();
		}

		[Fact]
		public void EveryThirdLaunchAsksForAReviewUntilOneIsGiven()
		{
			App.FreshDevice();
			SetLaunchCount(1);
			var activity = Player.Start();
			Assert.Null(Player.Menu.ActiveChild);
			Player.Stop(activity);

			activity = Player.Start();
			var review = Assert.IsType<ReviewDialog>(Player.Menu.ActiveChild);
			Player.Tap(review, 2);
			Assert.False(review.Visible);
			Assert.Null(Player.Menu.ActiveChild);
			Player.Stop(activity);

			SetLaunchCount(5);
			activity = Player.Start();
			review = Assert.IsType<ReviewDialog>(Player.Menu.ActiveChild);
			Player.Tap(review, review.OK_BUTTON);
			Assert.False(review.Visible);
			var store = Assert.Single(Device.StartedActivities);
			Assert.Equal(Intent.ActionView, store.Action);
			Assert.Equal("market://details?id=com.lorvivio.mahjong", store.Data.ToString());
			Player.Stop(activity);

			SetLaunchCount(8);
			Assert.True(AppSettingsManager.AppSettings.HasUserReviewGameYet);
			activity = Player.Start();
			Assert.Null(Player.Menu.ActiveChild);
			Player.Stop(activity);
		}
	}
}
