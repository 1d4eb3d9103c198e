/*
 * Pairs a pixel offset with a direction; the constructor normalizes the direction through
 * SafeNormalize, and Default has zero offset pointing along +X.
 */
using Microsoft.Xna.Framework;

namespace Monster.Graphics
{
    public struct SpriteAttachment
    {
        public static readonly SpriteAttachment Default = new SpriteAttachment()
        {
            pixelOffset = Vector2.Zero,
            direction = Vector2.UnitX
        };
        public Vector2 pixelOffset;
        public Vector2 direction;
        public SpriteAttachment(float x, float y, float nx, float ny)
        {
            pixelOffset = new Vector2(x, y);
            direction = new Vector2(nx, ny).SafeNormalize();
        }
    }
}
