using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Microsoft.Xna.Framework;

namespace Salad
{
	/// <summary>
	/// The activity that hosts a Salad game: it creates the game, forwards the activity's lifecycle to
	/// the registered listeners and finishes when the game's window closes.
	/// </summary>
	public class SaladActivity<TGame> : AndroidGameActivity where TGame : SaladGame, new()
	{
		readonly List<ILifecycleListener> lifecycleListeners = new List<ILifecycleListener>();

		public TGame Game { get; private set; }

		readonly ManualResetEventSlim startGame = new ManualResetEventSlim();
		readonly ManualResetEventSlim gameEnded = new ManualResetEventSlim();

		// MonoGame keeps the first thread that uses it as its UI thread, so one game thread serves
		// the process: the games of the activities it starts run on it in turn.
		static readonly BlockingCollection<Action> gameThreadJobs = StartGameThread();

		static readonly List<SaladGame> endedGames = new List<SaladGame>();

		static BlockingCollection<Action> StartGameThread()
		{
			var jobs = new BlockingCollection<Action>();
			new Thread(() => { foreach (var job in jobs.GetConsumingEnumerable()) job(); }) { Name = "game", IsBackground = true }.Start();
			return jobs;
		}

		/// <summary>
		/// Runs inside OnCreate once the game exists and before it starts; game services are
		/// registered here.
		/// </summary>
		protected virtual void Initialize()
		{
		}

		public void RegisterLifecycleListener(ILifecycleListener listener)
		{
			lock (lifecycleListeners)
			{
				if (!lifecycleListeners.Contains(listener))
					lifecycleListeners.Add(listener);
			}
		}

		void ForEach<T>(Action<T> call)
		{
			List<ILifecycleListener> listeners;
			lock (lifecycleListeners)
				listeners = new List<ILifecycleListener>(lifecycleListeners);
			foreach (var listener in listeners)
				if (listener is T typed)
					call(typed);
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SaladGame.PlatformHelper = new AndroidPlatformHelper(this);

			// As MonoGame's Android view does, the game loop runs on a thread of its own, which
			// also owns the game's window; UI work is posted back to this thread.
			var created = new ManualResetEventSlim();
			ExceptionHolder failure = new ExceptionHolder();
			gameThreadJobs.Add(() =>
			{
				try
				{
					Game = new TGame();
				}
				catch (Exception e)
				{
					failure.Exception = e;
					created.Set();
					return;
				}
				created.Set();
				startGame.Wait();
				try
				{
					Game.Run();
					// Kept from the finalizer, which would release the game's graphics from
					// another thread, into the next game's window.
					endedGames.Add(Game);
				}
				finally
				{
					gameEnded.Set();
				}
				// Closing the window ends the game, and with it the activity.
				RunOnUiThread(() => { if (!IsFinishing) Finish(); });
			});
			created.Wait();
			if (failure.Exception != null)
				throw failure.Exception;

			Initialize();

			startGame.Set();

			PushNotifications.PushNotificationController.Initialize(this, Intent);
		}

		class ExceptionHolder { public Exception Exception; }

		protected override void OnNewIntent(Intent intent)
		{
			base.OnNewIntent(intent);
			PushNotifications.PushNotificationController.Initialize(this, intent);
		}

		protected override void OnStart()
		{
			base.OnStart();
			ForEach<IFullLifecycleListener>(l => l.OnStart());
		}

		protected override void OnResume()
		{
			base.OnResume();
			ForEach<ILifecycleListener>(l => l.OnResume());
		}

		protected override void OnPause()
		{
			base.OnPause();
			ForEach<ILifecycleListener>(l => l.OnPause());
			// The app may be killed any time after a pause, so the settings are kept now.
			GameServicesHelper.Instance.SaveSettings();
		}

		protected override void OnStop()
		{
			base.OnStop();
			ForEach<IFullLifecycleListener>(l => l.OnStop());
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			ForEach<IFullLifecycleListener>(l => l.OnActivityResult(requestCode, resultCode, data));
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			ForEach<ISaveInstanceStateListener>(l => l.OnSaveInstanceState(outState));
		}

		protected override void OnDestroy()
		{
			ForEach<ILifecycleListener>(l => l.OnDestroy());
			if (Game != null && !gameEnded.IsSet)
			{
				startGame.Set();
				Game.Exit();
				gameEnded.Wait(5000);
			}
			base.OnDestroy();
		}
	}
}
