/*
 * Initializes the ad SDK with the given context and builds interstitial providers for a zone,
 * which load and show through the SDK's static calls.
 */
using Android.Content;
using Com.Applovin.Sdk;

namespace Salad.Advertising.AppLovin
{
	/// <summary>
	/// The AppLovin network's interstitials.
	/// </summary>
	public class AppLovinClient
	{
		public AppLovinClient(Context context, bool testMode)
		{
			AppLovinSdk.Initialize(context);
		}

		public AdProvider CreateInterstitialAdProvider(string zoneId) =>
			new SdkAdProvider(BackendVideoAdProvidersList.AndroidGoogle.AppLovin, zoneId, AppLovinSdk.LoadNextAdForZoneId, AppLovinSdk.ShowAndRender);
	}
}
