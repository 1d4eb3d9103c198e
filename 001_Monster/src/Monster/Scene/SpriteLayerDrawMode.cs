/*
 * Enumerates how a sprite layer may be drawn, each mode pinned to an explicit integer from zero to
 * four.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.SaveState;

namespace Monster.Scene
{
    public enum SpriteLayerDrawMode
    {
        NORMAL = 0,
        MASK_BY_ALPHA = 1,
        MASK_DESTRUCTION = 2,
        MULTIPLICATIVE = 3,
        ADDITIVE = 4
    }

}
