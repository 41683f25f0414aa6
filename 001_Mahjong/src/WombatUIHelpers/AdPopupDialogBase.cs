using System;
using System.Linq;
using Salad;
using Salad.Tweening;
using Wombat;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.IO;

namespace WombatUIHelpers
{
    /// <summary>
    /// Base for a single promoted-game popup. It polls for a popup to show, fills the texts and
    /// image from it, and records impressions and clicks.
    /// </summary>
    public class AdPopupDialogBase : SaladGameComponent
    {
		#region Constants
		/// <summary>
		/// These indices must match the order of the buttons passed to InitializeDrawMode in
		/// Initialize: close, yes, no.
		/// </summary>
		private int CLOSE_BUTTON = 0;
		private int YES_BUTTON = 1;
		private int NO_BUTTON = 2;


        private const double TIME_BETWEEN_AD_UPDATE_CHECKS_IN_SECONDS = 1.0; //one second between checks
		#endregion

		#region Variables
		protected DrawMode _mainDraw;
        private GameButton _buttonYes;
        private GameButton _buttonNo;
        private GameButton _buttonClose;

        string _dialogBackgroundTexture;
        float _dialogBackgroundTextureScale = 1f;
        Vector2 _dialogBackgroundTexturePosition = new Vector2(480, 480);


        public string TextTitle { get; private set; } = "NEW GAME";

        public string TextSubtitle { get; private set; } = "Do you want to check out or new game?";
        private string _textYesButton = "Yes";
        private string _textNoButton = "No";

        PopupResult _popup;
        Texture2D _textureOfPromoImageFromWeb;
        float _popupImageWidthInPixels = 1f;
        Vector2 _popupImagePosition = new Vector2(0, 0);

        /// <summary>
        /// A small starting value so the first check runs about 0.1 s after start, not a full
        /// second.
        /// </summary>
        double _timeUntilNextUpdate = 0.1f;
		#endregion

        public AdPopupDialogBase(SaladGame game, GameButton yesButton, GameButton noButton, GameButton closeButton, Vector2 popupImagePosition, float popupImageWidthInPixels, string dialogBackgroundTexture, Vector2 dialogBackgroundTexturePosition, float dialogBackgroundTextureScale)
            : base(game)
        {
            // All button and texture positions in the derived dialogs are in this 960x960 space.
            _mainDraw = new DrawMode(960, 960); //same dimensions used in WombatLib ad samples

            _buttonClose = closeButton;
            _buttonYes = yesButton;
            _buttonNo = noButton;

            _dialogBackgroundTexture = dialogBackgroundTexture;
            _dialogBackgroundTexturePosition = dialogBackgroundTexturePosition;
            _dialogBackgroundTextureScale = dialogBackgroundTextureScale;
            
            _popupImagePosition = popupImagePosition;
            _popupImageWidthInPixels = popupImageWidthInPixels;

            keyboardButtonsEnabled = true; //enabled back button closing of dialog
        }


        /// <summary>
        /// Must be called every frame with the frame's GameTime; the countdown only advances
        /// through it. The force flag is always reset, so the argument has no effect.
        /// </summary>
        public void CheckIfPopupShouldBeShown(GameTime gameTime, bool debugForceShow = false)
        {
            debugForceShow = false;

            //Using helper time since of some ios operations there can often be large time delays and wait a short time until checking again
            _timeUntilNextUpdate -= gameTime.ElapsedGameTime.TotalSeconds;
            // Checks are throttled to once per second and skipped entirely while popup ads are
            // off.
            if (_timeUntilNextUpdate <= 0.0 && WombatLib.LoadPopupAds)
            {
                _timeUntilNextUpdate = TIME_BETWEEN_AD_UPDATE_CHECKS_IN_SECONDS;

                var popup = WombatPopupLib.CheckIfPopupShouldBeShown(debugForceShow);
                if (popup != null)
                {
                    ShowPopup(popup);
                }
            }
        }


        public sealed override void Initialize()
        {
            base.Initialize();

            InitializePopup();

            // Button order here defines the CLOSE_BUTTON, YES_BUTTON and NO_BUTTON indices used in
            // ButtonSelected.
            InitializeDrawMode(_mainDraw, _buttonClose, _buttonYes, _buttonNo);
        }

