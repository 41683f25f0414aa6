/*
 * Shows the win screen after a game: the time and score the caller sets, the level's best time,
 * best score and win percentage, four buttons, currency controls, and a theme badge with particles
 * and a sound. Becoming visible rebuilds the badge effect and reloads the level stats that Draw
 * reads, so a visibility change must come before the first Draw. A button press either leaves for
 * the main menu, restarts the same level, or pops the rewarded-video dialog over this one, and
 * every choice but the video also pops this dialog out. The badge effect runs only while the game
 * model reports this badge as won for the first time and no child dialog is active.
 */
using System;


using Microsoft.Xna.Framework;
using Mahjong.GameModel;
using Salad;
using Microsoft.Xna.Framework.Graphics;
using Mahjong.Utils;
using Mahjong.Utils.Extensions;
using Mahjong.GameModel.PowerUps;
using Salad.Ads;
using System.Globalization;

namespace Mahjong.Screens
{
    public class GameWinDialog : SaladGameComponent
    {
        public int Score { get; set; }
        public TimeSpan Time { get; set; }

        /// <summary>
        /// Two-letter ISO 639-1 language code of the current culture, such as "en" or "de".
        /// </summary>
        public string Culture { get { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName; } }

        public static class Assets
        {
            public const string WinDialogBackground = "updated/gamemodel/gamewin/background";
            public const string ShufflesIcon = "updated/gamemodel/gamewin/shuffles";
        }
        
        /// <summary>
        /// Slots in the button array built in Initialize. ButtonSelected, GetButtonState and Draw
        /// compare button indexes against these values, so each value must stay unique and below 4.
        /// </summary>
        public class ButtonIndexes
        {
            public const int CLOSE_BUTTON = 0;
            public const int MAIN_MENU_BUTTON = 1;
            public const int RESTART_BUTTON = 2;
            public const int GET_SHUFFLES_BUTTON = 3;
        }

        /// <summary>
        /// Base-resolution point around which the badge particles are placed. Each new effect
        /// instance starts from it.
        /// </summary>
        private static Vector2 particlesPosition = new Vector2(1110, 360);

