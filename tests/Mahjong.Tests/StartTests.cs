/*
 * Supplies the helpers every test uses and checks start-up. App.FreshDevice resets the emulated
 * device and gives it a new temporary data folder. App.RunUntil pumps the UI thread's pending
 * messages until a condition holds, failing after ten seconds. Parallel test runs are turned off
 * for the assembly because the tests share static device, settings and game state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Android.Emulation;
using Host;
using Mahjong;
using Salad;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mahjong.Tests
{
	class RecordingListener : ILifecycleListener
	{
		/// <summary>
		/// Each callback appends its name, so the list keeps the order in which the activity raised
		/// them.
		/// </summary>
		public readonly List<string> Calls = new List<string>();
		public void OnResume() => Calls.Add("OnResume");
		public void OnPause() => Calls.Add("OnPause");
		public void OnDestroy() => Calls.Add("OnDestroy");
	}

	public static class App
	{
		/// <summary>A fresh device with an empty data folder, as after a new install.</summary>
		public static void FreshDevice()
		{
			Device.Reset();
			var dir = Path.Combine(Path.GetTempPath(), "mahjong-test-" + Guid.NewGuid().ToString("N"));
			Device.DataDir = dir;
		}

		/// <summary>Runs the UI thread's messages until the condition holds.</summary>
		public static void RunUntil(Func<bool> condition, int timeoutMs = 10000)
		{
			var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
			while (!condition())
			{
				// Fails with "timed out" once the deadline has passed and the condition still does
				// not hold.
				Assert.True(DateTime.UtcNow < end, "timed out");
				// When a round runs no messages, the loop sleeps 10 ms instead of spinning.
				if (Device.RunPending() == 0)
					Thread.Sleep(10);
			}
		}
	}

	public class StartTests
	{
		[Fact]
		public void TheHostStartsMainActivityAndTheLifecycleReachesListeners()
		{
			App.FreshDevice();
			var listener = new RecordingListener();

			var type = Launcher.FindMainActivity();
			Assert.Equal(typeof(MainActivity), type);
			// The listener is registered straight after creation and before resume, so the first
			// OnResume is recorded.
			var activity = (MainActivity)Launcher.Launch(type, afterCreate: a => ((MainActivity)a).RegisterLifecycleListener(listener));

			Assert.Same(activity, MainActivity.Current);
			Assert.NotNull(activity.Game);
			Assert.Same(MahjongGame.Current, activity.Game);
			Assert.NotNull(AppSettingsManager.AppSettings);
			App.RunUntil(() => activity.Game.CurrentScreen == "mainMenu");
			// Only the resume has arrived so far.
			Assert.Equal(new[] { "OnResume" }, listener.Calls);

			activity.Finish();
			Launcher.RunUntilFinished(activity);

			Assert.Equal(new[] { "OnResume", "OnPause", "OnDestroy" }, listener.Calls);
		}
	}
}
