/*
 * A wall segment shifted by an offset at construction. It caches a bounding box padded by 0.01 on
 * every side, the reciprocals of its x and y extents, and a unit normal. The Start and End setters
 * recompute only the normal, not the box or the slopes. Equality compares mask, segment and
 * normal, and ignores the cached box and slopes.
 */
using System;
using Monster.Physics.Bodies;
using Monster.Engine;
using Microsoft.Xna.Framework;
using static System.Math;

namespace Monster.Physics
{
    public struct StaticWallCollider : IEquatable<StaticWallCollider>
    {
        public CollisionMask mask;
        AABB aabb;
        Segment segment;
        Vector2 normal;
        Vector2 slopes;

        const float sameError = 1e-3f;

        public StaticWallCollider(Segment s, Vector2 offset, CollisionMask mask = CollisionMask.NONE)
        {
            segment = s;
            segment.start = s.start + offset;
            segment.end = s.end + offset;
            normal = Vector2.Zero;

            aabb = new AABB();
            AABBUtils.Update(ref aabb, segment);
            // The padding keeps horizontal and vertical walls from having a zero-width box; such a
            // wall still gets a box 0.02 thick.
            aabb.minX -= 0.01f;
            aabb.minY -= 0.01f;
            aabb.maxX += 0.01f;
            aabb.maxY += 0.01f;
            
            this.mask = mask;
            // Taken from the unshifted segment, which has the same extents. A horizontal or
            // vertical wall gets an infinite component here.
            slopes.X = 1 / (s.end.X - s.start.X);
            slopes.Y = 1 / (s.end.Y - s.start.Y);
            
            normal = GetNormal();
        }

        public Vector2 Start
        {
            get => segment.start; 
            set
            {
                segment.start = value;
                normal = GetNormal();
            }
        }

        public Vector2 End
        {
            get => segment.end;
            set
            {
                segment.end = value;
                normal = GetNormal();
            }
        }

        public Vector2 Slopes
        {
            get => slopes;
        }

        public Segment Segment => segment;
        public Vector2 Normal => normal;
        public AABB AABB => aabb;

        public bool Equals(StaticWallCollider other)
        {
            return mask == other.mask && segment.Equals(other.segment) && normal.Equals(other.normal);
        }

        private Vector2 GetNormal()
        {
            var dir = segment.Direction;
            dir.Normalize();
            // Turns the direction a quarter turn, from (x, y) to (y, -x). A wall from (0,0) to
            // (1,0) gets the normal (0,-1).
            return new Vector2(dir.Y, -dir.X);
        }
    }
}
