// Stand-in of the IronSource mediation SDK (com.ironsource.mediationsdk.IronSource): started with the
// app's key, it loads and shows rewarded videos and interstitials by placement name, and hears the
// activity's resume and pause to know when the app is in the foreground.
using System;
using AdNetworks;
using Android.App;

namespace Com.Ironsource.Mediationsdk
{
	public static class IronSource
	{
		static readonly AdNetwork network = new AdNetwork("IronSource");

		public static void Init(Activity activity, string appKey) => network.Start(appKey);

		public static void OnResume(Activity activity) => network.Foreground = true;

		public static void OnPause(Activity activity) => network.Foreground = false;

		/// <summary>onLoaded tells, on the SDK's thread, whether an ad came.</summary>
		public static void LoadAd(string placement, Action<bool> onLoaded) => network.Load(placement, onLoaded);

		/// <summary>onClosed tells, on the SDK's thread, whether the ad was watched to the end.</summary>
		public static void ShowAd(string placement, Action<bool> onClosed) => network.Play(placement, onClosed);
	}
}
