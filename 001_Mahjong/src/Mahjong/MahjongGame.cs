using Microsoft.Xna.Framework;
using Salad;
using Mahjong.Screens;

namespace Mahjong
{
	public class MahjongGame : SaladGame
	{
		public static MahjongGame Current { get; private set; }

		public MahjongGame()
		{
			Current = this;
		}

		public override string GameName => "Mahjong";

		protected override void Initialize()
		{
			RegisterScreen("mainMenu", new MainMenu(this));
			base.Initialize();
			ShowScreen("mainMenu");
		}

		protected override void Update(GameTime gameTime)
		{
			// Prizes are awarded when due, whichever screen is up; their messages wait for a reward dialog.
			AppSettingsManager.AppSettings.ExecuteDelayedPrizeIfAny();
			base.Update(gameTime);
		}
	}
}
