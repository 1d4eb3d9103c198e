using System;
using Microsoft.Xna.Framework;

namespace Monster.Engine
{
    /// <summary>
    /// Line segment from start to end, used for walls, rays and joints. A value type, so
    /// changing a copy's points leaves the original as it was.
    /// </summary>
    public struct Segment : IEquatable<Segment>
    {
        public Vector2 start;
        public Vector2 end;

        public Segment(Vector2 start, Vector2 end)
        {
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// Not normalized: its length is the segment's length.
        /// </summary>
        public Vector2 Direction => end - start;

        /// <summary>
        /// True when both ends lie within a hundredth of a unit of the other's ends, in either
        /// order, so the walls of two touching tiles match.
        /// </summary>
        public bool IsSimilar(Segment other)
        {
            const float epsilon = 0.0001f;
            return (Vector2.DistanceSquared(start, other.start) < epsilon && Vector2.DistanceSquared(end, other.end) < epsilon) ||
                   (Vector2.DistanceSquared(start, other.end) < epsilon && Vector2.DistanceSquared(end, other.start) < epsilon);
        }

        public bool Equals(Segment other)
        {
            return start.Equals(other.start) && end.Equals(other.end);
        }

        public override bool Equals(object obj) => obj is Segment s && Equals(s);

        public override int GetHashCode() => HashCode.Combine(start, end);
    }
}
