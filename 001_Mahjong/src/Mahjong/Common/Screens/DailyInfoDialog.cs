/*
 * Shows today's daily puzzle as a pack name and a puzzle number over a dialog background, with a
 * close button and a play button. Play copies the current daily pack and puzzle counter from the
 * app settings into a NewGameConfirmDialog child and pops that child in. Close and the back key
 * both pop this dialog out. Draw reads the settings every frame, so the text follows any change to
 * them.
 */
using Mahjong.GameModel;
using Mahjong.Screens;
using Microsoft.Xna.Framework;
using Salad;

namespace Mahjong.Common.Screens
{
	/// <summary>
	/// Today's daily puzzle (AppSettings.ProcessDailyPuzzle picks it): its pack and number, and a
	/// button that plays it.
	/// </summary>
	public class DailyInfoDialog : SaladGameComponent
	{
		/// <summary>
		/// These are indexes into the buttons passed to InitializeDrawMode, in that order, and
		/// ButtonSelected receives these values.
		/// </summary>
		public static class ButtonIndexes
		{
			public const int CLOSE_BUTTON = 0;
			public const int PLAY_BUTTON = 1;
		}

		readonly DrawMode mainDraw = new DrawMode(1600, 960);
		NewGameConfirmDialog newGameConfirmDialog;

		public DailyInfoDialog(SaladGame game) : base(game)
		{
			keyboardButtonsEnabled = true;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeDrawMode(mainDraw,
				new GameButton(new Vector2(1255, 157), "updated/close_cross", null, null, null, false, "sounds/button", 0.9f),
				new GameButton(new Vector2(800, 690), "updated/buttonGreen", game.GetResourceString("DailyInfoDialog/Play"), "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.4f, 1, new Rectangle(6, 4, 210, 60)));
			RegisterChild(newGameConfirmDialog = new NewGameConfirmDialog(game));
		}

		internal override void OnBackButton()
		{
			ButtonSelected(ButtonIndexes.CLOSE_BUTTON);
		}

		public override void ButtonSelected(int button)
		{
			if (button == ButtonIndexes.CLOSE_BUTTON)
				ChildPopOut();
			else if (button == ButtonIndexes.PLAY_BUTTON)
			{
				var settings = AppSettingsManager.AppSettings;
				// The counter is passed zero-based, as it is stored, while Draw shows it plus one.
				newGameConfirmDialog.Pair = new Pair<LevelDifficulty, int>(settings.CurrentDailyPuzzleLevel, settings.CurrentPuzzleCounter);
				newGameConfirmDialog.ChildPopIn();
			}
		}

		public override void Draw(GameTime gameTime)
		{
			base.Draw(gameTime);
			var settings = AppSettingsManager.AppSettings;
			batch.Draw(ConfirmDialog.Assets.DialogBackground1, new Vector2(DrawMode.BaseWidth / 2, 475), new Vector2(1.6f, 1.0f), Color.White);
			batch.DrawWrappedString(game.GetResourceString("DailyInfoDialog/Title"), new Rectangle(350, 190, 900, 80), FontMode.Center, VerticalAlign.Center, Color.White, false,
				AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"));
			// A counter of 0 reads as puzzle 1, and the pack name is looked up by a resource key
			// built from the enum value.
			batch.DrawWrappedString(string.Format(game.GetResourceString("DailyInfoDialog/Text"), game.GetResourceString("Pack/" + settings.CurrentDailyPuzzleLevel), settings.CurrentPuzzleCounter + 1),
				new Rectangle(350, 310, 900, 250), FontMode.Center, VerticalAlign.Center, Color.White, true, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export"));
			DrawAllButtons();
		}
	}
}
