using System;

namespace Mahjong.GameModel
{
	/// <summary>
	/// The tile sets. Their numbers are saved (AppSettings keeps unlocked themes as ints), so they
	/// must never change.
	/// </summary>
	public static class ThemeManager
	{
		public enum Theme
		{
			Traditional = 1,
			Modern = 2,
			Food = 3,
			Winter = 4,
			Candy = 5,
			Jewels = 6
		}

		public static void AssertThemeEnumIsCorrect()
		{
			if ((int)Theme.Traditional != 1 || (int)Theme.Modern != 2 || (int)Theme.Food != 3
				|| (int)Theme.Winter != 4 || (int)Theme.Candy != 5 || (int)Theme.Jewels != 6)
				throw new InvalidOperationException("ThemeManager.Theme values changed; saved unlocks would point at other themes");
		}
	}
}
