using System.IO;
using Android.App;

namespace Mahjong
{
	/// <summary>
	/// The addresses of the studio's servers, from the servers.txt asset shipped with the game.
	/// </summary>
	internal static class ServerSettings
	{
		/// <summary>
		/// The address set for the name, or null when the asset does not set one. Other settings
		/// shipped as such an asset (billing.txt, ads.txt) are read by naming the asset.
		/// </summary>
		public static string Get(string name, string asset = "servers.txt")
		{
			try
			{
				using (var reader = new StreamReader(Application.Context.Assets.Open(asset)))
				{
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						if (line.StartsWith(name + "="))
							return line.Substring(name.Length + 1).Trim();
					}
				}
			}
			catch (Java.IO.FileNotFoundException)
			{
			}
			return null;
		}
	}
}
