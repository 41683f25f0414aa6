// Stand-in of Mono.Android's package lookups and of the intent members that open another app's page:
// the emulated device knows the apps installed by the intent actions they handle (Device.Apps.cs) and,
// by package name, only this app.
using Android.Emulation;

namespace Android.Content
{
	public class ComponentName : Java.Lang.Object
	{
	}

	public static class PackageLookups
	{
		extension(PM.PackageManager packageManager)
		{
			/// <summary>Only this app is known by its package name.</summary>
			public PM.PackageInfo GetPackageInfo(string packageName, PM.PackageInfoFlags flags)
			{
				if (packageName != Android.App.Application.Context.PackageName)
					throw new PM.NameNotFoundException(packageName);
				return new PM.PackageInfo { VersionCode = 1 };
			}
		}

		extension(Intent intent)
		{
			public Intent SetData(Android.Net.Uri data)
			{
				intent.Data = data;
				return intent;
			}

			/// <summary>The activity of an installed app that handles the intent, or null.</summary>
			public ComponentName ResolveActivity(PM.PackageManager packageManager) => InstalledApps.Find(intent) != null ? new ComponentName() : null;
		}

		extension(Context context)
		{
			public PM.PackageManager PackageManager => new PM.PackageManager();
		}
	}
}

namespace Android.Content.PM
{
	public class PackageInfo : Java.Lang.Object
	{
		public int VersionCode { get; set; }
	}

	public class NameNotFoundException : Java.Lang.Exception
	{
		public NameNotFoundException(string name) : base(name) { }
	}
}
