using System;
using AdNetworks;
using Android.App;
using Host;
using Salad;
using Salad.Advertising;
using Xunit;

namespace Mahjong.Tests
{
	public class AdsTests
	{
		static Activity Launch()
		{
			App.FreshDevice();
			AdNetwork.AdLength = TimeSpan.FromMilliseconds(300);
			return Launcher.Launch(Launcher.FindMainActivity());
		}

		static void Close(Activity activity)
		{
			activity.Finish();
			Launcher.RunUntilFinished(activity);
		}

		[Fact]
		public void AZoneWhoseFirstProviderCannotLoadFallsBackToTheNext()
		{
			var activity = Launch();
			// Settings that name no IronSource placement for the interstitial: IronSource cannot load it.
			AdManager.Instance.ClearZones();
			MainActivity.InitAdProvider_Interstitials("8a2f51c5", null, "Xk3mQ9vT2pLw7RzA", null);
			MainActivity.FinishAdProviderInitialization();
			int played = AdNetwork.Played.Count;

			App.RunUntil(() =>
			{
				AdManager.Instance.ShowInterstitial(AppConstants.Interstitial.GameOver);
				return AdNetwork.Played.Count > played;
			});
			Assert.Equal("Leadbolt inapp", AdNetwork.Played[played]);
			Close(activity);
		}

		[Fact]
		public void AVideoClosedBeforeItsEndReportsNotWatched()
		{
			var activity = Launch();
			var zone = (int)AppConstants.Video.VideoAdPlacements.MainMenuGift;
			App.RunUntil(() => AdManager.Instance.VideoAdController.IsVideoAvailable(zone));
			bool? background = null, game = null;
			int played = AdNetwork.Played.Count;

			AdManager.Instance.VideoAdController.PlayVideo(zone, w => background = w, w => game = w);
			App.RunUntil(() => AdNetwork.Played.Count > played);
			AdNetwork.CloseAd();
			App.RunUntil(() => game != null);

			Assert.Equal(false, background);
			Assert.Equal(false, game);
			Close(activity);
		}
	}
}
