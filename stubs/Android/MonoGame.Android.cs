// Stand-in of MonoGame's Android-only members: AndroidGameActivity, the static Game.Activity and the
// GamerServices namespace.
using Android.OS;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework
{
	public class AndroidGameActivity : Android.App.Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			Game.Activity = this;
			base.OnCreate(savedInstanceState);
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
