using System;
using Microsoft.Xna.Framework;

namespace Mahjong.GameModel
{
	public static class Extensions
	{
		/// <summary>The offset from a circle's centre to its point at the given angle.</summary>
		public static Vector2 GetPositionAtCircle(float angleDegrees, float radius)
		{
			float angle = MathHelper.ToRadians(angleDegrees);
			return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * radius;
		}
	}
}
