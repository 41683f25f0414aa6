/*
 * Runs the in-game shop: one tab sells coin packs through the store purchase manager and the other
 * trades coins for shuffle packs, and each tab also pays out free rewards for watching a video,
 * opening a Facebook page or subscribing to a newsletter by email. Initialize builds the button
 * array in ButtonIndexes order and registers the child dialogs. The base class then asks
 * GetRemainingButtonState how each button looks and calls RemainingButtonSelected on a tap, and
 * both use tabContentButtons[SelectedTab] to decide which buttons belong to the visible tab. Free
 * rewards and coin-for-shuffle trades call Consume on product definitions, while coin packs go
 * through PurchaseManager and report back through the reward dialog that Update polls. Closing the
 * screen pops it out and runs the close callback once.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Salad;
using Microsoft.Xna.Framework.Graphics;
using Salad.Billing;
using Microsoft.Xna.Framework.Input.Touch;
using Salad.Dialogs;
using System.Net;
using System.Threading.Tasks;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Net;
using Android.App;
using Mahjong.Common.IAP;
using Mahjong.UIComponents;
using Microsoft.Xna.Framework.Input;

namespace Mahjong.Screens {

    /// <summary>
    /// Lays out in a 1600 by 960 base space, set in the constructor. The tab state (SelectedTab)
    /// and the button array (DrawMode.Buttons) belong to the base class, which reads TabButtons and
    /// calls the overrides below.
    /// </summary>
    public class PurchaseScreen : TabsSaladGameComponent {

        public const string FACEBOOK_PAGE_ID = "exampleplaystudio";

        public const string FACEBOOK_URL = "https://www.facebook.com/exampleplaystudio";

        /// <summary>
        /// Texture paths drawn by Draw and DrawPurchaseItems. Initialize passes every constant here
        /// to RegisterDemandAssets, so a new icon added here should also go into demandNames.
        /// </summary>
        public class Assets {
            public const string IconCoin = "updated/iap/coin";

            public const string IconBag = "updated/iap/bag";
            public const string IconBucket = "updated/iap/bucket";
            public const string IconChest = "updated/iap/chest";
            public const string IconWagon = "updated/iap/wagon";

            public const string IconBagShuffles = "updated/iap/bag_shuffles";
            public const string IconBucketShuffles = "updated/iap/bucket_shuffles";
            public const string IconChestShuffles = "updated/iap/chest_shuffles";
            public const string IconWagonShuffles = "updated/iap/wagon_shuffles";

            public const string IconTabMoney = "updated/iap/tab_icon_money";
            public const string IconTabShuffles = "updated/iap/tab_icon_shuffles";

            public const string IconSubscribe = "updated/iap/subscribe";
            public const string IconVideo = "updated/iap/video";
            public const string IconFacebook = "updated/iap/fb";

            public const string IconShuffles3 = "updated/iap/shuffles3";

            public const string InvisibleTabButton = "updated/iap/invisible_tab_button";

            public const string Dialog = "updated/iap/dialog";

            public const string Dialog2 = "updated/iap/dialog2";

            public const string Item = "updated/iap/item";

            public const string TextureCloseButton = "updated/close_cross";

        }

        /// <summary>
        /// Indexes into the GameButton array that Initialize passes to InitializeDrawMode, so the
        /// order of that array must match these numbers exactly. Coin items are 3 to 9 and shuffle
        /// items 10 to 16, in the same pouch, bucket, chest, wagon, video, Facebook, subscribe
        /// order.
        /// </summary>
        public class ButtonIndexes {
            public const int CoinsTab = 0;
            public const int ShuffleTab = 1;
            public const int Close = 2;

            public const int PurchasePouchOfGold = 3;
            public const int PurchaseBucketOfGold = 4;
            public const int PurchaseChestOfGold = 5;
            public const int PurchaseWagonOfGold = 6;
            public const int VideoForCoins = 7;
            public const int FacebookForCoins = 8;
            public const int SubscribeForCoins = 9;

            public const int PurchasePouchOfShuffle = 10;
            public const int PurchaseBucketOfShuffle = 11;
            public const int PurchaseChestOfShuffle = 12;
            public const int PurchaseWagonOfShuffle = 13;
            public const int VideoForShuffles = 14;
            public const int FacebookForShuffles = 15;
            public const int SubscribeForShuffles = 16;
        }

        static class UiConsts {
            /// <summary>
            /// These getters build a new Vector2 or array on every read, so a caller that changes
            /// the result leaves the constants as they were.
            /// </summary>
            public static Vector2 Back {
                get {
                    return new Vector2(877, 510);
                }
            }

            public static Vector2 Close {
                get {
                    return new Vector2(1366, 141);
                }
            }

            public static int[] Columns {
                get {
                    return new int[] { 548, 838 , 1128};
                }
            }

            public static int[] Rows {
                get {
                    return new int[] { 349, 710 };
                }
            }

            public static int FirstProductButton {
                get {
                    return ButtonIndexes.Close;
                }
            }

            public static int LastProductButton {
                get {
                        return ButtonIndexes.VideoForCoins;
                }
            }
            public static int Coins = 631;
            public static int Shuffles = 1078;
            /// <summary>
            /// Passed as the last GameButton argument of all fourteen product buttons in
            /// Initialize.
            /// </summary>
            public static Rectangle TabRect = new Rectangle(39, 8, 473, 80);
            public static Rectangle ChipsRect = new Rectangle(30, 10, 210, 30);
            public static Rectangle PriceRect = new Rectangle(47, 30, 175, 53);
            public static Rectangle NameRect = new Rectangle(47, -25, 175, 53);
        }

        #region Private

        /// <summary>
        /// Type of the one-shot close callback stored by SetOnCloseAction and run by
        /// ClosePurchaseScreen.
        /// </summary>
        public delegate void OnPurchaseScreenCloseCallback();

        /// <summary>
        /// Base-resolution layout that all the coordinates in this class are written against.
        /// </summary>
        DrawMode drawMode;
        OnPurchaseScreenCloseCallback onPurchaseScreenCloseCallback;
        AutomaticRewardCollectDialog rewardDialog;
        MessageDialog messageDialog;

        InputDialog inputDialog;
        ShowAdsDialog showVideoAdForCoinsDialog;
        ShowAdsDialog showVideoAdForShufflesDialog;
        CurrencyControls currencyControls;

        /// <summary>
        /// One email dialog serves both tabs. The subscribe buttons set this flag before showing
        /// it, and OnRejected reads it after a successful submission to decide whether the coin or
        /// the shuffle subscription reward is consumed.
        /// </summary>
        bool isInSubscribeModeForCoins = true;
        /// <summary>
        /// Latch so the no-connection message is shown at most once for each instance of this
        /// screen.
        /// </summary>
        bool wasMessageboxForNoInternetShown = false;


        /// <summary>
        /// Indexed by SelectedTab. This works because CoinsTab is 0 and ShuffleTab is 1, so entry 0
        /// holds the coin items and entry 1 the shuffle items. The current entry controls which
        /// buttons are visible and clickable and which items DrawPurchaseItems paints.
        /// </summary>
        List<List<int>> tabContentButtons = new List<List<int>>() {
            new List<int> {
               ButtonIndexes.PurchasePouchOfGold,
               ButtonIndexes.PurchaseBucketOfGold,
               ButtonIndexes.PurchaseChestOfGold,
               ButtonIndexes.PurchaseWagonOfGold,
               ButtonIndexes.VideoForCoins,
               ButtonIndexes.FacebookForCoins,
               ButtonIndexes.SubscribeForCoins
            },
            new List<int> {
               ButtonIndexes.PurchasePouchOfShuffle,
               ButtonIndexes.PurchaseBucketOfShuffle,
               ButtonIndexes.PurchaseChestOfShuffle,
               ButtonIndexes.PurchaseWagonOfShuffle,
               ButtonIndexes.VideoForShuffles,
               ButtonIndexes.FacebookForShuffles,
               ButtonIndexes.SubscribeForShuffles
            }
        };

        GameButton _buttonTabCoins;
        GameButton _buttonTabShuffles;

        /// <summary>
        /// Set by ShowMessageThatUserCanGetCoinsHere and cleared by Update once the message has
        /// actually been shown.
        /// </summary>
        bool _showMessageThatUserCanGetCoinsHereAtStart = false;

        /// <summary>
        /// The array order matches the SelectedTab values (index 0 is CoinsTab, index 1 is
        /// ShuffleTab), which lets OnTabChange compare its loop index directly with SelectedTab.
        /// </summary>
        protected override int [] TabButtons {
            get {
                return new int[] { ButtonIndexes.CoinsTab, ButtonIndexes.ShuffleTab };
            }
        }

        const float xOffset = -30f;
        #endregion

        public PurchaseScreen(SaladGame game) : base(game) {
            // 1600 by 960 is the base size that currencyControls also receives in Initialize.
            drawMode = new DrawMode(1600, 960);
        }

        /// <summary>
        /// Creates the buttons, dialogs, currencyControls and inputDialog. Update, Draw, OnResize
        /// and OnBackButton all dereference these, so this must run before any of them.
        /// </summary>
        public override void Initialize() {
            base.Initialize();

            var coinsTabName = SaladGame.Instance.GetResourceString("Shop/TabCoins");
            var shuffleTabName = SaladGame.Instance.GetResourceString("Shop/TabShuffles");

            var tabFontName = "fonts/franklin_gothic_demi_cond_regular_red-export";
            var itemFontName = "fonts/franklin_gothic_demi_cond_regular_49blue";
            var buttonSound = "sounds/button";

            // Both tabs use the invisible texture, so what the player sees of a tab is its label
            // plus the icons that Draw paints at (410, 180) and (980, 180). The two trailing
            // rectangles differ in width and height: 350 by 80 for coins and 410 by 82 for
            // shuffles.
            _buttonTabCoins = new GameButton(
                new Vector2(602, 178),
                Assets.InvisibleTabButton, 
                coinsTabName,
                tabFontName,
                null,
                false,
                buttonSound, 24.4f, 1, new Rectangle(-130, -40, 380 - 30, 80));
            _buttonTabShuffles = new GameButton(
                new Vector2(1180, 178),
                Assets.InvisibleTabButton, 
                shuffleTabName,
                tabFontName,
                null,
                false,
                buttonSound, 24.4f, 1, new Rectangle(-130, -40, 410, 82));

            // Shifts every product button up by 5 units: the top row goes from 417 to 412 and the
            // bottom row from 748 to 743.
            var yOff = -5;

            // Array positions here are the ButtonIndexes values: 0 and 1 are the tabs, 2 is close,
            // 3 to 9 are coin items and 10 to 16 are shuffle items. The coin and shuffle items sit
            // at identical positions, four in the top row stepping 280 from x 469 and three in the
            // bottom row stepping 280 from x 609. Because GetRemainingButtonState makes the other
            // tab's items invisible, only one set appears at a time.
            InitializeDrawMode(drawMode, new GameButton [] {
                 _buttonTabCoins,
                 _buttonTabShuffles,
                 // Close
                 new GameButton (new Vector2(1435, 88) ,Assets.TextureCloseButton, null, null, null, false, buttonSound, 1.05f),

                 // Coins
                 // Pouch
                 new GameButton(new Vector2(469, 417 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
                 // Bucket
                 new GameButton(new Vector2(749, 417 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
                 // Chest
                 new GameButton(new Vector2(1029, 417 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
                 // Wagon
                 new GameButton(new Vector2(1309, 417 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
                 // Video
                 new GameButton(new Vector2(609, 748 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
                 // Facebook
                 new GameButton(new Vector2(889, 748 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
                 // Subscribe
                 new GameButton(new Vector2(1169, 748 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),

                 // Shuffles
                 // Pouch
                 new GameButton(new Vector2(469, 417 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
                 // Bucket
                 new GameButton(new Vector2(749, 417 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
                 // Chest
                 new GameButton(new Vector2(1029, 417 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
                 // Wagon
                 new GameButton(new Vector2(1309, 417 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
                 // Video
                 new GameButton(new Vector2(609, 748 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
                 // Facebook
                 new GameButton(new Vector2(889, 748 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
                 // Subscribe
                 new GameButton(new Vector2(1169, 748 + yOff),
                 Assets.Item,
                 null, itemFontName,
                 null,
                 false,
                 buttonSound, 1.16f, 1, UiConsts.TabRect),
            });

            // Registered as children so they can pop in over this screen. Update waits for
            // ActiveChild to be null before showing the deferred no-money message.
            RegisterChild(rewardDialog = new AutomaticRewardCollectDialog(game));
            RegisterChild(messageDialog = new MessageDialog(game));
            RegisterChild(showVideoAdForCoinsDialog = new ShowAdsDialog(game, ShowAdsDialog.Mode.ModePurchaseScreenCoins));
            RegisterChild(showVideoAdForShufflesDialog = new ShowAdsDialog(game, ShowAdsDialog.Mode.ModePurchaseScreenShuffles));
            
            // Receives the base width and height of this screen. OnResize passes it through
            // game.SetupDrawMode again whenever the screen resizes.
            currencyControls = new CurrencyControls(this, drawMode.BaseWidth, drawMode.BaseHeight, game, this, new Vector2(130, 40), new Vector2(130, 110), 1, false, CurrencyControls.SnapMode.TopLeft);
            currencyControls.Initialize();

            var demandNames = new string[] {
                Assets.IconCoin, Assets.Dialog, Assets.Dialog2,
                Assets.IconBag, Assets.IconBucket, Assets.IconChest, Assets.IconWagon,
                Assets.IconBagShuffles, Assets.IconBucketShuffles, Assets.IconChestShuffles, Assets.IconWagonShuffles,
                Assets.IconFacebook, Assets.IconShuffles3, Assets.IconSubscribe, 
                Assets.IconTabMoney, Assets.IconTabShuffles, Assets.IconVideo, Assets.TextureCloseButton,Assets.InvisibleTabButton, Assets.Item
            };
            // Every Assets constant is registered here so the textures are loaded on demand for
            // this screen.
            RegisterDemandAssets(demandNames);

            // The positive button carries the Close label and the negative button carries Confirm.
            // OnAccepted therefore only hides the dialog, and OnRejected performs the submission.
            inputDialog = SaladGame.PlatformHelper.CreateInputDialog();
            inputDialog.Title = game.GetResourceString("Dialog/WriteYourEmail");
            inputDialog.AddPlainInput(game.GetResourceString("Dialog/Email"));
            inputDialog.PositiveButtonLabel = game.GetResourceString("Dialog/Close");
            inputDialog.NegativeButtonLabel = game.GetResourceString("Dialog/Confirm");
            inputDialog.OnAccepted += (s, e) => {
                inputDialog.Hide();
            };
            // Outcomes: an empty or whitespace email closes the dialog silently. A badly formed
            // email shows EmailNotValidated. A failed request or any reply other than "okay" shows
            // EmailNotSubmitted. Success pays the reward once. The dialog is hidden on every path.
            inputDialog.OnRejected += async (sender, args) => {

                var email = inputDialog.GetInputValue(0);
                var emailIsEntered = !string.IsNullOrWhiteSpace(email);

                var emailIsValid = false;
                var apiResult = false;

                if (emailIsEntered) {
                    emailIsValid = ValidateEmailAddress(email);

                    if (emailIsValid) {
                        apiResult = await SubscribeToNewsletter(email.Trim());
                    }
                }

                if (!emailIsEntered) {
                    inputDialog.Hide();
                    return;
                }
                
                if (!emailIsValid) {
                    messageDialog.Message = game.GetResourceString("MessageDialog/EmailNotValidated");
                    messageDialog.ChildFadeIn();
                    inputDialog.Hide();
                    return;
                }

                if (!apiResult) {
                    messageDialog.Message = game.GetResourceString("MessageDialog/EmailNotSubmitted");
                    messageDialog.ChildFadeIn();
                    inputDialog.Hide();
                    return;
                }

                // AlreadySubscribed allows only one payout across both tabs. It is also what
                // GetRemainingButtonState reads to grey out both subscribe buttons afterwards.
                if (!AppSettingsManager.AppSettings.AlreadySubscribed) {
                    AppSettingsManager.AppSettings.AlreadySubscribed = true;
                    // Chooses the reward from the subscribe button that opened the dialog most
                    // recently.
                    if (isInSubscribeModeForCoins) {
                        MahjongStoreProductDefinitions.CoinsStoreSubscribe.Consume();
                    } else {
                        MahjongStoreProductDefinitions.ShufflesStoreSubscribe.Consume();
                    }
                }
                inputDialog.Hide();
            };
        }

        public override void OnResize() {
            base.OnResize();
            // Re-fits the currency display to the new screen size after the base class has resized
            // this screen.
            game.SetupDrawMode(currencyControls);
        }

        /// <summary>
        /// Only sets the flag. Update shows the message later, once no child dialog is active, so
        /// it does not appear on top of another dialog.
        /// </summary>
        public void ShowMessageThatUserCanGetCoinsHere() {
            _showMessageThatUserCanGetCoinsHereAtStart = true;
        }

        /// <summary>
        /// true selects the coins tab and false the shuffles tab.
        /// </summary>
        public void SetTab(bool isCoinsTab) {
            if(isCoinsTab) {
                SelectedTab = ButtonIndexes.CoinsTab;
            } else {
                SelectedTab = ButtonIndexes.ShuffleTab;
            }
        }

        /// <summary>
        /// Replaces any earlier callback. ClosePurchaseScreen clears it after one use, so it must
        /// be set again before each opening that needs it.
        /// </summary>
        public void SetOnCloseAction(OnPurchaseScreenCloseCallback callback) {
            onPurchaseScreenCloseCallback = callback;
        }

        /// <summary>
        /// On showing, PurchaseManager is initialized again if it reports Ready but not
        /// Initialized. On hiding, settings are saved, but only once some Update has seen this
        /// screen visible. _wasShownAtleastOnce is static, so after that every hide saves.
        /// Analytics hears about both directions.
        /// </summary>
        protected override void OnVisibleChanged(object sender, EventArgs args) {
            base.OnVisibleChanged(sender, args);
            if(Visible && ShouldReinitializePurchaseManager()) {
                PurchaseManager.Instance.Initialize();
            }

            if(!Visible && _wasShownAtleastOnce) {
                GameServicesHelper.Instance.SaveSettings();
            }
            SaladAnalytics.Instance.Dialog.OnDialogVisibilityChanged(this, "PurchaseScreen");
        }

        internal override void OnBackButton() {

            // While the email dialog is open, a back press is ignored here, so the shop does not
            // close underneath the dialog.
            if (inputDialog.Visible) {
                return;
            }

            ClosePurchaseScreen();
        }

        /// <summary>
        /// Static, so once any instance has been visible during an Update, hides by every instance
        /// trigger a settings save.
        /// </summary>
        static bool _wasShownAtleastOnce = false;

        public static bool OverrideBack = false;

        /// <summary>
        /// Close is always clickable, and any button outside the current tab's list is invisible.
        /// Inside the tab, the video buttons need an elapsed timer and an available video. Facebook
        /// and subscribe buttons turn grey after their one use. Coin packs turn grey while the
        /// store cannot sell them. Everything else falls through to clickable.
        /// </summary>
        protected override GameButtonState GetRemainingButtonState(int button) {

            if(button == ButtonIndexes.Close) {
                return GameButtonState.ClickableNormal;
            }

            if (tabContentButtons[SelectedTab].Contains(button)) {
                if(button == ButtonIndexes.VideoForCoins) {
                    // Grey if either the per-zone cooldown has not finished or the ad dialog
                    // reports no video. The zone comes from the coins dialog's mode, so each tab
                    // has its own cooldown.
                    if(!AppSettingsManager.AppSettings.CanWatchVideoDueToTimer(showVideoAdForCoinsDialog.GetVideoZoneFromMode()) || !showVideoAdForCoinsDialog.IsVideoAvailable()) {
                        return GameButtonState.NonClickableGrey;
                    } else {
                        return GameButtonState.ClickableNormal;
                    }
                }
                if (button == ButtonIndexes.VideoForShuffles) {
                    if (!AppSettingsManager.AppSettings.CanWatchVideoDueToTimer(showVideoAdForShufflesDialog.GetVideoZoneFromMode()) || !showVideoAdForShufflesDialog.IsVideoAvailable()) {
                        return GameButtonState.NonClickableGrey;
                    } else {
                        return GameButtonState.ClickableNormal;
                    }
                }
                // If the page has not been opened yet, no return happens here and the button
                // reaches the final ClickableNormal.
                if (button == ButtonIndexes.FacebookForShuffles) {
                    if (AppSettingsManager.AppSettings.FacebookOpened) {
                        return GameButtonState.NonClickableGrey;
                    }
                }
                if (button == ButtonIndexes.FacebookForCoins) {
                    if (AppSettingsManager.AppSettings.FacebookOpened) {
                        return GameButtonState.NonClickableGrey;
                    }
                }
                if (button == ButtonIndexes.SubscribeForShuffles) {
                    if (AppSettingsManager.AppSettings.AlreadySubscribed) {
                        return GameButtonState.NonClickableGrey;
                    }
                }
                if (button == ButtonIndexes.SubscribeForCoins) {
                    if (AppSettingsManager.AppSettings.AlreadySubscribed) {
                        return GameButtonState.NonClickableGrey;
                    }
                }
                // Each coin pack is checked separately, so a single unavailable product greys only
                // its own button.
                if (button == ButtonIndexes.PurchasePouchOfGold) {
                    if(!CanCoinsIAPBePurchased(MahjongStoreProductDefinitions.CoinsPouch)) {
                        return GameButtonState.NonClickableGrey;
                    } else {
                        return GameButtonState.ClickableNormal;
                    }
                }
                if (button == ButtonIndexes.PurchaseBucketOfGold) {
                    if (!CanCoinsIAPBePurchased(MahjongStoreProductDefinitions.CoinsBucket)) {
                        return GameButtonState.NonClickableGrey;
                    } else {
                        return GameButtonState.ClickableNormal;
                    }
                }
                if (button == ButtonIndexes.PurchaseChestOfGold) {
                    if (!CanCoinsIAPBePurchased(MahjongStoreProductDefinitions.CoinsChest)) {
                        return GameButtonState.NonClickableGrey;
                    } else {
                        return GameButtonState.ClickableNormal;
                    }
                }
                if (button == ButtonIndexes.PurchaseWagonOfGold) {
                    if (!CanCoinsIAPBePurchased(MahjongStoreProductDefinitions.CoinsWagon)) {
                        return GameButtonState.NonClickableGrey;
                    } else {
                        return GameButtonState.ClickableNormal;
                    }
                }






                // Shuffle packs stay clickable even when the player has too few coins.
                // TryBuyingShuffleProduct checks the balance on tap and sends the player to the
                // coins tab instead.
                if (button == ButtonIndexes.PurchaseBucketOfShuffle) {
                    return GameButtonState.ClickableNormal;
                }
                if (button == ButtonIndexes.PurchaseChestOfShuffle) {
                    return GameButtonState.ClickableNormal;
                }
                if (button == ButtonIndexes.PurchasePouchOfShuffle) {
                    return GameButtonState.ClickableNormal;
                }
                return GameButtonState.ClickableNormal;
            }
            return GameButtonState.NonClickableInvisible;
        }

        /// <summary>
        /// All three must hold: the manager has finished initializing, it reports ready, and this
        /// particular product is available.
        /// </summary>
        bool CanPurchaseGooglePlayProduct(Product product) {
            return PurchaseManager.Instance.Initialized && PurchaseManager.Instance.Ready && product.Available;
        }

        /// <summary>
        /// True when the manager is ready but not yet initialized. OnVisibleChanged then
        /// initializes it again on showing.
        /// </summary>
        bool ShouldReinitializePurchaseManager() {
            return PurchaseManager.Instance.Ready && !PurchaseManager.Instance.Initialized;
        }

        /// <summary>
        /// Close and the tab buttons do not return, but no later check matches their indexes, so
        /// nothing else runs for them. Every other action logs an analytics event and then acts.
        /// </summary>
        protected override void RemainingButtonSelected(int button) {

            if (button == ButtonIndexes.Close) {
                ClosePurchaseScreen();
            }

            if (button == ButtonIndexes.CoinsTab) {
                SetTab(true);
            }
            if (button == ButtonIndexes.ShuffleTab) {
                SetTab(false);
            }

            // The Facebook reward is consumed inside OpenFacebook as soon as the page is launched.
            if (button == ButtonIndexes.FacebookForCoins) {
                SaladAnalytics.Instance.Custom.LogCustomEvent("PurchaseScreenAction", "FacebookForCoins");
                OpenFacebook(true);
                return;
            }
            if (button == ButtonIndexes.FacebookForShuffles) {
                SaladAnalytics.Instance.Custom.LogCustomEvent("PurchaseScreenAction", "FacebookFoShuffles");
                OpenFacebook(false);
                return;
            }
            if (button == ButtonIndexes.VideoForCoins) {
                SaladAnalytics.Instance.Custom.LogCustomEvent("PurchaseScreenAction", "VideoForCoins");
                showVideoAdForCoinsDialog.ChildPopIn();
                return;
            }
            if (button == ButtonIndexes.VideoForShuffles) {
                SaladAnalytics.Instance.Custom.LogCustomEvent("PurchaseScreenAction", "VideoForShuffles");
                showVideoAdForShufflesDialog.ChildPopIn();
                return;
            }
            if (button == ButtonIndexes.SubscribeForCoins) {
                SaladAnalytics.Instance.Custom.LogCustomEvent("PurchaseScreenAction", "SubscribeForCoins");
                // The mode is set before the dialog opens so that OnRejected pays the reward of
                // the tab the player tapped from.
                isInSubscribeModeForCoins = true;
                inputDialog.Show();
                return;
            }
            if (button == ButtonIndexes.SubscribeForShuffles) {
                SaladAnalytics.Instance.Custom.LogCustomEvent("PurchaseScreenAction", "SubscribeForShuffles");
                isInSubscribeModeForCoins = false;
                inputDialog.Show();
                return;
            }

            // This only starts the store purchase. The coin reward and the one-shot coin callback
            // come later through rewardDialog and OnPurchaseComplete.
            if (button == ButtonIndexes.PurchasePouchOfGold) {
                TryPurchasingCoinProduct(MahjongStoreProductDefinitions.CoinsPouch);
                return;
            }

            if (button == ButtonIndexes.PurchaseBucketOfGold) {
                TryPurchasingCoinProduct(MahjongStoreProductDefinitions.CoinsBucket);
                return;
            }
            if (button == ButtonIndexes.PurchaseChestOfGold) {
                TryPurchasingCoinProduct(MahjongStoreProductDefinitions.CoinsChest);
                return;
            }
            if (button == ButtonIndexes.PurchaseWagonOfGold) {
                TryPurchasingCoinProduct(MahjongStoreProductDefinitions.CoinsWagon);
                return;
            }
            // Shuffle packs cost coins, not real money, and are handled locally without
            // PurchaseManager.
            if (button == ButtonIndexes.PurchasePouchOfShuffle) {
                TryBuyingShuffleProduct(MahjongStoreProductDefinitions.ShufflesPouch);
                return;
            }
            if (button == ButtonIndexes.PurchaseBucketOfShuffle) {
                TryBuyingShuffleProduct(MahjongStoreProductDefinitions.ShufflesBucket);
                return;
            }
            if (button == ButtonIndexes.PurchaseChestOfShuffle) {
                TryBuyingShuffleProduct(MahjongStoreProductDefinitions.ShufflesChest);
                return;
            }
            if (button == ButtonIndexes.PurchaseWagonOfShuffle) {
                TryBuyingShuffleProduct(MahjongStoreProductDefinitions.ShufflesWagon);
                return;
            }

        }

        bool CanCoinsIAPBePurchased(CoinsProduct product) {
            return CanPurchaseGooglePlayProduct(product);
        }

        bool AmazonUndergroundCanPurchaseCoins() {
            return DateTime.Now >= AppSettingsManager.AppSettings.AmazonUndergroundTimeAtWhichUserCanPurchaseCoinsAgain;
        }

        /// <summary>
        /// Logs the product's English identifier and hands the product to PurchaseManager. Nothing
        /// is returned or awaited here.
        /// </summary>
        void TryPurchasingCoinProduct(CoinsProduct product) {
            SaladAnalytics.Instance.Custom.LogCustomEvent("PurchaseScreenAction", "Coin IAP: " + product.GetEnglishIdentifier());
            PurchaseManager.Instance.Purchase(product);
        }

        /// <summary>
        /// Runs at most once, at the next collected coin reward, and is then cleared. Set it again
        /// to be notified of a later purchase.
        /// </summary>
        public Action OnIAPPurchasedCoinsCallbackSingleTrigger;

        /// <summary>
        /// The field is nulled after the call returns. A callback that assigns a new value to this
        /// field while it runs therefore loses it.
        /// </summary>
        void TriggerCoinPurchaseCallbackIfNeeded() {
            if (OnIAPPurchasedCoinsCallbackSingleTrigger != null) {
                OnIAPPurchasedCoinsCallbackSingleTrigger();
                OnIAPPurchasedCoinsCallbackSingleTrigger = null;
            }
        }

        /// <summary>
        /// Called by the reward dialog when the player collects a reward. Only coin rewards fire
        /// the coin callback; shuffle rewards are ignored here.
        /// </summary>
        void OnPurchaseComplete(AutomaticRewardCollectDialog.ImageMode mode) {
            if(mode == AutomaticRewardCollectDialog.ImageMode.ImageModeCoins) {
                TriggerCoinPurchaseCallbackIfNeeded();
            }
        }

        /// <summary>
        /// Coins are compared with &lt;=, so the exact cost is enough. For example, a cost of 100
        /// with 100 coins consumes the product, while 99 coins queues the no-money message and
        /// switches to the coins tab.
        /// </summary>
        void TryBuyingShuffleProduct(MahjongStoreShufflesProduct shuffleProduct) {
            SaladAnalytics.Instance.Custom.LogCustomEvent("PurchaseScreenAction", "Shuffle IAP: " + (shuffleProduct.GetNumRecievedShuffles()));
            if (shuffleProduct.GetCostInCoins() <= AppSettingsManager.AppSettings.PlayerInfo.Coins) {
                shuffleProduct.Consume();
            } else {
                ShowMessageThatUserCanGetCoinsHere();
                SetTab(true);
            }
        }



        /// <summary>
        /// Moves the selected tab button 7 units lower and puts the other one back at its original
        /// Y. For example, with an OrigCenter.Y of 178 the selected tab sits at 185 and the other
        /// at 178. Working from OrigCenter keeps repeated tab changes from adding up.
        /// </summary>
        protected override void OnTabChange () {
            for (int i = 0; i < TabButtons.Length; i++) {
                int offset = 0;
                if (i == SelectedTab) {
                    offset = 7;
                } else {
                    offset = 0;
                }
                DrawMode.Buttons[TabButtons[i]].Center.Y = DrawMode.Buttons[TabButtons[i]].OrigCenter.Y + offset;
            }
        }

        /// <summary>
        /// Order per frame: base update, record that the screen was seen, update the currency
        /// display, install the reward handler, process reward messages, and then show the deferred
        /// no-money message if nothing else is open.
        /// </summary>
        public override void Update(GameTime gameTime) {
            base.Update(gameTime);

            if(Visible) {
                _wasShownAtleastOnce = true;
            }

            currencyControls.Update(gameTime);

            // Assigned before ProcessMessages on every frame, so OnPurchaseComplete is in place
            // whenever that call delivers a collected reward.
            rewardDialog.OnUserCollectedRewardCallbackSingleShot = OnPurchaseComplete;
            rewardDialog.ProcessMessages();

            // The flag is cleared before the dialog opens, so the message pops in exactly once per
            // request.
            if(ActiveChild == null && _showMessageThatUserCanGetCoinsHereAtStart) {
                _showMessageThatUserCanGetCoinsHereAtStart = false;
                messageDialog.Message = SaladGame.Instance.GetResourceString("Dialog/NoMoneyForItem");
                messageDialog.ChildPopIn();
            }
        }

        /// <summary>
        /// Later draw calls paint over earlier ones: currency display, tab background, tab buttons,
        /// the remaining buttons, item art and text, and finally the two tab icons on top.
        /// </summary>
        public override void Draw(GameTime gameTime) {

            currencyControls.Draw(gameTime);

            var bgScale = 1.62f;
            var bgOffset = new Vector2(890,490);
            // Each tab has its own background texture, drawn at a fixed center and scaled by 1.62.
            if (SelectedTab == ButtonIndexes.CoinsTab) {
                batch.Draw(Assets.Dialog, bgOffset, bgScale);
            } else {
                batch.Draw(Assets.Dialog2, bgOffset, bgScale);
            }

            DrawTabButtons();


            DrawAllButtons();

            DrawPurchaseItems();

            // The icon of the unselected tab is tinted dark grey (50, 50, 50), and the selected
            // one is drawn untinted.
            var disabledColor = new Color(50, 50, 50);
            var selectedMoney = SelectedTab == ButtonIndexes.CoinsTab;
            var selectedShuffles = SelectedTab == ButtonIndexes.ShuffleTab;
            batch.Draw(Assets.IconTabMoney, new Vector2(410 , 180 ), 1.25f, selectedMoney ? Color.White : disabledColor);
            batch.Draw(Assets.IconTabShuffles, new Vector2(980, 180), 1.25f, selectedShuffles ? Color.White : disabledColor);
        }

        /// <summary>
        /// For each item of the current tab, picks a name, price text, amount text and icon by
        /// button index, then draws an outline strip, the icon and three text blocks. Greyed items
        /// are tinted a translucent grey. Shuffle packs instead show their coin price next to a
        /// coin icon in the narrower count rectangle, left-justified.
        /// </summary>
        void DrawPurchaseItems() {

            var subFont = AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export");

            foreach (var button in tabContentButtons[SelectedTab]) {

                string itemName = "";
                string priceText = "";
                string amountText = "";
                Color color;


                string textureName = "";
                // These rectangles are offsets from the top-left of the button texture. CalcRect
                // turns them into screen coordinates.
                var rectPrice = CalcRect(button, new Rectangle(15, 208, 172, 60));
                var rectCount = CalcRect(button, new Rectangle(75, 213, 107, 50));
                var countInNormalRect = false;

                // Uses the same state as the button itself, so an item the player cannot tap also
                // looks dimmed.
                if (GetButtonState(button) == GameButtonState.NonClickableGrey) {
                    color = new Color(150, 150, 150, 220);
                } else {
                    color = Color.White;
                }

                // A button index matches at most one branch across this chain and the shuffle
                // chain below, so only one set of values applies.
                if (button == ButtonIndexes.FacebookForCoins) {
                    itemName = SaladGame.Instance.GetResourceString("Shop/FacebookCoins");
                    priceText = SaladGame.Instance.GetResourceString("Dialog/TitleFreeCoins");
                    amountText = AppConstants.Currency.Rewards.FacebookRewardCoins.ToString();
                    textureName = Assets.IconFacebook;
                } else if (button == ButtonIndexes.VideoForCoins) {
                    // A remaining cooldown is shown as a countdown: 1 hour 5 minutes 9 seconds
                    // appears as "01:05:09". Zero or negative time shows the free-coins label
                    // instead.
                    var timeToWatch = AppSettingsManager.AppSettings.GetTimeUntilVideoCanBeWatched(AppConstants.Video.VideoAdPlacements.PurchaseMenuCoins);
                    if(timeToWatch.Ticks > 0) {
                        priceText = timeToWatch.ToString(@"hh\:mm\:ss");
                    } else { 
                        priceText = SaladGame.Instance.GetResourceString("Dialog/TitleFreeCoins");
                    }
                    itemName = SaladGame.Instance.GetResourceString("Shop/WatchVideoCoins");
                    textureName = Assets.IconVideo;
                    amountText = AppConstants.Currency.Rewards.VideoRewardPurchaseMenuCoins.ToString();
                } else if (button == ButtonIndexes.SubscribeForCoins) {
                    itemName = SaladGame.Instance.GetResourceString("Shop/SubscribeCoins");
                    priceText = SaladGame.Instance.GetResourceString("Dialog/TitleFreeCoins");
                    textureName = Assets.IconSubscribe;
                    amountText = AppConstants.Currency.Rewards.NewsletterRewardCoins.ToString();
                } else if (button == ButtonIndexes.PurchasePouchOfGold) {
                    itemName = SaladGame.Instance.GetResourceString("Shop/ItemPouchCoins");
                    // Coin-pack prices and amounts are constants from AppConstants converted with
                    // ToString, not prices read from the store.
                    priceText = AppConstants.Currency.IAPCoins.PurchasePouchCostRealMoney.ToString();
                    amountText = AppConstants.Currency.IAPCoins.RecieveNumCoinsPouch.ToString();
                    textureName = Assets.IconBag;
                } else if (button == ButtonIndexes.PurchaseBucketOfGold) {
                    itemName = SaladGame.Instance.GetResourceString("Shop/ItemBucketCoins");
                    priceText = AppConstants.Currency.IAPCoins.PurchaseBucketCostRealMoney.ToString();
                    amountText = AppConstants.Currency.IAPCoins.RecieveNumCoinsBucket.ToString();
                    textureName = Assets.IconBucket;
                } else if (button == ButtonIndexes.PurchaseChestOfGold) {
                    itemName = SaladGame.Instance.GetResourceString("Shop/ItemChestCoins");
                    priceText = AppConstants.Currency.IAPCoins.PurchaseChestCostRealMoney.ToString();
                    amountText = AppConstants.Currency.IAPCoins.RecieveNumCoinsChest.ToString();
                    textureName = Assets.IconChest;
                } else if (button == ButtonIndexes.PurchaseWagonOfGold) {
                    itemName = SaladGame.Instance.GetResourceString("Shop/ItemWagonCoins");
                    priceText = AppConstants.Currency.IAPCoins.PurchaseWagonCostRealMoney.ToString();
                    amountText = AppConstants.Currency.IAPCoins.RecieveNumCoinsWagon.ToString();
                    textureName = Assets.IconWagon;
                }

                if (button == ButtonIndexes.FacebookForShuffles) {
                    itemName = SaladGame.Instance.GetResourceString("Shop/FacebookShuffles");
                    priceText = SaladGame.Instance.GetResourceString("Dialog/TitleFreeShuffles");
                    amountText = AppConstants.Currency.Rewards.FacebookRewardShuffles.ToString();
                    textureName = Assets.IconFacebook;
                } else if (button == ButtonIndexes.VideoForShuffles) {
                    // Uses the shuffles video placement, so its countdown is independent of the
                    // coins video.
                    var timeToWatch = AppSettingsManager.AppSettings.GetTimeUntilVideoCanBeWatched(AppConstants.Video.VideoAdPlacements.PurchaseMenuShuffles);
                    if (timeToWatch.Ticks > 0) {
                        priceText = timeToWatch.ToString(@"hh\:mm\:ss");
                    } else {
                        priceText = SaladGame.Instance.GetResourceString("Dialog/TitleFreeShuffles");
                    }
                    itemName = SaladGame.Instance.GetResourceString("Shop/WatchVideoShuffles");
                    textureName = Assets.IconVideo;
                    amountText = AppConstants.Currency.Rewards.VideoRewardPurchaseMenuShuffles.ToString();
                } else if (button == ButtonIndexes.SubscribeForShuffles) {
                    itemName = SaladGame.Instance.GetResourceString("Shop/SubscribeShuffles");
                    priceText = SaladGame.Instance.GetResourceString("Dialog/TitleFreeShuffles");
                    amountText = AppConstants.Currency.Rewards.NewsletterRewardShuffles.ToString();
                    textureName = Assets.IconSubscribe;
                } else if (button == ButtonIndexes.PurchasePouchOfShuffle) {
                    itemName = SaladGame.Instance.GetResourceString("Shop/ItemPouchShuffles");
                    // For shuffle packs priceText is the coin cost and amountText is the number of shuffles,
                    // for example 100 coins for 5 shuffles.
                    priceText = AppConstants.Currency.IAPShuffles.PurchasePouchCostCoins.ToString();
                    amountText = AppConstants.Currency.IAPShuffles.RecieveNumShufflesPouch.ToString();
                    textureName = Assets.IconBagShuffles;
                    // The price moves into the narrower count rectangle (x 75, width 107), which
                    // leaves room on the left for the coin icon drawn at offset (-63, 106).
                    rectPrice = rectCount;
                    countInNormalRect = true;
                } else if (button == ButtonIndexes.PurchaseBucketOfShuffle) {
                    itemName = SaladGame.Instance.GetResourceString("Shop/ItemBucketShuffles");
                    priceText = AppConstants.Currency.IAPShuffles.PurchaseBucketCoins.ToString();
                    amountText = AppConstants.Currency.IAPShuffles.RecieveNumShufflesBucket.ToString();
                    textureName = Assets.IconBucketShuffles;
                    rectPrice = rectCount;
                    countInNormalRect = true;
                } else if (button == ButtonIndexes.PurchaseChestOfShuffle) {
                    itemName = SaladGame.Instance.GetResourceString("Shop/ItemChestShuffles");
                    priceText = AppConstants.Currency.IAPShuffles.PurchaseChestCostCoins.ToString();
                    amountText = AppConstants.Currency.IAPShuffles.RecieveNumShufflesChest.ToString();
                    textureName = Assets.IconChestShuffles;
                    rectPrice = rectCount;
                    countInNormalRect = true;
                } else if (button == ButtonIndexes.PurchaseWagonOfShuffle) {
                    itemName = SaladGame.Instance.GetResourceString("Shop/ItemWagonShuffles");
                    priceText = AppConstants.Currency.IAPShuffles.PurchaseWagonCostCoins.ToString();
                    amountText = AppConstants.Currency.IAPShuffles.RecieveNumShufflesWagon.ToString();
                    textureName = Assets.IconWagonShuffles;
                    rectPrice = rectCount;
                    countInNormalRect = true;
                }
                

                // The amount sits near the top of the button texture, and the name rectangle
                // starts 10 units above it.
                var rectAmount = CalcRect(button, new Rectangle(30, 24, 146, 42));
                var rectNW = CalcRect(button, new Rectangle(0, -10, 205, 36));
                Vector2 pos = DrawMode.Buttons[button].Center;
                // The outline strip is drawn 105 units below the button center, behind the price
                // text.
                batch.Draw("updated/buttonOrangeOutline", pos + new Vector2(0, 105), new Vector2(1.04f, 1f), color);

                // The texture name stays empty only for an index that matched no branch. In that
                // case the icon is skipped.
                if(textureName != null && textureName.Length > 0) {
                    batch.Draw(textureName, pos + new Vector2(0, 0), 1.1f, color);
                }

                // The coin icon marks prices paid in coins, which only the shuffle packs set.
                if (countInNormalRect) {
                    batch.Draw(Assets.IconCoin, pos + new Vector2(-63, 106), 0.85f, color);
                }
                
                batch.DrawWrappedString(AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"), new WrappedTextCall(itemName, rectNW, FontMode.Center, VerticalAlign.Center, color));
                batch.DrawWrappedString(AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49"), new WrappedTextCall(amountText, rectAmount, FontMode.Center, VerticalAlign.Center, color));
                // The price is left-justified beside the coin icon for shuffle packs and centered
                // for everything else.
                batch.DrawWrappedString(AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49"), new WrappedTextCall(priceText, rectPrice, countInNormalRect ? FontMode.LeftJustify : FontMode.Center, VerticalAlign.Center, color));
            }
        }

        /// <summary>
        /// Converts a rectangle given relative to the button texture's top-left into screen
        /// coordinates. For example, a button centered at (469, 412) with a 200 by 300 texture has
        /// its top-left at (369, 262), so the offset (15, 208) becomes (384, 470). The width and
        /// height are unchanged.
        /// </summary>
        Rectangle CalcRect(int buttonIndex, Rectangle rect) {
            var button = DrawMode.Buttons[buttonIndex];
            var tex = AssetHelper.GetTexture(button.ButtonTex);;
            var pos = button.Center - new Vector2(tex.Width, tex.Height) / 2;
            return new Rectangle {
                X = rect.X + (int)pos.X,
                Y = rect.Y + (int)pos.Y,
                Width = rect.Width,
                Height = rect.Height
            };
        }

        /// <summary>
        /// Pops the screen out first and then runs the callback. Clearing the callback afterwards
        /// means it runs once for each SetOnCloseAction.
        /// </summary>
        void ClosePurchaseScreen() {
            ChildPopOut();

            if (onPurchaseScreenCloseCallback != null) {
                onPurchaseScreenCloseCallback();
            }
            onPurchaseScreenCloseCallback = null;

        }

        protected bool ValidateEmailAddress(string emailAddress) {
            // Clean the address from any leading or trailing whitespace
            emailAddress = emailAddress.Trim();
            return Regex.IsMatch(emailAddress, @"^(?!\.)(""([^""\r\\]|\\[""\r\\])*""|([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)(?<!\.)@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Posts a URL-encoded form with the game name, the email and the platform to the address
        /// stored under "newsletter". The result is true only when the reply body, trimmed and
        /// lower-cased, equals "okay", so "Okay\n" passes and " OK " fails. Any exception,
        /// including a failed connection or an error status surfaced by GetResponseAsync, returns
        /// false.
        /// </summary>
        protected async Task<bool> SubscribeToNewsletter(string emailAddress) {
            try {
                var request = WebRequest.Create(ServerSettings.Get("newsletter")) as HttpWebRequest;
                Wombat.WombatLib.SetRequestHeaders(request.Headers);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                var postData = new StringBuilder();
                postData.Append("game=");
                postData.Append(WebUtility.UrlEncode(game.GameName));
                postData.Append("&email=");
                postData.Append(WebUtility.UrlEncode(emailAddress));
                postData.Append("&platform=");
                postData.Append(WebUtility.UrlEncode("ANDROID"));

                // The body is written and its stream is disposed before the response is requested.
                using (Stream requestStream = await request.GetRequestStreamAsync()) {
                    var bytes = Encoding.UTF8.GetBytes(postData.ToString());
                    await requestStream.WriteAsync(bytes, 0, bytes.Length);
                }

                using (var response = await request.GetResponseAsync()) {
                    using (var responseReader = new StreamReader(response.GetResponseStream())) {
                        var result = await responseReader.ReadToEndAsync();

                        if (string.IsNullOrWhiteSpace(result)) {
                            return false;
                        } else if (result.Trim().ToLowerInvariant() == "okay") {
                            return true;
                        } else {
                            return false;
                        }
                    }
                }
            } catch (Exception ex) {
                return false;
            }
        }

        /// <summary>
        /// Shows the no-connection message once while the screen is visible. The latch is set even
        /// when messageDialog is still null, which happens before Initialize has run.
        /// </summary>
        void showNoInternetMessageBoxIfNeeded() {
            if (Visible && !wasMessageboxForNoInternetShown) {
                if (!wasMessageboxForNoInternetShown) {
                    wasMessageboxForNoInternetShown = true;
                    if (messageDialog != null) {
                        messageDialog.Message = game.GetResourceString("Internet/NoConnection");
                        messageDialog.ChildFadeIn();
                    }
                }
            }
        }

        #region Facebook Stuff
        /// <summary>
        /// Opens the app URI when some installed activity can handle it, and otherwise the plain
        /// web URL. The reward is consumed right after the activity starts, without waiting for the
        /// player to return, and AppSettings.FacebookOpened is what greys the buttons afterwards.
        /// </summary>
        void OpenFacebook(bool isForCoins) {
            Intent intent = new Intent(Intent.ActionView);
            var pageURL = GetFacebookPageURL();
            intent.SetData(Android.Net.Uri.Parse(pageURL));
            // ResolveActivity returns null when no installed activity handles the URI, which
            // selects the browser fallback.
            if (intent.ResolveActivity(Application.Context.PackageManager)
                    != null) {
                Android.Content.Context context = MainActivity.Current;
                context.StartActivity(intent);
            } else {
                Intent fbBrowserIntent = new Intent(Intent.ActionView);
                fbBrowserIntent.SetData(Android.Net.Uri.Parse(FACEBOOK_URL));
                Android.Content.Context context = MainActivity.Current;
                context.StartActivity(fbBrowserIntent);
            }

            if (isForCoins) {
                MahjongStoreProductDefinitions.CoinsStoreFacebook.Consume();
            } else {
                MahjongStoreProductDefinitions.ShufflesStoreFacebook.Consume();
            }
        }

        //method to get the right URL to use in the intent
        public string GetFacebookPageURL() {
            // GetPackageInfo throws when the named package is not installed, and the catch then
            // returns the plain web URL. Installed version codes at or above the threshold get the
            // facewebmodal URI wrapping the web URL; lower ones get the page-id URI.
            try {
                int versionCode = MainActivity.Current.PackageManager.GetPackageInfo("com.facebook.katana", 0).VersionCode;
                if (versionCode >= 3002850) { //newer versions of fb app
                    return "fb://facewebmodal/f?href=" + FACEBOOK_URL;
                } else {
                    return "fb://page/" + FACEBOOK_PAGE_ID;
                }
            } catch (System.Exception) {
                return FACEBOOK_URL;
            }
        }
        #endregion

    }
}
