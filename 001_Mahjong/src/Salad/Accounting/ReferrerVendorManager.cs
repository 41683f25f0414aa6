using Android.App;
using Android.Content;
using Android.Content.PM;
using Wombat;

namespace Salad.Accounting
{
	/// <summary>
	/// Detects a device vendor's preinstall of the game: on a device of the vendor Alririo, the
	/// vendor's app answers with the referrer of the preinstall. It is asked once per install.
	/// </summary>
	public static class ReferrerVendorManager
	{
		const int RequestCode = 4711;
		const string ReferrerAction = "com.alririo.intent.action.GET_PREINSTALL_REFERRER";
		const string ReferrerExtra = "referrer";

		const string PrefsName = "lorvivio_referrer_prefs";
		const string CheckedKey = "alririo_checked";
		const string ReferrerKey = "alririo_referrer";

		static ISharedPreferences Prefs => Application.Context.GetSharedPreferences(PrefsName, FileCreationMode.Private);

		public static void CheckForAlririoPreinstall()
		{
			if (Prefs.GetBoolean(CheckedKey, false))
				return;

			var activity = Microsoft.Xna.Framework.Game.Activity;
			var intent = new Intent(ReferrerAction);
			if (activity.PackageManager.ResolveActivity(intent, PackageInfoFlags.MatchDefaultOnly) == null)
			{
				// Not a vendor device: there is nothing to ask, now or later.
				Prefs.Edit().PutBoolean(CheckedKey, true).Commit();
				return;
			}
			activity.StartActivityForResult(intent, RequestCode);
		}

		public static void OnAndroidActivityResult(int requestCode, Intent data)
		{
			if (requestCode != RequestCode)
				return;

			// A cancelled request (no data) is asked again at the next start.
			string referrer = data?.GetStringExtra(ReferrerExtra);
			if (referrer == null)
				return;

			Prefs.Edit().PutBoolean(CheckedKey, true).PutString(ReferrerKey, referrer).Commit();
			WombatAuxLogger.Log("referrer", "Alririo preinstall, referrer " + referrer);
		}
	}
}
