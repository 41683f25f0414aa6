/*
 * Button states that combine clickable or not with a look (normal, grey, highlighted or
 * invisible), giving eight combinations with the clickable ones first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Salad.Input;

namespace Salad {
    public enum GameButtonState {
        ClickableNormal,
        ClickableGrey,
        ClickableHighlighted,
        ClickableInvisible,
        NonClickableNormal,
        NonClickableGrey,
        NonClickableHighlighted,
        NonClickableInvisible
    }
}
