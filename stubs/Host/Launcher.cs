// Stand-in of the Android host's part in starting an app: it finds the launcher activity, drives its
// lifecycle as Android does and runs the UI thread's message loop until the activity finishes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Emulation;
using Android.OS;

namespace Host
{
	public static class Launcher
	{
		/// <summary>The class marked [Activity(MainLauncher = true)] in the app's assemblies.</summary>
		public static Type FindMainActivity()
		{
			var main = AppManifest.Types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			if (main != null)
				return main;
			throw new InvalidOperationException("no activity is marked MainLauncher");
		}

		static void Call(Activity activity, string name, params object[] args)
		{
			Console.WriteLine($"[host] {activity.GetType().Name}.{name}");
			var method = typeof(Activity).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			try
			{
				method.Invoke(activity, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		/// <summary>
		/// Creates the activity on this thread, which becomes its UI thread, and brings it to the
		/// foreground. afterCreate runs between OnCreate and OnStart; savedInstanceState is the state
		/// a recreated activity gets back.
		/// </summary>
		public static Activity Launch(Type activityType, Intent intent = null, Action<Activity> afterCreate = null, Bundle savedInstanceState = null)
		{
			Device.UiThreadId = Environment.CurrentManagedThreadId;
			var activity = (Activity)Activator.CreateInstance(activityType);
			// The activity is single-task: an intent that starts its class again reaches it as a new intent.
			// The home screen's intent brings up the launcher, which sends the app to the background.
			Device.ActivityStarter = started =>
			{
				if (started.ComponentType == activityType)
					Device.Post(() => DeliverNewIntent(activity, started));
				else if (started.Action == Intent.ActionMain && started.Categories.Contains(Intent.CategoryHome))
					Device.Post(() => { if (!activity.IsDestroyed && !IsInBackground(activity)) MoveToBackground(activity); });
			};
			activity.Intent = intent ?? new Intent(Intent.ActionMain).AddCategory("android.intent.category.LAUNCHER");
			Call(activity, "OnCreate", new object[] { savedInstanceState });
			afterCreate?.Invoke(activity);
			Call(activity, "OnStart");
			Call(activity, "OnResume");
			return activity;
		}

		/// <summary>Sends the activity to the background, as the home button does.</summary>
		static readonly HashSet<Activity> inBackground = new HashSet<Activity>();

		public static bool IsInBackground(Activity activity) => inBackground.Contains(activity);

		public static Bundle MoveToBackground(Activity activity)
		{
			inBackground.Add(activity);
			Call(activity, "OnPause");
			var state = new Bundle();
			Call(activity, "OnSaveInstanceState", state);
			Call(activity, "OnStop");
			return state;
		}

		public static void BringToForeground(Activity activity)
		{
			inBackground.Remove(activity);
			Call(activity, "OnStart");
			Call(activity, "OnResume");
		}

		/// <summary>
		/// Hands a new intent to the activity as Android does to a single-task one: a stopped activity
		/// gets it and comes to the foreground; a resumed one is paused around it.
		/// </summary>
		public static void DeliverNewIntent(Activity activity, Intent intent)
		{
			if (activity.IsDestroyed)
				return;
			if (IsInBackground(activity))
			{
				Call(activity, "OnNewIntent", intent);
				BringToForeground(activity);
			}
			else
			{
				Call(activity, "OnPause");
				Call(activity, "OnNewIntent", intent);
				Call(activity, "OnResume");
			}
		}

		/// <summary>Runs the UI thread's messages until the activity finishes (or the time is up), then destroys it.</summary>
		public static void RunUntilFinished(Activity activity, TimeSpan? timeout = null)
		{
			var end = timeout.HasValue ? DateTime.UtcNow + timeout.Value : DateTime.MaxValue;
			while (!activity.IsFinishing && DateTime.UtcNow < end)
			{
				if (Device.RunPending() == 0)
					Thread.Sleep(10);
			}
			Destroy(activity);
		}

		/// <summary>Pauses, stops and destroys the activity.</summary>
		public static void Destroy(Activity activity)
		{
			if (!activity.IsFinishing)
				activity.Finish();
			if (!inBackground.Remove(activity))
			{
				Call(activity, "OnPause");
				Call(activity, "OnStop");
			}
			Call(activity, "OnDestroy");
			Device.RunPending();
		}
	}
}
