/*
 * A rectangle kept as its top-left position and a size. It offers a float intersection, an
 * inclusive overlap test, and explicit conversions to and from AABB, where the size becomes max
 * minus min.
 */
using Microsoft.Xna.Framework;

namespace Monster.Engine;

public struct FloatRect
{
    public Vector2 position;
    public Vector2 size;

    public FloatRect(Vector2 lt, Vector2 s)
    {
        position = lt;
        size = s;
    }

    public FloatRect(float x, float y, float sx, float sy)
    {
        position = new Vector2(x, y);
        size = new Vector2(sx, sy);
    }

    /// <summary>
    /// Unlike AABB.GetIntersection, the size is not clamped, so rectangles that don't meet give a
    /// negative size. For example, x ranges [0,2] and [5,6] give position.X 5 and width -3.
    /// </summary>
    public FloatRect GetIntersection(FloatRect other)
    {
        float startX = System.Math.Max(position.X, other.position.X);
        float startY = System.Math.Max(position.Y, other.position.Y);
        float endX = System.Math.Min(position.X + size.X, other.position.X + other.size.X);
        float endY = System.Math.Min(position.Y + size.Y, other.position.Y + other.size.Y);
        return new FloatRect
        {
            position = new Vector2(startX, startY),
            size = new Vector2(endX - startX, endY - startY)
        };
    }

    /// <summary>
    /// Counts touching edges as intersecting, just as AABB.Overlaps does.
    /// </summary>
    public bool Intersects(FloatRect other)
    {
        return position.X <= other.position.X + other.size.X &&
               position.X + size.X >= other.position.X &&
               position.Y <= other.position.Y + other.size.Y &&
               position.Y + size.Y >= other.position.Y;
    }

    public static explicit operator AABB(FloatRect r)
    {
        return new AABB
        {
            minX = r.position.X, maxX = r.position.X + r.size.X,
            minY = r.position.Y, maxY = r.position.Y + r.size.Y
        };
    }

    public static explicit operator FloatRect(AABB aabb)
    {
        return new FloatRect(aabb.minX, aabb.minY, aabb.maxX - aabb.minX, aabb.maxY - aabb.minY);
    }
}
