using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Salad
{
	/// <summary>
	/// The game's textures, fonts and sounds by asset name: "updated/close_cross" is the file
	/// updated/close_cross.png of the game's assets, "fonts/x" is fonts/x.fnt and "sounds/x" is
	/// sounds/x.wav. Each loads on first use and stays loaded while its game runs; call from the game
	/// thread.
	/// </summary>
	public static class AssetHelper
	{
		static readonly object cacheLock = new object();
		static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
		static readonly Dictionary<string, BMFont> fonts = new Dictionary<string, BMFont>();
		static readonly Dictionary<string, SoundEffect> sounds = new Dictionary<string, SoundEffect>();

		/// <summary>The game whose graphics device and audio the loaded assets belong to.</summary>
		static SaladGame owner;

		static T Get<T>(Dictionary<string, T> cache, string assetName, System.Func<T> load)
		{
			lock (cacheLock)
			{
				if (owner != SaladGame.Instance)
				{
					textures.Clear();
					fonts.Clear();
					sounds.Clear();
					owner = SaladGame.Instance;
				}
				if (!cache.TryGetValue(assetName, out var asset))
					cache[assetName] = asset = load();
				return asset;
			}
		}

		/// <summary>The asset file of a font's or a sound's asset name.</summary>
		public static string FileOf(string assetName)
		{
			return assetName + (assetName.StartsWith("sounds/") ? ".wav" : ".fnt");
		}

		public static Texture2D GetTexture(string assetName)
		{
			return Get(textures, assetName, () => SaladGame.PlatformHelper.LoadTexture(assetName));
		}

		public static BMFont GetBMFont(string assetName)
		{
			return Get(fonts, assetName, () =>
			{
				string folder = Path.GetDirectoryName(assetName);
				using (var reader = new StreamReader(SaladGame.PlatformHelper.OpenResolvedResourceStream(FileOf(assetName))))
					return new BMFont(reader, page => GetTexture(Path.Combine(folder, Path.GetFileNameWithoutExtension(page))));
			});
		}

		public static SoundEffect GetSound(string assetName)
		{
			return Get(sounds, assetName, () =>
			{
				using (var stream = SaladGame.PlatformHelper.OpenResolvedResourceStream(FileOf(assetName)))
					return SoundEffect.FromStream(stream);
			});
		}

		/// <summary>Loads a texture or a font now; a sound loads when the SoundsEngine first plays it.</summary>
		public static void Load(string assetName)
		{
			if (assetName.StartsWith("fonts/"))
				GetBMFont(assetName);
			else if (!assetName.StartsWith("sounds/"))
				GetTexture(assetName);
		}
	}
}
