using System;

namespace Salad
{
	/// <summary>
	/// Counts the player's sessions in AppSettings: a start after a pause longer than
	/// SessionTimeout begins a new session.
	/// </summary>
	public static class SessionCounter
	{
		public static readonly TimeSpan SessionTimeout = TimeSpan.FromMinutes(30);

		public static void CheckForNewSession()
		{
			var settings = AppSettingsManager.AppSettings;
			if (settings == null)
				return;

			var now = DateTime.Now;
			if (settings.SessionCounterNumSessions == 0 || !settings.SessionCounterLastSessionStart.HasValue
				|| now - settings.SessionCounterLastSessionStart.Value >= SessionTimeout)
			{
				settings.SessionCounterNumSessions++;
				settings.SessionCounterLastSessionStart = now;
			}
		}
	}
}
