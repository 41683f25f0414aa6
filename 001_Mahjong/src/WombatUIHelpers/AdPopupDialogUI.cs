/*
 * Gives the popup ad dialog its layout by passing AdPopupDialogBase a green yes button, a red no
 * button, a close button, the promo image's center and width, and the background texture, position
 * and scale. The base calls InitializePopup during Initialize. It calls DrawPopup inside Draw,
 * after its own drawing and before the downloaded image and the buttons, so the frame and texts
 * lie underneath the image.
 */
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

namespace WombatUIHelpers
{
	public class AdPopupDialogUI : AdPopupDialogBase
	{
		#region Constants
        private const string DIALOG_BACKGROUND_TEXTURE = "ads_popup/popup_dialog";

        /// <summary>
        /// The base takes BackgroundTexture with this scale and position to decide whether a touch
        /// landed on the dialog, and DrawPopup draws the same texture with the same values. If one
        /// of them changes without the others, the clickable area no longer matches what is drawn.
        /// </summary>
        private const float DIALOG_BACKGROUND_TEXTURE_SCALE = 1.1f;
        /// <summary>
        /// The base scales the downloaded image to this width; for example, an image 320 pixels
        /// wide is drawn at 160 / 320 = 0.5.
        /// </summary>
        private const float CROSS_PROMO_IMAGE_FROM_BACKEND_WIDTH_IN_PIXELS = 160f;

        private static readonly Vector2 DIALOG_BACKGROUND_TEXTURE_POSITION = new Vector2(480, 480);
        private static readonly Vector2 CROSS_PROMO_IMAGE_FROM_BACKEND_POSITION = new Vector2(480, 478);
		#endregion

        public AdPopupDialogUI(SaladGame game)
            : base(
                game,
                //main buttons
                new GameButton(new Vector2(685, 645), CommonAssets.ButtonGreen, null, GameSpecificAssets.Font, Color.White, false, "sounds/button", 1.0f, -1, new Rectangle(-45, 10, 350, 64)),
                new GameButton(new Vector2(275, 645), CommonAssets.ButtonRed, null, GameSpecificAssets.Font, Color.White, false, "sounds/button", 1.0f, -1, new Rectangle(-45, 10, 350, 64)),
                new GameButton(new Vector2(866, 252), CommonAssets.ButtonClose, null, null, null, false, "sounds/button", 0.75f),



                CROSS_PROMO_IMAGE_FROM_BACKEND_POSITION, //cross promo from the BACKEND is placed on top of the popup dialog, this is where its center will be
                CROSS_PROMO_IMAGE_FROM_BACKEND_WIDTH_IN_PIXELS,

                CommonAssets.BackgroundTexture, DIALOG_BACKGROUND_TEXTURE_POSITION, DIALOG_BACKGROUND_TEXTURE_SCALE)
        {
            // This lets the back button close the dialog through the base's OnBackButton.
            keyboardButtonsEnabled = true;
        }


        public override void InitializePopup()
        {
            RegisterDemandAssets(new string[]
            {
                GameSpecificAssets.Font,
            });
        }

        /// <summary>
        /// No per-frame work is done here; the base checks for background clicks before it calls
        /// this method.
        /// </summary>
        public override void UpdatePopup(GameTime gameTime)
        {
        }


        public override void DrawPopup(GameTime gameTime)
        {
            batch.Draw(AssetHelper.GetTexture(DIALOG_BACKGROUND_TEXTURE), DIALOG_BACKGROUND_TEXTURE_POSITION, null, Color.White, 0.0f, GetOrigin(AssetHelper.GetTexture(DIALOG_BACKGROUND_TEXTURE)), DIALOG_BACKGROUND_TEXTURE_SCALE, SpriteEffects.None, 0.0f);

            // Both texts wrap inside boxes about 800 wide that start at x 75, which roughly
            // centers them in the 960-wide layout; the subtitle uses a second font.
            batch.DrawWrappedString(TextTitle, new Rectangle(75, 213, 800, 70), FontMode.Center, VerticalAlign.Center, Color.White, true, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"));
            batch.DrawWrappedString(TextSubtitle, new Rectangle(75, 294-7, 810, 80), FontMode.Center, VerticalAlign.Center, Color.White, true, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export"));
        }      




	#region Asset Content

        //all content including asset files for all supported languages
        public static class CommonAssets
        {
            public const string ButtonGreen = "ads_popup/buttonGreen";
            public const string ButtonRed = "ads_popup/buttonRed";
            public const string ButtonClose = "ads_popup/close_cross";
            public const string BackgroundTexture = "ads_popup/popup_dialog";
        }

        //game specific, different for each game
        public static class GameSpecificAssets
        {
            public const string Font = "fonts/franklin_gothic_demi_cond_regular49";
        }

	#endregion
 

	}
}
