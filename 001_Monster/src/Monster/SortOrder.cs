/*
 * Cached ascending and descending Comparison delegates per T, reused instead of creating one per
 * call; descending just swaps the operands.
 */
using System;

namespace Monster
{
	public static class SortOrder<T> where T : IComparable, IComparable<T>
	{
		private static int DoAscending(T a, T b)
		{
			return a.CompareTo(b);
		}

		private static int DoDescending(T a, T b)
		{
			return b.CompareTo(a);
		}

		public static readonly Comparison<T> ascending = DoAscending;

		public static readonly Comparison<T> descending = DoDescending;
	}
}
