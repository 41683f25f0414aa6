// Stand-in of Android's Bitmap: a bitmap of a size, made in memory.
using Android.Runtime;

namespace Android.Graphics
{
	[Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object
	{
		Bitmap(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; }
		public int Height { get; }

		/// <summary>
		/// Ignores config and accepts a width or height of zero or less, which Android's
		/// createBitmap rejects.
		/// </summary>
		public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

		[Register("android/graphics/Bitmap$Config", DoNotGenerateAcw = true)]
		public sealed class Config : Java.Lang.Object
		{
			Config() { }
			public static Config Argb8888 { get; } = new Config();
		}
	}
}
