/*
 * Hosts the game as its Android activity and wires up platform services, background music,
 * reminders, ads, billing and a persisted "ads removed" flag. Current is set near the start of
 * OnCreate, and every static method here goes through it, so those methods must run only after an
 * activity has been created. Music follows the visible lifetime: the player exists only between
 * OnResume and OnPause, while musicFile survives pauses and saved state so the track restarts on
 * resume. Ad providers are registered per zone through the static Init methods, and
 * FinishAdProviderInitialization should run after them.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.IO;
using Java.Lang;
using Java.Util;
using Salad;
using System;
using Android.Media;
using Android.Runtime;
using AndroidUri = Android.Net.Uri;
using OSEnvironment = System.Environment;

using Salad.Game;
using Salad.Advertising;
using Android.Graphics;
using Salad.Accounting;
using Salad.Notifications;
using Salad.Billing;
using Salad.Advertising.IronSource;
using LORVIVIO.Reminder;
using static Android.Provider.Settings;
using Wombat;
using Xamarin.InAppBilling;

namespace Mahjong
{
	/// <summary>
	/// Configuration changes listed here are handled by the running activity instead of restarting
	/// it, so rotation or keyboard changes keep the same instance, player and Current.
	/// </summary>
	[Activity(
		Label = "@string/ApplicationName",
		MainLauncher = true,
		Theme = "@style/Theme.NoTitleBar",
		AlwaysRetainTaskState = true,
		LaunchMode = LaunchMode.SingleTask,
		ResizeableActivity = false,
		ScreenOrientation = ScreenOrientation.SensorLandscape,
		ConfigurationChanges = (ConfigChanges.Locale | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenLayout | ConfigChanges.ScreenSize | ConfigChanges.SmallestScreenSize) // Pour que min api 13+ puisse connaître ScreenSize
	)]
	public class MainActivity : SaladActivity<MahjongGame>
	{
		private const string XamarinVersion = "4.2.1.62";

		/// <summary>
		/// Current view.  This should only be used for getting services that must be bound to a context, such as notification managers.
		/// </summary>
		public static MainActivity Current { get; private set; }

		/// <summary>
		/// True between OnResume and OnPause; read through IsVisible.
		/// </summary>
		bool visible;

		protected override void Initialize()
		{
			base.Initialize();

			// The same services object is tied to this activity's lifecycle and to the shared
			// helper, and the helper is initialized only after registration.
			AndroidGameServices gameServices = new AndroidGameServices(this);
			this.RegisterLifecycleListener(gameServices);
			GameServicesHelper.Instance.RegisterGameServices(gameServices);

			GameServicesHelper.Instance.Initialize();
		}

		/// <summary>
		/// Null outside the OnResume to OnPause window, so PlaySound and StopSound then only record
		/// musicFile.
		/// </summary>
		MediaPlayer player;
		/// <summary>
		/// The track that should be playing, or null for silence.
		/// </summary>
		string musicFile;

		InAppBillingServiceConnection billingService;
		ReminderHelper reminderHelper;

		protected override void OnCreate(Bundle bundle)
		{
			// Created and Current set before base.OnCreate runs.
			reminderHelper = new ReminderHelper(this);

			Current = this;

			Wombat.WombatLib.LogPlatform("App Started");

			base.OnCreate(bundle);

			WombatConfig.InitBilling();
			AdSettings.StartAds();

			ReferrerVendorManager.CheckForAlririoPreinstall();

			// The bundle is non-null only when the activity is rebuilt from saved state; restoring
			// the track lets OnResume restart it.
			if (bundle != null)
			{
				musicFile = bundle.GetString("musicFile");
			}

			Window.AddFlags(WindowManagerFlags.Fullscreen);
			Window.AddFlags(WindowManagerFlags.KeepScreenOn);
		}

		protected override void OnResume()
		{
			Log("resume");
			visible = true;
			base.OnResume();

			// Any pending reminder is cancelled while the game is open; OnPause schedules a new
			// one.
			reminderHelper.CancelReminder();

			// A fresh player is needed on each resume because OnPause released the previous one.
			player = new MediaPlayer();
			if (musicFile != null)
				PlaySound(musicFile);
		}

		protected override void OnPause()
		{
			Log("pause");
			visible = false;
			base.OnPause();

			ReleasePlayer();

			reminderHelper.ScheduleReminder(typeof(MahjongReminderConfig));
		}

		protected override void OnStart()
		{
			base.OnStart();

		}

		protected override void OnStop()
		{
			base.OnStop();

		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Android.Content.Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			ReferrerVendorManager.OnAndroidActivityResult(requestCode, data);
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			// Stored even when null, so a recreated activity stays silent.
			outState.PutString("musicFile", musicFile);
		}

		protected override void OnDestroy()
		{
			if (billingService != null && billingService.Connected)
				billingService.Disconnect();

			base.OnDestroy();
		}

		/// <summary>
		/// musicFile is recorded before the null check, so a call made while paused still takes
		/// effect: PlaySound("a.mp3") then returns early, and the next OnResume plays a.mp3.
		/// </summary>
		public void PlaySound(string fileName)
		{
			musicFile = fileName;
			if (player == null)
				return;

			var afd = Assets.OpenFd(fileName);
			// Reset lets the same player switch from a track already loaded to a new one.
			player.Reset();
			player.SetDataSource(afd.FileDescriptor, afd.StartOffset, afd.Length);
			// The asset descriptor is closed once its descriptor, offset and length have been
			// handed to the player.
			afd.Close();
			// Prepare is synchronous and blocks until the file is ready to start.
			player.Prepare();
			player.Looping = true;
			player.SetVolume(0.4f, 0.4f);
			player.Start();
		}

		/// <summary>
		/// Clearing musicFile keeps the next resume silent; the player itself is only stopped, not
		/// released.
		/// </summary>
		public void StopSound()
		{
			musicFile = null;
			if (player == null)
				return;

			if (player.IsPlaying)
				player.Stop();
		}

		private void ReleasePlayer()
		{
			if (player != null)
			{
				// Release frees the player's native resources; nulling the field keeps later calls
				// from touching a released player.
				player.Release();
				player = null;
			}
        }

        public static void InitAnalytics(int ANALYTICS_SAMPLING_PERCENT, string ANALYTICS_RELEASE_ID, string ANALYTICS_DEBUG_AND_STAGING_ID)
        {
            SaladAnalyticsAndroid.Initialize<MahjongGame>(Current, ANALYTICS_SAMPLING_PERCENT);
        }

        /// <summary>
        /// Shared between rewarded video and interstitial setup so both use one client.
        /// </summary>
        IronSourceClient ironSourceClient = null;

		/// <summary>
		/// Created once; a later call with a different appId returns the client built with the
		/// first one.
		/// </summary>
		IronSourceClient InitIronSourceClient(string appId)
		{
			if (ironSourceClient == null)
				ironSourceClient = new IronSourceClient(this, appId);
			return ironSourceClient;
		}

		public static void InitAdProvider_IronSource(string IronSourceAppId, string IronSource_Ad_MainMenuGift, string IronSource_Ad_PurchaseMenuCoins, string IronSource_Ad_PurchaseMenuShuffles, string IronSource_Ad_GameOverReshuffle)
		{
			var instance = Current.InitIronSourceClient(IronSourceAppId);
			// The Vungle method fills the same zones.
			AdManager.Instance.RegisterVideoAdProvider((int)AppConstants.Video.VideoAdPlacements.MainMenuGift, instance.CreateVideoAdProvider(IronSource_Ad_MainMenuGift));
			AdManager.Instance.RegisterVideoAdProvider((int)AppConstants.Video.VideoAdPlacements.PurchaseMenuCoins, instance.CreateVideoAdProvider(IronSource_Ad_PurchaseMenuCoins));
			AdManager.Instance.RegisterVideoAdProvider((int)AppConstants.Video.VideoAdPlacements.PurchaseMenuShuffles, instance.CreateVideoAdProvider(IronSource_Ad_PurchaseMenuShuffles));
			AdManager.Instance.RegisterVideoAdProvider((int)AppConstants.Video.VideoAdPlacements.GameOverReshuffle, instance.CreateVideoAdProvider(IronSource_Ad_GameOverReshuffle));

			// Only the IronSource path registers its client with the activity lifecycle.
			RegisterLifecycleListenerPublic(instance);
		}



		public static void InitAdProvider_Vungle(string VungleId, string Vungle_Ad_MainMenuGift, string Vungle_Ad_PurchaseMenuCoins, string Vungle_Ad_PurchaseMenuShuffles, string Vungle_Ad_GameOverReshuffle)
		{
			// Fills the same four placements as the IronSource method with a Vungle client.
			var instance = new Salad.Advertising.Vungle.VungleClient(Current, VungleId);
			AdManager.Instance.RegisterVideoAdProvider((int)AppConstants.Video.VideoAdPlacements.MainMenuGift, instance.CreateVideoAdProvider(Vungle_Ad_MainMenuGift));
			AdManager.Instance.RegisterVideoAdProvider((int)AppConstants.Video.VideoAdPlacements.PurchaseMenuCoins, instance.CreateVideoAdProvider(Vungle_Ad_PurchaseMenuCoins));
			AdManager.Instance.RegisterVideoAdProvider((int)AppConstants.Video.VideoAdPlacements.PurchaseMenuShuffles, instance.CreateVideoAdProvider(Vungle_Ad_PurchaseMenuShuffles));
			AdManager.Instance.RegisterVideoAdProvider((int)AppConstants.Video.VideoAdPlacements.GameOverReshuffle, instance.CreateVideoAdProvider(Vungle_Ad_GameOverReshuffle));
		}

		public static void InitAdProvider_Interstitials(string ironSourceKey, string ironSourceId, string leadboltKey, string appLovinId)
		{
			var adManager = AdManager.Instance;
			// Every present network registers an interstitial in the same zone; a null key
			// leaves that network out.
			int zone = AppConstants.Interstitial.GameOver;
			if (ironSourceKey != null)
			{
				var ironsource = Current.InitIronSourceClient(ironSourceKey);
				RegisterLifecycleListenerPublic(ironsource);
				adManager.RegisterInterstitialAdProvider(zone, ironsource.CreateInterstitialAdProvider(ironSourceId));
			}

			if (leadboltKey != null)
			{
				var leadbolt = new Salad.Advertising.Leadbolt.LeadboltClient(Current, leadboltKey);
				adManager.RegisterInterstitialAdProvider(zone, leadbolt.CreateInterstitialAdProvider());
			}
			 
			if (appLovinId != null)
			{
				// Interstitials run in live mode, not test mode.
				bool testMode = false;
				var appLovin = new Salad.Advertising.AppLovin.AppLovinClient(Current, testMode);
				adManager.RegisterInterstitialAdProvider(zone, appLovin.CreateInterstitialAdProvider(appLovinId));
			}
        }

        /// <summary>
        /// Meant to run after every Register call above, once all zones have their providers.
        /// </summary>
        public static void FinishAdProviderInitialization()
        {
            AdManager.Instance.InitializeAdProvidersAfterRegisteringAdZones();
        }

        public static void InitBilling(string appKey, string IAPGplayIDCoinsBucket, string IAPGplayIDCoinsWagon, string IAPGplayIDCoinsChest, string IAPGplayIDCoinsPouch, string IAPRemoveAds)
        {
			// Billing is wrapped in a subsystem, has its products registered, and is then handed
			// to the purchase manager and the activity lifecycle.
			var billing = new Salad.Billing.AndroidBillingSubsystem(new InAppBillingServiceConnection(Current, appKey));

            WombatConfig.RegisterIAPProducts(billing, IAPGplayIDCoinsBucket, IAPGplayIDCoinsWagon, IAPGplayIDCoinsChest, IAPGplayIDCoinsPouch, IAPRemoveAds);

            PurchaseManager.Instance.RegisterBillingSubsystem(billing);

			RegisterLifecycleListenerPublic(billing);
		}

		public static void RegisterLifecycleListenerPublic(ILifecycleListener listener)
		{
			// Throws a NullReferenceException if no activity has been created yet.
			Current.RegisterLifecycleListener(listener);
		}

		public static bool IsVisible()
		{
			// Reports false when no activity exists rather than failing.
			if (Current == null)
				return false;
			else
				return Current.visible;
		}

		private void Log(string message)
		{
			WombatAuxLogger.Log("main", message);
		}


        /// <summary>
        /// Shared preferences file and key holding the "ads removed" flag.
        /// </summary>
        private const string PrefName = "lorvivio-mahjong-purchases";
        private const string PrefKey = "lorvivio-mahjong-noads";

        /// <summary>
        /// Null until the flag is first read or set; afterwards it caches the stored value.
        /// </summary>
        private bool? adsRemoved = null;

        public void SetAdsRemoved()
        {
            adsRemoved = true;

            // Commit writes synchronously, so the flag is on disk before the method returns;
            // nothing here ever sets it back to false.
            var prefs = GetSharedPreferences(PrefName, Android.Content.FileCreationMode.Private);
            var editor = prefs.Edit();
            editor.PutBoolean(PrefKey, true);
            editor.Commit();
        }

        public bool CheckAdsRemoved()
        {
            // Only the first call reads preferences, defaulting to false when the key is absent;
            // later calls return the cached value.
            if (adsRemoved == null)
            {
                var prefs = GetSharedPreferences(PrefName, Android.Content.FileCreationMode.Private);
                adsRemoved = prefs.GetBoolean(PrefKey, false);
            }
            return adsRemoved.Value;
        }
    }
}
