using System;
using Android.App;
using Wombat;

namespace Salad
{
	/// <summary>
	/// Sets up the analytics back end on Android. The analytics service is not part of this build:
	/// its stand-in writes the events of a sampled session to the log.
	/// </summary>
	public static class SaladAnalyticsAndroid
	{
		public static int SamplingPercent { get; private set; }

		public static void Initialize<TGame>(Activity activity, int samplingPercent) where TGame : SaladGame
		{
			SamplingPercent = samplingPercent;
			bool sampled = new Random().Next(100) < samplingPercent;
			SaladAnalytics.Instance.Backend = sampled ? (category, text) => WombatAuxLogger.Log("analytics", category + ": " + text) : null;
			WombatAuxLogger.Log("analytics", "initialized for " + typeof(TGame).Name + ", sampling " + samplingPercent + "%" + (sampled ? "" : ", this session not sampled"));
		}
	}
}
