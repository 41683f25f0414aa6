/*
 * Reminder settings for the Mahjong game. A notification is due only when the main activity is not
 * visible and either a prize is ready or a new daily puzzle exists. The first alarm is one day
 * away and later ones two days, with no alarm at all while the game is on screen. Message text
 * rotates through six strings in a shuffled order stored in shared preferences, so each string
 * shows once per cycle.
 */
using Android.Content;
using LORVIVIO.Reminder;
using Salad;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mahjong
{
	public class MahjongReminderConfig : ReminderConfig
	{
		private const string PrefsName = "lorvivio-mahjong-reminder-prefs";
		private const string PrefKey = "messages";
		private const char Separator = ',';

		private AppSettings Settings => AppSettingsManager.AppSettings;

		public MahjongReminderConfig(Context context) : base(context)
		{
			// When this is built from a broadcast the app settings may not be loaded yet, so they
			// are loaded here before CheckAvailable uses them.
			if (Settings == null)
			{
				AppSettingsManager.LoadSettings();
				Log("loaded settings");
			}
		}

		/// <summary>
		/// Each read reruns all the checks; ReminderHelper reads this once per alarm.
		/// </summary>
		public override bool Available => CheckAvailable();

		public override int Delay => GetDelay(false);
		public override int RescheduleDelay => GetDelay(true);

		public override string Title => Context.Resources.GetString(Resource.String.reminder_title);
		public override string Message => GetMessage();
		public override int Icon => Resource.Drawable.icon;

		public override Type LaunchType => typeof(MainActivity);

		private string GetMessage()
		{
			int[] messageIds = new[]{
				Resource.String.reminder_message_0,
				Resource.String.reminder_message_1,
				Resource.String.reminder_message_2,
				Resource.String.reminder_message_3,
				Resource.String.reminder_message_4,
				Resource.String.reminder_message_5,
			};

			var prefs = Context.GetSharedPreferences(PrefsName, FileCreationMode.Private);

			string serializedMessages;
			List<int> messageIdxs;
			serializedMessages = prefs.GetString(PrefKey, null);
			// A missing or unparseable saved list starts a fresh shuffle; -1 bars no index from
			// the first slot.
			if (serializedMessages == null || (messageIdxs = DeserializeIntArray(serializedMessages)) == null) {
				messageIdxs = RandomizeMessages(-1, messageIds.Length);
			}
			// Shows the head of the saved order. If it was the last entry, a new shuffle is made
			// whose first entry differs from it, so the same text never shows twice in a row
			// across cycles. Example: saved "3,1" shows 3 and saves "1"; the next call shows 1 and
			// saves a new order that does not start with 1.
			var messageIdx = messageIdxs[0];
			if (messageIdxs.Count == 1) {
				messageIdxs = RandomizeMessages(messageIdx, messageIds.Length);
			} else {
				messageIdxs.RemoveAt(0);
			}
			serializedMessages = SerializeIntArray(messageIdxs);
			prefs.Edit().PutString(PrefKey, serializedMessages).Commit();

			Log($"currentMessage: {messageIdx}, next messages: {serializedMessages}");
			return Context.Resources.GetString(messageIds[messageIdx]);
		}

		private bool CheckAvailable()
		{
			Log("checking for reminder");

			// The game never notifies while it is on screen.
			if (MainActivity.IsVisible())
			{
				Log("activity visible");
				return false;
			}

			if (Settings.CheckPrizeReady())
			{
				Log("prize ready");
				return true;
			}

			// The daily puzzle state is processed first so that NewDailyPuzzle is current when it
			// is read.
			Settings.ProcessDailyPuzzle();
			if (Settings.NewDailyPuzzle)
			{
				Log("new daily puzzle");
				return true;
			}

			return false;
		}

		private void Log(string message)
		{
			Wombat.WombatAuxLogger.Log("reminder_config", message);
		}

		/// <summary>
		/// Returns seconds: 86400 for the first alarm and 172800 for each reschedule. It returns 0
		/// while the activity is visible, which ReminderHelper treats as "set no alarm".
		/// </summary>
		private int GetDelay(bool reschedule)
		{
			if (MainActivity.IsVisible())
				return 0;

			// once per day
			int delay = 24 * 60 * 60;
			if (reschedule)
				delay *= 2;
			return delay;
		}

		/// <summary>
		/// Draws random indices and skips repeats until each index from 0 to messageCount-1 appears
		/// once. lastMessage is barred only from the first slot and is then reset to -1. Example:
		/// with last 2 and count 3, orders such as 0,2,1 or 1,0,2 can result, but never one
		/// starting with 2.
		/// </summary>
		private List<int> RandomizeMessages(int lastMessage, int messageCount)
		{
			Random rnd = new Random();
			List<int> messageArray = new List<int>();
			while (messageArray.Count < messageCount) {
				var n = rnd.Next(messageCount);
				if (n == lastMessage || messageArray.Contains(n))
					continue;
				messageArray.Add(n);
				lastMessage = -1;
			}
			return messageArray;
		}

		private List<int> DeserializeIntArray(string str)
		{
			try {
				// Any parse failure, including an empty string, returns null, which GetMessage
				// treats as having no saved list.
				return str.Split(Separator).Select(i => Convert.ToInt32(i)).ToList();
			}
			catch {
				return null;
			}
		}

		private string SerializeIntArray(List<int> intArray)
		{
			// Joins with commas; for example [4,0,2] becomes "4,0,2".
			return String.Join(Separator, intArray.Select(i => i.ToString()).ToArray());
		}
	}
}
