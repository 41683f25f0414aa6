// The host program: starts the app the way Android does when its launcher icon is tapped.
using System;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var activityType = Launcher.FindMainActivity();
			Console.WriteLine($"[host] launching {activityType.FullName}");
			var activity = Launcher.Launch(activityType);
			Launcher.RunUntilFinished(activity);
			Console.WriteLine("[host] the app has finished");
			return 0;
		}
	}
}
