/*
 * Offers a rewarded video ad for one Mode and grants the matching reward. The mode picks the ad
 * placement, the artwork, the title and body text, and the reward. Each of the three opening calls
 * first checks whether a video is available; if none is, it calls VideoNotAvailableCallback and
 * does not open. Pressing Yes runs DoVideo, which hides the buttons and shows a spinner while the
 * ad controller plays the video. The ad controller's finish callback sets HasAdFinished under a
 * lock and grants the reward on success, and Update then pops the dialog out on the game thread.
 * No and close pop out and call UserClickedNoOrClosedWindow.
 */
using System;
using Microsoft.Xna.Framework;
using Wombat;
using Salad;
using Mahjong;
using Salad.Advertising;
using Mahjong.Common;
using Mahjong.Common.IAP;
using Mahjong.Utils;
using Microsoft.Xna.Framework.Graphics;
using Salad.Advertising.VideoProviders;

namespace Mahjong.Screens
{
	public class ShowAdsDialog : SaladGameComponent
	{
		public static class Assets
		{
			public const string DialogBackground = "updated/rewards/dialog_reward";
		}

        /// <summary>
        /// Fixed at construction. The three shuffle modes after ModePurchaseScreenShuffles share
        /// the GameOverReshuffle placement but differ in body text or reward.
        /// </summary>
        public enum Mode
        {
            ModeMainMenuGift,
            ModePurchaseScreenCoins,
            ModePurchaseScreenShuffles,
            ModeGameWinDialogShuffles,
            ModeGameOverPromptToWatchVideoToGetShuffles,
            ModeGameScreenGetShufflesIfClickOnReshuffleButton
        }

        /// <summary>
        /// Member names are sent to analytics as strings through ToString, so renaming a member
        /// changes the logged value.
        /// </summary>
        public enum VideoEvent
        {
            VideoTryStarting,
            VideoNotAvailableAtStart,
            VideoClick,
            VideoFinishedSuccessfuly,
            VideoFinishedUnsuccessfully
        }
        /// <summary>
        /// Both callback types that use this delegate receive the dialog's own mode.
        /// </summary>
        public delegate void OnVideoEvent(Mode mode);
        public delegate void OnVideoFinished(bool wasSuccess);

		/// <summary>
		/// Indices match the button array built in Initialize: 0 is close, 1 is Yes, 2 is No.
		/// </summary>
		public int CLOSE_BUTTON;
		public int YES_BUTTON = 1;
		public int NO_BUTTON = 2;
		private DrawMode mainDraw = new DrawMode(1600, 960);

		/// <summary>
		/// Static, so it is shared by every instance. DoVideo sets it, and
		/// OnVideoFinished_GameThread reads and resets it to measure how long a video took.
		/// </summary>
		private static DateTime VideoAdStartTime = DateTime.Now;
		/// <summary>
		/// Grows every frame in Update and is reset in DoVideo, so the 12 second rule in
		/// GetButtonState counts from pressing Yes.
		/// </summary>
		private TimeSpan LoadingAdTime = TimeSpan.Zero;
		/// <summary>
		/// Set by DoVideo and cleared only in OnVisibleChanged. While true, GetButtonState hides
		/// Yes and No and Draw shows the spinner.
		/// </summary>
		private bool IsShowingAd;
		private Mode mode;
		private OnVideoEvent VideoNotAvailableCallback;
		private OnVideoFinished VideoFinishedGameThread;
		private OnVideoEvent UserClickedNoOrClosedWindow;
        /// <summary>
        /// Guards HasAdFinished, which the ad controller's finish callback writes and Update reads.
        /// DoVideo also takes it around VideoAdStartTime.
        /// </summary>
        private object LockHasAdFinished = new object();
		/// <summary>
		/// Set by OnVideoFinished_BackgroundThread. While it stays true, Update calls ChildPopOut
		/// on every frame.
		/// </summary>
		private bool HasAdFinished;

