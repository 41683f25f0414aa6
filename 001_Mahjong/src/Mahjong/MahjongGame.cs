using Microsoft.Xna.Framework;
using Salad;
using Mahjong.Screens;

namespace Mahjong
{
	public class MahjongGame : SaladGame
	{
		public static MahjongGame Current { get; private set; }

		/// <summary>The music track, an asset name.</summary>
		string musicKey;

		public MahjongGame()
		{
			Current = this;
		}

		public override string GameName => "Mahjong";

		protected override void Initialize()
		{
			base.Initialize();
			RegisterScreen("mainMenu", new MainMenu(this));
			RegisterScreen("gameModel", new GameModel.GameModelUI(this));
			StartTransition("mainMenu");

			SwitchMusic("sounds/gamesong");
			if (AppSettingsManager.SaladSettings.SFXEnabled)
				PlayMusic();
		}

		public void SwitchMusic(string musicKey)
		{
			this.musicKey = musicKey;
		}

		/// <summary>The activity's media player plays the track, looping, from the UI thread.</summary>
		public void PlayMusic()
		{
			string file = AssetHelper.FileOf(musicKey);
			PlatformHelper.DispatchOnUIThread(() => MainActivity.Current.PlaySound(file));
		}

		public void StopMusic()
		{
			PlatformHelper.DispatchOnUIThread(() => MainActivity.Current.StopSound());
		}

		/// <summary>The game song plays while the sound is on and stops while it is off.</summary>
		public void MusicFollowsSound()
		{
			if (AppSettingsManager.SaladSettings.SFXEnabled)
			{
				SwitchMusic("sounds/gamesong");
				PlayMusic();
			}
			else
				StopMusic();
		}

		protected override void Update(GameTime gameTime)
		{
			// Prizes are awarded when due, whichever screen is up; their messages wait for a reward dialog.
			AppSettingsManager.AppSettings.ExecuteDelayedPrizeIfAny();
			base.Update(gameTime);
		}
	}
}
