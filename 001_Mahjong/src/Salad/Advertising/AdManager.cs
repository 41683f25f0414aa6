using System;
using System.Collections.Generic;

namespace Salad.Advertising
{
	/// <summary>
	/// Holds the ad providers of each zone. A zone keeps one ad loaded: its providers are tried in
	/// turn until one loads, and after a show it loads again from the first.
	/// </summary>
	public class AdManager
	{
		public static AdManager Instance { get; } = new AdManager();

		readonly Dictionary<int, AdZone> videoZones = new Dictionary<int, AdZone>();
		readonly Dictionary<int, AdZone> interstitialZones = new Dictionary<int, AdZone>();

		public VideoAdController VideoAdController { get; }

		AdManager()
		{
			VideoAdController = new VideoAdController(videoZones);
		}

		static void Add(Dictionary<int, AdZone> zones, int zone, AdProvider provider)
		{
			lock (zones)
			{
				if (!zones.TryGetValue(zone, out var adZone))
					zones[zone] = adZone = new AdZone();
				adZone.Providers.Add(provider);
			}
		}

		public void RegisterVideoAdProvider(int zone, AdProvider provider) => Add(videoZones, zone, provider);

		public void RegisterInterstitialAdProvider(int zone, AdProvider provider) => Add(interstitialZones, zone, provider);

		/// <summary>Drops the zones an earlier activity registered, before a new one registers its own.</summary>
		public void ClearZones()
		{
			foreach (var zones in new[] { videoZones, interstitialZones })
				lock (zones)
					zones.Clear();
		}

		/// <summary>Call once every zone is registered: each zone starts loading its first ad.</summary>
		public void InitializeAdProvidersAfterRegisteringAdZones()
		{
			foreach (var zones in new[] { videoZones, interstitialZones })
				lock (zones)
					foreach (var zone in zones.Values)
						zone.IsAvailable();
		}

		/// <summary>Shows the zone's loaded interstitial, if it has one.</summary>
		public void ShowInterstitial(int zone) => Find(interstitialZones, zone)?.Show(watched => { });

		internal static AdZone Find(Dictionary<int, AdZone> zones, int zone)
		{
			lock (zones)
				return zones.TryGetValue(zone, out var adZone) ? adZone : null;
		}
	}

	/// <summary>
	/// The rewarded videos of the zones (the values of AppConstants.Video.VideoAdPlacements).
	/// </summary>
	public class VideoAdController
	{
		readonly Dictionary<int, AdZone> zones;

		internal VideoAdController(Dictionary<int, AdZone> zones)
		{
			this.zones = zones;
		}

		/// <summary>Whether the zone has a video loaded; a zone with none starts loading one.</summary>
		public bool IsVideoAvailable(int zone) => AdManager.Find(zones, zone)?.IsAvailable() ?? false;

		/// <summary>
		/// Plays the zone's loaded video. Both callbacks hear whether it was watched to the end: the
		/// first on the thread the ad network reports on, the second then on the game thread.
		/// </summary>
		public void PlayVideo(int zone, Action<bool> onFinishedBackgroundThread, Action<bool> onFinishedGameThread)
		{
			Action<bool> onFinished = watched =>
			{
				onFinishedBackgroundThread(watched);
				SaladGame.Instance.DispatchOnGameThread(() => onFinishedGameThread(watched));
			};
			var adZone = AdManager.Find(zones, zone);
			if (adZone != null)
				adZone.Show(onFinished);
			else
				onFinished(false);
		}
	}

	/// <summary>
	/// One zone's providers and the ad it has loaded, is loading or plays.
	/// </summary>
	class AdZone
	{
		static readonly IProviderSelector selector = new WaterfallProviderSelector();

		public readonly List<AdProvider> Providers = new List<AdProvider>();
		AdProvider loading, loaded;

		/// <summary>Whether an ad is loaded; with none loaded or loading, the first provider starts.</summary>
		public bool IsAvailable()
		{
			AdProvider first;
			lock (this)
			{
				if (loaded != null || loading != null)
					return loaded != null;
				first = loading = selector.SelectNext(Providers, null);
			}
			// Providers are called outside the lock: an SDK may answer at once, or from its own
			// thread while holding a lock of its own.
			Load(first);
			lock (this)
				return loaded != null;
		}

		void Load(AdProvider provider)
		{
			provider?.LoadAd(new SaladTask(success =>
			{
				AdProvider next = null;
				lock (this)
				{
					if (success)
						loaded = provider;
					else
						next = selector.SelectNext(Providers, provider);
					loading = next;
				}
				Load(next);
			}));
		}

		/// <summary>Shows the loaded ad, then, once it has played, loads the next; onFinished hears whether it was watched to the end.</summary>
		public void Show(Action<bool> onFinished)
		{
			AdProvider provider;
			lock (this)
			{
				provider = loaded;
				loaded = null;
				// While the ad plays, the zone starts no other load.
				if (provider != null)
					loading = provider;
			}
			if (provider == null)
			{
				onFinished(false);
				return;
			}
			provider.ShowAd(new ShowAdTask(watched =>
			{
				lock (this)
					loading = null;
				IsAvailable();
				onFinished(watched);
			}));
		}
	}
}
