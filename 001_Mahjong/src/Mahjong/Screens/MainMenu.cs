using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Salad;

namespace Mahjong.Screens
{
	/// <summary>
	/// The screen the game opens on.
	/// </summary>
	public class MainMenu : DrawableGameComponent
	{
		public MainMenu(SaladGame game) : base(game)
		{
		}

		public override void Draw(GameTime gameTime)
		{
			GraphicsDevice.Clear(new Color(20, 90, 50));
		}
	}
}
