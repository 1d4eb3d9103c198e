/*
 * A distance joint whose rest length creeps toward the measured length, so the shape deforms
 * permanently within bounds set as multiples of its starting distance.
 */
using System;

using Monster.Graphics;
using Monster.Engine;
using static Monster.Engine.EngineMath;
using static Microsoft.Xna.Framework.Vector2;

using Microsoft.Xna.Framework;

namespace Monster.Physics.Constraints
{
    public class MalleableDistanceJoint : DistanceJoint
    {
        private readonly float originalDistance;
        private readonly float minDeformation;
        private readonly float maxDeformation;

        public MalleableDistanceJoint(PhysicsSystem system, PhysicalPoint a, PhysicalPoint b, float minDeformation = .5f, float maxDeformation = 1.5f)
            : base(system, a, b)
        {
            originalDistance = distance;
            this.minDeformation = minDeformation;
            this.maxDeformation = maxDeformation;
        }

        public override void Update()
        {
            base.Update();
            // Closes 10% of the gap each step, then clamps the result. With a rest length of 10
            // and a measured length of 20, the new rest length is 11, and the default bounds keep
            // it between 5 and 15.
            distance = Math.Min(originalDistance * maxDeformation, Math.Max(originalDistance * minDeformation, distance + (currentLength - distance) * .1f));
            invDistance = 1f / distance;
        }
    }
}
