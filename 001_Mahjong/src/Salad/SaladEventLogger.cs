using Android.Util;

namespace Salad
{
	/// <summary>
	/// The framework's event log: a line tagged with its source, an error line when isError is set.
	/// </summary>
	public static class SaladEventLogger
	{
		public static void LogAsync(string tag, string message, bool isError)
		{
			Write(tag, message, isError);
		}

		/// <summary>
		/// For a process that may end right after the call, such as a messaging service.
		/// </summary>
		public static void LogBlocking(string tag, string message, bool isError)
		{
			Write(tag, message, isError);
		}

		static void Write(string tag, string message, bool isError)
		{
			if (isError)
				Log.Error(tag, message);
			else
				Log.Info(tag, message);
		}
	}
}
