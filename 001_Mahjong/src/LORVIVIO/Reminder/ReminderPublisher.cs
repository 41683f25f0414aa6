/*
 * Receives the reminder alarm broadcast and passes it to a new ReminderHelper, which shows the
 * notification if it is due and schedules the next alarm.
 */
using Android.Content;

namespace LORVIVIO.Reminder
{
	[BroadcastReceiver]
	public class ReminderPublisher : BroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			var helper = new ReminderHelper(context);
			helper.ShowNotification();
		}
	}
}
