/*
 * Gives the cross-promotion dialog its look: the constructor hands the base class the button
 * layouts, image widths, background textures and text settings, and the overrides draw around the
 * promo content. PreDrawPromo paints a plain panel when no ad images are shown, and PostDrawPromo
 * then draws the frame, the character art, the page dots and the localized title on top. Landscape
 * and portrait layouts differ only in offsets and sizes, chosen from _imageMode.
 */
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

namespace WombatUIHelpers
{
    public class AdCrossPromoDialogUI : AdCrossPromoDialogBase
    {

		#region Constants
        /// <summary>
        /// This scale is passed to the base and is also used when PostDrawPromo draws the frame, so
        /// the two stay in step.
        /// </summary>
        private const float DIALOG_BACKGROUND_TEXTURE_SCALE = 1.2f; 
        private const float CROSS_PROMO_IMAGE_FROM_BACKEND_LANDSCAPE_WIDTH_IN_PIXELS = 960f;
        private const float CROSS_PROMO_IMAGE_FROM_BACKEND_PORTRAIT_WIDTH_IN_PIXELS = 505f;
		#endregion


		/// <summary>
		/// Arguments follow the base constructor's order: three main buttons, three alternates, two
		/// offset vectors, the image widths, the backgrounds and their scale, the ad button
		/// settings, and then the text layout, strings and colors. The localized strings are read
		/// once, here.
		/// </summary>
		public AdCrossPromoDialogUI(SaladGame game) : 
            base(
                game,
                //main buttons
                new GameButton(new Vector2(90, 488), CommonAssets.ArrowLeft, null, null, null, false, "sounds/button", 1.0f),
                new GameButton(new Vector2(959, 488), CommonAssets.ArrowRight, null, null, null, false, "sounds/button", 1.0f),
                new GameButton(new Vector2(950, 130), CommonAssets.ButtonClose, null, null, null, false, "sounds/button", 1.0f),

                //alternative buttons in case no images are shown
                new GameButton(new Vector2(80, 550), CommonAssets.ArrowLeft, null, null, null, false, "sounds/button", 0.75f),
                new GameButton(new Vector2(519, 550), CommonAssets.ArrowRight, null, null, null, false, "sounds/button", 0.75f),
                new GameButton(new Vector2(520, 70), CommonAssets.ButtonClose, null, null, null, false, "sounds/button", 0.9f),
                

                new Vector2(0, 35),
                new Vector2(0, 15),

                CROSS_PROMO_IMAGE_FROM_BACKEND_LANDSCAPE_WIDTH_IN_PIXELS, CROSS_PROMO_IMAGE_FROM_BACKEND_PORTRAIT_WIDTH_IN_PIXELS, //image widths
                CommonAssets.BackgroundTextureLandscape,
                CommonAssets.BackgroundTexturePortrait,
                DIALOG_BACKGROUND_TEXTURE_SCALE, //background texture scale

                CommonAssets.AdButton, GameSpecificAssets.Font, 0.85f, 0.1f, true, //ad button params

                //game specific text
                new Vector2(650, 170), 35, new Vector2(450, 170), 0,


                SaladGame.Instance.GetResourceString("Crosspromo/Homepage"),
                Color.White, -11, //color of homepage text and size of visited/unvisited text
                Color.White, SaladGame.Instance.GetResourceString("Crosspromo/Loading"), Color.White, 25) //visited / non visited colors and text
        {
            keyboardButtonsEnabled = true; //enabled back button closing of dialog
        }

        public override void InitializePromo()
        {
            // Only the font is registered here; the textures are fetched by path through
            // AssetHelper when they are drawn.
            RegisterDemandAssets(new string[]
            {
                GameSpecificAssets.Font,
            });
        }

        /// <summary>
        /// No per-frame work is done; everything this class shows is worked out while drawing.
        /// </summary>
        public override void UpdatePromo(GameTime gameTime)
        {
        }


        public override void PreDrawPromo(bool areAdImagesShown, GameTime gameTime)
        {
            // Without ad images the area behind the frame would be empty, so a flat colored panel
            // fills it instead.
            if (!areAdImagesShown)
            {
                var origin = _dialogBackgroundTexturePosition;
                // The panel is centered horizontally on the background position and is as wide as
                // the current image width. In landscape it starts 250 above the center and is 612
                // tall; in portrait it starts 400 above and is 852 tall.
                var fallbackPanel = new Rectangle((int)(origin.X - _crossPromoImageWidthInPixels / 2), (int)(origin.Y + (_imageMode == ImageMode.Landscape ? -250f : -400f)), (int)_crossPromoImageWidthInPixels, _imageMode == ImageMode.Landscape ? 612 : 852);
                game.Util.DrawRectangle(batch, fallbackPanel, new Color(109, 129, 150));
            }
        }

