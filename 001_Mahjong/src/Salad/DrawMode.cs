using Microsoft.Xna.Framework;

namespace Salad
{
	/// <summary>
	/// The virtual canvas a screen draws on, scaled and letterboxed into the window: SaladGame's
	/// SetupDrawMode sets Scale and the padding for the window's size.
	/// </summary>
	public class DrawMode
	{
		public DrawMode(int baseWidth, int baseHeight)
		{
			BaseWidth = baseWidth;
			BaseHeight = baseHeight;
		}

		public int BaseWidth;
		public int BaseHeight;

		/// <summary>Set by InitializeDrawMode, in the order of the indexes the screen uses.</summary>
		public GameButton[] Buttons = new GameButton[0];

		/// <summary>Window pixels per canvas unit.</summary>
		public float Scale = 1;

		/// <summary>The letterbox (or pillarbox) space on each side, in canvas units.</summary>
		public float PaddingWidth;
		public float PaddingHeight;

		/// <summary>From canvas units to window pixels.</summary>
		public Matrix Transform => Matrix.CreateTranslation(PaddingWidth, PaddingHeight, 0) * Matrix.CreateScale(Scale);

		/// <summary>From window pixels to canvas units.</summary>
		public Vector2 ToBase(Vector2 windowPosition) => windowPosition / Scale - new Vector2(PaddingWidth, PaddingHeight);
	}
}