        /// <summary>
        /// All three callbacks are optional; each call site checks a callback for null and skips it
        /// when null.
        /// </summary>
        public ShowAdsDialog(SaladGame game, Mode mode, OnVideoEvent VideoNotAvailableCallback = null, OnVideoFinished VideoFinishedGameThread = null, OnVideoEvent UserClickedNoOrClosedWindow = null) : base(game)
		{
			this.VideoNotAvailableCallback = VideoNotAvailableCallback;
			this.VideoFinishedGameThread = VideoFinishedGameThread;
			this.UserClickedNoOrClosedWindow = UserClickedNoOrClosedWindow;
			this.mode = mode;
			this.keyboardButtonsEnabled = true;
		}

		public override void Initialize()
		{
			base.Initialize();

			InitializeDrawMode(mainDraw, new GameButton[]
			{
			//Close button
				new GameButton (new Vector2(1334, 182), "updated/close_cross", null, null, null, false, "sounds/button", 1.0f),

			// Yes
				new GameButton (new Vector2(1050, 720), "updated/buttonGreen", game.GetResourceString("Yes"), "fonts/franklin_gothic_demi_cond_regular49" , Color.White, false, "sounds/button", 1.2f, 1, new Rectangle(0, 3, 210, 60)),

			// No
				new GameButton (new Vector2(550, 720), "ads_popup/buttonRed", game.GetResourceString("No"), "fonts/franklin_gothic_demi_cond_regular49" , Color.White, false, "sounds/button", 1.0f, 1, new Rectangle(23, 12,210, 60)),
			});
		}

        public bool IsVideoAvailable()
        {
            int videoZone = (int)GetVideoZoneFromMode();
            return AdManager.Instance.VideoAdController.IsVideoAvailable(videoZone);
        }

        public int GetVideoAdZone()
        {
            return (int)GetVideoZoneFromMode();
        }

        /// <summary>
        /// Any mode not listed falls back to the MainMenuGift placement.
        /// </summary>
        public AppConstants.Video.VideoAdPlacements GetVideoZoneFromMode()
        {
            switch (mode)
            {
                case Mode.ModeMainMenuGift:
                    return AppConstants.Video.VideoAdPlacements.MainMenuGift;
                    
                case Mode.ModePurchaseScreenCoins:
                    return AppConstants.Video.VideoAdPlacements.PurchaseMenuCoins;

                case Mode.ModePurchaseScreenShuffles:
                    return AppConstants.Video.VideoAdPlacements.PurchaseMenuShuffles;

                case Mode.ModeGameWinDialogShuffles:
                case Mode.ModeGameOverPromptToWatchVideoToGetShuffles:
                case Mode.ModeGameScreenGetShufflesIfClickOnReshuffleButton:
                    return AppConstants.Video.VideoAdPlacements.GameOverReshuffle;

                default:
                    return AppConstants.Video.VideoAdPlacements.MainMenuGift;
            }
        }

		protected override void OnVisibleChanged(object sender, EventArgs args)
		{
			base.OnVisibleChanged(sender, args);

			// Resets on both show and hide, so a reopened dialog starts with its buttons visible
			// and no close pending from an earlier video.
			IsShowingAd = false;
            lock(LockHasAdFinished)
            {
                HasAdFinished = false;
            }
		}

		internal override void OnBackButton()
		{
			ButtonSelected(CLOSE_BUTTON);
		}

		/// <summary>
		/// While an ad is showing, Yes and No stay hidden. Close returns once LoadingAdTime passes
		/// 12 seconds; for example, 12.5 s after Yes is pressed the cross becomes clickable, so the
		/// player can leave if the video never finishes.
		/// </summary>
		protected override GameButtonState GetButtonState(int button)
		{
			if (IsShowingAd)
			{
				if (button == CLOSE_BUTTON && LoadingAdTime > TimeSpan.FromSeconds(12.0))
				{
					return GameButtonState.ClickableNormal;
				}
				else
				{
					return GameButtonState.NonClickableInvisible;
				}
			}
			else
			{
				return GameButtonState.ClickableNormal;
			}
		}

