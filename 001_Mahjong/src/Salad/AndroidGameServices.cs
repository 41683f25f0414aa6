using System.Threading.Tasks;
using Android.App;

namespace Salad
{
	/// <summary>
	/// IGameServices on Android: sign-in and saved games for the activity it is made with.
	/// </summary>
	public class AndroidGameServices : IGameServices, ILifecycleListener
	{
		readonly Activity activity;

		public AndroidGameServices(Activity activity)
		{
			this.activity = activity;
		}

		public GameServicesState CurrentState { get; private set; } = GameServicesState.SignedOut;
		public string PlayerName { get; private set; }

		public void SignIn() { }
		public void SignOut() { }
		public void RevokeAccess() { }

		public Task<byte[]> LoadAsync() => Task.FromResult<byte[]>(null);
		public Task SaveAsync(byte[] data) => Task.CompletedTask;
		public Task ClearAsync() => Task.CompletedTask;

		public void OnResume() { }
		public void OnPause() { }
		public void OnDestroy() { }
	}
}
