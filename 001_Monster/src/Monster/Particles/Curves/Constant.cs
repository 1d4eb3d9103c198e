/*
 * Fills the first count entries with one fixed value, ignoring random and time; CPUParticleSystem
 * uses it for its default color, scale and life curves.
 */
using Microsoft.Xna.Framework;
using System.Runtime.CompilerServices;

namespace Monster.Particles.Curves
{
    public class Constant<T> : ParticleCurve<T>
    {
        private readonly T constant;

        public Constant(T constant)
        {
            this.constant = constant;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void ComputeForAll(CPUParticleSystem system, T[] property, float[] random, float[] normalizedTime, int count)
        {
            for (int i = 0; i < count; i++)
            {
                property[i] = constant;
            }
        }
    }
}