        /// <summary>
        /// Effect for a newly won badge. It holds two particle systems, one drawn under the badge
        /// and one over it, both filled once in the constructor, plus a sound played at most once
        /// per instance.
        /// </summary>
        public class BadgeWinParticleAndSoundEffect
        {
            public BadgeWinParticleAndSoundEffect(Vector2 position)
            {
                System.Random random = new System.Random();

                float maxAbsSpeed = 10;
                float maxAbsAngularVelocity = 5;
                float maxDistanceFromCenter = 100;
                // These values are drawn once, outside the loop, so every star shares the same
                // spawn scale and the same scale-up and scale-down values, while position, speed,
                // spin, alpha and lifetime vary per star.
                float spawnScaleRandom = SimpleParticles.GenerateRandomFloat(random, 0.2f, 0.8f);
                float scaleUpByTime = SimpleParticles.GenerateRandomFloat(random, 1, 3);
                float scaleDownByTime = SimpleParticles.GenerateRandomFloat(random, 1, 3);

                int starsCount = 10;
                for (int i = 0; i < starsCount; ++i)
                {
                    SimpleParticles.Particle p = new SimpleParticles.Particle();
                    // Each star lands within ±100 of position on each axis and is then shifted by
                    // (25, 25). For example, position (1110, 360) with offset (-40, 70) gives
                    // (1095, 455).
                    p.position = position + SimpleParticles.GenerateRandomVec2(random, -maxDistanceFromCenter, maxDistanceFromCenter) + new Vector2(25, 25);
                    p.rotation = SimpleParticles.GenerateRandomFloat(random, 0f, 360);
                    p.velocity = SimpleParticles.GenerateRandomVec2(random, -maxAbsSpeed, maxAbsSpeed);
                    p.alphaMin = 0f;
                    p.alphaMax = SimpleParticles.GenerateRandomFloat(random, 0.7f, 1f);
                    p.angularVelocity = SimpleParticles.GenerateRandomFloat(random, -maxAbsAngularVelocity, maxAbsAngularVelocity);
                    p.maxTimeAlive = SimpleParticles.GenerateRandomFloat(random, 1f, 5f);
                    p.texture = "updated/particles/star";
                    p.SetScaleUpDownModeParams(spawnScaleRandom, scaleUpByTime, scaleDownByTime);

                    this.badgeAboveParticleSystem.AddParticle(p);
                }

                float circlesAboveMaxAbsSpeed = 40;
                float circlesAboveMaxAbsAngularVelocity = 5;
                float circlesAboveMaxDistanceFromCenter = 120;
                float circlesAboveSpawnScaleRandom = SimpleParticles.GenerateRandomFloat(random, 1, 3);

                // The circles reuse the count of 10 but go to the under-badge system. They are
                // spread up to ±120 per axis, with speeds up to 40 per axis and a fainter alpha of
                // 0.3 to 0.5.
                for (int i = 0; i < starsCount; ++i)
                {
                    SimpleParticles.Particle p = new SimpleParticles.Particle();
                    p.position = position + SimpleParticles.GenerateRandomVec2(random, -circlesAboveMaxDistanceFromCenter, circlesAboveMaxDistanceFromCenter) + new Vector2(25, 25);
                    p.rotation = SimpleParticles.GenerateRandomFloat(random, 0f, 360);
                    p.velocity = SimpleParticles.GenerateRandomVec2(random, -circlesAboveMaxAbsSpeed, circlesAboveMaxAbsSpeed);
                    p.scale = SimpleParticles.GenerateRandomFloat(random, 0.5f, 1);
                    p.alphaMin = 0f;
                    p.alphaMax = SimpleParticles.GenerateRandomFloat(random, 0.3f, 0.5f);
                    p.angularVelocity = SimpleParticles.GenerateRandomFloat(random, -circlesAboveMaxAbsAngularVelocity, circlesAboveMaxAbsAngularVelocity);
                    p.maxTimeAlive = SimpleParticles.GenerateRandomFloat(random, 1f, 5f);
                    p.texture = "updated/particles/circle";

                    this.badgeUnderParticleSystem.AddParticle(p);
                }

                // A single spinning cross with fixed alpha 1 and scale 1.5. Its offset and
                // velocity ranges have both bounds at zero, and its lifetime of 100000 compares
                // with the 1 to 5 given to the stars and circles.
                float lightBeamMaxVelocity = 0f;
                float lightBeamAngleVelocity = SimpleParticles.GenerateRandomFloat(random, 0.3f, 0.6f);
                float lightBeamMaxRandomDiff = 0;
                float thisDoesntMatter = SimpleParticles.GenerateRandomFloat(random, 1, 3);

                SimpleParticles.Particle lightBeamParticle = new SimpleParticles.Particle();
                lightBeamParticle.position = position + SimpleParticles.GenerateRandomVec2(random, -lightBeamMaxRandomDiff, lightBeamMaxRandomDiff);
                lightBeamParticle.rotation = SimpleParticles.GenerateRandomFloat(random, 0f, 360);
                lightBeamParticle.velocity = SimpleParticles.GenerateRandomVec2(random, -lightBeamMaxVelocity, lightBeamMaxVelocity);
                lightBeamParticle.scale = 1.5f;
                lightBeamParticle.alphaMin = 1f;
                lightBeamParticle.alphaMax = 1f;
                lightBeamParticle.angularVelocity = lightBeamAngleVelocity;
                lightBeamParticle.maxTimeAlive = 100000;
                lightBeamParticle.texture = "updated/particles/cross";

                this.badgeAboveParticleSystem.AddParticle(lightBeamParticle);
            }

            /// <summary>
            /// Draws and advances the circles only while CanUpdateParticles holds. When the check
            /// fails, this pass neither draws nor advances them, so they resume from where they
            /// stopped.
            /// </summary>
            public void DrawUnderBadgeParticles(SaladSpriteBatch batch, GameTime gameTime, SaladGameComponent comp)
            {
                if (CanUpdateParticles(comp))
                {
                    this.badgeUnderParticleSystem.DrawAndUpdate(batch, gameTime);
                }
            }

            /// <summary>
            /// Uses the same gate as the under-badge pass. The sound plays on the first frame the
            /// gate opens, and wasSoundPlayed stops it repeating for this instance, so each new
            /// instance made on showing the dialog can play it again.
            /// </summary>
            public void DrawAboveBadgeParticlesAndPlaySound(SaladSpriteBatch batch, GameTime gameTime, SaladGameComponent comp)
            {
                if (CanUpdateParticles(comp))
                {
                    this.badgeAboveParticleSystem.DrawAndUpdate(batch, gameTime);

                    if (!this.wasSoundPlayed)
                    {
                        this.wasSoundPlayed = true;
                        SaladGame.Instance.SoundsEngine.PlaySoundEffect("sounds/trophyunlock");
                    }
                }
            }

