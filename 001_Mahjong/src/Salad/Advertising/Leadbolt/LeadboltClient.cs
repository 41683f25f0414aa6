using Android.Content;
using Com.Apptracker.Android.Track;

namespace Salad.Advertising.Leadbolt
{
	/// <summary>
	/// The Leadbolt network's interstitials.
	/// </summary>
	public class LeadboltClient
	{
		/// <summary>The SDK's location of full-screen ads shown inside the app.</summary>
		const string InAppLocation = "inapp";

		public LeadboltClient(Context context, string apiKey)
		{
			AppTracker.StartSession(context, apiKey);
		}

		public AdProvider CreateInterstitialAdProvider() =>
			new SdkAdProvider(BackendVideoAdProvidersList.AndroidGoogle.Leadbolt, InAppLocation, AppTracker.CacheAd, AppTracker.ShowAd);
	}
}
