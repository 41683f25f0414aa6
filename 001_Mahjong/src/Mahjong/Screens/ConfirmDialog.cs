/*
 * A yes/no confirmation dialog whose body text, and in two modes its layout or labels, depend on
 * the Mode passed in. The constructor stores the mode and two optional actions. Initialize builds
 * the close, OK and No buttons in the order given by ButtonIndexes, taking positions from
 * ThemePurchaseConfirmScreen in theme-purchase mode. ButtonSelected pops the dialog out, then runs
 * the stored action and afterwards the matching virtual hook; No and close share one path, and the
 * back button is routed to close. Subclasses customise through the protected actions and virtual
 * hooks, while OnVisibleChanged itself is sealed.
 */
using Mahjong.Utils;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Salad;
using Salad.AD;
using Salad.Dialogs;
using System;

namespace Mahjong.Screens
{
    public class ConfirmDialog : SaladGameComponent
    {
        /// <summary>
        /// These indexes must match the order in which Initialize passes the buttons to
        /// InitializeDrawMode.
        /// </summary>
        public class ButtonIndexes
        {
            public const int CLOSE_BUTTON = 0;
            public const int OK_BUTTON = 1;
            public const int NO_BUTTON = 2;
        }

        public enum Mode
        {
            ModeAskUserItHeWantsToReshuffle,
            ModeAskUserIfHeWantsToBuyMoreShuffles,
            ModeAskUserIfHeWantsToBuyTileset,
            ModeTutorialFinished,
            ModeTutorialQuitAsk,
            ModeNewGame,
            ModeThemePurchase,
            ModeAskUserToReshuffleOnGameOver,
            ModeAskUserToBuyShufflesOnGameOver,
            ModeExit
        }

        public static class Assets
        {
            public const string DialogBackground1 = "updated/miscdialogs/dialog_gameover";
        }

        private Mode mode;
        /// <summary>
        /// Protected so subclass constructors can replace the action after the base constructor has
        /// stored it.
        /// </summary>
        protected Action onYesClicked;
        protected Action onNoOrCloseClicked;

        /// <summary>
        /// The screen's Draw Mode
        /// </summary>
        Salad.DrawMode mainDraw = new Salad.DrawMode(1600, 960);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="game">the parent SaladGame</param>
        public ConfirmDialog(SaladGame game, Mode mode, Action onYesClicked, Action onNoOrCloseClicked = null) : base(game)
        {
            this.onYesClicked = onYesClicked;
            this.onNoOrCloseClicked = onNoOrCloseClicked;
            this.mode = mode;
            this.keyboardButtonsEnabled = true;
        }

        /// <summary>
        ///  Initialize draw layout
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            string yes = game.GetResourceString("Yes");
            string no = game.GetResourceString("No");

            // In tutorial-finished mode the buttons read as next level and main menu, but they
            // still route through the yes and no paths.
            if (this.mode == Mode.ModeTutorialFinished)
            {
                yes = game.GetResourceString("TutorialEndDialog/NextLevel");
                no = game.GetResourceString("PauseDialog/MainMenu");
            }

            Vector2 closePos = new Vector2(1255, 157);
            float closeScale = 0.9f;

            Vector2 okPos = new Vector2(1070, 690);
            Vector2 noPos = new Vector2(530, 690);
            float okNoScale = 1.4f;

            // Theme-purchase mode reads its positions and scales from ThemePurchaseConfirmScreen's
            // statics at Initialize time.
            if (this.mode == Mode.ModeThemePurchase)
            {
                closePos = ThemePurchaseConfirmScreen.ButtonClosePos;
                closeScale = ThemePurchaseConfirmScreen.ButtonCloseScale;

                okPos = ThemePurchaseConfirmScreen.ButtonYesPos;
                noPos = ThemePurchaseConfirmScreen.ButtonNoPos;
                okNoScale = ThemePurchaseConfirmScreen.ButtonYesNoScale;
            }

