/*
 * Signed 16.16 fixed-point number kept in one int, where the raw value is the real value times
 * 65536. Conversions from float and double floor toward negative infinity and saturate outside
 * their range. Arithmetic with another FixedPoint or an int works directly on raw values, and int
 * operands are shifted into 16.16 form first. Division of two fixed values goes through FixedDiv,
 * which keeps the fraction by dividing in 64 bits and saturates instead of overflowing.
 */
using System.Runtime.CompilerServices;

namespace Monster.Engine
{
    public struct FixedPoint
    {
        public const int precisionBits = 16;
        private const float toFloat = 1f / 65536f;
        private const double toDouble = 1f / 65536d;
        private const int one = 1 << precisionBits;
        /// <summary>
        /// The conversion range runs from -32768 (-128 shifted left by 8) to 32767, the span whose
        /// values times 65536 fit in an int.
        /// </summary>
        private const int min = sbyte.MinValue << 8;
        private const int max = short.MaxValue;

        private readonly int rawValue;

        private FixedPoint(int rawValue)
        {
            this.rawValue = rawValue;
        }

        public static FixedPoint CreateRaw(int rawValue)
        {
            return new FixedPoint(rawValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static explicit operator float(FixedPoint fp)
        {
            return fp.rawValue * toFloat;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static explicit operator double(FixedPoint fp)
        {
            return fp.rawValue * toDouble;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static explicit operator FixedPoint(float f)
        {
            // The bounds are exclusive, and floor rounds down: 1.25f gives raw 81920, and -0.3f
            // gives floor(-19660.8) = -19661. NaN fails every comparison and gives 0, while
            // out-of-range values saturate to int.MinValue or int.MaxValue.
            if (f > min && f < max)
                return new FixedPoint((int)System.MathF.Floor(one * f));
            if (f < 0)
                return new FixedPoint(int.MinValue);
            if (f > 0)
                return new FixedPoint(int.MaxValue);
            return new FixedPoint(0);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static explicit operator FixedPoint(double f)
        {
            if (f > min && f < max)
                return new FixedPoint((int)System.Math.Floor(one * f));
            if (f < 0)
                return new FixedPoint(int.MinValue);
            if (f > 0)
                return new FixedPoint(int.MaxValue);
            return new FixedPoint(0);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public FixedPoint Floor()
        {
            // -one is 0xFFFF0000, so the AND clears the 16 fraction bits and rounds toward
            // negative infinity: -1.5 (raw -98304) becomes -2.0 (raw -131072).
            return new FixedPoint(rawValue & -one);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator +(FixedPoint a, FixedPoint b)
        {
            return new FixedPoint(a.rawValue + b.rawValue);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator +(FixedPoint a, int b)
        {
            // The int operand is shifted into 16.16 form first, so 3 becomes raw 196608.
            return new FixedPoint(a.rawValue + (b << precisionBits));
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator +(int a, FixedPoint b)
        {
            return new FixedPoint((a << precisionBits) + b.rawValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator -(FixedPoint a, FixedPoint b)
        {
            return new FixedPoint(a.rawValue - b.rawValue);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator -(FixedPoint a, int b)
        {
            return new FixedPoint(a.rawValue - (b << precisionBits));
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator -(int a, FixedPoint b)
        {
            return new FixedPoint((a << precisionBits) - b.rawValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator *(FixedPoint a, FixedPoint b)
        {
            // The product of two raw values carries 32 fraction bits, so it is formed in 64 bits
            // and shifted back by 16. For 1.5 * 2.0, 98304 * 131072 = 12884901888, which shifts to
            // 196608 = 3.0.
            return new FixedPoint((int)(((long)a.rawValue * (long)b.rawValue) >> precisionBits));
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator *(FixedPoint a, int b)
        {
            // Only one side carries fraction bits, so the raw value is multiplied without
            // rescaling.
            return new FixedPoint(a.rawValue * b);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator *(int a, FixedPoint b)
        {
            return new FixedPoint(a * b.rawValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator /(FixedPoint a, FixedPoint b)
        {
            return new FixedPoint(FixedDiv(a.rawValue, b.rawValue));
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator /(FixedPoint a, int b)
        {
            // Plain int division of the raw value, truncating toward zero. A zero divisor throws
            // here, unlike the overloads that go through FixedDiv.
            return new FixedPoint(a.rawValue / b);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator /(int a, FixedPoint b)
        {
            // The int is shifted into 16.16 form before FixedDiv shifts the dividend again, so 3 /
            // 2.0 gives 1.5.
            return new FixedPoint(FixedDiv(a << precisionBits, b.rawValue));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator ++(FixedPoint a)
        {
            return new FixedPoint(a.rawValue + one);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator --(FixedPoint a)
        {
            return new FixedPoint(a.rawValue - one);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator >>(FixedPoint a, int v)
        {
            // Shifting the raw value scales by a power of two, and the right shift keeps the sign,
            // so -1.0 >> 1 gives -0.5.
            return new FixedPoint(a.rawValue >> v);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint operator <<(FixedPoint a, int v)
        {
            return new FixedPoint(a.rawValue << v);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool operator >(FixedPoint a, FixedPoint b)
        {
            return a.rawValue > b.rawValue;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool operator <(FixedPoint a, FixedPoint b)
        {
            return a.rawValue < b.rawValue;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool operator >(FixedPoint a, int b)
        {
            // The int is shifted into 16.16 form before comparing, so 2.5 > 2 compares 163840 with
            // 131072.
            return a.rawValue > (b << precisionBits);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool operator <(FixedPoint a, int b)
        {
            return a.rawValue < (b << precisionBits);
        }

        /// <summary>
        /// Returns (a &lt;&lt; 16) / b with saturation. int.MinValue on either side gives
        /// int.MinValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static int FixedDiv(int a, int b)
        {
            if (a == int.MinValue || b == int.MinValue)
                return int.MinValue;

            // Saturates when |a| is at least 16384 times |b|, taking the sign from a ^ b. A zero
            // divisor always lands here, giving int.MaxValue for a >= 0 and int.MinValue
            // otherwise.
            if ((System.Math.Abs(a) >> 14) >= System.Math.Abs(b))
                return (a ^ b) >= 0 ? int.MaxValue : int.MinValue;
            
            // Shifts in 64 bits before dividing, so the fraction of the quotient is kept: 3.0 / 2.0
            // gives 1.5.
            return (int)(((long)a << precisionBits) / b);
        }
    }
}
