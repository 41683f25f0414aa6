/*
 * Shows a game-over panel with a title and three buttons: a close cross, main menu and replay. Any
 * button press first saves settings. Close and main menu both go to the main menu. Replay starts a
 * new game with the difficulty, id and theme from the stored level starting state, and marks a
 * daily puzzle as in progress when the game model reports one. The dialog then pops out.
 */
using System;
using Salad;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Salad.Tweening;
using Salad.Tweening.Easings;
using Mahjong.GameModel;
using Mahjong.Screens;
using Mahjong.Utils;

namespace Mahjong.Screens
{
  public class GameOverDialog : SaladGameComponent
  {
    public int MAIN_MENU_BUTTON = 1;
    public int RESTART_BUTTON = 2;
    private DrawMode mainDraw = new DrawMode(1600, 960);

    /// <summary>
    /// Left at the default 0 until Initialize assigns it the same value.
    /// </summary>
    public int CLOSE_BUTTON;

    private static class Assets
    {
        public const string Dialog = "updated/miscdialogs/dialog_gameover";
    }

    public GameOverDialog(SaladGame game) : base(game)
    {
        keyboardButtonsEnabled = true;
    }

    public override void Initialize()
    {
      base.Initialize();

	        GameButton[] buttons = new GameButton[3];
	        // Each index field is assigned next to a write that uses a literal index, so the
	        // fields and literals must agree.
	        CLOSE_BUTTON = 0;
	        // The close cross plays the back sound, unlike the other two buttons.
	        buttons[0] = new GameButton(new Vector2(1051, 209), "updated/close_cross", null, null, color: null, playSound: "sounds/back", scale: 0.8f);
	        MAIN_MENU_BUTTON = 1;
	        buttons[1] = new GameButton(new Vector2(805, 380), "updated/buttonGreen", game.GetResourceString("PauseDialog/MainMenu"), "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.8f, -1, new Rectangle(-52, -17, 316, 105));
	        RESTART_BUTTON = 2;
	        buttons[2] = new GameButton(new Vector2(805, 620), "updated/buttonOrange", game.GetResourceString("PauseDialog/Replay"), "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.8f, -1, new Rectangle(-52, -17, 316, 105));
	        this.InitializeDrawMode(mainDraw, buttons);
	        this.RegisterDemandAssets(new string[]
	        {
	            "language/resume",
	            "pause/dialog",
	            "language/replay"
	        });
    }
    protected override void OnVisibleChanged(object sender, EventArgs args)
    {
      base.OnVisibleChanged(sender, args);
      SaladAnalytics.Instance.Dialog.OnDialogVisibilityChanged(this, "GameOverDialog");
    }

    internal override void OnBackButton()
    {
      ButtonSelected(CLOSE_BUTTON);
    }

    public override void ButtonSelected(int button)
    {
      // Settings are saved before branching, for every button value.
      GameServicesHelper.Instance.SaveSettings();
      if (button == MAIN_MENU_BUTTON || button == CLOSE_BUTTON)
      {
        game.StartTransition("mainMenu");
      }
      else if (button == RESTART_BUTTON)
      {
        // The in-progress flag is set only when the current game is a daily puzzle; other replays
        // leave it unchanged.
        if (((GameModelUI)game["gameModel"]).IsDailyPuzzle)
        {
          AppSettingsManager.AppSettings.DailyPuzzleInProgress = true;
        }
        ((GameModelUI)game["gameModel"]).NewGame(AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelDificulty, AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelId, AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelTheme, false);
      }
      ChildPopOut();
    }
    public override void Update(GameTime gameTime)
    {
      base.Update(gameTime);
    }

    public override void Draw(GameTime gameTime)
    {
      base.Draw(gameTime);

      Texture2D texture = AssetHelper.GetTexture(Assets.Dialog);
      // The panel is scaled 0.9 wide and 0.85 tall around the origin that GetOrigin returns for
      // the texture.
      batch.Draw(texture,  new Vector2(805, 480), null, Color.White, 0, texture.GetOrigin(), new Vector2(0.9f, 0.85f), SpriteEffects.None, 0);
      batch.DrawWrappedString(game.GetResourceString("GameOverDialog/Title"), new Microsoft.Xna.Framework.Rectangle(580, 172, 450, 70), Salad.FontMode.Center, Salad.VerticalAlign.Center, Color.White, false, new[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue") });

      DrawAllButtons();
    }
  }
}
