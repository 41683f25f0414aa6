/*
 * Runs the daily reward dialog: a timed check pops it in, the player picks one of three boxes, and
 * a random prize of coins or shuffles is registered. CheckForReward acts only across repeated
 * calls: it reads the clock every 301st call and, once the interval has passed, saves the new
 * reward time and shows the dialog. Picking a box calls OpenReward, and Update then closes this
 * dialog as soon as the child reward dialog is no longer visible. The close button and the back
 * button pop it out without a prize.
 */
using System;
using Microsoft.Xna.Framework;
using Salad;
using Mahjong.Common;

namespace Mahjong.Screens
{
    public class DailyRewardDialog : SaladGameComponent
    {
        /// <summary>
        /// Child dialog shown over this one; Update pumps its messages every frame and watches its
        /// visibility to decide when to close.
        /// </summary>
        private AutomaticRewardCollectDialog rewardDialog;

        /// <summary>
        /// CLOSE_BUTTON must stay 0, because OnBackButton and ButtonSelected rely on it and it is
        /// the first button passed to InitializeDrawMode.
        /// </summary>
        private class ButtonIndexes
        {
            public const int CLOSE_BUTTON = 0;
            public const int BOX_A = 1;
            public const int BOX_B = 2;
            public const int BOX_C = 3;
        }

        public static class Assets
        {
            public const string Dialog = "updated/daily/dialog";
            public const string BoxButton = "updated/daily/box";
        }

        public DailyRewardDialog(SaladGame game) : base(game)
        {
            keyboardButtonsEnabled = true;
        }

        /// <summary>
        /// Layout base is 1600 by 960, so DrawMode.BaseWidth / 2 is 800 and the boxes sit at x 575,
        /// 1035 and 785.
        /// </summary>
        DrawMode mainDraw = new DrawMode(1600, 960);

        public override void Initialize()
        {
            base.Initialize();

            string closeString = game.GetResourceString("Yes");
            string rejectString = game.GetResourceString("No");

            DrawMode = mainDraw;

            RegisterChild(rewardDialog = new AutomaticRewardCollectDialog(game));

            // Buttons are passed in ButtonIndexes order; the three boxes form a triangle, two at y
            // 470 and one lower at y 645.
            InitializeDrawMode(mainDraw,
                new GameButton(new Vector2(1202, 182), "updated/close_cross", null, null, null, false, "sounds/button", 0.85f),
                new GameButton(new Vector2(DrawMode.BaseWidth / 2f - 225f, 470), Assets.BoxButton, null, "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.2f,  ButtonIndexes.BOX_A, new Rectangle(0, 15, 251, 42)),
                new GameButton(new Vector2(DrawMode.BaseWidth / 2f + 235f, 470), Assets.BoxButton, null, "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.2f, ButtonIndexes.BOX_B, new Rectangle(0, 15, 251, 42)),
                new GameButton(new Vector2(DrawMode.BaseWidth / 2f - 15f, 645), Assets.BoxButton, null, "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.2f, ButtonIndexes.BOX_C, new Rectangle(0, 15, 251, 42)));
        }

        protected override void OnVisibleChanged(object sender, EventArgs args)
        {
            base.OnVisibleChanged(sender, args);

            SaladAnalytics.Instance.Dialog.OnDialogVisibilityChanged(this, nameof(DailyRewardDialog));
        }

        internal override void OnBackButton()
        {
            ButtonSelected(ButtonIndexes.CLOSE_BUTTON);
        }

        public override void ButtonSelected(int button)
        {
            if (button == ButtonIndexes.CLOSE_BUTTON)
            {
                ChildPopOut();
            }
            else if (button == ButtonIndexes.BOX_A || button == ButtonIndexes.BOX_B || button == ButtonIndexes.BOX_C)
            {
                OpenReward();
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            rewardDialog.ProcessMessages();

            // Without wasRewardClicked, this would close the dialog on its first frame whenever
            // the child is hidden.
            if (wasRewardClicked && !rewardDialog.Visible)
            {
                ChildPopOut();
            }
        }
        
        /// <summary>
        /// Set by OpenReward and cleared each time CheckForReward pops the dialog in, so each
        /// showing needs its own pick.
        /// </summary>
        bool wasRewardClicked = false;

        private void OpenReward()
        {
            wasRewardClicked = true;

            bool chooseCoins;

            Random random = new Random();
            // An even Next() value picks coins and an odd one picks shuffles, about half each; the
            // amount comes from the matching random daily reward getter.
            chooseCoins = random.Next() % 2 == 0;
            if (chooseCoins)
            {
                DelayedPrize.CreateAndRegisterAwardCoins(AppConstants.Currency.Rewards.GetRandomDailyRewardCoins(), DateTime.Now);
            }
            else
            {
                DelayedPrize.CreateAndRegisterAwardShuffles(AppConstants.Currency.Rewards.GetRandomDailyRewardShuffles(), DateTime.Now);
            }
        }

        /// <summary>
        /// Because the counter starts at 0, the first call checks at once, the next 300 calls only
        /// count down, and the clock is checked again on calls 302, 603 and so on.
        /// </summary>
        const int checkForAwardEveryThisManyFrames = 300;
        int numFramesToCheckAgainForReward = 0;

        public void CheckForReward()
        {
            if (numFramesToCheckAgainForReward <= 0)
            {
                numFramesToCheckAgainForReward = checkForAwardEveryThisManyFrames;
                var now = DateTime.Now;
                // Grants a new reward once DailyRewardIntervalInHours (18) have passed since the
                // last one, a bit under a day so daily play does not slowly drift later.
                if ((now - AppSettingsManager.AppSettings.LastDailyRewardGivenTime).TotalHours >= AppConstants.Delays.DailyRewardIntervalInHours)
                {
                    // The time is saved when the dialog is shown, before any box is picked, so
                    // closing without picking still uses up this interval. It is also saved when
                    // the dialog is already visible, in which case it is not shown again.
                    AppSettingsManager.AppSettings.LastDailyRewardGivenTime = now;
                    AppSettingsManager.SaveSettings();

                    if (!Visible)
                    {
                        wasRewardClicked = false;
                        ChildPopIn();
                    }
                }
            }
            else
            {
                numFramesToCheckAgainForReward--;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            
            // Background is centered at (800, 480) at 1.8 times its size, and is drawn before the
            // buttons so they appear over it.
            batch.Draw(Assets.Dialog, new Vector2(DrawMode.BaseWidth / 2, 480), 1.8f);
            
            // title
            batch.DrawWrappedString(SaladGame.Instance.GetResourceString("Dialog/TitleDailyReward"), new Rectangle(370, 150, 860, 60), FontMode.Center, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue") });

            // body text
            batch.DrawWrappedString(SaladGame.Instance.GetResourceString("Dialog/BodyDailyReward"), new Rectangle(380, 210, 840, 70), FontMode.Center, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export") });

            DrawAllButtons();
        }
    }
}
