// Stand-in of Google Play services' sign-in (Android.Gms.Auth.Api.SignIn) and of Play Games saved games
// (Android.Gms.Games): a plain sign-in service. It signs in the Google account the host names and keeps
// each account's saved games in a folder of the host's, outside the app's data folder, as the cloud
// would. Which account the app signed in is kept in the app's data folder, so a fresh install starts
// signed out. There is no account picker: SignInAsync signs the device's account in at once.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Auth.Api.SignIn;

namespace Android.Emulation
{
	/// <summary>The device's Google account and the Play Games cloud, as the host sets them.</summary>
	public static class GoogleAccount
	{
		/// <summary>Environment variable naming the device's Google account (by default the user's name).</summary>
		public const string NameVariable = "PLAY_GAMES_ACCOUNT";

		/// <summary>Environment variable naming the folder that stands for the Play Games cloud.</summary>
		public const string CloudDirVariable = "PLAY_GAMES_CLOUD";

		public static string Name { get; set; } = Environment.GetEnvironmentVariable(NameVariable) ?? Environment.UserName;

		public static string CloudDir { get; set; } = Environment.GetEnvironmentVariable(CloudDirVariable)
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "play-games-cloud");
	}
}

namespace Android.Gms.Auth.Api.SignIn
{
	public class GoogleSignInAccount
	{
		internal GoogleSignInAccount(string displayName) { DisplayName = displayName; }

		public string DisplayName { get; }
	}

	public class GoogleSignInOptions
	{
		public static readonly GoogleSignInOptions DefaultGamesSignIn = new GoogleSignInOptions();
	}

	public static class GoogleSignIn
	{
		internal static string AccountFile(Context context) => Path.Combine(context.FilesDir.AbsolutePath, "play-games-account");

		/// <summary>The account the app signed in last; null when it is signed out.</summary>
		public static GoogleSignInAccount GetLastSignedInAccount(Context context)
		{
			var file = AccountFile(context);
			return File.Exists(file) ? new GoogleSignInAccount(File.ReadAllText(file)) : null;
		}

		public static GoogleSignInClient GetClient(Activity activity, GoogleSignInOptions options) => new GoogleSignInClient(activity);
	}

	public class GoogleSignInClient
	{
		readonly Activity activity;

		internal GoogleSignInClient(Activity activity) { this.activity = activity; }

		/// <summary>Signs the device's account in; fails when the device has none.</summary>
		public Task<GoogleSignInAccount> SignInAsync() => Task.Run(() =>
		{
			var name = Emulation.GoogleAccount.Name;
			if (string.IsNullOrEmpty(name))
				throw new InvalidOperationException("there is no Google account on this device");
			File.WriteAllText(GoogleSignIn.AccountFile(activity), name);
			return new GoogleSignInAccount(name);
		});

		/// <summary>Signs the last account in again without asking; fails when the app is signed out.</summary>
		public Task<GoogleSignInAccount> SilentSignInAsync() => Task.Run(() =>
			GoogleSignIn.GetLastSignedInAccount(activity) ?? throw new InvalidOperationException("sign-in required"));

		public Task SignOutAsync()
		{
			File.Delete(GoogleSignIn.AccountFile(activity));
			return Task.CompletedTask;
		}
	}
}

namespace Android.Gms.Games
{
	public static class GamesClass
	{
		public static SnapshotsClient GetSnapshotsClient(Activity activity, GoogleSignInAccount account) => new SnapshotsClient(account);
	}

	/// <summary>The account's saved games, each a named file in the account's folder of the cloud.</summary>
	public class SnapshotsClient
	{
		static readonly object fileLock = new object();
		readonly string dir;

		internal SnapshotsClient(GoogleSignInAccount account)
		{
			dir = Path.Combine(Emulation.GoogleAccount.CloudDir, account.DisplayName);
		}

		/// <summary>The saved game's data; null when there is none.</summary>
		public Task<byte[]> ReadAsync(string name)
		{
			lock (fileLock)
			{
				var file = Path.Combine(dir, name);
				return Task.FromResult(File.Exists(file) ? File.ReadAllBytes(file) : null);
			}
		}

		public Task WriteAsync(string name, byte[] data)
		{
			lock (fileLock)
			{
				Directory.CreateDirectory(dir);
				File.WriteAllBytes(Path.Combine(dir, name), data);
			}
			return Task.CompletedTask;
		}

		public Task DeleteAsync(string name)
		{
			lock (fileLock)
				File.Delete(Path.Combine(dir, name));
			return Task.CompletedTask;
		}
	}
}