        public override void PostDrawPromo(bool areAdImagesShown, GameTime gameTime)
        {
            var backgroundTexture = AssetHelper.GetTexture(_dialogBackgroundTextureCurrent);
            // The frame is drawn after the promo content so that it overlaps it, and GetOrigin
            // centers the texture on its position.
            batch.Draw(backgroundTexture, _dialogBackgroundTexturePosition, null, Color.White, 0.0f, GetOrigin(backgroundTexture), DIALOG_BACKGROUND_TEXTURE_SCALE, SpriteEffects.None, 0f);

            // The character art sits at a fixed offset from the frame's center and is drawn
            // smaller in portrait (0.5) than in landscape (0.75).
            var guyTexture = AssetHelper.GetTexture(CommonAssets.LorvivioGuy);

            //guy
            if (_imageMode == ImageMode.Landscape)
            {
                var guyScale = 0.75f;
                batch.Draw(guyTexture, _dialogBackgroundTexturePosition + new Vector2(-415, -317f), null, Color.White, 0.0f, GetOrigin(guyTexture), guyScale, SpriteEffects.None, 0f);
            }
            else
            {
                var guyScale = 0.5f;
                batch.Draw(guyTexture, _dialogBackgroundTexturePosition + new Vector2(-220, -445f), null, Color.White, 0.0f, GetOrigin(guyTexture), guyScale, SpriteEffects.None, 0f);
            }

            //selection ball
            if (areAdImagesShown)
            {
                DrawSelectionDots();
            }

            //heading
            var offerText = SaladGame.Instance.GetResourceString("Crosspromo/Title");
            // The title font path matches GameSpecificAssets.FontHighRes. The box is 600 by 120 in
            // landscape and 350 by 90 in portrait, and both boxes are centered on the frame's X.
            if (_imageMode == ImageMode.Landscape)
            {
                batch.DrawWrappedString(offerText,
                    new Rectangle((int)(_dialogBackgroundTexturePosition.X - 300), (int)(_dialogBackgroundTexturePosition.Y + -375), 600, 120), FontMode.Center, VerticalAlign.Center, new Color(250, 250, 250), true, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"));
            }
            else
            {
                batch.DrawWrappedString(offerText,
                    new Rectangle((int)(_dialogBackgroundTexturePosition.X - 175), (int)(_dialogBackgroundTexturePosition.Y + -490), 350, 90), FontMode.Center, VerticalAlign.Center, new Color(250, 250, 250), true, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"));
            }
        }

        /// <summary>
        /// Draws one dot per item in a row centered on the frame, and gives the selected item a
        /// different texture.
        /// </summary>
        private void DrawSelectionDots()
        {
            var selectionStatus = GetSelectionState();
            if (selectionStatus.numItems > 0)
            {
                var itemWidth = 36; //size of the ball
                var spacingBetweenItems = 14;
                var numItems = selectionStatus.numItems;

                // Starting at minus half the row width centers the row. For 3 dots the width is
                // 36*3 + 14*2 = 136, so left = -68 and the dots begin at -68, -18 and 32, with the
                // last one ending at 68.
                var left = -(itemWidth * numItems + spacingBetweenItems * (numItems - 1)) * 0.5f;
                var offset = itemWidth + spacingBetweenItems;
                for (var i = 0; i < numItems; i++)
                {
                    string tex;
                    if (selectionStatus.currentSelectedIndex == i)
                        tex = CommonAssets.DotSelected;
                    else
                        tex = CommonAssets.DotUnselected;

                    // In screen coordinates the dots sit 331 below the frame center in landscape
                    // and 442 below it in portrait.
                    var y = _imageMode == ImageMode.Landscape ? 331 : 442;
                    var rect = new Rectangle((int)(_dialogBackgroundTexturePosition.X + left), (int)(_dialogBackgroundTexturePosition.Y + y), itemWidth, itemWidth);
                    batch.Draw(AssetHelper.GetTexture(tex), rect, Color.White);
                    left += offset;
                }
            }
        }


        //all content including asset files for all supported languages
        public static class CommonAssets
        {
            public const string ArrowLeft = "ads_crosspromo/arrowleft";
            public const string ArrowRight = "ads_crosspromo/arrowright";
            public const string ButtonClose = "ads_crosspromo/close_cross";
            public const string BackgroundTextureLandscape = "ads_crosspromo/dialog";
            public const string BackgroundTexturePortrait = "ads_crosspromo/dialog_vert";
            public const string DotSelected = "ads_crosspromo/selected";
            public const string DotUnselected = "ads_crosspromo/unselected";
            public const string AdButton = "ads_crosspromo/button"; //empty ad background button for front facing branding
            public const string GridButtonDefault = "ads_crosspromo/defaultgrid"; //ad grid button default
            public const string GridButtonGlow = "ads_crosspromo/gridglow"; //ad grid button highlight

            public const string LorvivioGuy = "ads_crosspromo/lorvivio_guy";
        }

        //game specific, different for each game
        public static class GameSpecificAssets
        {
            public const string Font = "fonts/franklin_gothic_demi_cond_regular49";
            public const string FontHighRes = "fonts/franklin_gothic_demi_cond_regular_49blue";
        }
	}
}
