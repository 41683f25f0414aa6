using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Salad;

namespace Mahjong.GameModel
{
	/// <summary>
	/// The board layouts, read from the asset levels.txt, where each level (in LevelKey form) names
	/// the layout it plays.
	/// </summary>
	public static class Levels
	{
		public const string Tutorial = "tutorial";

		static Dictionary<string, List<Point3d>> layouts;
		static Dictionary<string, string> levels;

		static void Load()
		{
			if (levels != null)
				return;
			var newLayouts = new Dictionary<string, List<Point3d>>();
			var newLevels = new Dictionary<string, string>();
			List<Point3d> current = null;
			using (var reader = new StreamReader(Android.App.Application.Context.Assets.Open("levels.txt")))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					if (words.Length == 0 || words[0].StartsWith("#"))
						continue;
					if (words[0] == "layout")
						newLayouts[words[1]] = current = new List<Point3d>();
					else if (words[0].Contains(','))
						current.AddRange(words.Select(Point3d.Parse));
					else
						newLevels[words[0]] = words[1];
				}
			}
			layouts = newLayouts;
			levels = newLevels;
		}

		public static List<Point3d> GetLayout(string name)
		{
			Load();
			return layouts[name];
		}

		public static List<Point3d> GetLayout(LevelDifficulty difficulty, int levelId)
		{
			Load();
			return layouts[levels[new LevelKey(difficulty, levelId).ToString()]];
		}

		/// <summary>How many levels the pack holds; their ids run from 0.</summary>
		public static int Count(LevelDifficulty difficulty)
		{
			Load();
			return levels.Keys.Count(k => k.StartsWith(difficulty + "_"));
		}
	}
}
