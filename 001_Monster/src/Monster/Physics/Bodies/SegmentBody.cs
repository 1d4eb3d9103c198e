/*
 * Models a thin oriented line segment centered on a PhysicalPoint, with extent as its half-length
 * and normal as its facing. ComputeExtents turns the normal into extent2D, the half-segment along
 * the surface, which InterpolateSegment, Raycast and both AABB updates build on. The overloads
 * that take a normal recompute extent2D before moving the point and refreshing the AABB, so the
 * box always matches the new orientation.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using System;
using System.Runtime.CompilerServices;

namespace Monster.Physics.Bodies
{
    public class SegmentBody : Body
    {
        public float extent; //half-length of the segment
        public Vector2 normal; //surface normal
        public bool isDoubleSided;

        /// <summary>
        /// Stays (0, 0) until a method taking a normal calls ComputeExtents, so the constructor
        /// alone gives a zero-length segment.
        /// </summary>
        public Vector2 extent2D;

        public float sponge = 1;

        public SegmentBody(PhysicsSystem system, PhysicalPoint point, float extent)
            : base(system, point, BodyType.SEGMENT_BODY_A)
        {
            this.extent = extent;
            normal = Vector2.UnitX;
        }

        public Segment InterpolateSegment(float lerp)
        {
            Segment segment = default(Segment);
            Vector2 v = this.center.Interpolate(lerp);
            segment.end.X = segment.start.X = v.X;
            segment.end.Y = segment.start.Y = v.Y;

            segment.start.X += this.extent2D.X;
            segment.start.Y += this.extent2D.Y;

            segment.end.X -= this.extent2D.X;
            segment.end.Y -= this.extent2D.Y;

            return segment;
        }

        //Only dynamic bodies receive forces
        public override void AddForce(Vector2 f)
        {
            if (IsDynamic)
            {
                center.AddForce(f);
            }
        }

        public override Boolean ContainsPoint(Vector2 point)
        {
            // A segment has no area, so no point is inside it.
            return false;
        }

        public override void DrawDebug(float updateLerp, PixelBatch batch)
        {
            Segment segment = InterpolateSegment(updateLerp);
            Vector2 middle = (segment.start + segment.end) * 0.5f;

            DrawBuckets(batch);
            AABBUtils.DrawDebug(ref aabb, batch);

            batch.PutLine(segment.start, segment.end, Color.White);
            // Ticks of length 4 are drawn against the normal at both ends and in the middle.
            batch.PutLine(segment.start, segment.start - normal * 4, Color.White);
            batch.PutLine(middle, middle - normal * 4, Color.White);
            batch.PutLine(segment.end, segment.end - normal * 4, Color.White);
        }

        public void SetRotation(Vector2 normal)
        {
            ComputeExtents(normal);
            UpdateAABB();
        }

        public override void MoveTo(Vector2 position)
        {
            center.MoveTo(position);
            UpdateAABB();
        }

        public void MoveTo(Vector2 position, Vector2 normal)
        {
            ComputeExtents(normal);
            center.MoveTo(position);
            UpdateAABB();
        }

        public override void TeleportTo(Vector2 position)
        {
            center.TeleportTo(position);
            UpdateAABB();
        }

        public void TeleportTo(Vector2 position, Vector2 normal)
        {
            ComputeExtents(normal);
            center.TeleportTo(position);
            UpdateAABB();
        }

        private void ComputeExtents(Vector2 normal)
        {
            this.normal = normal;
            // Rotates the normal a quarter turn and scales it: normal (1, 0) with extent 10 gives
            // extent2D (0, 10).
            extent2D.X = -normal.Y * extent;
            extent2D.Y = normal.X * extent;
        }

        public override void Prepare()
        {
            center.Prepare();
        }

        public override void PrepareForThreading()
        {
            center.PrepareForThreading();
        }

        public override Boolean Raycast(Segment ray, RaycastMode mode, Vector2 rayNormal, out Vector2 point, out Vector2 normal)
        {
            return Raycast(ray, out point, out normal);
        }

        public override Boolean RaycastBox(Segment ray, RaycastMode mode, Vector2 rayNormal, out Vector2 point, out Vector2 normal)
        {
            return Raycast(ray, out point, out normal);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private Boolean Raycast(Segment ray, out Vector2 point, out Vector2 normal)
        {
            Segment segment = default(Segment);

            Vector2 v = this.center._position;
            segment.end.X = segment.start.X = v.X;
            segment.end.Y = segment.start.Y = v.Y;

            if (isDoubleSided)
            {
                // The returned normal is flipped to face the ray: a ray moving along the normal
                // gives a positive dot, s = -1 and the reversed normal. A ray parallel to the
                // surface gives s = 0, which zeroes the normal and collapses the segment to the
                // center point.
                float s = -Math.Sign(Vector2.Dot(ray.Direction, this.normal));
                normal = s * this.normal;

                Vector2 e = s * extent2D;

                segment.start.X -= e.X;
                segment.start.Y -= e.Y;

                segment.end.X += e.X;
                segment.end.Y += e.Y;
            }

            else
            {
                // One-sided segments always report the stored normal, whichever way the ray
                // travels.
                normal = this.normal;

                segment.start.X -= extent2D.X;
                segment.start.Y -= extent2D.Y;

                segment.end.X += extent2D.X;
                segment.end.Y += extent2D.Y;
            }

            // Tested at the current position, not an interpolated one.
            return EngineMath.SegmentIntersection(ray, segment, out point);
        }

        public override void Reset()
        {
        }

        public override void SynchronizeWithMainThread()
        {
            center.SynchronizeWithMainThread();
        }

        /// <summary>
        /// The box is twice extent2D on each axis, padded by 8 in X and 4 in Y on this path, while
        /// UpdateAABB pads X by only 4.
        /// </summary>
        public override void ThreadUpdateAABB()
        {
            //AABB max for a segment
            AABBUtils.ThreadUpdate(ref aabb, center, Math.Abs(extent2D.X * 2) + 8, Math.Abs(extent2D.Y * 2) + 4);
        }

        public override void Update()
        {
            center.Update();
            // Refreshes the box and bucket after every step of the point.
            UpdateAABB();
        }

        //Must be called from main thread
        public override void UpdateAABB()
        {
            AABBUtils.Update(ref aabb, center, Math.Abs(extent2D.X * 2) + 4, Math.Abs(extent2D.Y * 2) + 4);
            UpdateBucketIfActive();
        }
    }
}
