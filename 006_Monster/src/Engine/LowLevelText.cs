/*
 * Converts integers and doubles to text without allocating. Digits are written right to left into
 * the end of a caller's char array, and the method reports the start index and length of the
 * result. Dtoa and Itoa share ItoaBase for the integral digits and add any sign afterwards.
 */
using System;
using System.Runtime.CompilerServices;

namespace Monster.Engine;
public static class LowLevelText {
	private const int maxPowerOfTen = 14;
	private static readonly long[] powersOfTen;

	private const string nan = "NaN";
	private const string infinity = "Infinity";

	/// <summary>
	/// Mirrored digit table: rem + 35 lands on '0' at index 35, so a negative remainder such as -3
	/// reads index 32, which is also '3'. This lets negative numbers be converted without negating
	/// them.
	/// </summary>
	private const string digitToAscii =
		"zyxwvutsrqponmlkjihgfedcba" +
		"9876543210" +
		"123456789abcdefghijklmnopqrstuvwxyz";

	private const int maxRadix = 36;
	private const int asciiMiddle = 35;

	static LowLevelText(){
		powersOfTen = new long[maxPowerOfTen + 1];
		long val = 1;
		for(int i = 0; i <= maxPowerOfTen; i++){
			powersOfTen[i] = val;
			val *= 10;
		}
	}

	public static void Dtoa(double number, int places, char[] characters, out int index, out int count) {
		count = 0;
		index = characters.Length;

		if (double.IsNegativeInfinity(number)) {
			StrToBuffer(infinity, characters, ref index, ref count);
			characters[--index] = '-';
			count++;
			return;
		}

		if (double.IsPositiveInfinity(number)) {
			StrToBuffer(infinity, characters, ref index, ref count);
			return;
		}

		if (double.IsNaN(number)) {
			StrToBuffer(nan, characters, ref index, ref count);
			return;
		}

		long integral = (long)number;
		places = Math.Min(maxPowerOfTen, places);

		if (integral != number) {
			long multiplier = powersOfTen[places];
			// Scales the fraction to an integer: 3.25 with 2 places gives 25. Rounding can reach
			// the multiplier, as 2.999 gives 100, which carries into the integral part to make 3.
			long fractional = Math.Abs((long)Math.Round((number - integral) * multiplier));
			if (fractional >= multiplier) {
				fractional -= multiplier;
				integral += number < 0 ? -1 : 1;
			}
			// Trailing zeros are dropped, and the point is written only if some digit is, so 3.50
			// prints 3.5 and 3.0 prints 3.
			bool omitZeroes = true;
			for (int i = 0; i < places; i++) {
				fractional = Math.DivRem(fractional, 10, out long remainder);
				if (!omitZeroes || remainder != 0) {
					characters[--index] = digitToAscii[(int)remainder + asciiMiddle];
					count++;
					omitZeroes = false;
				}
			}
			if (!omitZeroes) {
				characters[--index] = '.';
				count++;
			}
		}

		ItoaBase(integral, 10, characters, ref index, ref count);

		// Also true for -0.0 and for values such as -0.5 whose integral part is 0, where ItoaBase
		// alone would give no sign.
		if (1.0 / number < 0) {
			characters[--index] = '-';
			count++;
		}
	}

	public static bool Itoa(long number, long radix, char[] characters, out int index, out int count) {
		count = 0;
		index = characters.Length;

		if (radix < 1 || radix > maxRadix) {
			return false;
		}

		ItoaBase(number, radix, characters, ref index, ref count);

		if (number < 0) {
			characters[--index] = '-';
			count++;
		}

		return true;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static void ItoaBase(long number, long radix, char[] characters, ref int index, ref int count) {
		do {
			number = Math.DivRem(number, radix, out long rem);
			characters[--index] = digitToAscii[(int)rem + asciiMiddle];
			count++;
		} while (number != 0);
    }

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static void StrToBuffer(string str, char[] characters, ref int index, ref int count){
		int len = str.Length;
		index -= len;
		count += len;
		for (int i= 0; i < len; i++){
			characters[index + i] = str[i];
		}
	}
}
