using Android.App;
using Com.Ironsource.Mediationsdk;

namespace Salad.Advertising.IronSource
{
	/// <summary>
	/// The IronSource network: one client a game, shared by its rewarded and interstitial placements.
	/// The SDK needs to hear the activity's resume and pause.
	/// </summary>
	public class IronSourceClient : ILifecycleListener
	{
		readonly Activity activity;

		public IronSourceClient(Activity activity, string appId)
		{
			this.activity = activity;
			Com.Ironsource.Mediationsdk.IronSource.Init(activity, appId);
		}

		public AdProvider CreateVideoAdProvider(string placement) => CreateInterstitialAdProvider(placement);

		public AdProvider CreateInterstitialAdProvider(string placement) =>
			new SdkAdProvider(BackendVideoAdProvidersList.AndroidGoogle.IronSource, placement, Com.Ironsource.Mediationsdk.IronSource.LoadAd, Com.Ironsource.Mediationsdk.IronSource.ShowAd);

		public void OnResume() => Com.Ironsource.Mediationsdk.IronSource.OnResume(activity);
		public void OnPause() => Com.Ironsource.Mediationsdk.IronSource.OnPause(activity);
		public void OnDestroy() { }
	}
}
