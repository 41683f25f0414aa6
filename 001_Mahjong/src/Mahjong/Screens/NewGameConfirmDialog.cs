/*
 * Asks whether to start a new game. On Yes it pops out a DailyInfoDialog parent if there is one,
 * then has the main menu start the difficulty and level id held in Pair through its theme select
 * flow.
 */
using Mahjong.Common.Screens;
using Mahjong.GameModel;
using Mahjong.Utils;
using Microsoft.Xna.Framework;
using Salad;
using System;

namespace Mahjong.Screens
{
	public class NewGameConfirmDialog : ConfirmDialog
	{
		public Pair<LevelDifficulty, int> Pair { get; set; }

		public NewGameConfirmDialog(SaladGame game)
			: base(game, ConfirmDialog.Mode.ModeNewGame, () => { }, null)
		{
			// Set here because a method of this instance can't be named inside the base
			// constructor call, so the base first receives an empty placeholder.
			onYesClicked = OnNewGameDialogButtonYesClicked;
		}

		public void OnNewGameDialogButtonYesClicked()
		{
			if (Parent is DailyInfoDialog)
			{
				Parent.ChildPopOut();
			}

			MainMenu mainMenu = (MainMenu)game["mainMenu"];
			mainMenu.StartNewGameByShowingThemeSelectDialog(Pair.First, Pair.Second);
		}

		protected override void OnVisibleChangedDerived(object sender, EventArgs args)
		{
			SaladAnalytics.Instance.Dialog.OnDialogVisibilityChanged(this, "ConfirmNewGameDialog");
		}
	}
}
