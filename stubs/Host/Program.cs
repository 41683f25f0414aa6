// The host program: starts the app the way Android does when its launcher icon is tapped, with the
// studio's log server stand-in beside it and the promotions its service stand-in serves, and takes
// commands on standard input (see Commands.cs).
using System;
using System.IO;
using System.Net.Sockets;
using Android.Content;
using Android.Emulation;
using Charon;
using Newsletter;
using Wombat.Service;

namespace Host
{
	public static class Program
	{
		/// <summary>Environment variable that makes the device a vendor's, naming the referrer its app answers.</summary>
		public const string VendorReferrerVariable = "ALRIRIO_REFERRER";

		public static int Main(string[] args)
		{
			CharonServer logServer = null;
			try
			{
				logServer = new CharonServer().Serve();
				Console.WriteLine($"[host] log server stand-in at {CharonServer.Address}");
			}
			catch (SocketException e)
			{
				Console.WriteLine($"[host] log server stand-in not started: {e.Message}");
			}

			NewsletterServer newsletter = null;
			try { newsletter = new NewsletterServer(); }
			catch (System.Net.HttpListenerException e) { Console.WriteLine($"[host] newsletter stand-in not started: {e.Message}"); }

			WombatService.PromotionsFolder = Path.Combine(AppContext.BaseDirectory, "promotions");
			// A device of the vendor Alririo: its app answers the preinstall referrer that the variable names.
			string referrer = Environment.GetEnvironmentVariable(VendorReferrerVariable);
			if (!string.IsNullOrEmpty(referrer))
				InstalledApps.Install("com.alririo.intent.action.GET_PREINSTALL_REFERRER", request => new Intent().PutExtra("referrer", referrer));
			var activityType = Launcher.FindMainActivity();
			Console.WriteLine($"[host] launching {activityType.FullName}");
			var activity = Launcher.Launch(activityType);
			Commands.ReadInput(activity);
			Launcher.RunUntilFinished(activity);
			Console.WriteLine("[host] the app has finished");
			logServer?.Dispose();
			newsletter?.Dispose();
			return 0;
		}
	}
}