            /// <summary>
            /// True only when the badge is newly won and the host component is visible, enabled and
            /// has no active child, so popping the video dialog over the win screen halts the
            /// effect.
            /// </summary>
            public bool CanUpdateParticles(SaladGameComponent comp)
            {
                return HasUnlockedThisBadgeForTheFirstTime() && comp.Visible && comp.Enabled && comp.ActiveChild == null;
            }

            private bool wasSoundPlayed = false;
            private SimpleParticles badgeUnderParticleSystem = new SimpleParticles();
            private SimpleParticles badgeAboveParticleSystem = new SimpleParticles();
        }
        /// <summary>
        /// Replaced with a fresh instance each time the dialog becomes visible, which restarts the
        /// particles and rearms the sound.
        /// </summary>
        private BadgeWinParticleAndSoundEffect badgeParticlesAndWinSound = new BadgeWinParticleAndSoundEffect(particlesPosition);
        /// <summary>
        /// Reads the flag from the component registered as "gameModel", cast to GameModelUI. It
        /// runs on every frame through CanUpdateParticles.
        /// </summary>
        public static bool HasUnlockedThisBadgeForTheFirstTime()
        {
            SaladGame game = SaladGame.Instance;

            GameModelUI gameModel = (GameModelUI)game["gameModel"];
            return gameModel.IsFirstTimeUserWonThisBadge;
        }

        /// <summary>
        /// Base design size of 1600 by 960. All positions and rectangles in Initialize and Draw use
        /// this space, so the background centre in Draw works out to (800, 480).
        /// </summary>
        private Salad.DrawMode mainDraw = new Salad.DrawMode(1600, 960);

        public GameWinDialog(SaladGame game) : base(game) 
        {
            this.keyboardButtonsEnabled = true;
        }

        //private ui
        private ShowAdsDialog confirmDialogWatchVideoForShuffles;
        private AutomaticRewardCollectDialog rewardDialog;
        private CurrencyControls currencyControls;
        private PurchaseScreen purchaseDialog;
        internal MessageDialog messageDialog;

        //private
        private Statistic currentLevelStats;
        
        
        
