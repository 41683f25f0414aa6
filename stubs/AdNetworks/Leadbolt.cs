// Stand-in of the Leadbolt SDK (com.apptracker.android.track.AppTracker): a session started with the
// app's API key caches and shows interstitials by location.
using System;
using AdNetworks;
using Android.Content;

namespace Com.Apptracker.Android.Track
{
	public static class AppTracker
	{
		static readonly AdNetwork network = new AdNetwork("Leadbolt");

		public static void StartSession(Context context, string apiKey) => network.Start(apiKey);

		/// <summary>onCached tells, on the SDK's thread, whether an ad came.</summary>
		public static void CacheAd(string location, Action<bool> onCached) => network.Load(location, onCached);

		/// <summary>onClosed tells, on the SDK's thread, whether the ad was watched to the end.</summary>
		public static void ShowAd(string location, Action<bool> onClosed) => network.Play(location, onClosed);
	}
}
