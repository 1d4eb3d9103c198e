/*
 * Combines particle curves: each composite evaluates two child curves over the whole pool, child a
 * straight into the output and child b into its own scratch array, then blends the two per
 * particle. The Random variants blend by the particle's random value, which is fixed at spawn, so
 * each particle gets a steady mix between the two curves. The Lerp*Curves variants blend by
 * normalized time, moving from a at birth to b at the end of life, and LerpColor and LerpVector2
 * do the same between two fixed values. The scratch arrays exist only after SetupBuffers, which
 * CPUParticleSystem calls when a curve is assigned and which also sets up both children.
 */
using System;
using Microsoft.Xna.Framework;

namespace Monster.Particles.Curves
{
    /// <summary>
    /// Gives each particle a fixed color between the two curves' results; for example, random 0.25
    /// puts it a quarter of the way from a toward b.
    /// </summary>
    public class RandomColorCurves : ParticleCurve<Color>
    {
        readonly ParticleCurve<Color> a, b;
        Color[] tmpBuffer;

        public RandomColorCurves(ParticleCurve<Color> a, ParticleCurve<Color> b)
        {
            this.a = a;
            this.b = b;
        }

        /// <summary>
        /// Passes the existing buffer to AssertNull before allocating, so this is meant to run once
        /// per instance; the buffer's length caps the count ComputeForAll can handle.
        /// </summary>
        public override void SetupBuffers(int maxParticles)
        {
            AssertNull(tmpBuffer);
            tmpBuffer = new Color[maxParticles];
            a.SetupBuffers(maxParticles);
            b.SetupBuffers(maxParticles);
        }

        public override void ComputeForAll(CPUParticleSystem system, Color[] property, float[] random, float[] normalizedTime, int count)
        {
            // Curve a writes straight into the output, and b uses scratch space. The two
            // children's own SetupBuffers are called from SetupBuffers above.
            a.ComputeForAll(system, property, random, normalizedTime, count);
            b.ComputeForAll(system, tmpBuffer, random, normalizedTime, count);
            for (int i = 0; i < count; i++)
            {
                // Both children received the same random array, so a nested random curve reuses
                // this particle's value; here a weight of 0 keeps a and 1 gives b.
                property[i] = Color.Lerp(property[i], tmpBuffer[i], random[i]);
            }
        }
    }
    /// <summary>
    /// Vector form of RandomColorCurves; random 0.5 gives the midpoint, so (0, 0) and (4, 2) blend
    /// to (2, 1).
    /// </summary>
    public class RandomVector2Curves : ParticleCurve<Vector2>
    {
        readonly ParticleCurve<Vector2> a, b;
        Vector2[] tmpBuffer;

        public RandomVector2Curves(ParticleCurve<Vector2> a, ParticleCurve<Vector2> b)
        {
            this.a = a;
            this.b = b;
        }

        public override void SetupBuffers(int maxParticles)
        {
            AssertNull(tmpBuffer);
            tmpBuffer = new Vector2[maxParticles];
            a.SetupBuffers(maxParticles);
            b.SetupBuffers(maxParticles);
        }

        public override void ComputeForAll(CPUParticleSystem system, Vector2[] property, float[] random, float[] normalizedTime, int count)
        {
            a.ComputeForAll(system, property, random, normalizedTime, count);
            b.ComputeForAll(system, tmpBuffer, random, normalizedTime, count);
            for (int i = 0; i < count; i++)
            {
                property[i] = Vector2.Lerp(property[i], tmpBuffer[i], random[i]);
            }
        }
    }
    /// <summary>
    /// Blends the integers as floats, then rounds; for example, a 0, b 10 and random 0.25 give 2.5,
    /// which MathF.Round's default round-half-to-even turns into 2.
    /// </summary>
    public class RandomIntCurves : ParticleCurve<int>
    {
        readonly ParticleCurve<int> a, b;
        int[] tmpBuffer;

        public RandomIntCurves(ParticleCurve<int> a, ParticleCurve<int> b)
        {
            this.a = a;
            this.b = b;
        }

