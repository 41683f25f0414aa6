using System.Threading.Tasks;
using Android.App;
using Android.Gms.Auth.Api.SignIn;
using Android.Gms.Games;

namespace Salad
{
	/// <summary>
	/// IGameServices on Android: Play Games sign-in and saved games for the activity it is made with.
	/// </summary>
	public class AndroidGameServices : IGameServices, ILifecycleListener
	{
		const string SnapshotName = "settings";

		readonly Activity activity;
		readonly GoogleSignInClient signInClient;
		GoogleSignInAccount account;

		public AndroidGameServices(Activity activity)
		{
			this.activity = activity;
			signInClient = GoogleSignIn.GetClient(activity, GoogleSignInOptions.DefaultGamesSignIn);
		}

		public GameServicesState CurrentState { get; private set; } = GameServicesState.SignedOut;
		public string PlayerName => account?.DisplayName;

		/// <summary>The player's sign-in; once signed in, the cloud copy of the settings comes back.</summary>
		public void SignIn() => SignIn(signInClient.SignInAsync(), true);

		void SignIn(Task<GoogleSignInAccount> signIn, bool restoreFromCloud)
		{
			CurrentState = GameServicesState.Working;
			signIn.ContinueWith(done => activity.RunOnUiThread(() =>
			{
				account = done.IsCompletedSuccessfully ? done.Result : null;
				CurrentState = account != null ? GameServicesState.SignedIn : GameServicesState.SignedOut;
				if (account != null && restoreFromCloud)
					_ = GameServicesHelper.Instance.RestoreFromCloud();
			}));
		}

		public void SignOut()
		{
			signInClient.SignOutAsync();
			account = null;
			CurrentState = GameServicesState.SignedOut;
		}

		public void RevokeAccess() => SignOut();

		SnapshotsClient Snapshots => GamesClass.GetSnapshotsClient(activity, account);

		public Task<byte[]> LoadAsync() => account != null ? Snapshots.ReadAsync(SnapshotName) : Task.FromResult<byte[]>(null);
		public Task SaveAsync(byte[] data) => account != null ? Snapshots.WriteAsync(SnapshotName, data) : Task.CompletedTask;
		public Task ClearAsync() => account != null ? Snapshots.DeleteAsync(SnapshotName) : Task.CompletedTask;

		/// <summary>A player who signed in before is signed in again without asking.</summary>
		public void OnResume()
		{
			if (CurrentState == GameServicesState.SignedOut)
				SignIn(signInClient.SilentSignInAsync(), false);
		}

		public void OnPause() { }
		public void OnDestroy() { }
	}
}
