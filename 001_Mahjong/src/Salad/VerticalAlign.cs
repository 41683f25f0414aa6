using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Salad {
    //Where to draw the text vertically
    public enum VerticalAlign {
        //Draw the text below the Position
        Top,
        //Draw the text centered on the Position
        Center,
        //Draw the text above the Position
        Bottom
    }
}
