/*
 * Returns, for each particle, its velocity times -amount plus a constant, ignoring time and
 * random; used as AccelerationCurve, this opposes motion. Example: amount 0.1, velocity (10, 0)
 * and constant (0, 0.5) give (-1, 0.5).
 */
using Microsoft.Xna.Framework;

namespace Monster.Particles.Curves
{
    public class AirResistance : ParticleCurve<Vector2>
    {
        readonly float amount;
        readonly Vector2 constant;

        public AirResistance(float amount, Vector2 constant)
        {
            this.amount = amount;
            this.constant = constant;
        }

        public override void ComputeForAll(CPUParticleSystem system, Vector2[] property, float[] random, float[] normalizedTime, int count)
        {
            var velocities = system.velocities;
            for (int i = 0; i < count; i++)
            {
                property[i] = -velocities[i] * amount + constant;
            }
        }
    }
}
