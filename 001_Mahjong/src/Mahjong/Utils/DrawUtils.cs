/*
 * Draws a 30% black box over the text area of each button on the screen being transitioned to,
 * showing where button text is laid out; a null DrawMode draws nothing.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Salad;

namespace Mahjong.Utils
{
    public class DrawUtils
    {
        public static void DrawButtonsRectanglesArea(SaladSpriteBatch batch)
        {
            var drawMode = MahjongGame.Current[MahjongGame.Current.TransitionDest].DrawMode;
            DrawRectangle(batch, drawMode);
        }

        public static void DrawRectangle(SaladSpriteBatch batch, DrawMode mode)
        {
            if (mode != null)
            {
                foreach (var btn in mode.Buttons)
                {

                    var btnTexture = AssetHelper.GetTexture(btn.ButtonTex);
                    // The text rectangle is relative to the texture's top-left corner. For
                    // example, center (100,50), a 200 by 80 texture and text offset (0,15) give a
                    // box at (100,25), with +0.5 rounding before truncation. Buttons without a
                    // text rectangle are skipped.
                    if (btn.TextRectangle != null)
                    {
                        var textRectangle = new Rectangle(
                               (int)(btn.Center.X - btnTexture.Width / 2 + btn.TextRectangle.Value.Left + 0.5f),
                               (int)(btn.Center.Y - btnTexture.Height / 2 + btn.TextRectangle.Value.Top + 0.5f),
                                                btn.TextRectangle.Value.Width,
                                                btn.TextRectangle.Value.Height);

                        MahjongGame.Current.Util.DrawRectangle(batch, textRectangle, Color.Black * 0.3f);
                    }

                }
            }
        }
    }
}
