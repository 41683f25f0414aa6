using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Mahjong;

namespace Salad
{
	/// <summary>
	/// The game's access to sign-in and saved games, over the platform's IGameServices.
	/// </summary>
	public class GameServicesHelper
	{
		public static GameServicesHelper Instance { get; } = new GameServicesHelper();

		IGameServices gameServices;

		public void RegisterGameServices(IGameServices services)
		{
			gameServices = services;
		}

		/// <summary>Loads the saved settings at start.</summary>
		public void Initialize()
		{
			AppSettingsManager.LoadSettings();
		}

		/// <summary>False while a sign-in is under way.</summary>
		public bool Ready => gameServices != null && gameServices.CurrentState != GameServicesState.Working;
		public bool SignedIn => gameServices != null && gameServices.CurrentState == GameServicesState.SignedIn;
		public string PlayerName => SignedIn ? gameServices.PlayerName : null;

		public void SignIn() => gameServices.SignIn();
		public void SignOut() => gameServices.SignOut();

		/// <summary>Saves the settings on this device and, when signed in, to the cloud.</summary>
		public void SaveSettings()
		{
			AppSettingsManager.SaveSettings();
			if (!SignedIn)
				return;
			var holder = new CloudSettingsHolder();
			CloudSettings.Prepare().Pack(holder);
			gameServices.SaveAsync(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(holder)));
		}

		/// <summary>Brings back the cloud copy of the settings, if there is one, saves it on this device, and the music follows its sound setting.</summary>
		public async Task RestoreFromCloud()
		{
			byte[] data = await gameServices.LoadAsync();
			CloudSettings cloud = data == null ? null : CloudSettings.Unpack(JsonConvert.DeserializeObject<CloudSettingsHolder>(Encoding.UTF8.GetString(data)));
			if (cloud == null)
				return;
			cloud.Load();
			AppSettingsManager.SaveSettings();
			MahjongGame.Current.MusicFollowsSound();
		}
	}
}
