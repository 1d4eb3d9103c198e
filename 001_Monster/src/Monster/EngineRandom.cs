using System;

namespace Monster
{
    /// <summary>
    /// Seedable random generator (xorshift128+) whose seed can be set again, so a level can replay
    /// the same sequence, for example one per tile when generating its look.
    /// </summary>
    public class EngineRandom
    {
        private ulong s0, s1;

        public EngineRandom() : this(Environment.TickCount)
        {
        }

        public EngineRandom(int seed)
        {
            SetSeed(seed);
        }

        public void SetSeed(int seed)
        {
            // splitmix64 spreads the seed over both state words; the state must not be all zero.
            ulong z = (uint)seed;
            s0 = SplitMix(ref z);
            s1 = SplitMix(ref z);
            if ((s0 | s1) == 0)
                s1 = 1;
        }

        private static ulong SplitMix(ref ulong z)
        {
            ulong r = z += 0x9E3779B97F4A7C15UL;
            r = (r ^ (r >> 30)) * 0xBF58476D1CE4E5B9UL;
            r = (r ^ (r >> 27)) * 0x94D049BB133111EBUL;
            return r ^ (r >> 31);
        }

        private ulong NextULong()
        {
            ulong x = s0, y = s1;
            s0 = y;
            x ^= x << 23;
            s1 = x ^ y ^ (x >> 17) ^ (y >> 26);
            return s1 + y;
        }

        /// <summary>
        /// A non-negative int below int.MaxValue.
        /// </summary>
        public int Next()
        {
            return (int)(NextULong() >> 33) % int.MaxValue;
        }

        /// <summary>
        /// From 0 up to but not including maxValue; 0 when maxValue is 0 or less.
        /// </summary>
        public int Next(int maxValue)
        {
            return maxValue <= 0 ? 0 : (int)(NextDouble() * maxValue);
        }

        /// <summary>
        /// From minValue up to but not including maxValue; minValue when the range is empty.
        /// </summary>
        public int Next(int minValue, int maxValue)
        {
            long range = (long)maxValue - minValue;
            return range <= 0 ? minValue : (int)(minValue + (long)(NextDouble() * range));
        }

        /// <summary>
        /// From 0 up to but not including 1.
        /// </summary>
        public double NextDouble()
        {
            return (NextULong() >> 11) * (1.0 / (1UL << 53));
        }

        public void NextBytes(byte[] buffer)
        {
            for (int i = 0; i < buffer.Length; i++)
                buffer[i] = (byte)(NextULong() >> 56);
        }
    }
}
