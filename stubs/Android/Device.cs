// Stand-in of the Android device and its system services: the app's data folder, the clock, the UI
// thread's message queue, alarms, broadcasts, started activities and posted notifications. The host
// program (stubs/Host) drives it the way Android's system server would.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;

namespace Android.Emulation
{
	public static class Device
	{
		/// <summary>Environment variable naming the app's data folder, so a run or a test can use a fresh one.</summary>
		public const string DataDirVariable = "ANDROID_APP_DATA";

		static string dataDir;
		public static string DataDir
		{
			get
			{
				if (dataDir == null)
				{
					var dir = Environment.GetEnvironmentVariable(DataDirVariable);
					if (string.IsNullOrEmpty(dir))
						dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "mahjong-android");
					Directory.CreateDirectory(dir);
					dataDir = dir;
				}
				return dataDir;
			}
			set { dataDir = value; if (value != null) Directory.CreateDirectory(value); }
		}

		/// <summary>The folder the app was installed to (its resources and assets).</summary>
		public static string AppDir => AppContext.BaseDirectory;

		static readonly System.Diagnostics.Stopwatch uptime = System.Diagnostics.Stopwatch.StartNew();
		static long clockOffsetMs;

		/// <summary>Milliseconds since boot, moved on by AdvanceClock.</summary>
		public static long ElapsedRealtime => uptime.ElapsedMilliseconds + Interlocked.Read(ref clockOffsetMs);

		public static void AdvanceClock(TimeSpan by)
		{
			Interlocked.Add(ref clockOffsetMs, (long)by.TotalMilliseconds);
			Console.WriteLine($"[host] clock advanced by {by}");
		}

		// ---- the UI thread ----
		static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
		public static int UiThreadId { get; set; } = Environment.CurrentManagedThreadId;

		public static bool IsUiThread => Environment.CurrentManagedThreadId == UiThreadId;

		public static void Post(Action job) => queue.Enqueue(job);

		/// <summary>Runs the posted jobs and the alarms that are due; returns how many ran.</summary>
		public static int RunPending()
		{
			int n = 0;
			while (queue.TryDequeue(out var job))
			{
				job();
				n++;
			}
			return n + FireDueAlarms();
		}

		// ---- alarms ----
		internal class Alarm { public long At; public PendingIntent Operation; }
		static readonly List<Alarm> alarms = new List<Alarm>();

		internal static void SetAlarm(long at, PendingIntent operation)
		{
			lock (alarms)
			{
				alarms.RemoveAll(a => a.Operation.Equals(operation));
				alarms.Add(new Alarm { At = at, Operation = operation });
			}
		}

		internal static void CancelAlarm(PendingIntent operation)
		{
			lock (alarms)
				alarms.RemoveAll(a => a.Operation.Equals(operation));
		}

		public static IReadOnlyList<(long At, Intent Intent)> Alarms
		{
			get { lock (alarms) return alarms.Select(a => (a.At, a.Operation.Intent)).ToList(); }
		}

		static int FireDueAlarms()
		{
			List<Alarm> due;
			lock (alarms)
			{
				long now = ElapsedRealtime;
				due = alarms.Where(a => a.At <= now).ToList();
				alarms.RemoveAll(due.Contains);
			}
			foreach (var alarm in due)
			{
				Console.WriteLine($"[host] alarm fires: {alarm.Operation.Intent}");
				alarm.Operation.Send();
			}
			return due.Count;
		}

		// ---- broadcasts, activities, notifications ----
		public static void SendBroadcast(Context context, Intent intent)
		{
			if (intent.ComponentType == null || !typeof(BroadcastReceiver).IsAssignableFrom(intent.ComponentType))
				return;
			Console.WriteLine($"[host] broadcast to {intent.ComponentType.Name}");
			var receiver = (BroadcastReceiver)Activator.CreateInstance(intent.ComponentType);
			receiver.OnReceive(context ?? Application.Context, intent);
		}

		public static readonly List<Intent> StartedActivities = new List<Intent>();

		/// <summary>Called with each intent that starts an activity; the host uses it to deliver OnNewIntent.</summary>
		public static Action<Intent> ActivityStarter;

		internal static void StartActivity(Intent intent)
		{
			lock (StartedActivities)
				StartedActivities.Add(intent);
			Console.WriteLine($"[host] start activity: {intent}");
			ActivityStarter?.Invoke(intent);
		}

		public static readonly List<(int Id, Notification Notification)> Notifications = new List<(int, Notification)>();

		internal static void Notify(int id, Notification notification)
		{
			lock (Notifications)
			{
				Notifications.RemoveAll(n => n.Id == id);
				Notifications.Add((id, notification));
			}
			Console.WriteLine($"[host] notification {id}: {notification.Title} - {notification.Text}");
		}

		/// <summary>Forgets the state of a previous run (used when a test starts the app again).</summary>
		public static void Reset()
		{
			while (queue.TryDequeue(out _)) { }
			lock (alarms) alarms.Clear();
			PendingIntent.ForgetAll();
			lock (StartedActivities) StartedActivities.Clear();
			lock (Notifications) Notifications.Clear();
			ActivityStarter = null;
			InstalledApps.Clear();
			UiThreadId = Environment.CurrentManagedThreadId;
		}
	}
}
