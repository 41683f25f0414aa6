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

		public bool Ready => gameServices != null;
		public bool SignedIn => gameServices != null && gameServices.CurrentState == GameServicesState.SignedIn;
		public string PlayerName => SignedIn ? gameServices.PlayerName : null;

		public void SignIn() => gameServices.SignIn();
		public void SignOut() => gameServices.SignOut();

		/// <summary>Saves the settings on this device.</summary>
		public void SaveSettings()
		{
			AppSettingsManager.SaveSettings();
		}
	}
}
