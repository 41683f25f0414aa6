using System.Collections.Generic;

namespace Salad
{
	/// <summary>
	/// The game's textures, fonts and sounds by asset name.
	/// </summary>
	public static class AssetHelper
	{
		static readonly Dictionary<string, BMFont> fonts = new Dictionary<string, BMFont>();

		public static BMFont GetBMFont(string assetName)
		{
			lock (fonts)
			{
				if (!fonts.TryGetValue(assetName, out var font))
					fonts[assetName] = font = new BMFont();
				return font;
			}
		}
	}
}
