using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Salad
{
	/// <summary>
	/// The sprite batch the screens draw with.
	/// </summary>
	public class SaladSpriteBatch : SpriteBatch
	{
		public SaladSpriteBatch(GraphicsDevice graphicsDevice) : base(graphicsDevice)
		{
		}

		public void DrawWrappedString(string text, Rectangle bounds, FontMode horizontal, VerticalAlign vertical, Color color, bool shadow, params BMFont[] fonts)
		{
		}
	}
}
