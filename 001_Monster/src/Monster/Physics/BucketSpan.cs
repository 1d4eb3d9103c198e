using System;

namespace Monster.Physics
{
    /// <summary>
    /// Inclusive range of collision bucket coordinates covered by a box.
    /// </summary>
    public struct BucketSpan : IEquatable<BucketSpan>
    {
        public int minX, minY;
        public int maxX, maxY;

        /// <summary>
        /// Covers no bucket: the loops from min to max run zero times.
        /// </summary>
        public static readonly BucketSpan None = new BucketSpan { minX = 0, minY = 0, maxX = -1, maxY = -1 };

        public bool Equals(BucketSpan other)
        {
            return minX == other.minX && minY == other.minY && maxX == other.maxX && maxY == other.maxY;
        }
    }
}
