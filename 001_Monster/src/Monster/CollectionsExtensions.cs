/*
 * List and array helpers: finding where an element belongs in a list sorted by a comparison,
 * shuffling and random picks driven by EngineRandom, in-place reversal, and linear Min/Max scans.
 * Empty input returns 0 or default(T) rather than throwing.
 */
using System;
using System.Collections.Generic;

namespace Monster
{
	/// <summary>
	/// https://github.com/dotnet/runtime/issues/27012#issuecomment-453758372
	/// </summary>
	public static class CollectionsExtensions
	{
		/// <summary>
		/// Returns the index at which to insert so the list stays ordered, and just after the
		/// probed item when it compares equal. Example with ascending [1,3,5] and 4: probe 1 (3
		/// &lt; 4, top becomes 1), probe 2 (5 &gt; 4, bit becomes 0), probe 1 again with bit 0, so
		/// index 1 and cmp &lt; 0 give 2.
		/// </summary>
		public static int BinarySearchInsertIndex<T>
		(this List<T> list, T element, Comparison<T> comparison)
		{
			int cmp, index, size = list.Count;
			if (size == 0)
			{
				return 0;
			}

			// bit is the step from top to the next probe: it halves after a greater item and is
			// recomputed from the remaining span after a smaller one, and the loop ends on an
			// equal item or a zero step.
			int bit = list.Count >> 1, top = 0;

			while (true)
			{
				int i = top + bit;
				cmp = comparison(list[i], element);
				if (cmp == 0 || bit == 0)
				{
					index = i;
					break;
				}

				if (cmp > 0)
				{
					bit >>= 1;
				}
				else
				{
					top += bit;
					bit = (size - i) >> 1;
				}
			}

			return cmp > 0 ? index : index + 1;
		}

		public static void Shuffle<T>(this IList<T> list, EngineRandom random)
		{
			// Walks n down from the last slot, swapping each slot with an index drawn by
			// random.Next(n + 1) from the part not yet fixed.
			int n = list.Count;
			while (n > 1)
			{
				n--;
				int k = random.Next(n + 1);
				T value = list[k];
				list[k] = list[n];
				list[n] = value;
			}
		}

		public static T GetRandom<T>(this IList<T> list, EngineRandom r)
		{
			if (list.Count > 0)
			{
				return list[r.Next(list.Count)];
			}

			return default;
		}

		public static void Reverse<T>(this IList<T> list)
		{
			// Swaps mirrored pairs up to the midpoint; with an odd length the middle item stays
			// put.
			for (int start = 0, end = list.Count - 1, count = list.Count / 2; start < count; start++)
			{
				int otherEnd = end - start;
				T temp = list[start];
				list[start] = list[otherEnd];
				list[otherEnd] = temp;
			}
		}

		public static void Reverse<T>(this T[] list)
		{
			for (int start = 0, end = list.Length - 1, count = list.Length / 2; start < count; start++)
			{
				int otherEnd = end - start;
				T temp = list[start];
				list[start] = list[otherEnd];
				list[otherEnd] = temp;
			}
		}

		public static T Min<T>(this T[] items) where T : IComparable<T>
		{
			return Min(items, 0, items.Length);
		}

		public static T Max<T>(this T[] items) where T : IComparable<T>
		{
			return Max(items, 0, items.Length);
		}

		public static T Min<T>(this T[] items, int index, int length) where T : IComparable<T>
		{
			if (length == 0)
			{
				return default(T);
			}
			T min = items[index];
			for (int i = index + 1, iEnd = index + length; i < iEnd; i++)
			{
				if (min.CompareTo(items[i]) > 0)
				{
					min = items[i];
				}
			}
			return min;
		}

		public static T Min<T>(this List<T> items) where T : IEquatable<T>, IComparable<T>
		{
			int itemsCount = items.Count;
			if (itemsCount == 0)
			{
				return default(T);
			}

			T min = items[0];
			for (int i = 1; i < itemsCount; i++)
			{
				if (min.CompareTo(items[i]) > 0)
				{
					min = items[i];
				}
			}
			
			return min;
		}

		public static T Max<T>(this T[] items, int index, int length) where T : IComparable<T>
		{
			if (length == 0)
			{
				return default(T);
			}
			T max = items[index];
			for (int i = index + 1, iEnd = index + length; i < iEnd; i++)
			{
				if (max.CompareTo(items[i]) < 0)
				{
					max = items[i];
				}
			}
			return max;
		}

		public static T Max<T>(this List<T> items) where T : IEquatable<T>, IComparable<T>
		{
			int itemsCount = items.Count;
			if (itemsCount == 0)
			{
				return default(T);
			}

			T max = items[0];
			for (int i = 1; i < itemsCount; i++)
			{
				if (max.CompareTo(items[i]) < 0)
				{
					max = items[i];
				}
			}
			
			return max;
		}
	}
}