        public virtual void InitializePopup()
        { }

        public virtual void DrawPopup(GameTime gameTime)
        { }

        public virtual void UpdatePopup(GameTime gameTime)
        { }




        public virtual void OnPopupVisibleChanged(object sender, EventArgs args)
        {
            base.OnVisibleChanged(sender, args);
        }

        public override void ButtonSelected(int button)
        {
            if (button == CLOSE_BUTTON || button == NO_BUTTON)
            {
                ChildPopOut();
            }
            else if (button == YES_BUTTON)
            {
                OnYesClicked();
            }
        }

        /// <summary>
        /// Sealed so derived classes hook visibility through OnPopupVisibleChanged. That method
        /// also calls base.OnVisibleChanged, so the base handler runs twice per change unless it is
        /// overridden.
        /// </summary>
        protected sealed override void OnVisibleChanged(object sender, EventArgs args)
        {
            base.OnVisibleChanged(sender, args);
            OnPopupVisibleChanged(sender, args);
        }

        internal override void OnBackButton()
        {
            //a back button was triggered, close the dialog
            ButtonSelected(CLOSE_BUTTON);
        }

        /// <summary>
        /// The dialog closes before the click is recorded and handed on, so it is dismissed even if
        /// that handling leaves the app.
        /// </summary>
        void OnYesClicked()
        {
            //request close
            ChildPopOut();

            if (_popup != null)
            {
				// The id is converted to a string with an empty string appended, as the analytics
				// call expects.
				Salad.SaladAnalytics.Instance.Popups.Click(_popup.marketId, _popup.id + ""); //send to gamemarket

                WombatPopupLib.DoPopupClick(_popup);
            }
        }


        void ShowPopup(PopupResult popup)
        {
            if (popup == null)
            {
                ChildPopOut();
                return;
            }

            _popup = popup; //remember currently showing popup

            // This also decodes the image; if decoding fails, there is no texture and the popup is
            // not shown.
            SetupUIFromPopup(popup);

            //request being opened
            if (_textureOfPromoImageFromWeb != null)
            {
                ChildFadeIn();

				Salad.SaladAnalytics.Instance.Popups.Impressions(_popup.marketId, _popup.id + ""); //impressions event used on gamemarket

                // Marks the popup as shown so later checks do not return it again straight away.
                WombatPopupLib.MarkThatPopupHasBeenShown(popup); //to make sure the platform does not show it immediately
            }
        }
        



        void SetupUIFromPopup(PopupResult popup)
        {
            if (popup == null)
                return;

            //title (e.g. asian should have)
            try
            {
                var lang = WombatLib.GetLanguageCode();
                // For Chinese and Japanese the title comes from local resources, not from the
                // downloaded text. It falls back to English when the lookup returns the key
                // itself, meaning the resource is missing.
                if (lang.StartsWith("zh") || lang.StartsWith("ja"))
                {
                    TextTitle = game.GetResourceString("Crosspromo/PopupTitleAsian");
                    if ((TextTitle.CompareTo("Crosspromo/PopupTitleAsian") == 0) || ("Crosspromo/PopupTitleAsian".Length <= 0))
                    {
                        TextTitle = "Check out our game";
                    }
                }
                else
                {
                    // A title that cannot be read is ignored, and the previous or default text
                    // stays.
                    TextTitle = JsonHelpers.ReadNullableStringFromJsonObject(JsonHelpers.ReadObjectFromValue(_popup.titleTextData), "text") ?? TextTitle;
                }
            }
            catch
            { } //silent

            //subtitle 
            try
            {
                TextSubtitle = JsonHelpers.ReadNullableStringFromJsonObject(JsonHelpers.ReadObjectFromValue(_popup.subtitleTextData), "text");
            }
            catch
            { } //silent


            //yes button
            try
            {
                _textYesButton = game.GetResourceString("Crosspromo/Yes");
            }
            catch
            { } //silent


            //no button
            try
            {
                _textNoButton = game.GetResourceString("Crosspromo/No");
            }
            catch
            { } //silent


			//Promo image placed on top of the dialog (encoded as a byte array in an ios compatible png - our generated and downloaded assets have compatible headers, if you add other files they need to have ios optimized png headers)
			try
			{
				// The downloaded bytes are decoded into a GPU texture. Null or corrupt bytes end
				// in the catch, which invalidates the popup's image.
				_textureOfPromoImageFromWeb?.Dispose();
				_textureOfPromoImageFromWeb = Texture2D.FromStream(game.GraphicsDevice, new MemoryStream(popup.imageBytes));
			}
			catch (Exception) //general exception not good, but this crashed silently on android, so need to catch it
			{
				//error, cull this promo as its broken and we cant show it up
				_textureOfPromoImageFromWeb = null;
				WombatPopupLib.InvalidatePopupImage(popup);
			}
        }


