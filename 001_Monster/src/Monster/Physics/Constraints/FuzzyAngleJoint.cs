/*
 * Holds a point c at a recorded bend and length relative to the segment from a to b, acting only
 * on the velocities of b and c. ComputeConstraint records the angle between the segments as a unit
 * complex number, targetAngle, along with the length of the segment from b to c. Each Update
 * computes where c should be, removes the relative velocity along that direction and adds a spring
 * push. A bend past breakLimit sets isBroken, which weakens the joint, and nothing in this class
 * clears it.
 */
using Monster.Graphics;
using Monster.Engine;
using static Monster.Engine.EngineMath;
using static Microsoft.Xna.Framework.Vector2;

using Microsoft.Xna.Framework;

namespace Monster.Physics.Constraints
{
    public class FuzzyAngleJoint : Constraint
    {
        public PhysicalPoint a, b, c;

        public bool isBroken;

        public float hardness = 1;

        protected float distance;
        private float invDistance;

        public float Distance
        {
            get => distance;
            set
            {
                distance = value;
                invDistance = 1f / value;
            }
        }

        private Vector2 normalAB;
        private Vector2 normalBC;

        public Vector2 Normal => normalAB;
        public Vector2 NormalAB => normalAB;
        public Vector2 NormalBC => normalBC;

        public float spring = 0.5f;

        public float breakLimit = 1;

        private Vector2 targetAngle;

        public FuzzyAngleJoint(PhysicsSystem system)
            : base(system)
        {
            distance = 1;
            invDistance = 1;
        }

        public FuzzyAngleJoint(PhysicsSystem system, PhysicalPoint a, PhysicalPoint b, PhysicalPoint c)
            : base(system)
        {
            this.a = a;
            this.b = b;
            this.c = c;

            ComputeConstraint();
        }

        public void ComputeConstraint()
        {
            normalBC = (c._position - b._position).SafeNormalize();

            if (a == null)
            {
                // With no a, c is held in a fixed world direction from b. Update only refreshes
                // normalAB when a exists, so normalAB keeps this initial direction.
                normalAB = normalBC;
                targetAngle = normalBC;
            }
            else
            {
                normalAB = (b._position - a._position).SafeNormalize();
                // Stores the cosine and cross of the bend; a straight continuation gives (1, 0).
                targetAngle = new Vector2(Dot(normalAB, normalBC), normalAB.Cross(normalBC));
            }

            distance = (c._position - b._position).Length();
            invDistance = 1f / distance;
        }

        public override void Update()
        {
            if (b == null || c == null)
            {
                return;
            }

            float massSum = b.mass + c.mass;
            float bMass = b.mass / massSum;
            float cMass = c.mass / massSum;

            Vector2 targetPosition = Vector2.Zero, separation = Vector2.Zero;
            normalBC = (c._position - b._position).SafeNormalize();

            if (a != null)
            {
                normalAB = (b._position - a._position).SafeNormalize();
                // The goal lies distance away from b, along normalAB combined with targetAngle
                // through ComplexMul, so the goal follows the segment from a to b as it turns.
                targetPosition = b._position +
                   normalAB.ComplexMul(targetAngle) * distance;
            }
            else
            {
                targetPosition = b._position +
                     targetAngle * distance;
            }

            // This is the cosine between the current segments: 1 when straight, 0 at a right
            // angle.
            float dot = Dot(normalBC, normalAB);

            float limit = 2f;

            if (isBroken)
            {
                // Once broken, the joint does nothing until the bend passes 90 degrees. Past that
                // point it still pulls, but passes 0.5 to Clamp instead of 2.
                if (dot > 0)
                {
                    return;
                }
                limit = 0.5f;
            }

            separation = targetPosition - c._position;
            Vector2 clampedSeparation = separation.Clamp(limit) * hardness * hardness * spring;
            separation = separation.SafeNormalize();
            Vector2 avgV = c._velocity * cMass + b._velocity * bMass;
            // Pulls both velocities 10% toward their mass-weighted average each step, which damps
            // relative motion.
            c._velocity += (avgV - c._velocity) * 0.1f;
            b._velocity += (avgV - b._velocity) * 0.1f;
            float totalV = Dot(c._velocity - avgV, separation);
            float bV = Dot(b._velocity - avgV, separation);

            Vector2 deltaV = totalV * separation;
            Vector2 deltaV2 = bV * separation;

            // Each point's relative velocity along the goal direction has been removed. The
            // clamped offset now pushes c toward its goal scaled by b's share, and b the opposite
            // way scaled by c's share.
            deltaV -= clampedSeparation * bMass;
            c._velocity -= deltaV;

            deltaV2 += clampedSeparation * cMass;
            b._velocity -= deltaV2;

            if (dot < breakLimit)
            {
                isBroken = true;
            }
        }

        public override void DrawDebug(float updateLerp, PixelBatch batch)
        {
            // Without a, the first line collapses onto b.
            Vector2 aPos = a?.Interpolate(updateLerp) ?? b.Interpolate(updateLerp);
            Vector2 bPos = b.Interpolate(updateLerp);
            Vector2 cPos = c.Interpolate(updateLerp);

            batch.PutLine(aPos, bPos, Color.DarkBlue);
            batch.PutLine(bPos, cPos, Color.DarkBlue);
        }
    }
}
