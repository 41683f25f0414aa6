/*
 * Shows queued reward notices one at a time in a 960x960 layout with a single button. Callers add
 * messages through the static EnqueueMessage into a list that every instance shares. When the
 * dialog is hidden, ProcessMessages runs the delayed-prize check, takes the oldest message and
 * pops the dialog in. Draw renders the current message's background, its optional coins or
 * shuffles picture, the button caption and the texts each frame. Pressing the button pops the
 * dialog out, runs the message's callback and then the one-shot collected-reward callback, which
 * is cleared after it fires.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Salad;
using Salad.AD;
using System.Collections.Generic;

namespace Mahjong.Screens
{
    public class AutomaticRewardCollectDialog : SaladGameComponent
    {
        public class Assets
        {
            public const string TextureButton = "updated/buttonGreen";
            public const string TextureDialogBackground = "updated/rewards/dialog_reward";
            public const string TextureCoins = "updated/rewards/coins";
            public const string TextureShuffles = "updated/rewards/shuffles";
            public const string SoundOnButtonClicked = "sounds/win";
        }

        public enum ImageMode
        {
            ImageModeNone,
            ImageModeCoins,
            ImageModeShuffles
        }
        public delegate void OnUserCollectedReward(ImageMode mode);
        /// <summary>
        /// Invoked with the current message's image mode when button 0 is pressed, then set to
        /// null, so each assignment fires at most once.
        /// </summary>
        public OnUserCollectedReward OnUserCollectedRewardCallbackSingleShot;
        /// <summary>
        /// Static, so all instances share one queue; index 0 is always the oldest message, giving
        /// first-in, first-out display.
        /// </summary>
        static List<EnqueuedMessage> enqueuedMessages = new List<EnqueuedMessage>();
        /// <summary>
        /// Blank placeholder so Draw has non-null strings to render before the first queued message
        /// is taken.
        /// </summary>
        EnqueuedMessage currentMessage = new EnqueuedMessage("", "", "", ImageMode.ImageModeNone);
        public delegate void OnButtonClickedOrDialogDismissed();

        /// <summary>
        /// Only queues the message; nothing appears until ProcessMessages is called while the
        /// dialog is hidden.
        /// </summary>
        public static void EnqueueMessage(string title, string bodyText, string buttonText, ImageMode imageMode, OnButtonClickedOrDialogDismissed onButtonClickedOrDialogDismissed = null)
        {
            enqueuedMessages.Add(new EnqueuedMessage(title, bodyText, buttonText, imageMode, onButtonClickedOrDialogDismissed));
        }

        /// <summary>
        /// Base layout of 960x960, so 480 in Draw and Initialize is the horizontal centre.
        /// </summary>
        Salad.DrawMode mainDraw = new Salad.DrawMode(960, 960);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="game"></param>
        public AutomaticRewardCollectDialog(SaladGame game) : base(game)
        {
        }

        /// <summary>
        /// Send Initialize messages
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            DrawMode = mainDraw;
            // The only button, index 0, starts with an empty caption; Draw copies the current
            // message's button text into it every frame.
            InitializeDrawMode(mainDraw, 
                new GameButton(new Vector2(480, 675), Assets.TextureButton, "", "fonts/franklin_gothic_demi_cond_regular49", null, false, "sounds/button", 1.3f, -1, new Rectangle(0, 3, 196, 65))
                );

            RegisterDemandAssets(new string[] { Assets.TextureButton, Assets.TextureDialogBackground, Assets.TextureCoins, Assets.TextureShuffles, Assets.SoundOnButtonClicked});
        }

        protected override void OnVisibleChanged(object sender, System.EventArgs args)
        {
            
            // The win sound plays only on becoming visible, not on hiding.
            if (Visible)
            {
                this.game.SoundsEngine.PlaySoundEffect("sounds/win");
            }
            base.OnVisibleChanged(sender, args);
        }

        /// <summary>
        /// Shows the next enqueued message, if any, when the dialog isn't already visible
        /// </summary>
        public void ProcessMessages()
        {
            // A visible message stays until dismissed; later messages wait in the queue rather
            // than replacing it.
            if (Visible)
                return;

            // Runs on every call while hidden, even when the queue is empty, and before the queue
            // is checked.
            AppSettingsManager.AppSettings.ExecuteDelayedPrizeIfAny();
            
            if (!Visible && enqueuedMessages.Count > 0)
            {
                this.currentMessage = enqueuedMessages[0];

                enqueuedMessages.RemoveAt(0);

                // A null queue entry is replaced by a blank message so Draw and ButtonSelected
                // never dereference null.
                if (this.currentMessage == null)
                    this.currentMessage = new EnqueuedMessage("", "", "", ImageMode.ImageModeNone);

                this.ChildPopIn();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // update the button text
            if (DrawMode.Buttons != null && DrawMode.Buttons.Length != 0)
                DrawMode.Buttons[0].Caption = currentMessage.buttonText;

            // Background
            batch.Draw(Assets.TextureDialogBackground, new Vector2(480f, 480f), 1.7f);
            
            // The coins or shuffles picture is drawn at the same centre as the background, at
            // scale 1.3 against the background's 1.7.
            if (currentMessage.imageMode != ImageMode.ImageModeNone)
            {
                if (currentMessage.imageMode == ImageMode.ImageModeCoins)
                    batch.Draw(Assets.TextureCoins, new Vector2(480f, 480f), 1.3f);
                else if (currentMessage.imageMode == ImageMode.ImageModeShuffles)
                    batch.Draw(Assets.TextureShuffles, new Vector2(480f, 480f), 1.3f);
            }
            // Button
            DrawAllButtons();

            // Texts
            batch.DrawWrappedString(currentMessage.title, new Rectangle(0, 179, 960, 70)
                , FontMode.Center, VerticalAlign.Center, Color.White, false, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"));
            // The title band spans y 179 to 249 and the body band y 260 to 340, across the full
            // 960 width.
            batch.DrawWrappedString(currentMessage.body, new Rectangle(0, 260, 960, 80)
                , FontMode.Center, VerticalAlign.Center, Color.White, false, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export"));

            base.Draw(gameTime);
        }

        public override void ButtonSelected(int button)
        {
            if (button == 0)
            {
                // The dialog pops out first; the callbacks then run with currentMessage still
                // holding the dismissed message.
                this.ChildPopOut();
                // Null-conditional because the constructor overwrites the field's empty-delegate
                // default with the optional argument, which may be null.
                currentMessage.callback?.Invoke();
                if (OnUserCollectedRewardCallbackSingleShot != null)
                {
                    OnUserCollectedRewardCallbackSingleShot(currentMessage.imageMode);
                    OnUserCollectedRewardCallbackSingleShot = null;
                }
            }
            base.ButtonSelected(button);
        }

        class EnqueuedMessage
        {
            public string title = "";
            public string body = "";
            public string buttonText = "";
            /// <summary>
            /// This default is always replaced by the constructor's Callback argument, so the field
            /// can end up null.
            /// </summary>
            public OnButtonClickedOrDialogDismissed callback = delegate () { };

            /* Images */
            public ImageMode imageMode = ImageMode.ImageModeNone;
            

            public EnqueuedMessage(string Title, string Body, string ButtonText, ImageMode imageMode, OnButtonClickedOrDialogDismissed Callback = null)
            {
                this.title = Title;
                this.body = Body;
                this.buttonText = ButtonText;
                this.callback = Callback;
                this.imageMode = imageMode;
            }
        }

        /// <summary>
        /// None and any value outside the switch both yield null; Coins and Shuffles map to their
        /// texture paths.
        /// </summary>
        static string GetTextureToShow(ImageMode imageMode)
        {
            switch (imageMode)
            {
                case ImageMode.ImageModeNone:
                    return null;
                case ImageMode.ImageModeCoins:
                    return Assets.TextureCoins;
                case ImageMode.ImageModeShuffles:
                    return Assets.TextureShuffles;
            }
            return null;
        }

        /// <summary>
        /// Calls GetTextureToShow once for every declared ImageMode value and discards each result.
        /// </summary>
        void DebugTestEnum()
        {
            foreach (ImageMode mode in typeof(ImageMode).GetEnumValues())
            {
                GetTextureToShow(mode);
            }
        }
    }
}
