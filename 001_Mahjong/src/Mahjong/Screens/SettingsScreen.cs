/*
 * The settings dialog with a close cross, a Google Play sign-in toggle and a sound toggle.
 * ButtonSelected dispatches on the button index; close and any unrecognised index pop the dialog
 * out. The sound toggle flips SFXEnabled and starts or stops the game music. Each Draw re-reads
 * that setting to choose the sound icon and re-reads the sign-in state to choose the Sign in or
 * Sign out label, so the display follows state changes without extra calls.
 */
using Mahjong.Utils;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Salad;
using Salad.AD;
using System;

namespace Mahjong.Screens
{
    /// <summary>
    /// The settings dialog.
    /// </summary>
    public class SettingsScreen : SaladGameComponent
    {
        public static class Assets
        {
            public const string SoundOn = "updated/settings_dialog/sound_on";
            public const string SoundOff = "updated/settings_dialog/sound_off";
            public const string GooglePlayIcon = "updated/settings_dialog/google_play";
            public const string DialogBackground = "updated/miscdialogs/dialog_gameover";
        }

        /// <summary>
        /// The screen's Draw Mode
        /// </summary>
        Salad.DrawMode mainDraw = new Salad.DrawMode(1600, 960);

        /// <summary>
        /// These public mutable fields must keep matching the button order in Initialize, because
        /// ButtonSelected and Draw index the buttons with them.
        /// </summary>
        public int BUTTON_CLOSE = 0;
        public int BUTTON_GOOGLE_PLAY = 1;
        public int BUTTON_SOUND = 2;

        /// <summary>
        /// Shifts both the sound button and its label; with -40 the button sits at y 660 and the
        /// label box top at 550 - 40 - 38 = 472.
        /// </summary>
        int soundButtonYOffset = 0;

        /// <summary>
        /// Starts as the on icon; Draw overwrites it from the setting each frame.
        /// </summary>
        private string soundButtonTexture = Assets.SoundOn;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="game">the parent SaladGame</param>
        public SettingsScreen(SaladGame game) : base(game)
        {
            this.keyboardButtonsEnabled = true;
        }

        /// <summary>
        ///  Initialize draw layout
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            int googlePlayX = 800;
            float googlePlayScale = 1f;

            soundButtonYOffset = -40;

            InitializeDrawMode(mainDraw,
                new GameButton(new Vector2(1150, 139), "updated/close_cross",
                null, null, null, false, "sounds/button", 1.0f),
                new GameButton(new Vector2(googlePlayX, 400), Assets.GooglePlayIcon, null, null, null, false, "sounds/button",
                googlePlayScale),
                new GameButton(new Vector2(800, 700 + soundButtonYOffset), Assets.SoundOn, "", "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, 
                "sounds/button", 1.55f)
                );

            // Only the two sound icons are registered here.
            RegisterDemandAssets(new string[] { Assets.SoundOn, Assets.SoundOff});
        }

        protected override void OnVisibleChanged(object sender, EventArgs args)
        {
            base.OnVisibleChanged(sender, args);

            // Logs the visibility change to analytics after base handling, on both show and hide.
            SaladAnalytics.Instance.Dialog.OnDialogVisibilityChanged(this, "SettingsScreen");
        }

        internal override void OnBackButton()
        {
            ButtonSelected(BUTTON_CLOSE);
        }

        public override void ButtonSelected(int button)
        {
            if (button == BUTTON_GOOGLE_PLAY)
            {
                OnButtonClickGplay();
            }
            else if (button == BUTTON_SOUND)
            {
                OnButtonClickSwapSoundSettings();
            }
            else
            {
                ChildPopOut();
            }
        }

        /// <summary>
        /// Does nothing until the game services report ready; otherwise it toggles sign-in, so the
        /// label flips on a later frame once the state changes.
        /// </summary>
        private void OnButtonClickGplay()
        {
            if (GameServicesHelper.Instance.Ready)
            {
                if (GameServicesHelper.Instance.SignedIn)
                {
                    GameServicesHelper.Instance.SignOut();
                }
                else
                {
                    GameServicesHelper.Instance.SignIn();
                }
            }
        }

        /// <summary>
        /// SFXEnabled controls music here as well: enabling it restarts the game song, and
        /// disabling it stops the music.
        /// </summary>
        private void OnButtonClickSwapSoundSettings()
        {
            if (!AppSettingsManager.SaladSettings.SFXEnabled)
            {
                AppSettingsManager.SaladSettings.SFXEnabled = true;
                MahjongGame.Current.SwitchMusic("sounds/gamesong");
                MahjongGame.Current.PlayMusic();
            }
            else
            {
                AppSettingsManager.SaladSettings.SFXEnabled = false;
                MahjongGame.Current.StopMusic();
            }
        }

        public void SetSoundButtonTexture()
        {
            // If the settings object is null, the previous texture is kept.
            if (AppSettingsManager.SaladSettings != null)
            {
                if (AppSettingsManager.SaladSettings.SFXEnabled)
                {
                    soundButtonTexture = Assets.SoundOn;
                }
                else
                {
                    soundButtonTexture = Assets.SoundOff;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            // Body
            Texture2D bodyTexture = AssetHelper.GetTexture(Assets.DialogBackground);
            batch.Draw(bodyTexture, new Vector2(805, 480), null, Color.White, 0, bodyTexture.GetOrigin(), new Vector2(1.25f, 1.07f), SpriteEffects.None, 0);

            SetSoundButtonTexture();
            // The icon is reassigned every frame, so it always reflects the current setting.
            DrawMode.Buttons[BUTTON_SOUND].ButtonTex = soundButtonTexture;

            batch.DrawWrappedString(game.GetResourceString("SettingsFlyoutTItle/Text").ToUpper(), new Rectangle(580, 85, 450, 100),
            FontMode.Center, VerticalAlign.Center, Color.White, false,
            AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"));

            batch.DrawWrappedString(game.GetResourceString("Settings/Sound").ToUpper(), new Rectangle(580, 550 + soundButtonYOffset - 38, 450, 100),
            FontMode.Center, VerticalAlign.Center, Color.White, false,
            AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export"));

            string playerName = GameServicesHelper.Instance.PlayerName;
            // A null player name is drawn as an empty string.
            if (playerName == null)
            {
                playerName = "";
            }

            batch.DrawWrappedString(playerName, new Rectangle(580, 234, 450, 100),
            FontMode.Center, VerticalAlign.Center, Color.White, false,
            AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export"));

            DrawAllButtons();
            
            // Play games sign out
            {
                GameButton gplayButton = mainDraw.Buttons[BUTTON_GOOGLE_PLAY];
                Texture2D gplayTex = AssetHelper.GetTexture(gplayButton.ButtonTex);
                string gplayStringKey = GameServicesHelper.Instance.SignedIn ? "SignOut" : "SignIn";
                string gplayString = game.GetResourceString(gplayStringKey);
                Rectangle gplayTextArea = new Rectangle(185, 14, 200, 80);
                // The 200x80 label box sits at (185, 14) from the button texture's top-left
                // corner, found as centre minus half size; for a 400x100 texture centred at (800,
                // 400) the box lands at (785, 364).
                gplayTextArea.Offset(gplayButton.Center - new Vector2(gplayTex.Width, gplayTex.Height) / 2);
                batch.DrawWrappedString(gplayString, gplayTextArea,
                    FontMode.Center, VerticalAlign.Center, Color.White, false,
                    AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49"));
            }
        }
    }
}
