using System.IO;

namespace Salad
{
	/// <summary>
	/// Keeps the game's settings in the app's data folder. LoadSettings needs no running game, so a
	/// broadcast in a cold process can use it too.
	/// </summary>
	public static class AppSettingsManager
	{
		public static AppSettings AppSettings { get; set; }
		public static SaladSettings SaladSettings { get; set; }

		static readonly object fileLock = new object();

		static string SettingsPath => Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "settings.json");

		public static void LoadSettings()
		{
			lock (fileLock)
			{
				AppSettings = null;
				SaladSettings = null;
				if (File.Exists(SettingsPath))
					GameSerializationData.DeserializeFromStringAndRestoreToGame(File.ReadAllText(SettingsPath));

				if (AppSettings == null || SaladSettings == null)
				{
					AppSettings = new AppSettings();
					SaladSettings = new SaladSettings();
					AppSettings.OnDeserialized();
				}
			}
		}

		public static void SaveSettings()
		{
			lock (fileLock)
			{
				string data = GameSerializationData.SerializeToString();
				if (data == null)
					return;
				// Written beside the file and moved over it, so a crash never leaves half a save.
				string temp = SettingsPath + ".tmp";
				File.WriteAllText(temp, data);
				File.Move(temp, SettingsPath, true);
			}
		}
	}
}
