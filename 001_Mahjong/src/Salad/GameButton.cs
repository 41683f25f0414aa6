using Microsoft.Xna.Framework;

namespace Salad
{
	/// <summary>
	/// A button of a DrawMode: a texture centred on Center, drawn at Scale, with an optional caption.
	/// The text rectangle is in unscaled texture units, offset from the texture's top-left corner.
	/// </summary>
	public class GameButton
	{
		public Vector2 Center;
		public Vector2 OrigCenter { get; }
		public string ButtonTex { get; set; }
		public string Caption { get; set; }
		public Rectangle? TextRectangle { get; }

		internal string Font { get; }
		internal Color Color { get; }
		internal string PlaySound { get; }
		internal float Scale { get; }

		/// <summary>toggle and id are given by some screens and read by none.</summary>
		public GameButton(Vector2 center, string buttonTex, string caption, string font, Color? color = null, bool toggle = false,
			string playSound = null, float scale = 1f, int id = -1, Rectangle? textBoundingBox = null)
		{
			Center = OrigCenter = center;
			ButtonTex = buttonTex;
			Caption = caption;
			Font = font;
			Color = color ?? Color.White;
			PlaySound = playSound;
			Scale = scale;
			TextRectangle = textBoundingBox;
		}

		/// <summary>The point, in canvas units, is on the scaled texture.</summary>
		public bool Contains(Vector2 point)
		{
			var texture = AssetHelper.GetTexture(ButtonTex);
			var half = new Vector2(texture.Width, texture.Height) * Scale / 2;
			return point.X >= Center.X - half.X && point.X <= Center.X + half.X && point.Y >= Center.Y - half.Y && point.Y <= Center.Y + half.Y;
		}
	}
}
