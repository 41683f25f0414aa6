/*
 * Checks the app's background and network services on the emulated device: the reminder alarm and
 * its notification, prizes that fall due in the background, rotating reminder texts, push messages
 * with promotion clicks, token registration, the log sender and the preinstall referrer. Time
 * moves through Device.AdvanceClock, and Device.RunPending runs the alarms that have come due.
 * Waits use App.RunUntil. The emulated servers record what the app sends, and WombatService
 * answers how many clicks and registrations reached it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Emulation;
using Charon;
using Firebase.Emulation;
using Host;
using Salad;
using Wombat;
using Wombat.Service;
using Xunit;

namespace Mahjong.Tests
{
	public class ServicesTests
	{
		/// <summary>Launches the app and waits for its main menu, which picks the day's puzzle when it shows.</summary>
		static MainActivity Start()
		{
			return Player.Start();
		}

		static void Close(Activity activity)
		{
			// Finish only asks the activity to end. RunUntilFinished then carries it through the
			// rest of its lifecycle.
			activity.Finish();
			Launcher.RunUntilFinished(activity);
		}

		/// <summary>Moves the device's clock on and runs the alarms that fall due.</summary>
		static void Advance(int days)
		{
			Device.AdvanceClock(TimeSpan.FromDays(days));
			Device.RunPending();
		}

		[Fact]
		public void AfterADayInTheBackgroundTheReminderShowsOnlyWhenAPrizeWaitsOrADailyPuzzleIsNew()
		{
			App.FreshDevice();
			var activity = Start();
			var settings = AppSettingsManager.AppSettings;
			// Marking the puzzle timer as today means no puzzle is new yet.
			settings.DailyPuzzleTimer = DateTime.Today;
			Launcher.MoveToBackground(activity);
			// Moving to the background schedules exactly one reminder alarm.
			Assert.Single(Device.Alarms);

			Advance(1);
			// A day later, with no prize and no new puzzle, the alarm runs without posting
			// anything and schedules itself again.
			Assert.Empty(Device.Notifications);
			Assert.Single(Device.Alarms);

			// Backdating the timer by a day makes the puzzle new when the next alarm runs.
			settings.DailyPuzzleTimer = DateTime.Today.AddDays(-1);
			Advance(2);
			// The alarm posts one notification and flags the new puzzle.
			Assert.Equal(1337, Device.Notifications.Single().Id);
			Assert.True(settings.NewDailyPuzzle);
			Device.Notifications.Clear();

			// A prize that is already due also makes the next alarm post a reminder.
			Common.DelayedPrize.CreateAndRegisterAwardCoins(50, DateTime.Now.AddMinutes(-1));
			Advance(2);
			var notification = Device.Notifications.Single().Notification;
			Assert.Equal("Mahjong", notification.Title);
			// The alarm stays scheduled while the app remains in the background.
			Assert.Single(Device.Alarms);

			// Opening the notification brings the app forward, and the alarm is then cancelled.
			notification.ContentIntent.Send();
			App.RunUntil(() => !Launcher.IsInBackground(activity));
			Assert.Empty(Device.Alarms);
			Close(activity);
		}

		[Fact]
		public void APrizeThatFallsDueInTheBackgroundWaitsForTheReturnAndItsReminderShows()
		{
			App.FreshDevice();
			var activity = Start();
			var settings = AppSettingsManager.AppSettings;
			int coins = settings.PlayerInfo.Coins;
			// Due 300 ms after registering, so it falls due only after the app is already in the
			// background.
			Common.DelayedPrize.CreateAndRegisterAwardCoins(50, DateTime.Now.AddMilliseconds(300));
			Launcher.MoveToBackground(activity);
			App.RunUntil(() => settings.CheckPrizeReady());
			Thread.Sleep(200);

			Advance(1);
			Assert.Equal(1337, Device.Notifications.Single().Id);
			// While the app is in the background the prize is not granted; only the reminder
			// shows.
			Assert.Equal(coins, settings.PlayerInfo.Coins);
			Launcher.BringToForeground(activity);
			// The prize is granted once the activity is back in the foreground.
			App.RunUntil(() => settings.PlayerInfo.Coins == coins + 50);
			Close(activity);
		}

		[Fact]
		public void ReminderMessagesRotateWithoutRepeatingAcrossAReshuffle()
		{
			App.FreshDevice();
			var config = new MahjongReminderConfig(Application.Context);
			// The checks below read the draws as rounds of six. Each block of six is all
			// different, and no text follows itself, even where one round's end meets the next
			// round.
			var messages = Enumerable.Range(0, 120).Select(_ => config.Message).ToList();

			for (int i = 1; i < messages.Count; i++)
				Assert.NotEqual(messages[i - 1], messages[i]);
			for (int i = 0; i < messages.Count; i += 6)
				Assert.Equal(6, messages.Skip(i).Take(6).Distinct().Count());
		}

		[Fact]
		public void APushShowsANotificationAndOpeningAPromotionReportsTheClickAndOpensTheStore()
		{
			App.FreshDevice();
			var activity = Start();
			const string store = "market://details?id=com.lorvivio.solitaire";
			// The keys give the title, the body, whether this is a store promotion, the promotion
			// id used for click counting, and the link to open.
			Fcm.Send(new Dictionary<string, string>
			{
				["lorvivioTitle"] = "New game", ["lorvivioBody"] = "Get it now",
				["lorvivioPromoEnbl"] = "true", ["lorvivioPromoId"] = "promo-store", ["lorvivioClickAction"] = store,
			});
			// Pushes are posted under notification id 0, so a later push takes the place of an
			// earlier one.
			var notification = Device.Notifications.Single(n => n.Id == 0).Notification;
			Assert.Equal("Get it now", notification.Text);

			Launcher.MoveToBackground(activity);
			notification.ContentIntent.Send();
			// Opening it reports exactly one click for this promotion id and starts a view intent
			// on the store link.
			App.RunUntil(() => WombatService.ClickCount(activity.PackageName, "promo-store") == 1);
			Assert.Contains(Device.StartedActivities, i => i.Action == Intent.ActionView && i.Data.ToString() == store);

			// A promotion that is not a store one reports its click and opens nothing; a push that
			// comes before the last one is opened gives the notification its own message.
			Fcm.Send(new Dictionary<string, string>
			{
				["lorvivioTitle"] = "Sale", ["lorvivioBody"] = "Coins half price",
				["lorvivioPromoEnbl"] = "false", ["lorvivioPromoId"] = "promo-sale", ["lorvivioClickAction"] = store,
			});
			Fcm.Send(new Dictionary<string, string>
			{
				["lorvivioTitle"] = "News", ["lorvivioBody"] = "Read it",
				["lorvivioPromoEnbl"] = "false", ["lorvivioPromoId"] = "promo-news", ["lorvivioClickAction"] = store,
			});
			// Counts the activities started so far; opening the notification must add exactly one.
			int started = Device.StartedActivities.Count;
			Device.Notifications.Single(n => n.Id == 0).Notification.ContentIntent.Send();
			App.RunUntil(() => WombatService.ClickCount(activity.PackageName, "promo-news") == 1);
			// The sale notification was replaced by the news one under id 0 before it was opened,
			// so its click is never reported.
			Assert.Equal(0, WombatService.ClickCount(activity.PackageName, "promo-sale"));
			Assert.Equal(started + 1, Device.StartedActivities.Count);
			Close(activity);
		}

		[Fact]
		public void ATokenRefreshRegistersTheToken()
		{
			App.FreshDevice();
			// RefreshToken hands the app a new token. The app must store it and register it with
			// WombatService for this package on the AndroidGooglePlay platform.
			string token = Fcm.RefreshToken();

			Assert.Equal(token, Firebase.Iid.FirebaseInstanceId.Instance.Token);
			Assert.True(WombatService.IsRegistered(Application.Context.PackageName, "AndroidGooglePlay", token));
		}

		[Fact]
		public void ALogLineReachesTheLogServerWithATokenItAccepts()
		{
			// Serve starts answering at once, and the using declaration stops the server when the
			// test ends.
			using var server = new CharonServer().Serve();
			App.FreshDevice();
			var activity = Start();

			// Log lines are fields separated by semicolons, starting with the app name and LOG and
			// ending with the sender and the message; starting the app logs this one.
			App.RunUntil(() => server.Lines.Any(l => l.StartsWith("mahjong;LOG;") && l.EndsWith(";Wombat;App Started")));
			Close(activity);
		}

		[Fact]
		public void LinesLoggedWhileASendIsInFlightAreSentInOrderAfterIt()
		{
			App.FreshDevice();
			// A unique id lets the test pick out its own lines from anything else the app logs.
			string id = Guid.NewGuid().ToString("N");
			using var server = new CharonServer();
			var tags = new[] { "first", "second", "third" };
			foreach (var tag in tags)
				WombatAuxLogger.Log(tag, id);
			// The server binds its address but answers nothing yet, so the first send stays in flight.
			Thread.Sleep(300);
			Assert.Empty(server.Lines);

			server.Serve();
			App.RunUntil(() => server.Lines.Count(l => l.EndsWith(";" + id)) == 3);
			// Field 3 of each line is the tag, so the lines must arrive as first, second, third.
			Assert.Equal(tags, server.Lines.Where(l => l.EndsWith(";" + id)).Select(l => l.Split(';')[3]));

			// The sender has stopped; a later line starts a new send.
			WombatAuxLogger.Log("later", id);
			App.RunUntil(() => server.Lines.Any(l => l.EndsWith(";later;" + id)));
		}

		[Fact]
		public void ALineAnsweredWithAPageInsteadOfTheTimeIsDroppedAndLaterLinesAreSent()
		{
			App.FreshDevice();
			string id = Guid.NewGuid().ToString("N");
			// A captive portal answers the log's time request with its page.
			var portal = new TcpListener(IPAddress.Loopback, new Uri(CharonServer.Address).Port);
			portal.Start();
			WombatAuxLogger.Log("portal", id);
			using (var client = portal.AcceptTcpClient())
			{
				var stream = client.GetStream();
				var reader = new StreamReader(stream, Encoding.ASCII);
				// Reads the request headers up to the blank line that ends them before answering.
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				// A valid HTTP reply whose six-byte body is an HTML fragment instead of the time.
				var page = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 6\r\nConnection: close\r\n\r\n<html>");
				stream.Write(page, 0, page.Length);
			}
			portal.Stop();

			using var server = new CharonServer().Serve();
			WombatAuxLogger.Log("later", id);
			// The later line reaching a real server shows that the dropped line did not stall the
			// sender.
			App.RunUntil(() => server.Lines.Any(l => l.EndsWith(";later;" + id)));
		}

		[Fact]
		public void OnAVendorDeviceThePreinstallReferrerIsAskedOnceAndKept()
		{
			App.FreshDevice();
			int asked = 0;
			// Installs an app that answers the referrer request; the counter records each time it
			// is asked.
			InstalledApps.Install("com.alririo.intent.action.GET_PREINSTALL_REFERRER", request =>
			{
				asked++;
				return new Intent().PutExtra("referrer", "alririo-store-7");
			});
			// The app keeps the answer in its private shared preferences, which the test reads
			// directly.
			var prefs = Application.Context.GetSharedPreferences("lorvivio_referrer_prefs", FileCreationMode.Private);

			var activity = Start();
			App.RunUntil(() => prefs.GetString("alririo_referrer", null) == "alririo-store-7");
			Close(activity);

			activity = Start();
			// Runs any pending work on the second start, so a repeated request would be counted
			// before the check.
			Device.RunPending();
			Close(activity);
			// One request over two starts: the second start reuses the stored referrer.
			Assert.Equal(1, asked);
		}
	}
}
