/*
 * Callback signature for loading assets, given the SaladGame and a ContentManager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace Salad {
    public delegate void AssetLoad(SaladGame game, ContentManager content);
}
