namespace Wombat
{
	/// <summary>
	/// The studio's log: a line tagged with its source, safe from any thread and from a process
	/// with no game running. Each line also goes to the remote log.
	/// </summary>
	public static class WombatAuxLogger
	{
		public static void Log(string tag, string message)
		{
			Android.Util.Log.Info(tag, message);
			Mahjong.CharonLogger.Log(tag, message);
		}
	}
}