        public sealed override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // A tap on the dialog body outside the buttons counts as a yes.
            if (HasClickOnBackgroundHappened())
            {
                OnYesClicked();
            }

            UpdatePopup(gameTime);
        }

        public sealed override void Draw(GameTime gameTime)
        {
            // Without an image the dialog closes itself while it is visible or opening, so it
            // never appears empty.
            if (_textureOfPromoImageFromWeb == null)
            {
                //there is no image to show, so just close if this is a show down tween or its visible
                if (!base.IsTransitioning || base.Enabled)
                {
                    ChildPopOut();
                }
                return;
            }

            //set custom button texts
            _buttonYes.Caption = _textYesButton;
            _buttonNo.Caption = _textNoButton;

            base.Draw(gameTime);

            DrawPopup(gameTime); // draw deriving popup dialog first


            // Fits the image to the configured width, keeping its aspect through uniform scaling.
            // Example: a 320 px texture at width 160 gives a scale of 0.5.
            var scale = _popupImageWidthInPixels / _textureOfPromoImageFromWeb.Width;
            batch.Draw(_textureOfPromoImageFromWeb, _popupImagePosition, null, Color.White, 0.0f, GetOrigin(_textureOfPromoImageFromWeb), scale, SpriteEffects.None, 0.0f);

            DrawAllButtons();
        }


        /// <summary>
        /// Only released touches count. A touch on any button is excluded, so button presses are
        /// not also taken as background clicks.
        /// </summary>
        private bool HasClickOnBackgroundHappened()
        {
            var state = GetTrueTouchState();
            if (state.Count > 0)
            {
                if (ActiveChild == null) //only handle clicks if not showing a child dialog
                {
                    for (var i = 0; i < state.Count; i++)
                    {
                        var touch = state[i];
                        if (touch.State == TouchLocationState.Released)
                        {
                            //if clicked inside, check if the click is of the dialog background
                            var clickedOnButton = false;

                            //handle buttons
                            for (int u = 0; u < DrawMode.Buttons.Length; u++)
                            {
                                if (DrawMode.Buttons[u].Contains(touch.Position))
                                {
                                    clickedOnButton = true;
                                }
                            }

                            if (!clickedOnButton)
                            {
                                var backgroundTexture = AssetHelper.GetTexture(_dialogBackgroundTexture);
                                // The hit box is the scaled background texture centred on its
                                // position, the same geometry as drawing with a centre origin.
                                var left = _dialogBackgroundTexturePosition.X - backgroundTexture.Width * _dialogBackgroundTextureScale * 0.5f;
                                var right = _dialogBackgroundTexturePosition.X + backgroundTexture.Width * _dialogBackgroundTextureScale * 0.5f;
                                var top = _dialogBackgroundTexturePosition.Y - backgroundTexture.Height * _dialogBackgroundTextureScale * 0.5f;
                                var bottom = _dialogBackgroundTexturePosition.Y + backgroundTexture.Height * _dialogBackgroundTextureScale * 0.5f;

                                if (touch.Position.X >= left && touch.Position.X <= right && touch.Position.Y >= top && touch.Position.Y <= bottom)
                                {
                                    return true; //click on background
                                }
                            }
                        }                       
                    }
                }
            }

            return false;
        }


        public static Vector2 GetOrigin(Texture2D tex)
        {
            return new Vector2(tex.Width, tex.Height) * 0.5f;
        }
    }
}