        public override void SetupBuffers(int maxParticles)
        {
            AssertNull(tmpBuffer);
            tmpBuffer = new int[maxParticles];
            a.SetupBuffers(maxParticles);
            b.SetupBuffers(maxParticles);
        }

        public override void ComputeForAll(CPUParticleSystem system, int[] property, float[] random, float[] normalizedTime, int count)
        {
            a.ComputeForAll(system, property, random, normalizedTime, count);
            b.ComputeForAll(system, tmpBuffer, random, normalizedTime, count);
            for (int i = 0; i < count; i++)
            {
                property[i] = (int)MathF.Round(MathHelper.Lerp(property[i], tmpBuffer[i], random[i]));
            }
        }
    }
    /// <summary>
    /// Float form with no rounding; for example, a 1, b 3 and random 0.25 give 1.5.
    /// </summary>
    public class RandomFloatCurves : ParticleCurve<float>
    {
        readonly ParticleCurve<float> a, b;
        float[] tmpBuffer;

        public RandomFloatCurves(ParticleCurve<float> a, ParticleCurve<float> b)
        {
            this.a = a;
            this.b = b;
        }

        public override void SetupBuffers(int maxParticles)
        {
            AssertNull(tmpBuffer);
            tmpBuffer = new float[maxParticles];
            a.SetupBuffers(maxParticles);
            b.SetupBuffers(maxParticles);
        }

        public override void ComputeForAll(CPUParticleSystem system, float[] property, float[] random, float[] normalizedTime, int count)
        {
            a.ComputeForAll(system, property, random, normalizedTime, count);
            b.ComputeForAll(system, tmpBuffer, random, normalizedTime, count);
            for (int i = 0; i < count; i++)
            {
                property[i] = MathHelper.Lerp(property[i], tmpBuffer[i], random[i]);
            }
        }
    }

    /// <summary>
    /// Fades from curve a at birth to curve b at the end of life, because the weight is the
    /// normalized time that Draw clamps to 0..1.
    /// </summary>
    public class LerpColorCurves : ParticleCurve<Color>
    {
        readonly ParticleCurve<Color> a, b;
        Color[] tmpBuffer;

        public LerpColorCurves(ParticleCurve<Color> a, ParticleCurve<Color> b)
        {
            this.a = a;
            this.b = b;
        }

        public override void SetupBuffers(int maxParticles)
        {
            AssertNull(tmpBuffer);
            tmpBuffer = new Color[maxParticles];
            a.SetupBuffers(maxParticles);
            b.SetupBuffers(maxParticles);
        }

        public override void ComputeForAll(CPUParticleSystem system, Color[] property, float[] random, float[] normalizedTime, int count)
        {
            a.ComputeForAll(system, property, random, normalizedTime, count);
            b.ComputeForAll(system, tmpBuffer, random, normalizedTime, count);
            for (int i = 0; i < count; i++)
            {
                property[i] = Color.Lerp(property[i], tmpBuffer[i], normalizedTime[i]);
            }
        }
    }
    /// <summary>
    /// Vector form of LerpColorCurves; for example, a (0, 0) and b (10, 0) at normalized time 0.3
    /// give (3, 0).
    /// </summary>
    public class LerpVector2Curves : ParticleCurve<Vector2>
    {
        readonly ParticleCurve<Vector2> a, b;
        Vector2[] tmpBuffer;

        public LerpVector2Curves(ParticleCurve<Vector2> a, ParticleCurve<Vector2> b)
        {
            this.a = a;
            this.b = b;
        }

        public override void SetupBuffers(int maxParticles)
        {
            AssertNull(tmpBuffer);
            tmpBuffer = new Vector2[maxParticles];
            a.SetupBuffers(maxParticles);
            b.SetupBuffers(maxParticles);
        }

