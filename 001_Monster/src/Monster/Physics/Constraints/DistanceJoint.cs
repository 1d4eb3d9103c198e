/*
 * Keeps two PhysicalPoints at a rest distance by moving their positions directly and correcting
 * their velocities along the joint axis. Update measures the separation, caches the unit normal
 * and current length, and passes the length error to ComputeDistanceConstraint, which splits the
 * correction by mass. ComputeEdgeConstraint does the same work with a separate direction for each
 * point, and StretchableJoint uses both helpers.
 */
using System.Runtime.CompilerServices;

using Monster.Graphics;
using Monster.Engine;

using static Monster.Engine.EngineMath;
using static Microsoft.Xna.Framework.Vector2;

using Microsoft.Xna.Framework;

namespace Monster.Physics.Constraints
{
    /// <summary> A <see cref="Constraint"/> that maintain at the same given distance two <see cref="PhysicalPoint"/>s. </summary>
    public class DistanceJoint : Constraint
    {
        public PhysicalPoint a, b;
        /// <summary>
        /// Every path in this class that sets distance also sets invDistance to its reciprocal.
        /// </summary>
        protected float distance, invDistance;

        public float Distance
        {
            get => distance;
            set
            {
                distance = value;
                invDistance = 1f / value;
            }
        }

        protected float currentLength;

        private Vector2 normal;

        public Vector2 Normal => normal;
        /// <summary>
        /// This is 1 at rest length and 2 when stretched to double; it is only current after Update
        /// has run.
        /// </summary>
        public float Scale => currentLength * invDistance;
        public float hardness = 1f;

        public DistanceJoint(PhysicsSystem system)
            : base(system)
        {
            distance = 1;
            invDistance = 1;
        }

        public DistanceJoint(PhysicsSystem system, PhysicalPoint a, PhysicalPoint b)
            : base(system)
        {
            this.a = a;
            this.b = b;

            ComputeDistances();
        }

        /// <summary> If negative, 
        /// will compute distance as the distance between the two points </summary>
        public DistanceJoint(PhysicsSystem system, PhysicalPoint a, PhysicalPoint b, float distance)
            : base(system)
        {
            this.a = a;
            this.b = b;

            if (distance < 0)
            {
                ComputeDistances();
            }
            else
            {
                this.distance = distance;
                invDistance = 1f / distance;
            }
        }

        public void ComputeDistances()
        {
            // If the points coincide, this is 0 and invDistance becomes infinite.
            distance = (b._position - a._position).Length();
            invDistance = 1f / distance;
        }

        public override void Update()
        {
            if (a == null || b == null)
            {
                return;
            }

            var delta = b._position - a._position;
            currentLength = delta.Length();
            // Coincident points give infinity here, so the check below falls back to an upward
            // normal and skips the correction for this step.
            float normalLength = 1f / currentLength;

            if (!IsFinite(normalLength))
            {
                normal.X = 0;
                normal.Y = 1;
                return;
            }
            else
            {
                normal = delta * normalLength;
            }

            // Positive when stretched and negative when compressed; a length of 12 with a rest
            // distance of 10 gives 2.
            float target = currentLength - distance;

            ComputeDistanceConstraint(normal, a, b, hardness, target);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void ComputeDistanceConstraint(Vector2 normal, PhysicalPoint a, PhysicalPoint b, float hardness, float target)
        {
            float massSum = a.mass + b.mass;
            float invMassSum = 1f / massSum;
            float aMass = a.mass * invMassSum;
            // Each share is a fraction of the total mass. With masses 1 and 3, aMass is 0.25 and
            // bMass is 0.75.
            float bMass = b.mass * invMassSum;

            Vector2 separation = normal * target * hardness;

            // Each point moves by the other point's share, so the heavier one moves less. With
            // masses 1 and 3, target 2 and hardness 1, a moves 1.5 toward b and b moves 0.5 toward
            // a.
            a._position += separation * bMass;
            b._position -= separation * aMass;

            // The reduced mass divided by each point's mass equals the other point's share. As a
            // result, the velocity change below matches each point's positional shift.
            float massMul = a.mass * b.mass * invMassSum;

            separation *= massMul;

            Vector2 changeA = separation / a.mass;
            Vector2 changeB = -separation / b.mass;

            float relV1 = Dot(normal, a._velocity);
            float relV2 = Dot(normal, b._velocity);
            // v is the mass-weighted average of the two velocities along the normal.
            float v = relV1 * aMass + relV2 * bMass;

            // Adding (v - relV) replaces each point's own normal speed with the shared one. This
            // stops the points moving apart or together along the joint while keeping their
            // perpendicular motion.
            a._velocity += normal * (v - relV1) + changeA;
            b._velocity += normal * (v - relV2) + changeB;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void ComputeEdgeConstraint(Vector2 normalA, Vector2 normalB, PhysicalPoint a, PhysicalPoint b, float hardness, float target)
        {
            float massSum = a.mass + b.mass;
            float invMassSum = 1f / massSum;
            float aMass = a.mass * invMassSum;
            float bMass = b.mass * invMassSum;

            Vector2 aSeparation = normalA * target * hardness;
            Vector2 bSeparation = normalB * target * hardness;

            a._position += aSeparation * bMass;
            b._position -= bSeparation * aMass;

            float massMul = a.mass * b.mass * invMassSum;

            aSeparation *= massMul;
            bSeparation *= massMul;

            Vector2 changeA = aSeparation / a.mass;
            Vector2 changeB = -bSeparation / b.mass;

            float relV1 = Dot(normalA, a._velocity);
            float relV2 = Dot(normalB, b._velocity);
            float v = relV1 * aMass + relV2 * bMass;

            a._velocity += normalA * (v - relV1) + changeA;
            b._velocity += normalB * (v - relV2) + changeB;
        }

        public override void DrawDebug(float updateLerp, PixelBatch batch)
        {
            var aPos = a.Interpolate(updateLerp);
            var bPos = b.Interpolate(updateLerp);

            batch.PutLine(aPos, bPos, Color.DarkBlue);
        }
    }
}
