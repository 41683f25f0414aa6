/*
 * A ConfirmDialog in theme-purchase mode that shows the selected theme's thumbnail and price and
 * logs analytics for visibility and for each answer. Its public statics supply the button
 * positions and scales that ConfirmDialog.Initialize reads in this mode. Its Draw replaces the
 * base dialog's drawing with its own background, text, thumbnail and price.
 */
using Mahjong.Utils;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Salad;
using Salad.AD;
using System;

namespace Mahjong.Screens
{
    class ThemePurchaseConfirmScreen : ConfirmDialog
    {
        private const string AnalyticsCategory = "ThemePurchaseConfirm";
        // No Rect version
        public const float ButtonYesNoScale = 1.2f;
        /// <summary>
        /// Static and mutable; ConfirmDialog.Initialize reads these values, so changes affect only
        /// dialogs initialised afterwards.
        /// </summary>
        public static Vector2 ButtonYesPos = new Vector2(1030, 630);
        public static Vector2 ButtonNoPos = new Vector2(570, 630);

        // No Rect version
        public const float ButtonCloseScale = 0.9f;
        public static Vector2 ButtonClosePos = new Vector2(1225, 204);

        /// <summary>
        /// The empty delegate is replaced by yesAction below; on Yes, yesAction runs before the
        /// analytics hook logs the answer.
        /// </summary>
        public ThemePurchaseConfirmScreen(SaladGame game, Action yesAction) : base(game, Mode.ModeThemePurchase, delegate()
        {
            
        })
        {
            onYesClicked = yesAction;

            this.RegisterDemandAssets(new string[] { "updated/iap/tab_icon_money" });
        }

        /// <summary>
        /// Runs after the base visibility handling because ConfirmDialog.OnVisibleChanged is sealed
        /// and calls this hook second.
        /// </summary>
        protected override void OnVisibleChangedDerived(object sender, System.EventArgs args)
        {
            SaladAnalytics.Instance.Dialog.OnDialogVisibilityChanged(this, AnalyticsCategory);
        }

        protected override void OnYesClicked()
        {
            SaladAnalytics.Instance.Custom.LogCustomEvent(AnalyticsCategory, "Yes");
        }
        protected override void OnNoOrCloseClicked()
        {
            SaladAnalytics.Instance.Custom.LogCustomEvent(AnalyticsCategory, "NoOrClosed");
        }

        /// <summary>
        /// Does not call ConfirmDialog.Draw, so the base background and body text are not drawn;
        /// the reward-dialog background is used instead.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            string bodyText = GetBodyText();

            Texture2D bodyTexture = AssetHelper.GetTexture(AutomaticRewardCollectDialog.Assets.TextureDialogBackground);
            batch.Draw(bodyTexture, new Vector2(DrawMode.BaseWidth / 2, 450), null, Color.White, 0, bodyTexture.GetOrigin(), new Vector2(1.6f,1.6f), SpriteEffects.None, 0);

            batch.DrawWrappedString(bodyText, new Rectangle(350, 240, 900, 80),
                FontMode.Center, VerticalAlign.Center, Color.White, true,
                AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export"));

            // The theme thumbnail path is built from the numeric value of the selected theme.
            string themeButtonTexture = "gamemodel/themes/" + (int)ThemeDialog.SelectedTheme + "/themebutton";

            batch.Draw(themeButtonTexture, new Vector2(1050, 450), 0.92f, Color.White);
            batch.Draw("updated/iap/tab_icon_money", new Vector2(725, 455), 1.3f, Color.White);

            // Appending the empty string turns the price into text for DrawWrappedString.
            batch.DrawWrappedString(ThemeDialog.SelectedThemePrice + "", new Rectangle(780, 410, 170, 80),
                FontMode.LeftJustify, VerticalAlign.Center, Color.White, true,
                AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_red-export"));

            DrawAllButtons();
        }
    }
}