        public override void Initialize()
        {
            base.Initialize();

            // Array slots follow ButtonIndexes. The shuffles button at (800, 800) has the shuffles
            // icon drawn beside it at (686, 800) in Draw.
            GameButton[] buttons = new GameButton[4];
            buttons[ButtonIndexes.CLOSE_BUTTON] = new GameButton(new Vector2(1285, 123f), "updated/close_cross", null, null, null, false, "sounds/button", 0.9f, -1);
            buttons[ButtonIndexes.MAIN_MENU_BUTTON] = new GameButton(new Vector2(1070, 690f), "updated/buttonBlue2", game.GetResourceString("PauseDialog/MainMenu"), "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.4f, 1,  new Rectangle(-20, 0, 252, 70));
            buttons[ButtonIndexes.RESTART_BUTTON] = new GameButton(new Vector2(530, 690f), "updated/buttonOrange", game.GetResourceString("PauseDialog/Replay"), "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.4f, 1, new Rectangle(-20, 0, 252, 70));
            buttons[ButtonIndexes.GET_SHUFFLES_BUTTON] = new GameButton(new Vector2(800f, 800f), "updated/buttonGreen2", game.GetResourceString("GameWinDialog/GetMoreFree"), "fonts/franklin_gothic_demi_cond_regular49", Microsoft.Xna.Framework.Color.White, false, "sounds/button", 1.5f, 2, new Rectangle(17, -5, 226, 55));

            this.InitializeDrawMode(this.mainDraw, buttons);

            // The purchase dialog is created before the currency controls because CurrencyControls
            // receives it. It and the other three dialogs are registered as children of this one.
            purchaseDialog = new PurchaseScreen(game);
            RegisterChild(purchaseDialog);
            RegisterChild(rewardDialog = new AutomaticRewardCollectDialog(game));
            RegisterChild(confirmDialogWatchVideoForShuffles =  new ShowAdsDialog(game, ShowAdsDialog.Mode.ModeGameWinDialogShuffles, null, null, null));
            RegisterChild(messageDialog = new MessageDialog(game));
            // Sized from mainDraw's 1600 by 960 base, with the two given offsets snapped to the
            // top-left corner. OnResize, Update and Draw all use this field, so Initialize must
            // run first.
            currencyControls = new CurrencyControls(this, mainDraw.BaseWidth, mainDraw.BaseHeight, game, purchaseDialog, new Vector2(130, 40), new Vector2(130, 110), 1.0f, false, CurrencyControls.SnapMode.TopLeft);
            currencyControls.Initialize();
        }

        public override void OnResize()
        {
            base.OnResize();
            // Reapplies the draw mode to the currency controls, which exist only after Initialize.
            game.SetupDrawMode(currencyControls);
        }
       
        protected override void OnVisibleChanged(object sender, EventArgs args)
        {
            base.OnVisibleChanged(sender, args);
            if (Visible)
            {
                badgeParticlesAndWinSound = new BadgeWinParticleAndSoundEffect(particlesPosition);
                // Stats for the difficulty and level id being played. Draw reads them on every
                // frame, so they must be loaded here before the dialog is first drawn.
                currentLevelStats = StatsManager.GetStat(AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelDificulty, AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelId);
            }
            // Reported on both showing and hiding.
            SaladAnalytics.Instance.Dialog.OnDialogVisibilityChanged(this, "GameWinDialog");
        }

        internal override void OnBackButton()
        {
            // Back acts as the close button, which also leads to the main menu.
            ButtonSelected(ButtonIndexes.CLOSE_BUTTON);
        }

        protected override GameButtonState GetButtonState(int button)
        {
            // The shuffles button is greyed unless a video is available and the timer for its
            // video zone allows another viewing. Every other button returns ClickableNormal.
            if (button == ButtonIndexes.GET_SHUFFLES_BUTTON)
            {
                if (this.confirmDialogWatchVideoForShuffles.IsVideoAvailable() && AppSettingsManager.AppSettings.CanWatchVideoDueToTimer(this.confirmDialogWatchVideoForShuffles.GetVideoZoneFromMode()))
                    return GameButtonState.ClickableNormal;
                else
                    return GameButtonState.NonClickableGrey;
            }
            return GameButtonState.ClickableNormal;
        }

        public override void ButtonSelected(int button)
        {
            if (button == ButtonIndexes.CLOSE_BUTTON)
            {
                // Close and main menu start the same transition.
                game.StartTransition("mainMenu");   
            }
            else if (button == ButtonIndexes.MAIN_MENU_BUTTON)
            {
                game.StartTransition("mainMenu");
            }
            else if (button == ButtonIndexes.RESTART_BUTTON)
            {
                // Restarts with the difficulty, level id and theme stored in the level's starting
                // state.
                GameModelUI gameModel = (GameModelUI)game["gameModel"];
                gameModel.NewGame(AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelDificulty, AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelId,
                    AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelTheme, false);
            }
            else if (button == ButtonIndexes.GET_SHUFFLES_BUTTON)
            {
                // The video dialog opens over this dialog, which stays open under it.
                this.confirmDialogWatchVideoForShuffles.ChildPopIn();
                return;
            }
            // Runs for every other button, so the dialog closes after those choices.
            ChildPopOut();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // The currency controls are updated from here, and the reward dialog's messages are
            // processed on every frame.
            currencyControls.Update(gameTime);
            rewardDialog.ProcessMessages();
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            // Background centred on the 1600 by 960 base at scale 1.1.
            batch.Draw(AssetHelper.GetTexture(Assets.WinDialogBackground), new Vector2(DrawMode.BaseWidth / 2, DrawMode.BaseHeight / 2), null, Color.White, 0f, AssetHelper.GetTexture(Assets.WinDialogBackground).GetOrigin(), 1.1f, SpriteEffects.None, 0);

            batch.DrawWrappedString(game.GetResourceString("GameWinDialog/Title"), new Rectangle(400, 95, 800, 70), FontMode.Center, VerticalAlign.Top, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue") });
            batch.DrawWrappedString(game.GetResourceString("GameWinDialog/Text"), new Rectangle(300, 180, 1000, 80), FontMode.Center, VerticalAlign.Top, Color.White, true, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export") });
           
            // Four stat rows sit 69 apart starting at y 279, with labels at x 320 and values at x
            // 630 shifted down by yoffset. Row k starts at 279 + 69 * k, so the best score row is
            // at 486.
            int statlineWidth = 300;
            int yoffset = 2;
            batch.DrawWrappedString(game.GetResourceString("GameWinDialog/Time"), new Rectangle(320, 279, statlineWidth, 70), FontMode.LeftJustify, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export") });
            // Times with a Hours component of zero show as mm:ss, and others as hh:mm:ss, using
            // the invariant culture. For example, 5 min 7 s gives "05:07" and 1 h 2 min 3 s gives
            // "01:02:03".
            batch.DrawWrappedString(Time.Hours <= 0 ? this.Time.ToString(@"mm\:ss", CultureInfo.InvariantCulture) : this.Time.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture), new Rectangle(630, 279 + yoffset, statlineWidth, 70), FontMode.Center, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49") });

            batch.DrawWrappedString(game.GetResourceString("GameWinDialog/Score"), new Rectangle(320, 279 + 69, statlineWidth, 70), FontMode.LeftJustify, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export") });
            batch.DrawWrappedString(Score.ToString(), new Rectangle(630, 279 + 69 + yoffset, statlineWidth, 70), FontMode.Center, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49") });

            batch.DrawWrappedString(game.GetResourceString("GameWinDialog/BestTime"), new Rectangle(320, 279 + 69 * 2, statlineWidth, 70), FontMode.LeftJustify, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export") });
            // With no best time recorded, only the label is drawn and the value slot stays empty.
            if(currentLevelStats.BestTime != null)
                batch.DrawWrappedString(currentLevelStats.BestTime.Value.Hours <= 0 ? currentLevelStats.BestTime.Value.ToString(@"mm\:ss", CultureInfo.InvariantCulture) : currentLevelStats.BestTime.Value.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture), new Rectangle(630, 279 + 69 * 2 + yoffset, statlineWidth, 70), FontMode.Center, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49") });

            batch.DrawWrappedString(game.GetResourceString("GameWinDialog/BestScore"), new Rectangle(320, 279 + 69 * 3, statlineWidth, 70), FontMode.LeftJustify, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export") });
            batch.DrawWrappedString(currentLevelStats.BestScore.ToString(), new Rectangle(630, 279 + 69 * 3 + yoffset, statlineWidth, 70), FontMode.Center, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49") });
            
            // The cast makes the division floating point. For example, 3 wins out of 8 starts give
            // 37.5, which Math.Round's default round-to-even turns into 38.
            batch.DrawWrappedString(string.Format(game.GetResourceString("GameWinDialog/WinPercent"), Math.Round((currentLevelStats.GamesWin / ((double)currentLevelStats.GamesStart)) * 100)), new Rectangle(400, 558, 800, 60), FontMode.Center, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49") });

            DrawAllButtons();
            // The icon follows the shuffles button state: full colour when clickable, dark and
            // translucent when greyed.
            batch.Draw(AssetHelper.GetTexture(Assets.ShufflesIcon), new Vector2(686, 800), null, GetButtonState(ButtonIndexes.GET_SHUFFLES_BUTTON) == GameButtonState.ClickableNormal ? Color.White : new Color(50, 50, 50, 50), 0f, AssetHelper.GetTexture(Assets.ShufflesIcon).GetOrigin(), 1.2f, SpriteEffects.None, 0);
  
            bool draw = HasUnlockedThisBadgeForTheFirstTime();

            // The calls go in order: under-badge circles, then the badge at (1142, 425), then the
            // stars and beam drawn above it.
            badgeParticlesAndWinSound.DrawUnderBadgeParticles(batch, gameTime, this);

            // The badge texture comes from the theme of the level being played.
            string badge = ThemeDialog.GetBigBadgeFromTheme(AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelTheme);
            batch.Draw(badge, new Vector2(1142, 425), 1.2f);

            badgeParticlesAndWinSound.DrawAboveBadgeParticlesAndPlaySound(batch, gameTime, this);


            // The currency controls are not drawn while the purchase dialog is enabled.
            if (!purchaseDialog.Enabled)
                currencyControls.Draw(gameTime);
        }
    }
}
