using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Salad
{
	/// <summary>
	/// A bitmap font in the BMFont text format (.fnt): a line height and, for each character, its
	/// place on a page texture, its offset and its advance. Pages load on first draw.
	/// </summary>
	public class BMFont
	{
		internal struct Glyph
		{
			public Rectangle Source;
			public Vector2 Offset;
			public int XAdvance;
			public int Page;
		}

		public int LineHeight { get; private set; }
		/// <summary>The text size the font was made at.</summary>
		public int Size { get; private set; }

		readonly Dictionary<char, Glyph> glyphs = new Dictionary<char, Glyph>();
		readonly List<string> pageFiles = new List<string>();
		Texture2D[] pages;
		readonly Func<string, Texture2D> loadPage;

		static readonly Regex Pair = new Regex("(\\w+)=(\"[^\"]*\"|\\S+)");

		/// <summary>Reads the font; loadPage loads a page texture by the file name the font gives.</summary>
		public BMFont(TextReader fnt, Func<string, Texture2D> loadPage)
		{
			this.loadPage = loadPage;
			string line;
			while ((line = fnt.ReadLine()) != null)
			{
				var values = new Dictionary<string, string>();
				foreach (Match m in Pair.Matches(line))
					values[m.Groups[1].Value] = m.Groups[2].Value.Trim('"');
				int Int(string key) => int.Parse(values[key], CultureInfo.InvariantCulture);

				string tag = line.Split(' ')[0];
				if (tag == "info")
					Size = Int("size");
				else if (tag == "common")
					LineHeight = Int("lineHeight");
				else if (tag == "page")
					pageFiles.Insert(Int("id"), values["file"]);
				else if (tag == "char")
					glyphs[(char)Int("id")] = new Glyph
					{
						Source = new Rectangle(Int("x"), Int("y"), Int("width"), Int("height")),
						Offset = new Vector2(Int("xoffset"), Int("yoffset")),
						XAdvance = Int("xadvance"),
						Page = Int("page")
					};
			}
		}

		internal bool TryGetGlyph(char c, out Glyph glyph) => glyphs.TryGetValue(c, out glyph);

		internal Texture2D GetPage(int page)
		{
			if (pages == null)
				pages = pageFiles.ConvertAll(f => loadPage(f)).ToArray();
			return pages[page];
		}
	}
}
