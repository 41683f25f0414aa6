using Salad;

namespace Mahjong.GameModel
{
	/// <summary>
	/// The levels' statistics, kept in AppSettings.StatisticsDict under the level's key.
	/// </summary>
	public static class StatsManager
	{
		/// <summary>Never null: a level with no record gets a new one.</summary>
		public static Statistic GetStat(LevelDifficulty difficulty, int levelIndex)
		{
			var dict = AppSettingsManager.AppSettings.StatisticsDict;
			string key = new LevelKey(difficulty, levelIndex).ToString();
			lock (dict)
			{
				if (!dict.TryGetValue(key, out var stat))
					dict[key] = stat = new Statistic();
				return stat;
			}
		}

		public static void DeleteStat(LevelDifficulty difficulty, int levelIndex)
		{
			var dict = AppSettingsManager.AppSettings.StatisticsDict;
			lock (dict)
				dict.Remove(new LevelKey(difficulty, levelIndex).ToString());
		}
	}
}
