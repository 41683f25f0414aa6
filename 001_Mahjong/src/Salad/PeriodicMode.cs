/*
 * Repeat period choices: weekly or monthly.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Salad {
    public enum PeriodicMode {
        Weekly,
        Monthly
    }
}
