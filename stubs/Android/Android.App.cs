// Stand-in of Mono.Android's Android.App namespace: the activity lifecycle, the application context,
// alarms, pending intents and notifications, backed by the emulated device (Device.cs).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Emulation;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Theme { get; set; }
		public string Icon { get; set; }
		public bool AlwaysRetainTaskState { get; set; }
		public Android.Content.PM.LaunchMode LaunchMode { get; set; }
		public bool ResizeableActivity { get; set; }
		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
	}

	public class Application : ContextWrapper
	{
		static readonly Application app = new Application();
		public static Context Context => app;
		public override Context ApplicationContext => this;
	}

	public class Service : ContextWrapper
	{
	}

	public class Activity : ContextWrapper
	{
		public Window Window { get; } = new Window();
		public Intent Intent { get; set; } = new Intent(Intent.ActionMain);
		public bool IsFinishing { get; private set; }
		public bool IsDestroyed { get; private set; }

		public Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		/// <summary>
		/// IsDestroyed is set only here, so an override that skips the base call leaves it false;
		/// Android sets it itself, whatever the override does.
		/// </summary>
		protected virtual void OnDestroy() { IsDestroyed = true; }
		protected virtual void OnNewIntent(Intent intent) { }
		protected virtual void OnSaveInstanceState(Bundle outState) { }
		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

		/// <summary>
		/// The body is empty in this stub: the view is neither attached nor shown, unlike Android.
		/// </summary>
		public virtual void SetContentView(View view) { }

		/// <summary>Closes the activity; the host then pauses, stops and destroys it.</summary>
		public virtual void Finish()
		{
			// Only the flag is raised here; this method itself makes none of the lifecycle calls.
			IsFinishing = true;
		}

		public void RunOnUiThread(Action action)
		{
			if (Device.IsUiThread)
				action();
			else
				Device.Post(action);
		}

		public virtual void StartActivityForResult(Intent intent, int requestCode)
		{
			StartActivity(intent);
			// An installed app that handles the intent answers, as its activity does when it finishes.
			var answer = InstalledApps.Find(intent);
			if (answer != null)
			{
				var data = answer(intent);
				// The result code here comes only from whether the answer returned data: null
				// gives Canceled, anything else gives Ok. In Android, the called activity picks
				// the code. If no installed app answers, OnActivityResult is never called.
				Device.Post(() => OnActivityResult(requestCode, data != null ? Result.Ok : Result.Canceled, data));
			}
		}
	}

	public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }

	public class AlarmManager : Java.Lang.Object
	{
		static readonly AlarmManager instance = new AlarmManager();
		public static AlarmManager FromContext(Context context) => instance;

		/// <summary>Only the elapsed-realtime clock is kept; the device's clock is SystemClock.ElapsedRealtime.</summary>
		public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
		{
			Device.SetAlarm(triggerAtMillis, operation);
		}

		public void Cancel(PendingIntent operation) => Device.CancelAlarm(operation);
	}

	[Flags]
	public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x8000000, Immutable = 0x4000000 }

	public class PendingIntent : Java.Lang.Object
	{
		enum Kind { Activity, Broadcast }

		/// <summary>The pending intents the system holds: asking again for a matching one gets the held one,
		/// with its first extras unless UpdateCurrent is asked, as Android does.</summary>
		static readonly List<PendingIntent> held = new List<PendingIntent>();
		const PendingIntentFlags Requests = PendingIntentFlags.NoCreate | PendingIntentFlags.CancelCurrent | PendingIntentFlags.UpdateCurrent;

		readonly Kind kind;
		readonly Context context;
		readonly int requestCode;
		readonly PendingIntentFlags flags;

		public Intent Intent { get; private set; }

		PendingIntent(Kind kind, Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			this.kind = kind; this.context = context; this.requestCode = requestCode; Intent = intent; this.flags = flags & ~Requests;
		}

		static PendingIntent Get(Kind kind, Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			var asked = new PendingIntent(kind, context, requestCode, intent, flags);
			lock (held)
			{
				int i = held.IndexOf(asked);
				// NoCreate is stripped by the constructor and never checked. When nothing matches,
				// a new pending intent is made and held anyway, where Android returns null.
				if (i >= 0 && (flags & PendingIntentFlags.CancelCurrent) == 0)
				{
					if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
						held[i].Intent = intent;
					return held[i];
				}
				if (i >= 0)
					held.RemoveAt(i);
				held.Add(asked);
			}
			return asked;
		}

		internal static void ForgetAll()
		{
			lock (held) held.Clear();
		}

		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
			=> Get(Kind.Activity, context, requestCode, intent, flags);

		public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
			=> Get(Kind.Broadcast, context, requestCode, intent, flags);

		public void Send()
		{
			if ((flags & PendingIntentFlags.OneShot) != 0)
				lock (held) held.Remove(this);
			if (kind == Kind.Broadcast)
				Device.SendBroadcast(context, Intent);
			else
				Device.StartActivity(Intent);
		}

		/// <summary>Two pending intents are the same when they do the same thing to the same component with the same flags, as Android matches them.</summary>
		public override bool Equals(object obj) => obj is PendingIntent p && p.kind == kind && p.requestCode == requestCode && p.flags == flags
			&& p.Intent.ComponentType == Intent.ComponentType && p.Intent.Action == Intent.Action;

		/// <summary>
		/// Only the kind, request code, flags, component type and action are matched. Data,
		/// categories and extras take no part, unlike Android's intent matching. So two intents
		/// that differ only in data share one held pending intent.
		/// </summary>
		public override int GetHashCode() => HashCode.Combine(kind, requestCode, flags, Intent.ComponentType, Intent.Action);
	}

	public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

	public class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel(string id, string name, NotificationImportance importance)
		{
			Id = id; Name = name; Importance = importance;
		}
		public string Id { get; }
		public string Name { get; }
		public NotificationImportance Importance { get; }
	}

	public class Notification : Java.Lang.Object
	{
		public string ChannelId { get; private set; }
		public int SmallIcon { get; private set; }
		public string Title { get; private set; }
		public string Text { get; private set; }
		public bool AutoCancel { get; private set; }
		public Android.Net.Uri Sound { get; private set; }
		public PendingIntent ContentIntent { get; private set; }

		public class Builder : Java.Lang.Object
		{
			readonly Notification n = new Notification();

			public Builder(Context context, string channelId) { n.ChannelId = channelId; }

			public Builder SetSmallIcon(int icon) { n.SmallIcon = icon; return this; }
			public Builder SetContentTitle(string title) { n.Title = title; return this; }
			public Builder SetContentText(string text) { n.Text = text; return this; }
			public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
			public Builder SetSound(Android.Net.Uri sound) { n.Sound = sound; return this; }
			public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
			public Notification Build() => n;
		}
	}

	public class NotificationManager : Java.Lang.Object
	{
		static readonly NotificationManager instance = new NotificationManager();
		public static NotificationManager FromContext(Context context) => instance;

		/// <summary>
		/// The body is empty in this stub: the channel is not registered, so its importance affects
		/// nothing, unlike Android.
		/// </summary>
		public void CreateNotificationChannel(NotificationChannel channel) { }
		public void Notify(int id, Notification notification) => Device.Notify(id, notification);
	}
}

namespace Android.Content.PM
{
	public class PackageManager : Java.Lang.Object
	{
	}
}
