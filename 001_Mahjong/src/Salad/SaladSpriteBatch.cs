using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Salad
{
	/// <summary>
	/// The sprite batch the screens draw with: textures by asset name, centred, and text laid out
	/// in a rectangle with bitmap fonts.
	/// </summary>
	public class SaladSpriteBatch : SpriteBatch
	{
		public SaladSpriteBatch(GraphicsDevice graphicsDevice) : base(graphicsDevice)
		{
		}

		/// <summary>Draws the texture centred on center.</summary>
		public void Draw(string textureKey, Vector2 center, float scale, Color? color = null)
		{
			Draw(textureKey, center, new Vector2(scale), color ?? Color.White);
		}

		public void Draw(string textureKey, Vector2 center, Vector2 scale, Color color)
		{
			var texture = AssetHelper.GetTexture(textureKey);
			Draw(texture, center, null, color, 0, texture.GetOrigin(), scale, SpriteEffects.None, 0);
		}

		public void DrawWrappedString(BMFont font, WrappedTextCall call)
		{
			DrawWrappedString(call.Text, call.Area, call.HorizontalAlign, call.VerticalAlign, call.Color, true, font);
		}

		public void DrawWrappedString(string text, Rectangle area, FontMode horizontal, VerticalAlign vertical, Color color, bool wrap, params BMFont[] fonts)
		{
			DrawWrappedString(text, area, horizontal, vertical, color, wrap, 1f, fonts);
		}

		/// <summary>
		/// Draws the text in the area with the line height of the first font, its glyphs scaled by
		/// scale. Each character comes from the first font that has it. With wrap, lines break
		/// between words to fit the area's width; a line break in the text always breaks.
		/// </summary>
		public void DrawWrappedString(string text, Rectangle area, FontMode horizontal, VerticalAlign vertical, Color color, bool wrap, float scale, params BMFont[] fonts)
		{
			var lines = BreakLines(text, (int)(area.Width / scale), wrap, fonts);
			float lineHeight = fonts[0].LineHeight * scale;
			float y = area.Top;
			if (vertical == VerticalAlign.Center)
				y += (area.Height - lines.Count * lineHeight) / 2f;
			else if (vertical == VerticalAlign.Bottom)
				y = area.Bottom - lines.Count * lineHeight;

			foreach (var line in lines)
			{
				float width = MeasureWidth(line, fonts) * scale;
				float x = horizontal == FontMode.LeftJustify ? area.Left
					: horizontal == FontMode.RightJustify ? area.Right - width
					: area.Left + (area.Width - width) / 2f;
				foreach (char c in line)
				{
					if (!TryGetGlyph(c, fonts, out var font, out var glyph))
						continue;
					Draw(font.GetPage(glyph.Page), new Vector2((int)x, (int)y) + glyph.Offset * scale, glyph.Source, color, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
					x += glyph.XAdvance * scale;
				}
				y += lineHeight;
			}
		}

		static bool TryGetGlyph(char c, BMFont[] fonts, out BMFont font, out BMFont.Glyph glyph)
		{
			foreach (var f in fonts)
			{
				if (f.TryGetGlyph(c, out glyph))
				{
					font = f;
					return true;
				}
			}
			font = null;
			glyph = default;
			return false;
		}

		static float MeasureWidth(string text, BMFont[] fonts)
		{
			float width = 0;
			foreach (char c in text)
				if (TryGetGlyph(c, fonts, out _, out var glyph))
					width += glyph.XAdvance;
			return width;
		}

		/// <summary>The lines the text is drawn in; a word wider than the width gets a line of its own.</summary>
		internal static List<string> BreakLines(string text, int width, bool wrap, BMFont[] fonts)
		{
			var lines = new List<string>();
			foreach (var paragraph in (text ?? "").Split('\n'))
			{
				if (!wrap)
				{
					lines.Add(paragraph);
					continue;
				}
				string line = null;
				foreach (var word in paragraph.Split(' '))
				{
					string longer = line == null ? word : line + " " + word;
					if (line != null && MeasureWidth(longer, fonts) > width)
					{
						lines.Add(line);
						line = word;
					}
					else
						line = longer;
				}
				lines.Add(line);
			}
			return lines;
		}
	}

	/// <summary>The arguments of one DrawWrappedString call.</summary>
	public class WrappedTextCall
	{
		public WrappedTextCall(string text, Rectangle area, FontMode horizontalAlign, VerticalAlign verticalAlign, Color color)
		{
			Text = text;
			Area = area;
			HorizontalAlign = horizontalAlign;
			VerticalAlign = verticalAlign;
			Color = color;
		}

		public string Text { get; }
		public Rectangle Area { get; }
		public FontMode HorizontalAlign { get; }
		public VerticalAlign VerticalAlign { get; }
		public Color Color { get; }
	}
}
