/*
 * Asset load timing modes: normal, preload, or on demand.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Salad.Input;

namespace Salad {
    public enum LoadType {
        Normal,
        PreLoad,
        Demand
    }
}
