// Stand-in of the studio's push-registration service (the server behind WombatLib's push calls): it
// keeps the push tokens the installs of each app register, to address its pushes, and counts the
// clicks on the promotions it pushed.
using System;
using System.Collections.Generic;

namespace Wombat.Service
{
	public static class PushRegistrationService
	{
		static readonly HashSet<string> tokens = new HashSet<string>();
		static readonly Dictionary<string, int> clicks = new Dictionary<string, int>();

		public static void RegisterToken(string app, string platform, string token)
		{
			lock (tokens)
				tokens.Add(app + "/" + platform + "/" + token);
			Console.WriteLine($"[push service] {app} ({platform}) registered token {token}");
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
			Console.WriteLine($"[push service] {app}: click on promotion {promotionId}");
		}

		public static int ClickCount(string app, string promotionId)
		{
			lock (clicks)
				return clicks.TryGetValue(app + "/" + promotionId, out var n) ? n : 0;
		}
	}
}
