// Stand-in of the other apps installed on the emulated device: each has an activity that handles one
// intent action and, started for a result, finishes at once with the answer it gives.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Emulation;

namespace Android.Emulation
{
	public static class InstalledApps
	{
		static readonly Dictionary<string, Func<Intent, Intent>> apps = new Dictionary<string, Func<Intent, Intent>>();

		/// <summary>Installs an app whose activity handles the action and answers with what answer returns (null: cancelled).</summary>
		public static void Install(string action, Func<Intent, Intent> answer)
		{
			lock (apps)
				apps[action] = answer;
		}

		public static void Clear()
		{
			lock (apps)
				apps.Clear();
		}

		internal static Func<Intent, Intent> Find(Intent intent)
		{
			lock (apps)
				return intent.Action != null && apps.TryGetValue(intent.Action, out var answer) ? answer : null;
		}
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum PackageInfoFlags { MatchDefaultOnly = 0x10000 }

	public class ResolveInfo : Java.Lang.Object
	{
	}

	/// <summary>PackageManager.ResolveActivity, kept here beside the installed apps it looks at.</summary>
	public static class PackageManagerResolve
	{
		extension(PackageManager packageManager)
		{
			/// <summary>The activity of an installed app that handles the intent, or null.</summary>
			public ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags) => InstalledApps.Find(intent) != null ? new ResolveInfo() : null;
		}
	}
}
