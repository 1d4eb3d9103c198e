/*
 * An axis-aligned 2D box kept as min and max per axis. The Update overloads overwrite all four
 * bounds from a shape: a circle, a centered box, a circle sector, a Rectangle, a FloatRect or a
 * rotated FloatRect. UpdateIteration and UpdateAdd only ever widen the box. Clear puts it in an
 * inverted state so the first widening call replaces it. Overlap and containment tests count
 * touching edges as a hit.
 */
using System;
using Microsoft.Xna.Framework;

namespace Monster.Engine;

public struct AABB : IEquatable<AABB>
{
    public float minX, minY;
    public float maxX, maxY;

    /// <summary>
    /// Inverted infinities act as an empty box. After Clear, UpdateIteration(3, 5) sets minX = maxX
    /// = 3 and minY = maxY = 5, because every finite value beats both infinities. Width and Height
    /// are negative infinity until then.
    /// </summary>
    public void Clear()
    {
        minX = minY = float.PositiveInfinity;
        maxX = maxY = float.NegativeInfinity;
    }

    /**
     * @pre not all calls to Update() were skipped. Else this results in undefined values
     * */
    public void UpdateIteration(float x, float y)
    {
        // Grows the box just enough to include the point; it never shrinks.
        if (x < minX) minX = x;
        if (x > maxX) maxX = x;
        if (y < minY) minY = y;
        if (y > maxY) maxY = y;
    }

    /**
     * @pre not all calls to Update() were skipped. Else this results in undefined values
     * */
    public void UpdateAdd(AABB other)
    {
        // Replaces this box with the union of the two boxes.
        if (other.minX < minX) minX = other.minX;
        if (other.maxX > maxX) maxX = other.maxX;
        if (other.minY < minY) minY = other.minY;
        if (other.maxY > maxY) maxY = other.maxY;
    }

    /// <summary>
    /// Sets the box to enclose a circle. For example, point (10,20) with radius 5 gives x from 5 to
    /// 15 and y from 15 to 25.
    /// </summary>
    public void Update(Vector2 point, float radius)
    {
        minX = point.X - radius;
        maxX = point.X + radius;
        minY = point.Y - radius;
        maxY = point.Y + radius;
    }

    public void Update(Vector2 point, float width, float height)
    {
        // The point is the center here, not a corner, so a width of 4 puts minX at point.X - 2.
        float halfWidth = width * 0.5f;
        float halfHeight = height * 0.5f;
        minX = point.X - halfWidth;
        maxX = point.X + halfWidth;
        minY = point.Y - halfHeight;
        maxY = point.Y + halfHeight;
    }

    public void Update(Vector2 pos, float radius, Vector2 pieStart, Vector2 pieEnd)
    {
        // The sign of pieStart.Cross(pieEnd) is taken before scaling; the later branch picks its
        // tests from it.
        float cross = pieStart.Cross(pieEnd);
        // Scaling turns the two directions into arc-endpoint offsets from pos. For a positive
        // radius, the sign tests below still see the same signs.
        pieStart *= radius;
        pieEnd *= radius;

        // Starts from the box around the center and both arc endpoints. For example, pos (0,0),
        // radius 2, start (1,0) and end (0,1) give endpoints (2,0) and (0,2), so x and y both span
        // 0 to 2.
        minX = Math.Min(pos.X, Math.Min(pos.X + pieStart.X, pos.X + pieEnd.X));
        minY = Math.Min(pos.Y, Math.Min(pos.Y + pieStart.Y, pos.Y + pieEnd.Y));
        maxX = Math.Max(pos.X, Math.Max(pos.X + pieStart.X, pos.X + pieEnd.X));
        maxY = Math.Max(pos.Y, Math.Max(pos.Y + pieStart.Y, pos.Y + pieEnd.Y));

        // The checks below push a bound out to the full radius when the arc passes an axis
        // direction between its endpoints. A component whose sign flips from start to end marks
        // such a crossing.
        if (cross >= 0)
        {
            if (pieStart.Y < 0 && pieEnd.Y > 0)
            {
                maxX = Math.Max(maxX, pos.X + radius);
            }
            else if (pieStart.Y > 0 && pieEnd.Y < 0) //esoteric, and probably impossible case
            {
                minX = Math.Min(maxX, pos.X - radius);
            }

            if (pieStart.X < 0 && pieEnd.X > 0)
            {
                minY = Math.Min(maxY, pos.Y - radius);
            }
            else if (pieStart.X > 0 && pieEnd.X < 0) //esoteric, and probably impossible case
            {
                maxY = Math.Max(maxY, pos.Y + radius);
            }
        }
        else
        {
            // This branch uses OR tests, so it widens on more of the axis directions than the
            // branch above.
            if (pieStart.Y < 0 || pieEnd.Y > 0)
            {
                maxX = Math.Max(maxX, pos.X + radius);
            }

            if (pieStart.Y > 0 || pieEnd.Y < 0) //esoteric, and probably impossible case
            {
                minX = Math.Min(maxX, pos.X - radius);
            }

            if (pieStart.X < 0 || pieEnd.X > 0)
            {
                minY = Math.Min(maxY, pos.Y - radius);
            }

            if (pieStart.X > 0 || pieEnd.X < 0) //esoteric, and probably impossible case
            {
                maxY = Math.Max(maxY, pos.Y + radius);
            }
        }
    }

