namespace Wombat
{
	/// <summary>
	/// The client of the studio's cross-promotion and push-registration service.
	/// </summary>
	public static class WombatLib
	{
		const string Tag = "Wombat";

		public static void LogPlatform(string message)
		{
			WombatAuxLogger.Log(Tag, message);
		}
	}
}
