/*
 * Computes the overlapping area of two rectangles.
 */
using System;
using Microsoft.Xna.Framework;

namespace Monster
{
	public static class RectangleExtensions
	{
		/// <summary>
		/// https://gamedevelopment.tutsplus.com/tutorials/how-to-determine-if-two-rectangles-overlap-and-by-how-much--gamedev-397
		/// </summary>
		public static Rectangle GetIntersection(this Rectangle r, Rectangle other)
		{
			int left = Math.Max(r.X, other.X);
			int top = Math.Max(r.Y, other.Y);
			int right = Math.Min(r.Right, other.Right);
			int bottom = Math.Min(r.Bottom, other.Bottom);

			// Width and height clamp to 0 when the rectangles are disjoint; (0,0,10,10) with
			// (5,5,10,10) gives left 5, top 5, right 10 and bottom 10, so (5,5,5,5).
			return new Rectangle(left, top, Math.Max(0, right - left), Math.Max(0, bottom - top));
		}
	}
}