            // The close texture path comes from a substring swap:
            // "updated/miscdialogs/dialog_gameover" becomes "updated/close_cross".
            InitializeDrawMode(mainDraw,
                new GameButton(closePos, Assets.DialogBackground1.Replace("miscdialogs/dialog_gameover", "close_cross"), null, null, null, false, "sounds/button", closeScale),
                new GameButton(okPos, "updated/buttonGreen", yes, "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", okNoScale, 1, new Rectangle(6, 4, 210, 60)),
                new GameButton(noPos, "updated/buttonRedNormalSize", no, "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", okNoScale, 1, new Rectangle(6, 4, 210, 60))
                );
        }

        /// <summary>
        /// Sealed so base visibility handling always runs before the subclass hook.
        /// </summary>
        protected sealed override void OnVisibleChanged(object sender, EventArgs args)
        {
            base.OnVisibleChanged(sender, args);
            OnVisibleChangedDerived(sender, args);
        }
        protected virtual void OnVisibleChangedDerived(object sender, EventArgs args)
        {

        }

        protected virtual void OnYesClicked()
        {

        }
        protected virtual void OnNoOrCloseClicked()
        {

        }

        /// <summary>
        /// Back is treated exactly like the close cross, so it reaches the no-or-close callbacks.
        /// </summary>
        internal override void OnBackButton()
        {
            ButtonSelected(ButtonIndexes.CLOSE_BUTTON);
        }

        public override void ButtonSelected(int button)
        {
            // Popping out happens for every index, including unknown ones, which then run no
            // callback.
            ChildPopOut();

            if (button == ButtonIndexes.OK_BUTTON)
            {
                // The stored action runs before the virtual hook, so a subclass hook sees any
                // effects the action already had.
                if (onYesClicked != null)
                    onYesClicked();
                OnYesClicked();
            }
            else if (button == ButtonIndexes.NO_BUTTON || button == ButtonIndexes.CLOSE_BUTTON)
            {
                if (onNoOrCloseClicked != null)
                    onNoOrCloseClicked();
                OnNoOrCloseClicked();
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            string bodyText = GetBodyText();            
 
            Microsoft.Xna.Framework.Graphics.Texture2D bodyTexture = AssetHelper.GetTexture(Assets.DialogBackground1);
            // The background is centred at x = 1600 / 2 = 800, y 475, stretched 1.6 horizontally
            // and 1.0 vertically.
            batch.Draw(bodyTexture, new Vector2(DrawMode.BaseWidth / 2, 475), null, Color.White, 0, bodyTexture.GetOrigin(), new Vector2(1.6f, 1.0f), SpriteEffects.None, 0);

            // The text box spans x 350 to 1250 and y 310 to 560, centred in both directions.
            batch.DrawWrappedString(bodyText, new Rectangle(350, 310, 900, 250),
                FontMode.Center, VerticalAlign.Center, Color.White, true,
                AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export"));

            DrawAllButtons();
        }

        /// <summary>
        /// Also used by subclasses; returns null for any mode value not covered by the switch.
        /// </summary>
        protected string GetBodyText()
        {
            switch (mode)
            {
                case Mode.ModeAskUserItHeWantsToReshuffle:
                    return game.GetResourceString("ConfirmDialog/Text");
                case Mode.ModeAskUserIfHeWantsToBuyMoreShuffles:
                    return game.GetResourceString("DialogBody/YouAreOutOfShuffles");
                case Mode.ModeAskUserIfHeWantsToBuyTileset:
                    return game.GetResourceString("Theme/WantToBuyNew");
                case Mode.ModeTutorialFinished:
                    return game.GetResourceString("TutorialEndDialog/Text");
                case Mode.ModeTutorialQuitAsk:
                    return game.GetResourceString("QuitTutorial");
                case Mode.ModeNewGame:
                    return game.GetResourceString("ConfirmNewGameDialog/Text");
                case Mode.ModeThemePurchase:
                    return game.GetResourceString("ConfirmPurchase");
                case Mode.ModeAskUserToReshuffleOnGameOver:
                    return game.GetResourceString("ReshuffleGameOverAskToReshuffle");
                case Mode.ModeAskUserToBuyShufflesOnGameOver:
                    return game.GetResourceString("ReshuffleGameOverAskToBuyShuffles");
                case Mode.ModeExit:
                    return game.GetResourceString("ExitMessage");
            }

            return null;
        }
    }
}