    /// <summary>
    /// The box takes Rectangle's Left, Right, Top and Bottom; Right is X + Width.
    /// </summary>
    public void Update(Rectangle rect)
    {
        minX = rect.Left;
        maxX = rect.Right;
        minY = rect.Top;
        maxY = rect.Bottom;
    }

    /// <summary>
    /// position is the top-left corner, and size extends in the positive direction.
    /// </summary>
    public void Update(FloatRect rect)
    {
        minX = rect.position.X;
        maxX = rect.position.X + rect.size.X;
        minY = rect.position.Y;
        maxY = rect.position.Y + rect.size.Y;
    }

    /// <summary>
    /// this update function takes rotation into account. Watch out, the calculations can be heavy
    /// </summary>
    public void Update(FloatRect rect, Vector2 direction)
    {
        Update(rect, direction, new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Bounds a rectangle turned by direction through ComplexMul. Only two adjacent half-size
    /// corners, a and b, are turned, because the other two are their negations. The extents are the
    /// largest absolute components. origin is a fraction of size measured from the pivot, unless
    /// originIsAbsolute is true; then it is the center itself. With origin (0.5,0.5), halfSize -
    /// size*origin is zero, so rect.position becomes the center.
    /// </summary>
    public void Update(FloatRect rect, Vector2 direction, Vector2 origin, bool originIsAbsolute = false)
    {
        Vector2 halfSize = rect.size * 0.5f;
        Vector2 a = new Vector2(rect.size.X - halfSize.X, -halfSize.Y);
        Vector2 b = new Vector2(rect.size.X - halfSize.X, rect.size.Y - halfSize.Y);
        a = a.ComplexMul(direction);
        b = b.ComplexMul(direction);
        float extentX = Math.Max(Math.Abs(a.X), Math.Abs(b.X));
        float extentY = Math.Max(Math.Abs(a.Y), Math.Abs(b.Y));
        Vector2 center = originIsAbsolute ? origin : rect.position + (halfSize - rect.size * origin).ComplexMul(direction);
        minX = center.X - extentX;
        maxX = center.X + extentX;
        minY = center.Y - extentY;
        maxY = center.Y + extentY;
    }

    public float Width => maxX - minX;

    public float Height => maxY - minY;

    /// <summary>
    /// Grows each side by extent, so Width grows by 2*extent. A negative value shrinks the box and
    /// can invert it.
    /// </summary>
    public void Extend(float extent)
    {
        minX -= extent;
        minY -= extent;
        maxX += extent;
        maxY += extent;
    }

    /// <summary>
    /// Inclusive on both axes. Spans [0,1] and [1,2] share only an edge, yet they count as
    /// overlapping.
    /// </summary>
    public bool Overlaps(AABB other)
    {
        return minX <= other.maxX && maxX >= other.minX &&
               minY <= other.maxY && maxY >= other.minY;
    }

    public bool Overlaps(FloatRect rect)
    {
        return minX <= rect.position.X + rect.size.X && maxX >= rect.position.X &&
               minY <= rect.position.Y + rect.size.Y && maxY >= rect.position.Y;
    }

    public bool Overlaps(Rectangle rect)
    {
        return minX <= rect.Right && maxX >= rect.Left &&
               minY <= rect.Bottom && maxY >= rect.Top;
    }

    public bool Contains(Vector2 point)
    {
        return point.X >= minX && point.X <= maxX && point.Y >= minY && point.Y <= maxY;
    }

    public bool Contains(Vector2 point, float extent)
    {
        return point.X >= minX - extent && point.X <= maxX + extent &&
               point.Y >= minY - extent && point.Y <= maxY + extent;
    }

    /// <summary>
    /// Clamps each axis into the box shrunk by margin. For example, with minX 0, maxX 10 and margin
    /// 2, x = -5 becomes 2. If margin is more than half the width, the outer Min wins and the
    /// result is maxX - margin.
    /// </summary>
    public Vector2 ClipVector(Vector2 vector, float margin = 0f)
    {
        return new Vector2(Math.Min(maxX - margin, Math.Max(minX + margin, vector.X)),
            Math.Min(maxY - margin, Math.Max(minY + margin, vector.Y)));
    }

    /// <summary>
    /// A pair of boxes that don't meet yields a zero-size box, not an inverted one. For example, x
    /// spans [0,2] and [5,6] give startX 5 and endX 2, so maxX is 5 and Width is 0.
    /// </summary>
    public AABB GetIntersection(AABB other)
    {
        float startX = Math.Max(minX, other.minX);
        float startY = Math.Max(minY, other.minY);
        float endX = Math.Min(maxX, other.maxX);
        float endY = Math.Min(maxY, other.maxY);
        return new AABB
        {
            minX = startX,
            minY = startY,
            maxX = Math.Max(startX, endX),
            maxY = Math.Max(startY, endY)
        };
    }

    /// <summary>
    /// The float bounds are cast to int, which cuts toward zero. Width and height are floored at 0
    /// before the cast.
    /// </summary>
    public Rectangle GetIntersection(Rectangle other)
    {
        float startX = Math.Max(minX, other.Left);
        float startY = Math.Max(minY, other.Top);
        float endX = Math.Min(maxX, other.Right);
        float endY = Math.Min(maxY, other.Bottom);
        return new Rectangle((int)startX, (int)startY,
            (int)Math.Max(0, endX - startX), (int)Math.Max(0, endY - startY));
    }

    /// <summary>
    /// The components come out in the order minX, minY, maxX, maxY.
    /// </summary>
    public Vector4 ToVector4()
    {
        return new Vector4(minX, minY, maxX, maxY);
    }

    /// <summary>
    /// Compares the four floats exactly. A NaN bound makes the box unequal even to itself.
    /// </summary>
    public bool Equals(AABB other)
    {
        return minX == other.minX && maxX == other.maxX &&
               minY == other.minY && maxY == other.maxY;
    }

    public void MoveHorizontally(float x)
    {
        minX += x;
        maxX += x;
    }

    public void MoveVertically(float y)
    {
        minY += y;
        maxY += y;
    }

    /// <summary>
    /// AABB is a struct passed by value, so the caller's box is left unchanged and a shifted copy
    /// is returned.
    /// </summary>
    public static AABB operator +(AABB a, Vector2 p)
    {
        a.minX += p.X;
        a.minY += p.Y;
        a.maxX += p.X;
        a.maxY += p.Y;
        return a;
    }

    public static AABB operator -(AABB a, Vector2 p)
    {
        a.minX -= p.X;
        a.minY -= p.Y;
        a.maxX -= p.X;
        a.maxY -= p.Y;
        return a;
    }
}
