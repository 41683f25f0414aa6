/*
 * Shows a modal dialog that asks the player to review the game. It draws a scaled dialog texture,
 * a wrapped localized prompt and three buttons in a 1600x960 layout. Each time it becomes visible
 * it logs an impression. Pressing Yes records that the user has reviewed the game, saves the
 * settings, logs a click and opens the platform review flow. Every button, including the back
 * button, ends with ChildPopOut, which closes the dialog.
 */
using System;
using Microsoft.Xna.Framework;
using Wombat;
using Salad;
using Mahjong;
using Salad.Advertising;

namespace Mahjong.Screens
{
    public class ReviewDialog : SaladGameComponent
    {
        public static class Assets
        {
            public const string Dialog = "updated/miscdialogs/ratedialog";
        }

        /// <summary>
        /// Button indices follow the order of the array passed to InitializeDrawMode: 0 is the
        /// close cross, 1 is Yes, 2 is No. CLOSE_BUTTON is left at its default of 0.
        /// </summary>
        public int OK_BUTTON = 1;
        public int CLOSE_BUTTON;
        private DrawMode mainDraw = new DrawMode(1600, 960);

        private MainMenu MainMenu { get { return (MainMenu)game["mainMenu"]; } }

        public ReviewDialog(SaladGame game) : base(game)
        {
            this.keyboardButtonsEnabled = true;
        }

        public override void Initialize()
        {
            base.Initialize();

            InitializeDrawMode(mainDraw, new GameButton[]
            {
            //Close button
                new GameButton (new Vector2(1265, 235), "updated/close_cross", null, null, null, false, "sounds/button", 1.1f),
            // Yes
				new GameButton (new Vector2(DrawMode.BaseWidth/2 - 235, 642), "updated/buttonGreen", game.GetResourceString("Yes"), "fonts/franklin_gothic_demi_cond_regular49" , Color.White, false, "sounds/button", 1.35f, 1, new Rectangle(7, 4, 199, 62)),
            // No
				new GameButton (new Vector2(DrawMode.BaseWidth/2 + 235, 642), "updated/buttonRedNormalSize", game.GetResourceString("No"), "fonts/franklin_gothic_demi_cond_regular49" , Color.White, false, "sounds/button", 1.35f, 1, new Rectangle(7, 4, 199, 62)),
            });
        }

        protected override void OnVisibleChanged(object sender, EventArgs args)
        {
            base.OnVisibleChanged(sender, args);

            // OnVisibleChanged fires on both show and hide, so the impression is logged only on
            // the transition to visible.
            if (this.Visible == true)
            {
                SaladAnalytics.Instance.Review.ReviewGameDialogImpression(this);
            }
        }

        internal override void OnBackButton()
        {
            // Back maps to index 0, so it takes the same path as the close cross: no settings
            // change, then pop out.
            ButtonSelected(CLOSE_BUTTON);
        }

        public override void ButtonSelected(int button)
        {
            if (button == OK_BUTTON)
            {
                // Only index 1 persists the flag and saves before opening the review flow; No
                // (index 2) and close fall straight through to ChildPopOut.
                AppSettingsManager.AppSettings.HasUserReviewGameYet = true;
                AppSettingsManager.SaveSettings();

                SaladAnalytics.Instance.Review.ReviewGameDialogClicked();
                SaladGame.PlatformHelper.Review();
            }

            // Reached for every button index, so the dialog closes whichever button was pressed.
            ChildPopOut();
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
        {
            base.Draw(gameTime);

            // The dialog is centred horizontally at half the base width and drawn before the text
            // and buttons, so those appear on top.
            batch.Draw(Assets.Dialog, new Vector2(DrawMode.BaseWidth / 2, 480), 1.62f);

            batch.DrawWrappedString 
			(game.GetResourceString("Review"), 
             new Rectangle (420,390, 760, 120), 
             FontMode.Center, VerticalAlign.Center, Color.White, true,
             AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue")
            );

            // Buttons.
            DrawAllButtons();
        }

    }
}
