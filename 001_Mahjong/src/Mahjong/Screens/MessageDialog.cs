/*
 * Shows the text held in the public Message field in a 1600x960 layout with a close cross and an
 * OK button. Any button press, and the back button through close, simply pops the dialog out. Draw
 * renders the background, the wrapped message and the buttons each frame.
 */
using Mahjong.Utils;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Salad;
using Salad.AD;

namespace Mahjong.Screens
{
    public class MessageDialog : SaladGameComponent
    {
        Salad.DrawMode mainDraw = new Salad.DrawMode(1600, 960);
        /// <summary>
        /// Read on every Draw, so assigning it while the dialog is visible updates the text on the
        /// next frame.
        /// </summary>
        public string Message = "";

        private static class Assets
        {
            public const string DialogBackground = "updated/miscdialogs/dialog_gameover";
        }

        public class ButtonIndexes
        {
            /// <summary>
            /// These indexes match the order of the buttons passed to InitializeDrawMode.
            /// </summary>
            public const int CLOSE_BUTTON = 0;
            public const int OK_BUTTON = 1;
        }

        public MessageDialog(SaladGame game) : base(game)
        {
            this.keyboardButtonsEnabled = true;
        }

        /// <summary>
        /// Send Initialize messages
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            string ok = this.game.GetResourceString("OK");

            InitializeDrawMode(mainDraw,
                new GameButton(new Vector2(1195, 204), "updated/close_cross", null, null, null, false, "sounds/button", 0.85f),
                new GameButton(new Vector2(mainDraw.BaseWidth / 2, 680), "updated/buttonGreen", ok, "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.3f, 1, new Rectangle(6, 5, 210, 60))
                );
        }

        protected override void OnVisibleChanged(object sender, System.EventArgs args)
        {
            base.OnVisibleChanged(sender, args);
        }

        /// <summary>
        /// Called when the user presses the back button
        /// </summary>
        internal override void OnBackButton()
        {
            ButtonSelected(ButtonIndexes.CLOSE_BUTTON);
        }

        /// <summary>
        /// Responds to a button selection by closing the dialog
        /// </summary>
        /// <param name ="button">the button that was selected</param>
        public override void ButtonSelected(int button)
        {
            // The button index is ignored; close and OK behave the same.
            ChildPopOut();
        }

        /// <summary>
        /// Update the buttons in this scene
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the message dialog
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            Texture2D bodyTexture = AssetHelper.GetTexture(Assets.DialogBackground);
            // The background is centred at x 800, y 490 and scaled 1.4 by 0.9.
            batch.Draw(bodyTexture, new Vector2(DrawMode.BaseWidth / 2, 490), null, Color.White, 0, bodyTexture.GetOrigin(), new Vector2(1.4f, 0.9f), SpriteEffects.None, 0);

            batch.DrawWrappedString(Message, new Rectangle(390, 330, 820, 240), 
                FontMode.Center, VerticalAlign.Center, Color.White, true, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export"));

            DrawAllButtons();
        }

    }
}