		private void DoVideo()
		{
            // Logged before the availability check, so every Yes press is counted even when no
            // video plays.
            SaladAnalytics.Instance.VideoAd.OnVideoEvent(mode.ToString(), VideoEvent.VideoTryStarting.ToString());

            lock(LockHasAdFinished)
            {
			    VideoAdStartTime = DateTime.Now;
            }
			IsShowingAd = true;
			// Restarting here makes the 12 second rule count from this press, not from when the
			// dialog opened.
			LoadingAdTime = TimeSpan.Zero;

            int videoZone = (int)GetVideoZoneFromMode();
			// Availability is checked again at press time, not only when opening. If no video is
			// available, IsShowingAd stays true, so the buttons stay hidden until close reappears
			// after 12 seconds.
			if (AdManager.Instance.VideoAdController.IsVideoAvailable(videoZone))
			{
				// Two callbacks are passed: OnVideoFinished_BackgroundThread handles the finish
				// flag and the reward, and the lambda forwards the result to
				// OnVideoFinished_GameThread for timing and the caller's callback.
				AdManager.Instance.VideoAdController.PlayVideo(videoZone,
					OnVideoFinished_BackgroundThread,
					(success) =>
						{
							OnVideoFinished_GameThread(success);
						}
				);
			}
			else
			{
                SaladAnalytics.Instance.VideoAd.OnVideoEvent(mode.ToString(), VideoEvent.VideoNotAvailableAtStart.ToString());

                if (VideoNotAvailableCallback != null)
                {
                    VideoNotAvailableCallback(mode);
                }
			}
		}

		private void OnVideoFinished_GameThread(bool success)
		{
			TimeSpan timeSpan = DateTime.Now - VideoAdStartTime;
			VideoAdStartTime = DateTime.Now;
			// Truncated to whole seconds; a 35.8 second video is logged as 35. The start time was
			// reset just above, so a second finish call would measure from the first one.
			int elapsedSeconds = (int)timeSpan.TotalSeconds;
			WombatLib.LogPlatform("Video time: " + elapsedSeconds);
			SaladAnalytics.Instance.Custom.LogCustomEvent("VideoTime", elapsedSeconds);

			if (VideoFinishedGameThread != null)
			{
				VideoFinishedGameThread(success);
			}
		}
			
		/// <summary>
		/// Logs the outcome and sets the finish flag under the lock before any reward work. The
		/// flag is set whether or not the video succeeded, so a failed video also closes the
		/// dialog, without a reward.
		/// </summary>
		private void OnVideoFinished_BackgroundThread(bool success)
		{
            SaladAnalytics.Instance.VideoAd.OnVideoEvent(mode.ToString(), success ? VideoEvent.VideoFinishedSuccessfuly.ToString() : VideoEvent.VideoFinishedUnsuccessfully.ToString());
            lock(LockHasAdFinished)
            {
                HasAdFinished = true;
            }
			if (success)
			{
                // Records the watch for this mode's placement before creating the reward; both
                // steps run only when success is true.
                AppSettingsManager.AppSettings.MarkVideoWasWatched (GetVideoZoneFromMode());
				CreateRewardFromMode_BackgroundThread();
			}
		}

		/// <summary>
		/// Any index other than Yes or No, including the back button's index 0, is treated as
		/// close.
		/// </summary>
		public override void ButtonSelected(int button)
		{
			if (button == YES_BUTTON) 
			{
				SaladAnalytics.Instance.Custom.LogCustomEvent("AdShowDailog", mode.ToString(), "Yes");
				DoVideo();  
			} 
			else
			if (button == NO_BUTTON)
			{
				SaladAnalytics.Instance.Custom.LogCustomEvent("AdShowDailog", mode.ToString(), "No");
				// The dialog pops out before the caller's callback runs; the close branch below
				// does the same.
				ChildPopOut();
				if (UserClickedNoOrClosedWindow != null)
				{
					UserClickedNoOrClosedWindow(mode);
				}
			}
			else
			{
				SaladAnalytics.Instance.Custom.LogCustomEvent("AdShowDailog", mode.ToString(), "Close");
				ChildPopOut();
				if (UserClickedNoOrClosedWindow != null)
				{
					UserClickedNoOrClosedWindow(mode);
				}
			}
		}

