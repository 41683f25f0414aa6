using System.Globalization;
using System.Net;
using Android.App;
using Android.Content;
using Wombat.Service;

namespace Wombat
{
	/// <summary>
	/// The client of the studio's cross-promotion and push-registration service.
	/// </summary>
	public static class WombatLib
	{
		const string Tag = "Wombat";
		const PlatformType Platform = PlatformType.AndroidGooglePlay;

		/// <summary>
		/// Whether the promotion popups are fetched and shown; on unless the game turns them off.
		/// </summary>
		public static bool LoadPopupAds { get; set; } = true;

		/// <summary>The device's language as an ISO 639-1 code, e.g. "en", "zh", "ja".</summary>
		public static string GetLanguageCode()
		{
			return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
		}

		/// <summary>Adds the headers the studio's servers know the app by.</summary>
		public static void SetRequestHeaders(WebHeaderCollection headers)
		{
			headers["X-Wombat-App"] = Application.Context.PackageName;
			headers["X-Wombat-Platform"] = Platform.ToString();
		}

		public static void LogPlatform(string message)
		{
			WombatAuxLogger.Log(Tag, message);
		}

		public static string GetLogTagPushNotifications()
		{
			return Tag + "Push";
		}

		/// <summary>
		/// Registers the install's push token; runs in the messaging service, with no activity.
		/// </summary>
		public static void OnRegisterPushToken_AndroidService(Context context, string token)
		{
			WombatService.RegisterToken(context.PackageName, Platform.ToString(), token);
		}

		/// <summary>
		/// Reports that the player opened the push of this promotion.
		/// </summary>
		public static void OnPushClickAction_AndroidService(Activity activity, string promotionId)
		{
			WombatService.ReportClick(activity.PackageName, promotionId);
		}

		/// <summary>
		/// Opens the store page the full market URL names, in whichever store app handles it.
		/// </summary>
		public static void DetectAndLaunchStoreUsingFullMarketURL(string url)
		{
			var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
			intent.AddFlags(ActivityFlags.NewTask);
			Application.Context.StartActivity(intent);
		}
	}
}
