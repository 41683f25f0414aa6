/*
 * Shows the win summary for a finished puzzle: the caller-set Score and Time, the current level's
 * best time, best score and win percentage from its stored stats, and the level theme's badge
 * framed by particles and a sound effect. Initialize builds three buttons indexed by the button
 * fields, registers the reward, purchase and message dialogs as children, and creates currency
 * controls that are driven by hand. Each time the dialog becomes visible it rebuilds the particle
 * effect and reloads the stats that Draw reads. Close and main menu both go to the main menu.
 * Restart replays the same level. Every choice then pops the dialog out.
 */
using System;
using Salad;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Salad.Tweening.Easings;
using Salad.Tweening;
using Mahjong.GameModel;
using Mahjong.Screens;
using System.Globalization;
using Android.Webkit;

namespace Mahjong.Screens
{
  public class DailyWinDialog : SaladGameComponent
  {
    public int Score { get; set; }
    public TimeSpan Time { get; set; }
    /// <summary>
    /// Base layout size handed to InitializeDrawMode; its width and height also size the currency
    /// controls.
    /// </summary>
    private DrawMode mainDraw = new DrawMode(1600, 960);

    /// <summary>
    /// Button fields are indexes into the array built in Initialize, and ButtonSelected compares
    /// against them, so they must stay distinct and below the array length of 3.
    /// </summary>
    public int MAIN_MENU_BUTTON = 1;
    public int RESTART_BUTTON = 2;
    private AutomaticRewardCollectDialog rewardDialog;

    private CurrencyControls currencyControls;
    private PurchaseScreen purchaseDialog;
    internal MessageDialog messageDialog;


    public static class Assets
    {
        public const string WinDialogBackground = "updated/gamemodel/gamewin/dailywin";
    }

    public string Culture
    {
        get { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName; }
    }

    /// <summary>
    /// Index 0, the close cross.
    /// </summary>
    public int CLOSE_BUTTON=0;

    public DailyWinDialog(SaladGame game) : base(game)
    {
        keyboardButtonsEnabled = true;
    }

    /// <summary>
    /// This instance initializer can read particlesPosition even though it is declared below,
    /// because static fields are set before any instance is built. The effect is replaced each time
    /// the dialog is shown, so state from an earlier showing is not carried over.
    /// </summary>
    GameWinDialog.BadgeWinParticleAndSoundEffect badgeParticlesAndWinSound = new GameWinDialog.BadgeWinParticleAndSoundEffect(particlesPosition);
    private static Vector2 particlesPosition = new Vector2(980, 360);

