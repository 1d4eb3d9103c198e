/*
 * Signed 32.32 fixed-point number kept in one long, where the raw value is the real value times
 * 2^32. It has the same operators and saturating conversions as FixedPoint, plus conversions to
 * int and long that floor to the integer part. The full product of two raw values would need 128
 * bits, so the multiply splits each operand into 32-bit integer and fraction halves and sums the
 * partial products. FixedDiv computes the quotient by bitwise long division on magnitudes and then
 * reapplies the sign.
 */
using System.Runtime.CompilerServices;

namespace Monster.Engine
{
    public struct FixedPoint64 
    {
        public const int precisionBits = 32;
        private const float toFloat = 1f / (1L << precisionBits);
        private const double toDouble = 1f / (1L << precisionBits);
        private const long hiMask = 0x7FFFFFFFL << precisionBits;
        private const long loMask = uint.MaxValue;
        private const long one = 1L << precisionBits;
        private const long half = one >> 1;
        /// <summary>
        /// The conversion range from float or double is int.MinValue to int.MaxValue exclusive, so
        /// the floor of the value times 2^32 fits in a long.
        /// </summary>
        private const long min = int.MinValue;
        private const long max = int.MaxValue;

        private readonly long rawValue;

        private FixedPoint64(long rawValue)
        {
            this.rawValue = rawValue;
        }

