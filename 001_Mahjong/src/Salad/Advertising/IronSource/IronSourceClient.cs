using Android.App;

namespace Salad.Advertising.IronSource
{
	/// <summary>
	/// The IronSource network: one client a game, shared by its rewarded and interstitial placements.
	/// </summary>
	public class IronSourceClient : ILifecycleListener
	{
		readonly Activity activity;
		readonly string appId;

		public IronSourceClient(Activity activity, string appId)
		{
			this.activity = activity;
			this.appId = appId;
		}

		public AdProvider CreateVideoAdProvider(string placement) => new Provider(placement);

		public AdProvider CreateInterstitialAdProvider(string placement) => new Provider(placement);

		public void OnResume() { }
		public void OnPause() { }
		public void OnDestroy() { }

		class Provider : AdProvider
		{
			readonly string placement;

			public Provider(string placement) : base(BackendVideoAdProvidersList.AndroidGoogle.IronSource)
			{
				this.placement = placement;
			}

			public override string ToString() => "IronSource " + placement;

			// No SDK is connected yet: nothing loads and nothing shows.
			public override void LoadAd(SaladTask loadAdTask) => loadAdTask.Finish(false);
			public override void ShowAd(ShowAdTask showAdTask) => showAdTask.Finish(false);
		}
	}
}
