/*
 * A spring between two points that bends around level geometry. Each Update casts a ray between
 * the points, offset to one side, with the side alternating each physics frame. When the ray is
 * blocked, EdgeJoint looks for a nearby edge and routes the spring through a waypoint out from it;
 * otherwise DirectJoint pulls along the straight line. Stretch beyond set limits counts
 * stressFrames, and enough consecutive stressed steps set isBroken.
 */
using Monster.Graphics;
using Monster.Engine;
using static Microsoft.Xna.Framework.Vector2;
using static Monster.Engine.EngineMath;

using Microsoft.Xna.Framework;
using Color = Microsoft.Xna.Framework.Color;

using System;

namespace Monster.Physics.Constraints
{
    /// <summary> Constraint that tends to maintain a fixed distance between 
    /// two <see cref="PhysicalPoint"/>s but has more awareness of 
    /// <see cref="Scene.Layer"/>'s geometry </summary>
    public class StretchableJoint : Constraint
    {
        public struct MidPoint : IEquatable<MidPoint>
        {
            public Vector2 position;
            public Vector2 normal;
            public float crossProduct;

            public MidPoint(Vector2 position, Vector2 normal, float crossProduct)
            {
                this.position = position;
                this.normal = normal;
                this.crossProduct = crossProduct;
            }

            public bool Equals(MidPoint other)
            {
                return position.Equals(other.position) && normal.Equals(other.normal) && crossProduct.Equals(other.crossProduct);
            }
        }

        public PhysicalPoint a, b;
        public object userData;

        /// <summary>
        /// This is the side offset for the ray in Update and for the two debug lines.
        /// </summary>
        private const float thickness = 4;

        private const int maxMidPoints = 0;
        private const int maxStressFrames = 10;

        /// <summary>
        /// Stretch past the rest length beyond which a step counts as stressed: 64 in any case, or
        /// 14 while the ray is blocked.
        /// </summary>
        public const float maxBreakDistance = 64;
        public const float maxBreakDistanceThroughCollision = 14;

        public float springCoef = 0.2f;
        public bool isBroken;

        public int stressFrames;

        /// <summary>
        /// A far negative default, so IsBreakable holds for any time above it from the first step.
        /// </summary>
        public double unbreakableUntil = -9.223372036854775e+11;

        public bool IsBreakable => parentSystem.time > unbreakableUntil;

        private bool lastRaycast;

        public float distance;

        public Bodies.CollisionMask mask;
        public bool computeForce = true;

        public StretchableJoint(PhysicsSystem system) : base(system)
        {
            // Reset overrides the field initializer with a springCoef of 0. A joint built this way
            // moves nothing until a, b, distance and springCoef are set.
            Reset();
        }

        public StretchableJoint(PhysicsSystem system,
            PhysicalPoint a,
            PhysicalPoint b,

            float springCoef,
            Bodies.CollisionMask mask
        ) : base(system)
        {
            this.a = a;
            this.b = b;

            ComputeDistance();

            this.springCoef = springCoef;
            this.mask = mask;
        }

        public void ComputeDistance()
        {
            distance = (b._position - a._position).Length();
        }

        public void Reset()
        {
            a = null;
            b = null;
            distance = 0;
            springCoef = 0;
            mask = Bodies.CollisionMask.NONE;
            lastRaycast = false;
            computeForce = true;
        }

        public Vector2 Normal
        {
            get
            {
                var dir = (b._position - a._position);
                // Coincident points return the zero vector instead of being normalized.
                if (dir.X != 0 || dir.Y != 0)
                {
                    dir.Normalize();
                }
                return dir;
            }
        }

        private Vector2 currentOffset;

        public Vector2 CurrentOffset => currentOffset;

        public float CurrentDistance => (b._position - a._position).Length();

