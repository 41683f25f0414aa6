using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Salad
{
	public static class TextureExtensions
	{
		/// <summary>The texture's centre, the origin that draws it centred on a position.</summary>
		public static Vector2 GetOrigin(this Texture2D texture) => new Vector2(texture.Width, texture.Height) * 0.5f;
	}
}
