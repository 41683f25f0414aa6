/*
 * Abstract settings that a reminder scheduler reads: whether to notify, the delays in seconds
 * before the first alarm and each later one, the notification text and icon, and which activity a
 * tap opens.
 */
using System;
using Android.Content;

namespace LORVIVIO.Reminder
{
	public abstract class ReminderConfig
	{
		public abstract bool Available { get; }
		public abstract int Delay { get; }
		public abstract int RescheduleDelay { get; }

		public abstract string Title { get; }
		public abstract string Message { get; }
		public abstract int Icon { get; }

		public abstract Type LaunchType { get; }

		protected Context Context { get; private set; }

		/// <summary>
		/// ReminderHelper creates subclasses through Activator.CreateInstance with a Context
		/// argument, so every subclass must keep a constructor that takes only a Context.
		/// </summary>
		public ReminderConfig(Context context)
		{
			Context = context;
		}
	}
}
