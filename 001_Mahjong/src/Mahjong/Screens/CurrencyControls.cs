/*
 * Shows the player's coin and shuffle counts as two clickable counter buttons inside a parent
 * screen, and opens a purchase screen when either one is clicked. The constructor only stores
 * settings. Initialize builds the DrawMode and the buttons, OnResize places the buttons by
 * applying the snap mode to the stored positions, and Draw writes each count over its button.
 * Update and Draw both do nothing while the parent has an active child, such as a dialog opened
 * through DialogComponent.ChildFadeIn, so the counters are hidden and inert beneath it.
 */
using Microsoft.Xna.Framework;
using Salad;
using Mahjong.Utils;

namespace Mahjong.Screens
{
    class CurrencyControls : SaladGameComponent
    {
        private class ThisAssets
        {
            public const string Font = "fonts/franklin_gothic_demi_cond_regular_49blue";
            public const string TextureButton = "mainmenu/button1";
        }

        /// <summary>
        /// Scales the buttons (times 1.3) and the whole text rectangle, including its position as
        /// well as its size.
        /// </summary>
        private float _scale = 1.0f;
        private Vector2 _buttonCoinsPos;
        private Vector2 _buttonShufflesPos;
        private int _parentDrawModeWidth;
        private int _parentDrawModeHeight;
        private bool _useLongIcon;
        /// <summary>
        /// Read by HasParentAnyChildOpen, and its type name is sent with the click analytics event;
        /// when null, the controls never hide.
        /// </summary>
        private SaladGameComponent _parent;
        private PurchaseScreen _purchaseScreenToShow;
        private SnapMode _snapMode = SnapMode.Top;

        /// <summary>
        /// These are the positions in DrawMode.Buttons, so the buttons passed to InitializeDrawMode
        /// must come in the same order: coins first, shuffles second.
        /// </summary>
        private class ButtonIndexes
        {
            public const int Coins = 0;
            public const int Shuffles = 1;
        }

        public enum SnapMode
        {
            TopLeft,
            Top
        }

        public CurrencyControls(SaladGameComponent parent, int parentDrawModeWidth, int parentDrawModeHeight, SaladGame game, PurchaseScreen purchaseScreenToShow, Vector2 buttonCoinsPos, Vector2 buttonShufflesPos, float scale, bool useLongIcon, SnapMode snapMode) : base(game)
        {
            _snapMode = snapMode;
            _parent = parent;
            _parentDrawModeWidth = parentDrawModeWidth;
            _parentDrawModeHeight = parentDrawModeHeight;
            _purchaseScreenToShow = purchaseScreenToShow;
            _buttonCoinsPos = buttonCoinsPos;
            _buttonShufflesPos = buttonShufflesPos;
            _scale = scale;
            _useLongIcon = useLongIcon;
        }

        public override void Initialize()
        {
            base.Initialize();

            // This must run before OnResize, which reads DrawMode.Buttons; the buttons are created
            // at (0,0) and only get their real place there.
            DrawMode = new DrawMode(_parentDrawModeWidth, _parentDrawModeHeight);

            InitializeDrawMode(DrawMode,
                new GameButton(new Vector2(0, 0), _useLongIcon ? "updated/iap/counter_coins_long" : "updated/iap/counter_coins", null, null, null, false, "sounds/button", _scale * 1.3f, -1, null),
                new GameButton(new Vector2(0, 0), _useLongIcon ? "updated/iap/counter_shuffles_long" : "updated/iap/counter_shuffles", null, null, null, false, "sounds/button", _scale * 1.3f, -1, null)
             );

            Visible = true;
            Enabled = true;

            string[] assetsToLoad = new string[]
            {
                ThisAssets.Font,
                ThisAssets.TextureButton
            };

            RegisterDemandAssets(assetsToLoad);
        }

        public override void OnResize()
        {
            base.OnResize();
            DrawMode.Buttons[ButtonIndexes.Coins].Center = SnapBasedOnMode(_buttonCoinsPos, DrawMode);
            DrawMode.Buttons[ButtonIndexes.Shuffles].Center = SnapBasedOnMode(_buttonShufflesPos, DrawMode);
        }

        public override void Update(GameTime gameTime)
        {
            if (HasParentAnyChildOpen())
            {
                return;
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            if (HasParentAnyChildOpen())
            {
                return;
            }

            base.Draw(gameTime);

            DrawAllButtons();

            // These are text box offsets from a button center. For example, center (200,50) at
            // scale 1 gives a box at (137,18) sized 136 by 55, and at scale 0.5 the same center
            // gives (68,9) sized 68 by 27.
            int textX = 63;
            int textY = -32;
            var coinsButtonCenter = DrawMode.Buttons[ButtonIndexes.Coins].Center;
            var shufflesButtonCenter = DrawMode.Buttons[ButtonIndexes.Shuffles].Center;

            // coins text
            batch.DrawWrappedString(AppSettingsManager.AppSettings.PlayerInfo.Coins.ToString(), new Rectangle((int)((coinsButtonCenter.X - textX) * _scale), (int)((coinsButtonCenter.Y + textY) * _scale), (int)(136 * _scale), (int)(55 * _scale)), FontMode.Center, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont(ThisAssets.Font) });

            // shuffles text
            batch.DrawWrappedString(AppSettingsManager.AppSettings.PlayerInfo.Shuffles.ToString(), new Rectangle((int)((shufflesButtonCenter.X - textX) * _scale), (int)((shufflesButtonCenter.Y + textY) * _scale), (int)(136 * _scale), (int)(55 * _scale)), FontMode.Center, VerticalAlign.Center, Color.White, false, new BMFont[] { AssetHelper.GetBMFont(ThisAssets.Font) });
        }

        public override void ButtonSelected(int button)
        {
            SaladAnalytics.Instance.Custom.LogCustomEvent("CurrencyControlClick", "Currency Control clicked from: " + _parent.GetType().Name);
            // The coins button passes true and the shuffles button false, so the purchase screen
            // opens on the matching tab.
            _purchaseScreenToShow.SetTab(button == ButtonIndexes.Coins);
            _purchaseScreenToShow.ChildFadeIn();
        }

        private bool HasParentAnyChildOpen()
        {
            // True while a parent exists and has something set as its ActiveChild.
            return _parent != null && _parent.ActiveChild != null;
        }

        private Vector2 SnapBasedOnMode(Vector2 pos, DrawMode drawMode)
        {
            // TopLeft shifts the position up and left by the DrawMode padding; Top shifts it up
            // only.
            switch (_snapMode)
            {
                case SnapMode.TopLeft:
                    return pos.SnapToLeftTopDrawMode(drawMode);
                case SnapMode.Top:
                    return pos.SnapToTopDrawMode(drawMode);
                // Reached only for a value outside the two enum members; the position is then used
                // as given.
                default:
                    return pos;
            }
        }
    }
}
