using Android.Content;

namespace Salad.Advertising.AppLovin
{
	/// <summary>
	/// The AppLovin network's interstitials.
	/// </summary>
	public class AppLovinClient
	{
		readonly Context context;
		readonly bool testMode;

		public AppLovinClient(Context context, bool testMode)
		{
			this.context = context;
			this.testMode = testMode;
		}

		public AdProvider CreateInterstitialAdProvider(string zoneId) => new Provider(zoneId);

		class Provider : AdProvider
		{
			readonly string zoneId;

			public Provider(string zoneId) : base(BackendVideoAdProvidersList.AndroidGoogle.AppLovin) { this.zoneId = zoneId; }

			public override string ToString() => "AppLovin " + zoneId;

			// No SDK is connected yet: nothing loads and nothing shows.
			public override void LoadAd(SaladTask loadAdTask) => loadAdTask.Finish(false);
			public override void ShowAd(ShowAdTask showAdTask) => showAdTask.Finish(false);
		}
	}
}
