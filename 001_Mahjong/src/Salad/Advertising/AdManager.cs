using System.Collections.Generic;

namespace Salad.Advertising
{
	/// <summary>
	/// Holds the ad providers of each zone.
	/// </summary>
	public class AdManager
	{
		public static AdManager Instance { get; } = new AdManager();

		readonly Dictionary<int, List<AdProvider>> videoZones = new Dictionary<int, List<AdProvider>>();
		readonly Dictionary<int, List<AdProvider>> interstitialZones = new Dictionary<int, List<AdProvider>>();

		static void Add(Dictionary<int, List<AdProvider>> zones, int zone, AdProvider provider)
		{
			lock (zones)
			{
				if (!zones.TryGetValue(zone, out var list))
					zones[zone] = list = new List<AdProvider>();
				list.Add(provider);
			}
		}

		public void RegisterVideoAdProvider(int zone, AdProvider provider) => Add(videoZones, zone, provider);

		public void RegisterInterstitialAdProvider(int zone, AdProvider provider) => Add(interstitialZones, zone, provider);

		/// <summary>Call once every zone is registered: each provider starts loading its first ad.</summary>
		public void InitializeAdProvidersAfterRegisteringAdZones()
		{
			foreach (var zones in new[] { videoZones, interstitialZones })
				lock (zones)
					foreach (var list in zones.Values)
						foreach (var provider in list)
							provider.LoadAd(new SaladTask());
		}
	}
}
