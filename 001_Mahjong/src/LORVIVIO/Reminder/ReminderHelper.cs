/*
 * Schedules and shows a recurring local reminder notification. ScheduleReminder(Type) saves the
 * config type's full name in shared preferences and sets a wakeup alarm that broadcasts to
 * ReminderPublisher. When the alarm fires, ShowNotification rebuilds the config from the saved
 * name, notifies if the config reports it is available, and then schedules again with
 * RescheduleDelay. The chain continues until a delay of zero or less comes back or CancelReminder
 * is called. Every alarm uses the same broadcast PendingIntent, so a new schedule replaces any
 * pending one.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Wombat;
using System;

namespace LORVIVIO.Reminder
{
	public class ReminderHelper
	{
		private const string Tag = "reminder";
		private const string ChannelId = "lorvivio_notifications";
		/// <summary>
		/// Every reminder uses this fixed id, so a new notification replaces the previous one
		/// instead of stacking.
		/// </summary>
		private const int NotificationId = 1337;

		private const string PreferencesName = "lorvivio_reminder_pref";
		private const string ConfigTypeKey = "lorvivio_config_type";

		private readonly Context _context;
		private readonly ISharedPreferences _prefs;
		private readonly AlarmManager _alarmManager;

		public ReminderHelper(Context context)
		{
			_context = context;
			_prefs = context.GetSharedPreferences(PreferencesName, FileCreationMode.Private);
			_alarmManager = AlarmManager.FromContext(context);
		}

		public void ScheduleReminder(Type configType)
		{
			var config = GetConfig(configType);
			ScheduleReminder(config, config.Delay);
		}

		public void CancelReminder()
		{
			Log("cancelling timer");
			_alarmManager.Cancel(CreatePendingIntent());
		}

		public void ShowNotification()
		{
			var config = GetConfig();
			if (config.Available)
			{
				Log("showing notification");
				ShowNotification(config);
			}

			ScheduleReminder(config, config.RescheduleDelay);
		}

		private void ScheduleReminder(ReminderConfig config, int delay)
		{
			// A delay of zero or less sets no alarm, which ends the chain until
			// ScheduleReminder(Type) is called again.
			if (delay <= 0)
			{
				return;
			}

			Log($"scheduling timer {delay}");
			var alarmType = AlarmType.ElapsedRealtimeWakeup;
			// The delay is in seconds and ElapsedRealtime is in milliseconds since boot, so 86400
			// becomes now + 86,400,000 ms. This clock also runs during sleep and ignores
			// wall-clock changes.
			var time = SystemClock.ElapsedRealtime() + delay * 1000;
			var pendingIntent = CreatePendingIntent();
			_alarmManager.Set(alarmType, time, pendingIntent);
		}

		private void ShowNotification(ReminderConfig config)
		{
			var notificationManager = NotificationManager.FromContext(_context);
			// Android allows creating a channel with an existing id: the channel is kept and its
			// name is updated to the current title.
			var channel = new NotificationChannel(ChannelId, config.Title, NotificationImportance.Default);
			notificationManager.CreateNotificationChannel(channel);

			// ClearTop brings an existing instance of the launch activity to the front instead of
			// stacking another copy on top of it.
			var intent = new Intent(_context, config.LaunchType).AddFlags(ActivityFlags.ClearTop);
			var pendingIntent = PendingIntent.GetActivity(_context, 0, intent, PendingIntentFlags.OneShot);

			var sound = RingtoneManager.GetDefaultUri(RingtoneType.Notification);

			var notification = new Notification.Builder(_context, ChannelId)
				.SetSmallIcon(config.Icon)
				.SetContentTitle(config.Title)
				.SetContentText(config.Message)
				.SetAutoCancel(true)
				.SetSound(sound)
				.SetContentIntent(pendingIntent)
				.Build();

			notificationManager.Notify(NotificationId, notification);
		}

		/// <summary>
		/// When called with no type, the config is rebuilt from the name saved by an earlier call;
		/// when called with a type, that type's name is saved first. This lets the broadcast
		/// receiver, which knows no type, find the same config.
		/// </summary>
		private ReminderConfig GetConfig(Type configType = null)
		{
			if (configType == null)
			{
				var configTypeName = _prefs.GetString(ConfigTypeKey, null);
				configType = Type.GetType(configTypeName);
			}
			else
			{
				_prefs.Edit().PutString(ConfigTypeKey, configType.FullName).Commit();
			}

			return (ReminderConfig) Activator.CreateInstance(configType, _context);
		}

		private PendingIntent CreatePendingIntent()
		{
			// The same context, request code 0 and the same intent always resolve to one
			// PendingIntent. That is what lets Cancel remove an alarm and Set replace one;
			// UpdateCurrent reuses the existing intent.
			var intent = new Intent(_context, typeof(ReminderPublisher));
			return PendingIntent.GetBroadcast(_context, 0, intent, PendingIntentFlags.UpdateCurrent);
		}

		private void Log(string message)
		{
			WombatAuxLogger.Log(Tag, message);
		}
	}
}
