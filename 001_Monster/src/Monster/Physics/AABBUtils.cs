using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;

namespace Monster.Physics
{
    /// <summary>
    /// AABB helpers that need physics types: bounds of points and segments, and the collision
    /// buckets a box covers.
    /// </summary>
    public static class AABBUtils
    {
        public static void Update(ref AABB aabb, PhysicalPoint center, float radius)
        {
            aabb.Update(center.Position, radius);
        }

        public static void Update(ref AABB aabb, PhysicalPoint center, float width, float height)
        {
            aabb.Update(center.Position, width, height);
        }

        /// <summary>
        /// For worker threads: reads the point's raw position, which the checked properties refuse
        /// while the point is in a thread.
        /// </summary>
        public static void ThreadUpdate(ref AABB aabb, PhysicalPoint center, float radius)
        {
            aabb.Update(center._position, radius);
        }

        public static void ThreadUpdate(ref AABB aabb, PhysicalPoint center, float width, float height)
        {
            aabb.Update(center._position, width, height);
        }

        public static void Update(this ref AABB aabb, Segment segment)
        {
            aabb.minX = Math.Min(segment.start.X, segment.end.X);
            aabb.maxX = Math.Max(segment.start.X, segment.end.X);
            aabb.minY = Math.Min(segment.start.Y, segment.end.Y);
            aabb.maxY = Math.Max(segment.start.Y, segment.end.Y);
        }

        public static void Update(ref AABB aabb, PhysicalPoint[] points, float margin = 0f)
        {
            aabb.Clear();
            for (int i = 0; i < points.Length; i++)
            {
                var p = points[i].Position;
                aabb.UpdateIteration(p.X, p.Y);
            }
            aabb.Extend(margin);
        }

        /// <summary>
        /// Bounds of a rectangle rotated by rotation radians around origin (relative to its size).
        /// </summary>
        public static void Update(ref AABB aabb, FloatRect rect, float rotation, Vector2 origin)
        {
            aabb.Update(rect, new Vector2(MathF.Cos(rotation), MathF.Sin(rotation)), origin);
        }

        /// <summary>
        /// Buckets under the box, clamped to the layer so the span can be walked without bounds
        /// checks.
        /// </summary>
        public static BucketSpan GetBucketSpan(this ref AABB aabb, int bucketsW, int bucketsH)
        {
            int bits = Level.bucketSizeBits;
            return new BucketSpan
            {
                minX = Math.Clamp((int)MathF.Floor(aabb.minX) >> bits, 0, bucketsW - 1),
                minY = Math.Clamp((int)MathF.Floor(aabb.minY) >> bits, 0, bucketsH - 1),
                maxX = Math.Clamp((int)MathF.Floor(aabb.maxX) >> bits, 0, bucketsW - 1),
                maxY = Math.Clamp((int)MathF.Floor(aabb.maxY) >> bits, 0, bucketsH - 1),
            };
        }

        /// <summary>
        /// Quick rejection: true when the segment's own bounds touch the box.
        /// </summary>
        public static bool CanCollideWithSegment(ref AABB aabb, Segment segment)
        {
            return Math.Min(segment.start.X, segment.end.X) <= aabb.maxX && Math.Max(segment.start.X, segment.end.X) >= aabb.minX &&
                   Math.Min(segment.start.Y, segment.end.Y) <= aabb.maxY && Math.Max(segment.start.Y, segment.end.Y) >= aabb.minY;
        }

        public static void DrawDebug(this ref AABB aabb, PixelBatch batch)
        {
            DrawDebug(ref aabb, batch, Color.Lime);
        }

        public static void DrawDebug(this ref AABB aabb, PixelBatch batch, Color color)
        {
            batch.PutRect(aabb.minX, aabb.minY, aabb.Width, aabb.Height, color);
        }
    }
}
