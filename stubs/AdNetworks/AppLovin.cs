// Stand-in of the AppLovin SDK (com.applovin.sdk.AppLovinSdk): it starts with the key of the app it
// runs in (the real one reads it from the app's manifest) and loads and shows interstitials by zone.
using System;
using AdNetworks;
using Android.Content;

namespace Com.Applovin.Sdk
{
	public static class AppLovinSdk
	{
		static readonly AdNetwork network = new AdNetwork("AppLovin");

		public static void Initialize(Context context) => network.Start(context.PackageName);

		/// <summary>onLoaded tells, on the SDK's thread, whether an ad came.</summary>
		public static void LoadNextAdForZoneId(string zoneId, Action<bool> onLoaded) => network.Load(zoneId, onLoaded);

		/// <summary>onHidden tells, on the SDK's thread, whether the ad was watched to the end.</summary>
		public static void ShowAndRender(string zoneId, Action<bool> onHidden) => network.Play(zoneId, onHidden);
	}
}