        public override void Update()
        {
            if (a == null || b == null)
            {
                return;
            }

            float currentDistance = CurrentDistance;

            bool diffDistance = currentDistance - distance > maxBreakDistance;
            currentOffset = Normal;
            // Even physics frames use (-y, x) of the normal scaled by thickness, and odd frames
            // use its negation, so both edges of the width are tested over two frames.
            currentOffset = ((parentSystem.PhysicsFrame & 1) == 0 ? 1 : -1) * new Vector2(-currentOffset.Y, currentOffset.X) * thickness;

            bool raycastResult;

            if (parentSystem.Raycast(new Segment(
                a._position + currentOffset,
                b._position + currentOffset
            ), mask, out var result))
            {
                EdgeJoint(result.point, result.normal);
                raycastResult = true;
            }
            else
            {
                if (computeForce)
                {
                    DirectJoint();
                }

                raycastResult = false;
            }

            lastRaycast = raycastResult;

            // With a rest length of 100, a length of 120 counts as stressed only while the ray
            // hits, while 170 counts in any case.
            bool diffMoreThanThroughCollision = (currentDistance - distance > maxBreakDistanceThroughCollision) & raycastResult;
            if (parentSystem.time > unbreakableUntil && (diffDistance | diffMoreThanThroughCollision))
            {
                // stressFrames is compared before it increments, so the joint breaks on the 12th
                // consecutive stressed step. Any unstressed step, or any step before
                // unbreakableUntil, resets the count.
                if (stressFrames++ > maxStressFrames)
                {
                    isBroken = true;
                    return;
                }
            }
            else
            {
                stressFrames = 0;
            }
        }

        private void EdgeJoint(Vector2 point, Vector2 normal)
        {
            // If either mass is zero, no correction is applied this step.
            if (a.mass == 0 || b.mass == 0)
            {
                return;
            }

            AABB thisAabb = default;
            thisAabb.Update(point, 10f);

            var edges = parentSystem.tmpEdges;
            float thisMax = float.PositiveInfinity;

            var layer = parentSystem.ActiveLayer;

            parentSystem.QueryBucketEdges(
                AABBUtils.GetBucketSpan(ref thisAabb, layer.bucketsW, layer.bucketsH),
                edges
            );

            CollisionBucket.Edge closestEdge = default;

            bool hasAtLeastOne = false;

            // Picks the edge whose leftSidePosition is nearest the hit point, among edges within
            // 10 units, meaning a squared distance under 100.
            for (int i = 0, length = edges.Count; i < length; i++)
            {
                var edge = edges[i];
                float lengthSq = (edge.leftSidePosition - point).LengthSquared();

                if (lengthSq < 10 * 10 && lengthSq < thisMax)
                {
                    thisMax = lengthSq;
                    closestEdge = edge;
                    hasAtLeastOne = true;
                }
            }

            if (hasAtLeastOne)
            {
                // The first hit after a step without one clears stressFrames.
                if (!lastRaycast)
                {
                    stressFrames = 0;
                }

                // The waypoint sits 10 units out from the edge along its normal. a is pulled
                // toward it, and b is pulled toward it from the other side.
                var newCoords = ((closestEdge.leftSidePosition) + (closestEdge.normal * 10f));

                var toEdge = newCoords - a._position;
                var fromEdge = b._position - newCoords;

                float toEdgeDistance = toEdge.Length();
                float fromEdgeDistance = fromEdge.Length();

                if (Math.Abs(toEdgeDistance) >= 1e-20f)
                {
                    toEdge /= toEdgeDistance;
                }
                if (Math.Abs(fromEdgeDistance) >= 1e-20f)
                {
                    fromEdge /= fromEdgeDistance;
                }

                // The error is the length of the bent path minus the rest distance, scaled by
                // springCoef, which is also passed as hardness. With legs of 8 and 9, a rest
                // length of 15 and springCoef 0.2, the total shift is (17-15)*0.2*0.2 = 0.08.
                DistanceJoint.ComputeEdgeConstraint(toEdge, fromEdge, a, b, springCoef, (toEdgeDistance + fromEdgeDistance - distance) * springCoef);
            }
            else
            {
                // With no edge near the hit, the straight pull is applied even when computeForce
                // is false.
                DirectJoint();
            }
        }

        private void DirectJoint()
        {
            var delta = b._position - a._position;
            float dis = delta.Length();

            if (Math.Abs(dis) < 1e-20f) return;
            var normal = delta / dis;

            // springCoef applies twice, so a value of 0.2 removes 4% of the length error per step.
            DistanceJoint.ComputeDistanceConstraint(normal, a, b, springCoef, (dis - distance) * springCoef);
        }

        public override void DrawDebug(float updateLerp, PixelBatch batch)
        {
            var aInter = a.Interpolate(updateLerp);
            var bInter = b.Interpolate(updateLerp);

            var normal = Normal;
            // These lines trace the two ray paths that Update alternates between.
            normal = new Vector2(-normal.Y, normal.X) * thickness;

            batch.PutLine(aInter + normal, bInter + normal, Color.Tan);
            batch.PutLine(aInter - normal, bInter - normal, Color.Tan);
        }
    }
}
