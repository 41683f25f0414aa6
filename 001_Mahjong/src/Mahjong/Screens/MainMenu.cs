using System;
using Microsoft.Xna.Framework;
using Salad;

namespace Mahjong.Screens
{
	/// <summary>
	/// The screen the game opens on, and the hub of its dialogs: settings, the exit question on
	/// back, and the review request every few launches until the player has reviewed the game.
	/// </summary>
	public class MainMenu : SaladGameComponent
	{
		/// <summary>The review request comes on every launch whose count is a multiple of this.</summary>
		public const int LaunchesPerReviewRequest = 3;

		public static class ButtonIndexes
		{
			public const int SETTINGS_BUTTON = 0;
		}

		SettingsScreen settingsScreen;
		ExitConfirmDialog exitDialog;
		ReviewDialog reviewDialog;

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
					Color.White, false, "sounds/button", 1.2f));

			RegisterChild(settingsScreen = new SettingsScreen(game));
			RegisterChild(exitDialog = new ExitConfirmDialog(game));
			RegisterChild(reviewDialog = new ReviewDialog(game));
		}

		/// <summary>The first show of a run counts a launch.</summary>
		protected override void OnVisibleChanged(object sender, EventArgs args)
		{
			base.OnVisibleChanged(sender, args);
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
		}

		public override void Draw(GameTime gameTime)
		{
			base.Draw(gameTime);

			// The background fills the letterbox too.
			game.Util.DrawRectangle(batch, new Rectangle((int)-DrawMode.PaddingWidth, (int)-DrawMode.PaddingHeight,
				(int)(DrawMode.BaseWidth + 2 * DrawMode.PaddingWidth) + 1, (int)(DrawMode.BaseHeight + 2 * DrawMode.PaddingHeight) + 1), new Color(20, 90, 50));

			batch.DrawWrappedString(game.GameName.ToUpper(), new Rectangle(0, 200, DrawMode.BaseWidth, 150), FontMode.Center, VerticalAlign.Center, Color.White, false,
				AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"));

			DrawAllButtons();
		}
	}
}
