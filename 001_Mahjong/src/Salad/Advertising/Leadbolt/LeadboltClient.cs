using Android.Content;

namespace Salad.Advertising.Leadbolt
{
	/// <summary>
	/// The Leadbolt network's interstitials.
	/// </summary>
	public class LeadboltClient
	{
		readonly Context context;
		readonly string apiKey;

		public LeadboltClient(Context context, string apiKey)
		{
			this.context = context;
			this.apiKey = apiKey;
		}

		public AdProvider CreateInterstitialAdProvider() => new Provider();

		class Provider : AdProvider
		{
			public Provider() : base(BackendVideoAdProvidersList.AndroidGoogle.Leadbolt) { }

			public override string ToString() => "Leadbolt";

			// No SDK is connected yet: nothing loads and nothing shows.
			public override void LoadAd(SaladTask loadAdTask) => loadAdTask.Finish(false);
			public override void ShowAd(ShowAdTask showAdTask) => showAdTask.Finish(false);
		}
	}
}
