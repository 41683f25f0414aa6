using System;
using Mahjong.Common.Screens;
using Mahjong.GameModel;
using Microsoft.Xna.Framework;
using Salad;
using WombatUIHelpers;

namespace Mahjong.Screens
{
	/// <summary>
	/// The screen the game opens on, and the hub of its dialogs: settings, the exit question on
	/// back, the review request every few launches until the player has reviewed the game, the daily
	/// reward once per interval, the gift of coins for a video, the pop-ups of prizes awarded, the
	/// studio's other games, and the shop.
	/// </summary>
	public class MainMenu : SaladGameComponent
	{
		/// <summary>The review request comes on every launch whose count is a multiple of this.</summary>
		public const int LaunchesPerReviewRequest = 3;

		public static class ButtonIndexes
		{
			public const int SETTINGS_BUTTON = 0;
			public const int PLAY_BUTTON = 1;
			public const int DAILY_BUTTON = 2;
			public const int CONTINUE_BUTTON = 3;
			public const int MORE_GAMES_BUTTON = 4;
			public const int GIFT_BUTTON = 5;
		}

		SettingsScreen settingsScreen;
		ExitConfirmDialog exitDialog;
		ReviewDialog reviewDialog;
		LevelSelectDialog levelSelectDialog;
		DailyInfoDialog dailyInfoDialog;
		ThemeDialog themeDialog;
		DailyRewardDialog dailyRewardDialog;
		AutomaticRewardCollectDialog rewardDialog;
		ShowAdsDialog giftDialog;
		AdPopupDialogUI adPopupDialog;
		AdCrossPromoDialogUI crossPromoDialog;
		PurchaseScreen purchaseScreen;

		bool launchCounted;

		public MainMenu(SaladGame game) : base(game)
		{
			keyboardButtonsEnabled = true;
		}

		public override void Initialize()
		{
			base.Initialize();

			InitializeDrawMode(new DrawMode(1600, 960),
				new GameButton(new Vector2(800, 620), "mainmenu/button1", game.GetResourceString("SettingsFlyoutTItle/Text"), "fonts/franklin_gothic_demi_cond_regular49",
					Color.White, false, "sounds/button", 1.2f),
				new GameButton(new Vector2(800, 420), "mainmenu/button1", game.GetResourceString("MainMenu/Play"), "fonts/franklin_gothic_demi_cond_regular49",
					Color.White, false, "sounds/button", 1.2f),
				new GameButton(new Vector2(800, 520), "mainmenu/button1", game.GetResourceString("MainMenu/Daily"), "fonts/franklin_gothic_demi_cond_regular49",
					Color.White, false, "sounds/button", 1.2f),
				new GameButton(new Vector2(800, 720), "mainmenu/button1", game.GetResourceString("MainMenu/Continue"), "fonts/franklin_gothic_demi_cond_regular49",
					Color.White, false, "sounds/button", 1.2f),
				new GameButton(new Vector2(800, 820), "mainmenu/button1", game.GetResourceString("Crosspromo/Title"), "fonts/franklin_gothic_demi_cond_regular49",
					Color.White, false, "sounds/button", 1.2f),
				new GameButton(new Vector2(1400, 100), "mainmenu/button1", game.GetResourceString("Dialog/TitleFreeCoins"), "fonts/franklin_gothic_demi_cond_regular49",
					Color.White, false, "sounds/button", 1.2f));

			RegisterChild(settingsScreen = new SettingsScreen(game));
			RegisterChild(exitDialog = new ExitConfirmDialog(game));
			RegisterChild(reviewDialog = new ReviewDialog(game));
			RegisterChild(levelSelectDialog = new LevelSelectDialog(game));
			RegisterChild(dailyInfoDialog = new DailyInfoDialog(game));
			RegisterChild(themeDialog = new ThemeDialog(game));
			RegisterChild(dailyRewardDialog = new DailyRewardDialog(game));
			RegisterChild(rewardDialog = new AutomaticRewardCollectDialog(game));
			RegisterChild(giftDialog = new ShowAdsDialog(game, ShowAdsDialog.Mode.ModeMainMenuGift));
			RegisterChild(adPopupDialog = new AdPopupDialogUI(game));
			RegisterChild(crossPromoDialog = new AdCrossPromoDialogUI(game));
			RegisterChild(purchaseScreen = new PurchaseScreen(game));
			// The coin and shuffle counters open the shop.
			RegisterChild(new CurrencyControls(this, DrawMode.BaseWidth, DrawMode.BaseHeight, game, purchaseScreen, new Vector2(130, 40), new Vector2(130, 110), 1, false, CurrencyControls.SnapMode.TopLeft));
		}

