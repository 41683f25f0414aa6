using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Newtonsoft.Json.Linq;
using Wombat.Service;

namespace Wombat
{
	/// <summary>
	/// The cross-promotions of the studio's service: which to show, and what the player did with them.
	/// The promotions shown and those whose image could not be read are kept in the app's preferences.
	/// </summary>
	public static class WombatPopupLib
	{
		const string PrefsName = "wombat_popups";
		const string ShownKey = "shown";
		const string InvalidKey = "invalid";
		const string MarketUrl = "market://details?id=";

		/// <summary>
		/// The first promotion not shown yet (any, when forced); null when there is none.
		/// </summary>
		public static PopupResult CheckIfPopupShouldBeShown(bool debugForceShow)
		{
			var shown = ReadIds(ShownKey);
			return GetPromotions().FirstOrDefault(p => debugForceShow || !shown.Contains(p.id));
		}

		/// <summary>Reports the click to the service and opens the promoted game's store page.</summary>
		public static void DoPopupClick(PopupResult popup)
		{
			WombatService.ReportClick(Application.Context.PackageName, popup.id.ToString());
			WombatLib.DetectAndLaunchStoreUsingFullMarketURL(MarketUrl + popup.marketId);
		}

		public static void MarkThatPopupHasBeenShown(PopupResult popup)
		{
			AddId(ShownKey, popup.id);
		}

		/// <summary>The promotion's image cannot be read: it is not offered again.</summary>
		public static void InvalidatePopupImage(PopupResult popup)
		{
			AddId(InvalidKey, popup.id);
		}

		/// <summary>The promotions the service offers, but those whose image is invalid.</summary>
		internal static List<PopupResult> GetPromotions()
		{
			var invalid = ReadIds(InvalidKey);
			return JArray.Parse(WombatService.GetPromotions()).Select(p => new PopupResult
			{
				id = (int)p["id"],
				marketId = (string)p["marketId"],
				titleTextData = p["title"],
				subtitleTextData = p["subtitle"],
				imageBytes = p["image"].Type == JTokenType.String ? Convert.FromBase64String((string)p["image"]) : null,
			}).Where(p => !invalid.Contains(p.id)).ToList();
		}

		static ISharedPreferences Prefs => Application.Context.GetSharedPreferences(PrefsName, FileCreationMode.Private);

		static HashSet<int> ReadIds(string key)
		{
			return new HashSet<int>(Prefs.GetString(key, "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse));
		}

		static void AddId(string key, int id)
		{
			var ids = ReadIds(key);
			ids.Add(id);
			Prefs.Edit().PutString(key, string.Join(",", ids)).Commit();
		}
	}
}