        public static FixedPoint64 CreateRaw(long rawValue)
        {
            return new FixedPoint64(rawValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static explicit operator float(FixedPoint64 fp)
        {
            return fp.rawValue * toFloat;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static explicit operator double(FixedPoint64 fp)
        {
            return fp.rawValue * toDouble;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static explicit operator int(FixedPoint64 fp)
        {
            // The right shift keeps the sign, so it floors: 2.75 gives 2 and -1.5 gives -2.
            return (int) (fp.rawValue >> precisionBits);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static explicit operator long(FixedPoint64 fp)
        {
            return fp.rawValue >> precisionBits;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static explicit operator FixedPoint64(float f)
        {
            // Floors and saturates as FixedPoint does, but with 32 fraction bits: 0.5f gives raw
            // 2147483648. NaN gives 0, and out-of-range values give long.MinValue or
            // long.MaxValue.
            if (f > min && f < max)
                return new FixedPoint64((long)System.MathF.Floor(one * f));
            if (f < 0)
                return new FixedPoint64(long.MinValue);
            if (f > 0)
                return new FixedPoint64(long.MaxValue);
            return new FixedPoint64(0);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static explicit operator FixedPoint64(double f)
        {
            if (f > min && f < max)
                return new FixedPoint64((long)System.Math.Floor(one * f));
            if (f < 0)
                return new FixedPoint64(long.MinValue);
            if (f > 0)
                return new FixedPoint64(long.MaxValue);
            return new FixedPoint64(0);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public FixedPoint64 Floor()
        {
            // -one has only the high 32 bits set, so the AND clears the fraction and rounds toward
            // negative infinity.
            return new FixedPoint64(rawValue & -one);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator +(FixedPoint64 a, FixedPoint64 b)
        {
            return new FixedPoint64(a.rawValue + b.rawValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator +(FixedPoint64 a, long b)
        {
            // The long operand is shifted into 32.32 form; its top 32 bits are shifted out, so
            // only values in int range keep their value.
            return new FixedPoint64(a.rawValue + (b << precisionBits));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator +(long a, FixedPoint64 b)
        {
            return new FixedPoint64((a << precisionBits) + b.rawValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator -(FixedPoint64 a, FixedPoint64 b)
        {
            return new FixedPoint64(a.rawValue - b.rawValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator -(FixedPoint64 a, long b)
        {
            return new FixedPoint64(a.rawValue - (b << precisionBits));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator -(long a, FixedPoint64 b)
        {
            return new FixedPoint64((a << precisionBits) - b.rawValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator *(FixedPoint64 a, FixedPoint64 b)
        {
            // sign keeps only the top bit, which is set when exactly one operand is negative.
            long sign = (a.rawValue ^ b.rawValue) & long.MinValue;
            // A negative operand is replaced by ~x, which is -x - 1, so both factors are
            // non-negative before the halves are taken.
            ulong va = (ulong)((a.rawValue >= 0L) ? a.rawValue : ~a.rawValue);
            long vb = (b.rawValue >= 0L) ? (long)b.rawValue : ~b.rawValue;
            // ah and bh are the integer halves of the two operands, and al and bl are their 32
            // fraction bits.
            uint ah = (uint)(va >> precisionBits);
            uint bh = (uint)((ulong)vb >> precisionBits);
            uint al = (uint)(va & uint.MaxValue);
            uint bl = (uint)(vb & (long)loMask);

            // With a = ah + al/2^32 and b written the same way, the raw product is ah*bh shifted
            // up by 32, plus al*bl shifted down by 32, plus the two cross terms as they stand. For
            // 1.5 * 2.0, ah=1, al=0x80000000, bh=2 and bl=0, so the sum is (2 << 32) + 0 +
            // 2*0x80000000 + 0 = 3 << 32, which is 3.0.
            ulong resultCombined = ((ulong)ah * (ulong)bh << precisionBits) + (((ulong)al * bl) >> precisionBits) + ((ulong)bh * al) + ((ulong)ah * (ulong)bl);

            long result = (long)resultCombined;
            if (sign != 0) // assume mostly positive numbers, otherwise branch-free code is preferred
                result = ~result;

            return new FixedPoint64(result);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator *(FixedPoint64 a, long b)
        {
            // Only one side carries fraction bits, so the raw value is multiplied without
            // rescaling.
            return new FixedPoint64(a.rawValue * b);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator *(long a, FixedPoint64 b)
        {
            return new FixedPoint64(a * b.rawValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator /(FixedPoint64 a, FixedPoint64 b)
        {
            return new FixedPoint64(FixedDiv(a.rawValue, b.rawValue));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator /(FixedPoint64 a, long b)
        {
            // Truncating long division of the raw value; a zero divisor throws here, unlike the
            // overloads that go through FixedDiv.
            return new FixedPoint64(a.rawValue / b);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator /(long a, FixedPoint64 b)
        {
            // The long is shifted into 32.32 form, and FixedDiv then adds 32 fraction bits of
            // quotient, so 3 / 2.0 gives 1.5.
            return new FixedPoint64(FixedDiv(a << precisionBits, b.rawValue));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator ++(FixedPoint64 a)
        {
            return new FixedPoint64(a.rawValue + one);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator --(FixedPoint64 a)
        {
            return new FixedPoint64(a.rawValue - one);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator >>(FixedPoint64 a, int v)
        {
            // Shifting the raw value scales by a power of two, so 1.0 >> 1 gives 0.5.
            return new FixedPoint64(a.rawValue >> v);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FixedPoint64 operator <<(FixedPoint64 a, int v)
        {
            return new FixedPoint64(a.rawValue << v);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool operator >(FixedPoint64 a, FixedPoint64 b)
        {
            return a.rawValue > b.rawValue;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool operator <(FixedPoint64 a, FixedPoint64 b)
        {
            return a.rawValue < b.rawValue;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool operator >(FixedPoint64 a, int b)
        {
            // The int is shifted to 32.32 form before comparing; widened first, since an int
            // shift by 32 would not move it.
            return a.rawValue > ((long)b << precisionBits);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool operator <(FixedPoint64 a, int b)
        {
            return a.rawValue < ((long)b << precisionBits);
        }

        /// <summary>
        /// Returns (a &lt;&lt; 32) / b with saturation. long.MinValue on either side gives
        /// long.MinValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static long FixedDiv(long a, long b)
        {
            if (a == long.MinValue || b == long.MinValue)
                return long.MinValue;

            // Saturates once |a| is at least 2^30 times |b|, taking the sign from a ^ b. A zero
            // divisor always lands here, giving long.MaxValue for a >= 0 and long.MinValue
            // otherwise.
            if ((System.Math.Abs(a) >> (precisionBits - 2)) >= System.Math.Abs(b))
                return (a ^ b) >= 0 ? long.MaxValue : long.MinValue;
            
            // Long division: the integer part first, then 32 fraction bits from the remainder.
            ulong ua = (ulong)System.Math.Abs(a);
            ulong ub = (ulong)System.Math.Abs(b);
            // After the saturation check the ratio |a| / |b| is below 2^30, so q < 2^30 and the 32
            // left shifts below keep it under 2^62.
            ulong q = ua / ub;
            ulong r = ua % ub;
            // Each pass doubles the remainder and brings down one fraction bit of the quotient.
            // For 3.0 / 2.0, q=1 and r=2^32; the first pass gives r=2^33 >= ub, so q=0b11 and r=0.
            // The remaining 31 passes shift q to 3 << 31, which is 1.5.
            for (int i = 0; i < precisionBits; i++)
            {
                // r is always below ub, so doubling it fits in a ulong.
                r <<= 1;
                q <<= 1;
                if (r >= ub)
                {
                    r -= ub;
                    q |= 1;
                }
            }
            long result = (long)q;
            // The loop works on magnitudes, so the sign is reapplied from a ^ b.
            return (a ^ b) >= 0 ? result : -result;
        }
    }
}
