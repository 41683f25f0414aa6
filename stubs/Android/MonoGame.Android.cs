// Stand-in of MonoGame's Android-only members: AndroidGameActivity, the static Game.Activity and the
// GamerServices namespace.
using System;
using System.Reflection;
using System.Threading;
using Android.OS;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework
{
	public class AndroidGameActivity : Android.App.Activity
	{
		// MonoGame's Android view stops the game loop from OnPause to OnResume. The loop here is
		// DesktopGL's, which runs MonoGame's queued jobs (its internal Threading class) between
		// frames: OnPause queues one that holds the loop there until OnResume, or until the activity
		// finishes, so that a game ended while stopped still ends.
		static readonly MethodInfo onGameThread = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading")
			.GetMethod("OnUIThread", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, new[] { typeof(Action) });

		// The latest pause's event, set when it ends (OnResume or Finish); each pause has its own, so
		// that a quick pause after a resume cannot hold the loop that the resume let go.
		volatile ManualResetEventSlim resumed = new ManualResetEventSlim(true);

		protected override void OnCreate(Bundle savedInstanceState)
		{
			Game.Activity = this;
			base.OnCreate(savedInstanceState);
		}

		protected override void OnResume()
		{
			resumed.Set();
			base.OnResume();
		}

		protected override void OnPause()
		{
			base.OnPause();
			// A finishing activity's game is let run on, to its end.
			var pause = resumed = new ManualResetEventSlim(IsFinishing);
			var held = new ManualResetEventSlim();
			onGameThread.Invoke(null, new object[] { (Action)(() => { held.Set(); pause.Wait(); }) });
			// As Android's GL view does, the pause waits for the frame under way to end.
			held.Wait(1000);
		}

		public override void Finish()
		{
			base.Finish();
			resumed.Set();
		}
	}
}

// In the global namespace, so that Game.Activity is found where Microsoft.Xna.Framework is not imported,
// as a member of the real Game class would be.
public static class GameActivityExtension
{
	static AndroidGameActivity activity;

	extension(Game)
	{
		/// <summary>The activity the game runs in.</summary>
		public static AndroidGameActivity Activity
		{
			get => activity;
			set => activity = value;
		}
	}
}

namespace Microsoft.Xna.Framework.GamerServices { }
