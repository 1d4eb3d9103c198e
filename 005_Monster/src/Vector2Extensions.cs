/*
 * Adds small Vector2 helpers: a 2D cross product, complex-number multiplication, and length
 * clamping.
 */
using Microsoft.Xna.Framework;
using System.Runtime.CompilerServices;

namespace Monster
{
    //
    // Extension methods for Vector2
    //
    public static class Vector2Extensions
    {
        /// <summary>
        /// The z part of the 3D cross product; for example, (1,0) with (0,1) gives 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static float Cross(this Vector2 a, Vector2 b)
        {
            return a.X * b.Y - a.Y * b.X;
        }

        /// <summary>
        /// Treats vectors as x + iy; multiplying by (cos t, sin t) rotates by t, e.g. (1,0) times
        /// (0,1) gives (0,1).
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Vector2 ComplexMul(this Vector2 a, Vector2 b)
        {
            return new Vector2(
                a.X * b.X - a.Y * b.Y,
                a.X * b.Y + a.Y * b.X
            );
        }

        /// <summary>
        /// Scales the vector down to maxLength and keeps its direction, e.g. (3,4) with 2 has
        /// length 5 and becomes (1.2,1.6).
        /// </summary>
        public static Vector2 Clamp(this Vector2 a, float maxLength)
        {
            float l = a.Length();
            if (l > maxLength)
            {
                a *= (maxLength / l);
            }
            return a;
        }
    }
}