        public override void ComputeForAll(CPUParticleSystem system, Vector2[] property, float[] random, float[] normalizedTime, int count)
        {
            a.ComputeForAll(system, property, random, normalizedTime, count);
            b.ComputeForAll(system, tmpBuffer, random, normalizedTime, count);
            for (int i = 0; i < count; i++)
            {
                property[i] = Vector2.Lerp(property[i], tmpBuffer[i], normalizedTime[i]);
            }
        }
    }
    /// <summary>
    /// Rounds the time-weighted blend; for example, a 0 and b 10 at normalized time 0.35 give 3.5,
    /// which rounds to 4.
    /// </summary>
    public class LerpIntCurves : ParticleCurve<int>
    {
        readonly ParticleCurve<int> a, b;
        int[] tmpBuffer;

        public LerpIntCurves(ParticleCurve<int> a, ParticleCurve<int> b)
        {
            this.a = a;
            this.b = b;
        }

        public override void SetupBuffers(int maxParticles)
        {
            AssertNull(tmpBuffer);
            tmpBuffer = new int[maxParticles];
            a.SetupBuffers(maxParticles);
            b.SetupBuffers(maxParticles);
        }

        public override void ComputeForAll(CPUParticleSystem system, int[] property, float[] random, float[] normalizedTime, int count)
        {
            a.ComputeForAll(system, property, random, normalizedTime, count);
            b.ComputeForAll(system, tmpBuffer, random, normalizedTime, count);
            for (int i = 0; i < count; i++)
            {
                property[i] = (int)MathF.Round(MathHelper.Lerp(property[i], tmpBuffer[i], normalizedTime[i]));
            }
        }
    }
    /// <summary>
    /// Time-weighted float blend with no rounding; at normalized time 0.5 it returns the mean of
    /// both curves' values.
    /// </summary>
    public class LerpFloatCurves : ParticleCurve<float>
    {
        readonly ParticleCurve<float> a, b;
        float[] tmpBuffer;

        public LerpFloatCurves(ParticleCurve<float> a, ParticleCurve<float> b)
        {
            this.a = a;
            this.b = b;
        }

        public override void SetupBuffers(int maxParticles)
        {
            AssertNull(tmpBuffer);
            tmpBuffer = new float[maxParticles];
            a.SetupBuffers(maxParticles);
            b.SetupBuffers(maxParticles);
        }

        public override void ComputeForAll(CPUParticleSystem system, float[] property, float[] random, float[] normalizedTime, int count)
        {
            a.ComputeForAll(system, property, random, normalizedTime, count);
            b.ComputeForAll(system, tmpBuffer, random, normalizedTime, count);
            for (int i = 0; i < count; i++)
            {
                property[i] = MathHelper.Lerp(property[i], tmpBuffer[i], normalizedTime[i]);
            }
        }
    }

    /// <summary>
    /// Needs no scratch buffer, so it does not override SetupBuffers; the color depends only on
    /// normalized time, and 0.5 gives the midpoint of a and b.
    /// </summary>
    public class LerpColor : ParticleCurve<Color>
    {
        readonly Color a;
        readonly Color b;

        public LerpColor(Color a, Color b)
        {
            this.a = a;
            this.b = b;
        }

        public override void ComputeForAll(CPUParticleSystem system, Color[] property, float[] random, float[] normalizedTime, int count)
        {
            for (int i = 0; i < count; i++)
            {
                property[i] = Color.Lerp(a, b, normalizedTime[i]);
            }
        }
    }
    /// <summary>
    /// Fixed-endpoint vector blend by normalized time: a at birth, and b once the particle's age
    /// reaches its life.
    /// </summary>
    public class LerpVector2 : ParticleCurve<Vector2>
    {
        readonly Vector2 a;
        readonly Vector2 b;

        public LerpVector2(Vector2 a, Vector2 b)
        {
            this.a = a;
            this.b = b;
        }

        public override void ComputeForAll(CPUParticleSystem system, Vector2[] property, float[] random, float[] normalizedTime, int count)
        {
            for (int i = 0; i < count; i++)
            {
                property[i] = Vector2.Lerp(a, b, normalizedTime[i]);
            }
        }
    }
}
