/*
 * Shows the level packs first and, once one is picked, that pack's level buttons, all in one
 * dialog whose state is the nullable pack field. The pack buttons come first in the button array,
 * followed by a fixed block of ten level buttons. GetButtonState hides whichever group is not
 * current and greys out packs whose badge threshold is not met. Picking a level hands the pack and
 * the zero-based level index to NewGameConfirmDialog. Closing while a pack is shown returns to the
 * pack list, and closing from the list pops the dialog out.
 */
using System;
using System.Linq;
using Mahjong.GameModel;
using Microsoft.Xna.Framework;
using Salad;

namespace Mahjong.Screens
{
	/// <summary>
	/// Picks a pack, then one of its levels, whose new game NewGameConfirmDialog confirms. A pack
	/// that needs more badges than the player has won stays locked.
	/// </summary>
	public class LevelSelectDialog : SaladGameComponent
	{
		const int CLOSE_BUTTON = 0;
		const int FIRST_PACK_BUTTON = 1;
		const int LEVEL_BUTTONS = 10;

		/// <summary>
		/// Holds every enum value below DailyOther in enum order, and that order fixes each pack's
		/// button index and grid slot.
		/// </summary>
		static readonly LevelDifficulty[] Packs = ((LevelDifficulty[])Enum.GetValues(typeof(LevelDifficulty))).Where(d => d < LevelDifficulty.DailyOther).ToArray();
		/// <summary>
		/// With six packs, say, the pack buttons take indexes 1 to 6 and the level buttons start at
		/// 7.
		/// </summary>
		static readonly int FirstLevelButton = FIRST_PACK_BUTTON + Packs.Length;

		readonly DrawMode mainDraw = new DrawMode(1600, 960);
		NewGameConfirmDialog newGameConfirmDialog;
		/// <summary>The pack whose levels are shown; none while the packs are shown.</summary>
		LevelDifficulty? pack;

		public LevelSelectDialog(SaladGame game) : base(game)
		{
			keyboardButtonsEnabled = true;
		}

		public override void Initialize()
		{
			base.Initialize();
			string font = "fonts/franklin_gothic_demi_cond_regular49";
			var buttons = new GameButton[FirstLevelButton + LEVEL_BUTTONS];
			buttons[CLOSE_BUTTON] = new GameButton(new Vector2(1330, 150), "updated/close_cross", null, null, null, false, "sounds/button", 0.9f);
			// Packs sit three per row, 320 apart, with rows 160 apart, so the fifth pack (i = 4)
			// sits at (800, 490).
			for (int i = 0; i < Packs.Length; i++)
				buttons[FIRST_PACK_BUTTON + i] = new GameButton(new Vector2(480 + 320 * (i % 3), 330 + 160 * (i / 3)), "updated/buttonGreen", game.GetResourceString("Pack/" + Packs[i]), font, Color.White, false, "sounds/button", 1.2f);
			// Levels sit five per row, 200 apart, so level 8 (i = 7) sits at (800, 600).
			for (int i = 0; i < LEVEL_BUTTONS; i++)
				buttons[FirstLevelButton + i] = new GameButton(new Vector2(400 + 200 * (i % 5), 400 + 200 * (i / 5)), "updated/buttonBlue2", (i + 1).ToString(), font, Color.White, false, "sounds/button", 0.8f);
			InitializeDrawMode(mainDraw, buttons);
			RegisterChild(newGameConfirmDialog = new NewGameConfirmDialog(game));
		}

		public override void ChildFadeIn()
		{
			// Each time the dialog fades in, it starts on the pack list.
			pack = null;
			base.ChildFadeIn();
		}

		protected override GameButtonState GetButtonState(int button)
		{
			// A pack with eight levels leaves the last two of the ten level buttons invisible.
			if (button >= FirstLevelButton)
				return pack != null && button - FirstLevelButton < Levels.Count(pack.Value) ? GameButtonState.ClickableNormal : GameButtonState.NonClickableInvisible;
			if (button >= FIRST_PACK_BUTTON)
			{
				if (pack != null)
					return GameButtonState.NonClickableInvisible;
				return AppSettingsManager.AppSettings.IsLevelPackUnlockedWithBadges(Packs[button - FIRST_PACK_BUTTON]) ? GameButtonState.ClickableNormal : GameButtonState.NonClickableGrey;
			}
			return GameButtonState.ClickableNormal;
		}

		internal override void OnBackButton()
		{
			ButtonSelected(CLOSE_BUTTON);
		}

		public override void ButtonSelected(int button)
		{
			if (button == CLOSE_BUTTON)
			{
				if (pack != null)
					pack = null;
				else
					ChildPopOut();
			}
			else if (button < FirstLevelButton)
				pack = Packs[button - FIRST_PACK_BUTTON];
			else
			{
				// pack is set here, because level buttons are only clickable while a pack is
				// shown.
				newGameConfirmDialog.Pair = new Pair<LevelDifficulty, int>(pack.Value, button - FirstLevelButton);
				newGameConfirmDialog.ChildPopIn();
			}
		}

		public override void Draw(GameTime gameTime)
		{
			base.Draw(gameTime);
			batch.Draw(ConfirmDialog.Assets.DialogBackground1, new Vector2(800, 480), new Vector2(1.9f, 1.35f), Color.White);
			string title = pack != null ? game.GetResourceString("Pack/" + pack) : string.Format(game.GetResourceString("LevelSelect/Badges"), AppSettingsManager.AppSettings.GetNumUnlockedBadges());
			batch.DrawWrappedString(title, new Rectangle(350, 110, 900, 100), FontMode.Center, VerticalAlign.Center, Color.White, false, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"));
			DrawAllButtons();
			if (pack != null)
				return;
			// A locked pack shows the badges it needs.
			for (int i = 0; i < Packs.Length; i++)
				if (!AppSettingsManager.AppSettings.IsLevelPackUnlockedWithBadges(Packs[i]))
				{
					// The number of badges needed is drawn in a 300-wide box, 45 below the center
					// of the pack button.
					var center = DrawMode.Buttons[FIRST_PACK_BUTTON + i].Center;
					batch.DrawWrappedString(string.Format(game.GetResourceString("LevelSelect/Needs"), AppConstants.BadgeThresholds.GetNumBadgesForDifficulty(Packs[i])),
						new Rectangle((int)center.X - 150, (int)center.Y + 45, 300, 50), FontMode.Center, VerticalAlign.Center, Color.White, false, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export"));
				}
		}
	}
}
