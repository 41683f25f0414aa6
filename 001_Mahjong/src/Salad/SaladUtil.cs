using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Salad
{
	/// <summary>Drawing helpers of the game.</summary>
	public class SaladUtil
	{
		Texture2D white;

		/// <summary>Fills the rectangle with the colour.</summary>
		public void DrawRectangle(SaladSpriteBatch batch, Rectangle rect, Color color)
		{
			if (white == null)
			{
				white = new Texture2D(batch.GraphicsDevice, 1, 1);
				white.SetData(new[] { Color.White });
			}
			batch.Draw(white, rect, color);
		}
	}
}
