// Stand-in of the studio's service behind WombatLib: it keeps the push tokens the installs of each app
// register, to address its pushes; it serves the cross-promotions kept in a folder the host names;
// and it counts the clicks on its promotions, pushed or shown in the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace Wombat.Service
{
	public static class WombatService
	{
		static readonly HashSet<string> tokens = new HashSet<string>();
		static readonly Dictionary<string, int> clicks = new Dictionary<string, int>();

		/// <summary>
		/// The promotions: one NAME.json each ({"id", "marketId", "title": {"text"}, "subtitle": {"text"},
		/// "image": a file beside it}). Unset, there are none.
		/// </summary>
		public static string PromotionsFolder { get; set; }

		public static void RegisterToken(string app, string platform, string token)
		{
			lock (tokens)
				tokens.Add(app + "/" + platform + "/" + token);
			Console.WriteLine($"[wombat service] {app} ({platform}) registered token {token}");
		}

		public static bool IsRegistered(string app, string platform, string token)
		{
			lock (tokens)
				return tokens.Contains(app + "/" + platform + "/" + token);
		}

		public static void ReportClick(string app, string promotionId)
		{
			lock (clicks)
				clicks[app + "/" + promotionId] = ClickCount(app, promotionId) + 1;
			Console.WriteLine($"[wombat service] {app}: click on promotion {promotionId}");
		}

		public static int ClickCount(string app, string promotionId)
		{
			lock (clicks)
				return clicks.TryGetValue(app + "/" + promotionId, out var n) ? n : 0;
		}

		/// <summary>
		/// The service's answer to a request for the promotions: a JSON array of them, each with its
		/// image as Base64 (null when the file cannot be read).
		/// </summary>
		public static string GetPromotions()
		{
			var list = new JsonArray();
			if (PromotionsFolder == null || !Directory.Exists(PromotionsFolder))
				return list.ToJsonString();
			foreach (var file in Directory.GetFiles(PromotionsFolder, "*.json").OrderBy(f => f, StringComparer.Ordinal))
			{
				var promotion = JsonNode.Parse(File.ReadAllText(file));
				var image = Path.Combine(PromotionsFolder, (string)promotion["image"] ?? "");
				promotion["image"] = File.Exists(image) ? Convert.ToBase64String(File.ReadAllBytes(image)) : null;
				list.Add(promotion);
			}
			return list.ToJsonString();
		}
	}
}