    public override void Initialize()
    {
      base.Initialize();


            // Length 3 covers the highest index, RESTART_BUTTON = 2.
            GameButton[] buttons = new GameButton[3];

            buttons[CLOSE_BUTTON] = new GameButton(new Vector2(1200, 170), "updated/close_cross", null, null, color: null, playSound: "sounds/button");

            buttons[MAIN_MENU_BUTTON] = new GameButton(new Vector2(560, 735), "updated/buttonGreen", game.GetResourceString("PauseDialog/MainMenu"), "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.2f, textBoundingBox: new Rectangle(8, 10, 195, 50));
            buttons[RESTART_BUTTON] = new GameButton(new Vector2(1024, 735), "updated/buttonBlue2", game.GetResourceString("PauseDialog/Replay"), "fonts/franklin_gothic_demi_cond_regular49", Color.White, false, "sounds/button", 1.2f, textBoundingBox: new Rectangle(8, 10, 195, 50));
            InitializeDrawMode(mainDraw, buttons);
      

      // The purchase dialog is also passed to the currency controls, and its Enabled flag hides
      // them in Draw; the reward dialog's messages are processed every Update.
      RegisterChild(rewardDialog = new Mahjong.Screens.AutomaticRewardCollectDialog(game));
      RegisterChild(purchaseDialog = new PurchaseScreen(game));
      RegisterChild(messageDialog = new MessageDialog(game));
      // The currency rows sit at (130, 40) and (130, 110), snapped to the top-left corner of the
      // base layout.
      currencyControls = new CurrencyControls(this, mainDraw.BaseWidth, mainDraw.BaseHeight, game, purchaseDialog, new Vector2(130, 40), new Vector2(130, 110), 1, false, CurrencyControls.SnapMode.TopLeft);
      // The controls are not registered as a child, so Update, Draw and OnResize forward to them
      // by hand.
      currencyControls.Initialize();
    }

    /// <summary>
    /// Set only when the dialog becomes visible; Draw reads its fields with no check, so it relies
    /// on a show happening before the first draw.
    /// </summary>
    GameModel.Statistic currentLevelStats;

    protected override void OnVisibleChanged(object sender, EventArgs args)
    {
      base.OnVisibleChanged(sender, args);
      if (Visible)
      {
        badgeParticlesAndWinSound = new GameWinDialog.BadgeWinParticleAndSoundEffect(particlesPosition);
        // Stats are looked up by the difficulty and id of the level whose starting state is stored
        // in app settings, the same pair Restart replays.
        currentLevelStats = StatsManager.GetStat(AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelDificulty, AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelId);
      }
      // Reported on both show and hide, because it runs outside the Visible check.
      SaladAnalytics.Instance.Dialog.OnDialogVisibilityChanged(this, "DailyWinDialog");
    }
    public override void OnResize()
    {
      base.OnResize();
      game.SetupDrawMode(currencyControls);
    }

    internal override void OnBackButton()
    {
      // The back button acts exactly like the close cross.
      ButtonSelected(CLOSE_BUTTON);
    }

    public override void ButtonSelected(int button)
    {
      if (button == CLOSE_BUTTON)
      {
        game.StartTransition("mainMenu");
      }
      else if (button == MAIN_MENU_BUTTON)
      {
        game.StartTransition("mainMenu");
      }
      else if (button == RESTART_BUTTON)
      {
        // The in-progress flag is set before NewGame, so the new game starts with it already on.
        AppSettingsManager.AppSettings.DailyPuzzleInProgress = true;
        ((GameModelUI)game["gameModel"]).NewGame(AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelDificulty, AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelId, AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelTheme, false);
      }
      // Runs for every button value, including values matching none of the branches.
      ChildPopOut();
    }

    public override void Update(GameTime gameTime)
    {
      base.Update(gameTime);

      currencyControls.Update(gameTime);
      // Reward messages are handled every frame while this dialog updates.
      rewardDialog.ProcessMessages();
    }

    public override void Draw(GameTime gameTime)
    {
      base.Draw(gameTime);
      // Offsets move the label and value columns left. Labels are right-justified in a box from x
      // 450 to 650 (550 - 100, width 200). Values are centered in a box from x 646 to 874 (826 -
      // 180, width 228).
      int numberOffset = -100;
      int textOffset = -180;

      // (800, 480) is the middle of the 1600 by 960 base layout.
      batch.Draw(Assets.WinDialogBackground, new Vector2(800, 480), scale: 1.3f);

      batch.DrawWrappedString(game.GetResourceString("GameWinDialog/Title"), new Microsoft.Xna.Framework.Rectangle(400, 137, 800, 70), Salad.FontMode.Center, Salad.VerticalAlign.Top, Color.White, false, new[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue") });
      batch.DrawWrappedString(game.GetResourceString("GameWinDialog/Text"), new Microsoft.Xna.Framework.Rectangle(400, 212, 800, 70), Salad.FontMode.Center, Salad.VerticalAlign.Top, Color.White, true, new[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export") });
      batch.DrawWrappedString(game.GetResourceString("GameWinDialog/Time"), new Microsoft.Xna.Framework.Rectangle(550 + numberOffset, 300, 200, 54), Salad.FontMode.RightJustify, Salad.VerticalAlign.Center, Color.White, false, new[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue") });
      // Hours appear only when nonzero: 1 h 5 m 3 s gives "01:05:03", while 4 m 7 s gives "04:07".
      // The invariant culture keeps the colon separators.
      batch.DrawWrappedString(Time.Hours > 0 ? Time.ToString("hh\\:mm\\:ss", CultureInfo.InvariantCulture) : Time.ToString("mm\\:ss", CultureInfo.InvariantCulture), new Microsoft.Xna.Framework.Rectangle(826 + textOffset, 300, 228, 54), Salad.FontMode.Center, Salad.VerticalAlign.Center, Color.White, false, new[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49") });

      batch.DrawWrappedString(game.GetResourceString("GameWinDialog/Score"), new Microsoft.Xna.Framework.Rectangle(550 + numberOffset, 372, 200, 54), Salad.FontMode.RightJustify, Salad.VerticalAlign.Center, Color.White, false, new[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue") });
      batch.DrawWrappedString(Score.ToString(), new Microsoft.Xna.Framework.Rectangle(826 + textOffset, 372, 228, 54), Salad.FontMode.Center, Salad.VerticalAlign.Center, Color.White, false, new[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49") });

      batch.DrawWrappedString(game.GetResourceString("GameWinDialog/BestTime"), new Microsoft.Xna.Framework.Rectangle(550 + numberOffset, 447, 200, 54), Salad.FontMode.RightJustify, Salad.VerticalAlign.Center, Color.White, false, new[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue") });
      // With no best time recorded, the label is still drawn and the value slot stays empty.
      if (currentLevelStats.BestTime != null)
      {
        batch.DrawWrappedString(currentLevelStats.BestTime.Value.Hours > 0 ? currentLevelStats.BestTime.Value.ToString("hh\\:mm\\:ss", CultureInfo.InvariantCulture) : currentLevelStats.BestTime.Value.ToString("mm\\:ss", CultureInfo.InvariantCulture), new Microsoft.Xna.Framework.Rectangle(826 + textOffset, 447, 228, 54), Salad.FontMode.Center, Salad.VerticalAlign.Center, Color.White, false, new[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49") });
      }

      batch.DrawWrappedString(game.GetResourceString("GameWinDialog/BestScore"), new Microsoft.Xna.Framework.Rectangle(550 + numberOffset, 519, 200, 54), Salad.FontMode.RightJustify, Salad.VerticalAlign.Center, Color.White, false, new[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue") });
      batch.DrawWrappedString(currentLevelStats.BestScore.ToString(), new Microsoft.Xna.Framework.Rectangle(826 + textOffset, 519, 228, 54), Salad.FontMode.Center, Salad.VerticalAlign.Center, Color.White, false, new[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49") });

      // Multiplying by 1.0 forces floating-point division, so 3 wins from 4 starts gives 0.75
      // instead of integer 0. That becomes 75 after scaling and rounding to whole numbers.
      batch.DrawWrappedString(string.Format(game.GetResourceString("GameWinDialog/WinPercent"), Math.Round(((currentLevelStats.GamesWin / (currentLevelStats.GamesStart * 1.0)) * 100), 0)), new Microsoft.Xna.Framework.Rectangle(500, 585, 600, 80), Salad.FontMode.Center, Salad.VerticalAlign.Center, Color.White, false, new[] { AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue") });

      // Particles under the badge are drawn first, then the badge, then the upper particles and
      // sound, so the badge sits between the two particle layers.
      badgeParticlesAndWinSound.DrawUnderBadgeParticles(batch, gameTime, this);

      batch.Draw(ThemeDialog.GetBigBadgeFromTheme(AppSettingsManager.AppSettings.CurrentLevelStartingState.CurrentLevelTheme), new Vector2(1015, 440), scale: 1.3f);
      badgeParticlesAndWinSound.DrawAboveBadgeParticlesAndPlaySound(batch, gameTime, this);
      // Currency controls are hidden while the purchase dialog is enabled.
      if (!purchaseDialog.Enabled)
      {
        currencyControls.Draw(gameTime);
      }
      // Buttons are drawn last so they sit above everything else.
      DrawAllButtons();
    }
  }
}
