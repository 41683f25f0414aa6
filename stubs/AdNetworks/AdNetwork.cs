// Stand-in of what the IronSource, Leadbolt and AppLovin SDKs have in common: the network's ad server,
// which fills a started SDK's request for any named placement, and the ad player, which plays a loaded
// ad full screen over the app for its length and tells whether the viewer watched it to the end or
// closed it first. Loads and plays answer on the SDK's own thread.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Util;

namespace AdNetworks
{
	public class AdNetwork
	{
		/// <summary>How long an ad plays.</summary>
		public static TimeSpan AdLength = TimeSpan.FromSeconds(2);

		/// <summary>Every ad that went on screen, as "network placement", oldest first.</summary>
		public static readonly List<string> Played = new List<string>();

		/// <summary>Set when the viewer closes the ad on screen.</summary>
		static ManualResetEventSlim closeAd = new ManualResetEventSlim();

		readonly string name;
		readonly HashSet<string> loaded = new HashSet<string>();
		volatile string appKey;

		/// <summary>False while the app is in the background, where no ad can show.</summary>
		public volatile bool Foreground = true;

		public AdNetwork(string name)
		{
			this.name = name;
		}

		/// <summary>Starts the SDK with the app's key: the server fills only a started SDK's requests.</summary>
		public void Start(string appKey) => this.appKey = appKey;

		/// <summary>Asks the server for an ad of the placement; onLoaded tells whether one came.</summary>
		public void Load(string placement, Action<bool> onLoaded) => Task.Run(() =>
		{
			bool filled = !string.IsNullOrEmpty(appKey) && !string.IsNullOrEmpty(placement);
			if (filled)
				lock (loaded)
					loaded.Add(placement);
			Log.Info(name, (filled ? "loaded " : "no ad for ") + placement);
			onLoaded(filled);
		});

		/// <summary>
		/// Plays the placement's loaded ad once; onEnded tells whether it was watched to the end. Nothing
		/// plays without a loaded ad or with the app in the background.
		/// </summary>
		public void Play(string placement, Action<bool> onEnded) => Task.Run(() =>
		{
			var close = new ManualResetEventSlim();
			bool plays;
			lock (Played)
			{
				lock (loaded)
					plays = Foreground && loaded.Remove(placement);
				if (plays)
				{
					closeAd = close;
					Played.Add(name + " " + placement);
				}
			}
			Log.Info(name, (plays ? "plays " : "cannot play ") + placement);
			bool watched = plays && !close.Wait(AdLength);
			if (plays)
				Log.Info(name, (watched ? "watched " : "closed ") + placement);
			onEnded(watched);
		});

		/// <summary>The viewer closes the ad on screen before its end.</summary>
		public static void CloseAd()
		{
			lock (Played)
				closeAd.Set();
		}
	}
}
