/*
 * Lets the player pick a tile theme for a game whose pack and level Show stored earlier. An
 * unlocked theme closes the dialog, starts a new game on the gameModel screen with that theme and
 * switches to that screen. A locked theme stores itself and its price in the static fields and
 * pops in the confirm screen, which was constructed with BuySelectedTheme. Buying only pays and
 * unlocks, so the player then picks the theme again to play.
 */
using System;
using Mahjong.GameModel;
using Microsoft.Xna.Framework;
using Salad;

namespace Mahjong.Screens
{
	/// <summary>
	/// The theme select screen: the game of the level starts with the theme picked. A locked theme
	/// opens ThemePurchaseConfirmScreen, which shows the theme picked last and its price in coins.
	/// </summary>
	public class ThemeDialog : SaladGameComponent
	{
		/// <summary>
		/// These fields are static, so they stay set after this dialog closes. ButtonSelected
		/// writes both just before the confirm screen opens, and BuySelectedTheme reads them.
		/// </summary>
		public static ThemeManager.Theme SelectedTheme;
		public static int SelectedThemePrice;

		const int CLOSE_BUTTON = 0;
		/// <summary>
		/// Holds all enum values in enum order, and theme i owns button i + 1.
		/// </summary>
		static readonly ThemeManager.Theme[] Themes = (ThemeManager.Theme[])Enum.GetValues(typeof(ThemeManager.Theme));

		readonly DrawMode mainDraw = new DrawMode(1600, 960);
		ThemePurchaseConfirmScreen purchaseConfirmScreen;
		PurchaseScreen purchaseScreen;
		LevelDifficulty difficulty;
		int levelId;

		public ThemeDialog(SaladGame game) : base(game)
		{
			keyboardButtonsEnabled = true;
		}

		public static string GetBigBadgeFromTheme(ThemeManager.Theme theme)
		{
			// The path uses the theme's numeric value, the same folder the theme buttons load
			// their image from.
			return "gamemodel/themes/" + (int)theme + "/badge";
		}

		/// <summary>The coins a theme costs; the themes unlocked by default cost none.</summary>
		public static int GetPrice(ThemeManager.Theme theme)
		{
			switch (theme)
			{
				case ThemeManager.Theme.Food:
					return AppConstants.Currency.IAPTilesets.TilesetFoodCostInCoins;
				case ThemeManager.Theme.Winter:
					return AppConstants.Currency.IAPTilesets.TilesetWinterCostInCoins;
				case ThemeManager.Theme.Candy:
					return AppConstants.Currency.IAPTilesets.TilesetCandyCostInCoins;
				case ThemeManager.Theme.Jewels:
					return AppConstants.Currency.IAPTilesets.TilesetJewelsCostInCoins;
			}
			// Any theme not listed above costs 0.
			return 0;
		}

		public override void Initialize()
		{
			base.Initialize();
			var buttons = new GameButton[Themes.Length + 1];
			buttons[CLOSE_BUTTON] = new GameButton(new Vector2(1330, 110), "updated/close_cross", null, null, null, false, "sounds/button", 0.9f);
			// Themes sit three per row, 320 apart both ways, so theme i = 4 sits at (800, 640).
			for (int i = 0; i < Themes.Length; i++)
				buttons[i + 1] = new GameButton(new Vector2(480 + 320 * (i % 3), 320 + 320 * (i / 3)), "gamemodel/themes/" + (int)Themes[i] + "/themebutton", null, null, null, false, "sounds/button");
			InitializeDrawMode(mainDraw, buttons);
			RegisterChild(purchaseConfirmScreen = new ThemePurchaseConfirmScreen(game, BuySelectedTheme));
			RegisterChild(purchaseScreen = new PurchaseScreen(game));
		}

		/// <summary>The confirmed theme is paid for in coins and unlocked; with too few coins the shop opens on its coins.</summary>
		void BuySelectedTheme()
		{
			var settings = AppSettingsManager.AppSettings;
			// Coins are compared before anything changes, so a short balance leaves both the coins
			// and the locks as they were.
			if (settings.PlayerInfo.Coins < SelectedThemePrice)
			{
				purchaseScreen.ShowMessageThatUserCanGetCoinsHere();
				purchaseScreen.SetTab(true);
				purchaseScreen.ChildFadeIn();
				return;
			}
			// Coins go down before the unlock, and the call below saves both changes together.
			settings.PlayerInfo.Coins -= SelectedThemePrice;
			settings.UnlockTheme(SelectedTheme);
			GameServicesHelper.Instance.SaveSettings();
		}

		/// <summary>Opens the dialog for a game of the level.</summary>
		public void Show(LevelDifficulty difficulty, int levelId)
		{
			// These are kept for ButtonSelected, which starts the game with them once an unlocked
			// theme is chosen.
			this.difficulty = difficulty;
			this.levelId = levelId;
			ChildFadeIn();
		}

		internal override void OnBackButton()
		{
			ButtonSelected(CLOSE_BUTTON);
		}

		public override void ButtonSelected(int button)
		{
			if (button == CLOSE_BUTTON)
			{
				ChildPopOut();
				return;
			}
			// Button 1 is the first theme, because button 0 is close.
			var theme = Themes[button - 1];
			if (!AppSettingsManager.AppSettings.IsThemeUnlocked(theme))
			{
				SelectedTheme = theme;
				SelectedThemePrice = GetPrice(theme);
				purchaseConfirmScreen.ChildPopIn();
				return;
			}
			ChildPopOut();
			((GameModelUI)game["gameModel"]).NewGame(difficulty, levelId, theme, false);
			game.StartTransition("gameModel");
		}

		public override void Draw(GameTime gameTime)
		{
			base.Draw(gameTime);
			batch.Draw(ConfirmDialog.Assets.DialogBackground1, new Vector2(800, 480), new Vector2(1.9f, 1.45f), Color.White);
			batch.DrawWrappedString(game.GetResourceString("ThemeDialog/Title"), new Rectangle(350, 60, 900, 90), FontMode.Center, VerticalAlign.Center, Color.White, false,
				AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"));
			DrawAllButtons();
			// A locked theme shows its price.
			for (int i = 0; i < Themes.Length; i++)
				if (!AppSettingsManager.AppSettings.IsThemeUnlocked(Themes[i]))
				{
					// The price sits in a 200-wide box, 132 below the center of the theme button.
					var center = DrawMode.Buttons[i + 1].Center;
					batch.DrawWrappedString(GetPrice(Themes[i]).ToString(), new Rectangle((int)center.X - 100, (int)center.Y + 132, 200, 50), FontMode.Center, VerticalAlign.Center, Color.White, false,
						AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export"));
				}
		}
	}
}
