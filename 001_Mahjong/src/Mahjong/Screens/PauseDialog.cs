/*
 * Pause menu over a running game, with close, main menu, replay and keep-playing buttons drawn on
 * a scaled dialog background. Every choice pops the dialog out. The main menu choice also saves
 * settings, while replay, resume and keep playing mark a daily puzzle as in progress again.
 */
using System;
using Mahjong.Utils.Extensions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Salad;

namespace Mahjong.Screens
{
    public class PauseDialog : SaladGameComponent
    {
        /// <summary>
        /// Slots in the button array built in Initialize. Slot 0 is filled by literal index and
        /// matches RESUME_BUTTON, which the close cross and the back button use.
        /// </summary>
        public int RESUME_BUTTON = 0;
        public int MAIN_MENU_BUTTON = 1;
        public int RESTART_BUTTON = 2;
        public int KEEP_PLAYING = 3;
        private Salad.DrawMode mainDraw = new Salad.DrawMode(1600, 960);

        public PauseDialog(SaladGame game): base(game)
        {
            keyboardButtonsEnabled = true;
        }

        public override void Initialize()
        {
            base.Initialize();

            GameButton[] buttons = new GameButton[4];
            buttons[0] = new GameButton(new Vector2(1050, 148), "updated/close_cross", null, null, null, false, "sounds/button", 0.8f, -1);
            buttons[MAIN_MENU_BUTTON] = new GameButton(new Vector2(805, 315), "updated/buttonGreen", game.GetResourceString("PauseDialog/MainMenu"), "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.8f, -1, new Rectangle(-52, -17, 316, 105));
            buttons[RESTART_BUTTON] = new GameButton(new Vector2(805, 500), "updated/buttonOrange", game.GetResourceString("PauseDialog/Replay"), "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.8f, -1, new Rectangle(-52, -17, 316, 105));
            buttons[KEEP_PLAYING] = new GameButton(new Vector2(805, 685), "updated/buttonBlue2", game.GetResourceString("GameOverDialog/KeepPlaying"), "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.8f, -1, new Rectangle(-52, -17, 316, 105));
            this.InitializeDrawMode(this.mainDraw, buttons);

            RegisterDemandAssets(new String[] { "language/resume", "pause/dialog", "language/replay" });
        }

        protected override void OnVisibleChanged(object sender, EventArgs args)
        {
            base.OnVisibleChanged(sender, args);
            SaladAnalytics.Instance.Dialog.OnDialogVisibilityChanged(this, "PauseDialog");
        }

        static class Assets
        {
            public const string Dialog = "updated/miscdialogs/dialog_gameover";
        }

        internal override void OnBackButton()
        {
            // Back behaves like the close cross, as resume.
            ButtonSelected(RESUME_BUTTON);
        }

        public override void ButtonSelected(int button)
        {
            if (button == MAIN_MENU_BUTTON)
            {
                game.StartTransition("mainMenu");
                // Settings are saved only on the main menu path, right after the transition
                // starts.
                GameServicesHelper.Instance.SaveSettings();
            }
            else if (button == RESTART_BUTTON)
            {

                // Replaying a daily puzzle marks it in progress before the new game starts with
                // the stored difficulty, level id and theme.
                if (((GameModel.GameModelUI)game["gameModel"]).IsDailyPuzzle)
                    AppSettingsManager.AppSettings.DailyPuzzleInProgress = true;
                GameModel.GameModelUI gameModel = (GameModel.GameModelUI)game["gameModel"];
                gameModel.NewGame(AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelDificulty, AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelId,
                    AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelTheme, false);
            }
            else if (button == RESUME_BUTTON || button == KEEP_PLAYING)
            {
                // Resume and keep playing take the same path and only re-mark a daily puzzle as in
                // progress.
                if (((GameModel.GameModelUI)game["gameModel"]).IsDailyPuzzle)
                    AppSettingsManager.AppSettings.DailyPuzzleInProgress = true;
            }
            // Runs after every branch, including indexes that match none of them.
            ChildPopOut();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            Texture2D dialogBackground = AssetHelper.GetTexture(Assets.Dialog);
            // Background centred at (805, 480) in the 1600 by 960 space, scaled to 0.9 in width
            // and 1.05 in height.
            batch.Draw(dialogBackground, new Vector2(805, 480), null, Color.White, 0f, dialogBackground.GetOrigin(), new Vector2(0.9f, 1.05f), SpriteEffects.None, 0);
            batch.DrawWrappedString(game.GetResourceString("PauseDialog/Title"), new Rectangle(580, 108, 450, 70), FontMode.Center, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue") });
            DrawAllButtons();
        }
    }
}