		public override void Update(GameTime gameTime)
		{
            // The flag is cleared only in OnVisibleChanged, so ChildPopOut repeats on each Update
            // until the visibility changes.
            lock(LockHasAdFinished)
            {
                if (HasAdFinished)
                {
                    ChildPopOut();
                }
            }

			base.Update(gameTime);

			// Accumulates on every frame, but GetButtonState only reads it while IsShowingAd is
			// true, after DoVideo has reset it.
			LoadingAdTime += gameTime.ElapsedGameTime;
		}

		public override void Draw(GameTime gameTime)
		{
			base.Draw(gameTime);

			Texture2D backgroundImg = AssetHelper.GetTexture(Assets.DialogBackground);
			batch.Draw(backgroundImg, new Vector2(DrawMode.BaseWidth / 2, 490), null, Color.White, 0, backgroundImg.GetOrigin(), 2.0f, SpriteEffects.None, 0);

            // The reward artwork is drawn over the background at a smaller scale and picked by
            // GetRewardDialogImageModeFromCurrentMode.
            Texture2D dialogImage = AssetHelper.GetTexture(GetRewardDialogImageModeFromCurrentMode());
			batch.Draw(dialogImage, new Vector2(DrawMode.BaseWidth/2, 490), null, Color.White, 0, dialogImage.GetOrigin(), 1.5f, SpriteEffects.None, 0);

			batch.DrawWrappedString 
			(GetTitleTextForCurrentMode(), 
			new Rectangle (350,132, 900, 90), 
			FontMode.Center, VerticalAlign.Center, Color.White, true, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"));
			
			batch.DrawWrappedString 
			(GetBodyTextForCurrentMode(), 
			new Rectangle (350,235, 900, 100), 
			FontMode.Center, VerticalAlign.Center, Color.White, true, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export"));

			// Buttons.
			DrawAllButtons();

			if (IsShowingAd)
			{
                Texture2D t = AssetHelper.GetTexture("waitprogress");
				// The spinner turns 40 degrees per second of total game time; at 9 s the angle is
				// 360 degrees, one full turn.
				batch.Draw(t, new Vector2(791, 720), null, Color.White,  MathHelper.ToRadians((float)gameTime.TotalGameTime.TotalSeconds*40f), t.GetOrigin(), 1.5f, SpriteEffects.None, 0);
			}
		}

		public override void ChildFadeIn()
		{
			// If no video is available, the fade-in never starts and VideoNotAvailableCallback has
			// already run; slide-in and pop-in below use the same check.
			if (!TriggerCallbackIfVideoNotAvailable())
            {
                return;
            }

			base.ChildFadeIn();
		}

		public override void ChildSlideIn()
		{
			if (!TriggerCallbackIfVideoNotAvailable())
            {
                return;
            }

			base.ChildSlideIn();
		}

		public override void ChildPopIn()
		{
			if (!TriggerCallbackIfVideoNotAvailable())
            {
                return;
            }

			base.ChildPopIn();
		}

		/// <summary>
		/// Returns the controller's availability for this mode's placement and calls
		/// VideoNotAvailableCallback only when that is false.
		/// </summary>
		private bool TriggerCallbackIfVideoNotAvailable()
		{
            int videoZone = (int)GetVideoZoneFromMode();
			var isVideoAvailable = AdManager.Instance.VideoAdController.IsVideoAvailable(videoZone);
			if (!isVideoAvailable)
			{
				if (VideoNotAvailableCallback != null)
				{
					VideoNotAvailableCallback(mode);
				}
			}

			return isVideoAvailable;
		}

        /// <summary>
        /// Coin modes and unknown modes use the coins image; the four shuffle modes use the
        /// shuffles image.
        /// </summary>
        private string GetRewardDialogImageModeFromCurrentMode()
        {
		    switch (mode)
		    {
			    case Mode.ModeMainMenuGift:
                    return "updated/rewards/coins";

                case Mode.ModePurchaseScreenCoins:
                    return "updated/rewards/coins";

                case Mode.ModePurchaseScreenShuffles:
                    return "updated/rewards/shuffles";

			    case Mode.ModeGameWinDialogShuffles:
			    case Mode.ModeGameOverPromptToWatchVideoToGetShuffles:
			    case Mode.ModeGameScreenGetShufflesIfClickOnReshuffleButton:
                     return "updated/rewards/shuffles";

				default:
					return "updated/rewards/coins";
		    }
        }

		private string GetTitleTextForCurrentMode()
		{
			switch (mode)
			{
				case Mode.ModeMainMenuGift:
					return SaladGame.Instance.GetResourceString("Dialog/TitleFreeCoins");

				case Mode.ModePurchaseScreenCoins:
					return SaladGame.Instance.GetResourceString("Dialog/TitleFreeCoins");

				case Mode.ModePurchaseScreenShuffles:
					return SaladGame.Instance.GetResourceString("Dialog/TitleFreeShuffles");
				
                case Mode.ModeGameWinDialogShuffles:
				case Mode.ModeGameOverPromptToWatchVideoToGetShuffles:
				case Mode.ModeGameScreenGetShufflesIfClickOnReshuffleButton:
					return SaladGame.Instance.GetResourceString("Dialog/TitleFreeShuffles");

				default:
					// Unknown modes get an empty title; the body text below does the same.
					return "";
			}
		}

		private string GetBodyTextForCurrentMode()
		{
			switch (mode)
			{
				case Mode.ModeMainMenuGift:
					return SaladGame.Instance.GetResourceString("Dialog/BodyFreeCoins");

				case Mode.ModePurchaseScreenCoins:
					return SaladGame.Instance.GetResourceString("Dialog/BodyFreeCoins");

				case Mode.ModePurchaseScreenShuffles:
					return SaladGame.Instance.GetResourceString("Dialog/BodyFreeShuffles");

				// The only mode whose body text differs from its title's family; the other shuffle
				// modes share BodyFreeShuffles.
				case Mode.ModeGameOverPromptToWatchVideoToGetShuffles:
					return SaladGame.Instance.GetResourceString("Dialog/OutOfMovesShufflesVideo");

				case Mode.ModeGameWinDialogShuffles:
				case Mode.ModeGameScreenGetShufflesIfClickOnReshuffleButton:
					return SaladGame.Instance.GetResourceString("Dialog/BodyFreeShuffles");

				default:
					return "";
			}
		}

		/// <summary>
		/// Called only after a successful video. Main menu gifts become a delayed coin prize, the
		/// purchase screen modes consume their store video product, and the game-over mode
		/// registers shuffles with a game-over trigger while the other two shuffle modes register
		/// plain shuffles. A mode not listed grants nothing.
		/// </summary>
		private void CreateRewardFromMode_BackgroundThread()
		{
            switch (mode)
            {
                case Mode.ModeMainMenuGift:
                    // add 50 coins
                    DelayedPrize.CreateAndRegisterAwardCoins (AppConstants.Currency.Rewards.VideoRewardMainMenuGiftCoins, DateTime.Now);
                    break;

                case Mode.ModePurchaseScreenCoins:
                    MahjongStoreProductDefinitions.CoinsStoreVideo.Consume();
                    break;

                case Mode.ModePurchaseScreenShuffles:
                    MahjongStoreProductDefinitions.ShufflesStoreVideo.Consume();
                    break;

                case Mode.ModeGameOverPromptToWatchVideoToGetShuffles:
					DelayedPrize.CreateAndRegisterAwardShufflesWithGameOverTrigger(AppConstants.Currency.Rewards.VideoRewardGameoverShuffles, DateTime.Now);
                    break;

                case Mode.ModeGameWinDialogShuffles:
                case Mode.ModeGameScreenGetShufflesIfClickOnReshuffleButton:
					DelayedPrize.CreateAndRegisterAwardShuffles(AppConstants.Currency.Rewards.VideoRewardGameoverShuffles, DateTime.Now);
                    break;
            }
		}
	}
}
