// The host's command input: lines on standard input, each run on the UI thread, for what the user or
// the outside world does to the device while the app runs (the README lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using AdNetworks;
using Android.App;
using Android.Content;
using Android.Emulation;
using Firebase.Emulation;

namespace Host
{
	public static class Commands
	{
		const string Help = "[host] commands: home, resume, advance HOURS, open ID, push FILE|JSON, token, type TEXT, press LABEL, close, quit";

		/// <summary>Reads standard input on a thread of its own and posts each line to the UI thread.</summary>
		public static void ReadInput(Activity activity)
		{
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					string command = line;
					Device.Post(() => Run(activity, command));
				}
			}) { Name = "host input", IsBackground = true }.Start();
		}

		public static void Run(Activity activity, string line)
		{
			var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			string arg = words.Length > 1 ? words[1].Trim() : "";
			try
			{
				switch (words[0])
				{
					case "home":
						if (!Launcher.IsInBackground(activity))
							Launcher.MoveToBackground(activity);
						break;
					case "resume":
						if (Launcher.IsInBackground(activity))
							Launcher.BringToForeground(activity);
						break;
					case "advance":
						Device.AdvanceClock(TimeSpan.FromHours(double.Parse(arg, CultureInfo.InvariantCulture)));
						break;
					case "open":
						Open(int.Parse(arg, CultureInfo.InvariantCulture));
						break;
					case "push":
						Fcm.Send(JsonSerializer.Deserialize<Dictionary<string, string>>(arg.StartsWith("{") ? arg : File.ReadAllText(arg)));
						break;
					case "token":
						Fcm.RefreshToken();
						break;
					case "type":
						var shown = ShownDialog();
						if (shown != null)
							DialogWindows.EnterText(shown, arg);
						break;
					case "press":
						Press(arg);
						break;
					case "close":
						AdNetwork.CloseAd();
						break;
					case "quit":
						activity.Finish();
						break;
					default:
						Console.WriteLine(Help);
						break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IOException || e is JsonException || e is UnauthorizedAccessException)
			{
				Console.WriteLine($"[host] {line}: {e.Message}");
			}
		}

		/// <summary>The dialog on top of the screen, or null (and a line saying so).</summary>
		static AlertDialog ShownDialog()
		{
			var dialog = DialogWindows.Showing.OfType<AlertDialog>().LastOrDefault();
			if (dialog == null)
				Console.WriteLine("[host] no dialog is shown");
			return dialog;
		}

		/// <summary>Presses the button of the shown dialog whose label is given.</summary>
		static void Press(string label)
		{
			var dialog = ShownDialog();
			if (dialog == null)
				return;
			var button = new[] { DialogButtonType.Positive, DialogButtonType.Negative, DialogButtonType.Neutral }
				.Select(which => dialog.GetButton((int)which)).FirstOrDefault(b => b != null && string.Equals(b.Text, label, StringComparison.OrdinalIgnoreCase));
			if (button != null)
				button.PerformClick();
			else
				Console.WriteLine("[host] the dialog has no button " + label);
		}

		/// <summary>Opens a posted notification as a tap does: its content intent is sent, and an auto-cancel one goes away.</summary>
		static void Open(int id)
		{
			Notification notification;
			lock (Device.Notifications)
			{
				int i = Device.Notifications.FindIndex(n => n.Id == id);
				if (i < 0)
				{
					Console.WriteLine("[host] no notification " + id);
					return;
				}
				notification = Device.Notifications[i].Notification;
				if (notification.AutoCancel)
					Device.Notifications.RemoveAt(i);
			}
			notification.ContentIntent?.Send();
		}
	}
}
