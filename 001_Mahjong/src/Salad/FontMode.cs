using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Salad {
    /// <summary>
    /// Horizontal placement of text relative to its Position.
    /// </summary>
    public enum FontMode {
        //Draw the text to the left of the Position
        LeftJustify,
        //Draw the text to the right of the Position
        RightJustify,
        //Draw the text centered on the Position
        Center
    }
}
