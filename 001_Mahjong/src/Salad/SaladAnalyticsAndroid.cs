using Android.App;
using Wombat;

namespace Salad
{
	/// <summary>
	/// Sets up the analytics back end on Android.
	/// </summary>
	public static class SaladAnalyticsAndroid
	{
		public static int SamplingPercent { get; private set; }

		public static void Initialize<TGame>(Activity activity, int samplingPercent) where TGame : SaladGame
		{
			SamplingPercent = samplingPercent;
			WombatAuxLogger.Log("analytics", "initialized for " + typeof(TGame).Name + ", sampling " + samplingPercent + "%");
		}
	}
}
