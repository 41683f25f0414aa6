/*
 * Returns a float from min up to max, using one shared Random that is locked for each call.
 */
using System;

namespace Mahjong.Utils
{
	public static class RandomHelper
	{
		static readonly Random random = new Random();

		public static float GetRandomFloat(float min, float max)
		{
			lock (random)
				return min + (float)random.NextDouble() * (max - min);
		}
	}
}
