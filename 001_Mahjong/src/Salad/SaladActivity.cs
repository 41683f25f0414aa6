using System;
using System.Collections.Generic;
using System.Reflection;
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

		Thread gameThread;
		readonly ManualResetEventSlim startGame = new ManualResetEventSlim();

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

			// As MonoGame's Android view does, the game loop runs on a thread of its own, which
			// also owns the game's window; UI work is posted back to this thread.
			var created = new ManualResetEventSlim();
			ExceptionHolder failure = new ExceptionHolder();
			gameThread = new Thread(() =>
			{
				// MonoGame's Android view makes the thread that runs the game MonoGame's UI thread
				// (Threading.ResetThread); DesktopGL keeps the first one, which fails a second game.
				typeof(Microsoft.Xna.Framework.Game).Assembly.GetType("Microsoft.Xna.Framework.Threading")
					.GetField("_mainThreadId", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Environment.CurrentManagedThreadId);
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
				Game.Run();
				// Closing the window ends the game, and with it the activity.
				RunOnUiThread(() => { if (!IsFinishing) Finish(); });
			}) { Name = "game", IsBackground = true };
			gameThread.Start();
			created.Wait();
			if (failure.Exception != null)
				throw failure.Exception;

			Initialize();

			startGame.Set();
		}

		class ExceptionHolder { public Exception Exception; }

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
			if (Game != null && gameThread.IsAlive)
			{
				startGame.Set();
				Game.Exit();
				gameThread.Join(5000);
			}
			base.OnDestroy();
		}
	}
}