		/// <summary>
		/// While no dialog is open, a prize's pop-up comes first, then the daily reward when due, then
		/// a promotion's popup.
		/// </summary>
		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			if (ActiveChild == null)
				rewardDialog.ProcessMessages();
			if (ActiveChild == null)
				dailyRewardDialog.CheckForReward();
			if (ActiveChild == null)
				adPopupDialog.CheckIfPopupShouldBeShown(gameTime);
		}

		/// <summary>The first show of a run counts a launch.</summary>
		protected override void OnVisibleChanged(object sender, EventArgs args)
		{
			base.OnVisibleChanged(sender, args);
			// Today's daily puzzle is picked whenever the menu shows.
			if (Visible)
			{
				AppSettingsManager.AppSettings.ProcessDailyPuzzle();
				if (AppSettingsManager.AppSettings.NewDailyPuzzle)
					AppSettingsManager.SaveSettings();
			}
			if (!Visible || launchCounted)
				return;
			launchCounted = true;

			var settings = AppSettingsManager.AppSettings;
			settings.FeedbackHelperLaunchCount++;
			if (!settings.HasUserReviewGameYet && settings.FeedbackHelperLaunchCount % LaunchesPerReviewRequest == 0)
				reviewDialog.ChildPopIn();
		}

		internal override void OnBackButton()
		{
			exitDialog.ChildPopIn();
		}

		public override void ButtonSelected(int button)
		{
			if (button == ButtonIndexes.SETTINGS_BUTTON)
				settingsScreen.ChildFadeIn();
			else if (button == ButtonIndexes.MORE_GAMES_BUTTON)
				crossPromoDialog.ChildFadeIn();
			else if (button == ButtonIndexes.PLAY_BUTTON)
				levelSelectDialog.ChildFadeIn();
			else if (button == ButtonIndexes.GIFT_BUTTON)
				giftDialog.ChildPopIn();
			else if (button == ButtonIndexes.DAILY_BUTTON)
				dailyInfoDialog.ChildFadeIn();
			else if (button == ButtonIndexes.CONTINUE_BUTTON)
			{
				var start = AppSettingsManager.AppSettings.CurrentLevelStartingState;
				((GameModelUI)game["gameModel"]).NewGame(start.CurrentLevelDificulty, start.CurrentLevelId, start.CurrentLevelTheme, true);
				game.StartTransition("gameModel");
			}
		}

		/// <summary>
		/// Continue shows while a game is kept in progress; the gift is grey while its video cools
		/// down or none is loaded.
		/// </summary>
		protected override GameButtonState GetButtonState(int button)
		{
			if (button == ButtonIndexes.CONTINUE_BUTTON && AppSettingsManager.AppSettings.CurrentGameData.Count == 0)
				return GameButtonState.NonClickableInvisible;
			if (button == ButtonIndexes.GIFT_BUTTON && (!AppSettingsManager.AppSettings.CanWatchVideoDueToTimer(giftDialog.GetVideoZoneFromMode()) || !giftDialog.IsVideoAvailable()))
				return GameButtonState.NonClickableGrey;
			return GameButtonState.ClickableNormal;
		}

		/// <summary>The level picked (and its new game confirmed) is played with the theme picked next.</summary>
		public void StartNewGameByShowingThemeSelectDialog(LevelDifficulty difficulty, int levelId)
		{
			levelSelectDialog.ChildPopOut();
			themeDialog.Show(difficulty, levelId);
		}

		public override void Draw(GameTime gameTime)
		{
			base.Draw(gameTime);

			// The background fills the letterbox too.
			game.Util.DrawRectangle(batch, new Rectangle((int)-DrawMode.PaddingWidth, (int)-DrawMode.PaddingHeight,
				(int)(DrawMode.BaseWidth + 2 * DrawMode.PaddingWidth) + 1, (int)(DrawMode.BaseHeight + 2 * DrawMode.PaddingHeight) + 1), new Color(20, 90, 50));

			batch.DrawWrappedString(game.GameName.ToUpper(), new Rectangle(0, 200, DrawMode.BaseWidth, 150), FontMode.Center, VerticalAlign.Center, Color.White, false,
				AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"));

			// While the gift's video cools down, its button shows the time left.
			var timeToWatch = AppSettingsManager.AppSettings.GetTimeUntilVideoCanBeWatched(giftDialog.GetVideoZoneFromMode());
			DrawMode.Buttons[ButtonIndexes.GIFT_BUTTON].Caption = timeToWatch.Ticks > 0 ? timeToWatch.ToString(@"hh\:mm\:ss") : game.GetResourceString("Dialog/TitleFreeCoins");

			DrawAllButtons();
		}
	}
}
