/*
 * Sets X scale from the square root of the particle's speed and Y scale from scaleY, both growing
 * in from zero early in life. The factor f reaches 1 once normalizedTime * 10 * (random + 0.5)
 * reaches 1, which happens at time 0.1 when random is 0.5. sy adds a jitter of 0.9 to 1.1.
 */
using Microsoft.Xna.Framework;
using System;

namespace Monster.Particles.Curves
{
    public class FlameScale : ParticleCurve<Vector2>
    {
        public float scaleX;
        public float scaleY;

        public FlameScale(float scaleX, float scaleY)
        {
            this.scaleX = scaleX;
            this.scaleY = scaleY;
        }

        public override void ComputeForAll(CPUParticleSystem system, Vector2[] property, float[] random, float[] normalizedTime, int count)
        {
            var velocities = system.velocities;
            for (int i = 0; i < count; i++)
            {
                var f = Math.Min(1, normalizedTime[i] * 10 * (random[i] + 0.5f));
                var sx = MathF.Sqrt(velocities[i].Length()) * f;
                var sy = 0.9f + 0.2f * random[i];
                property[i] = new Vector2(sx * scaleX * sy, scaleY * sy * f);
            }
        }
    }
}
