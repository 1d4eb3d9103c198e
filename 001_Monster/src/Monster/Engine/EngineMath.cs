/*
 * Static 2D math helpers for an engine built on XNA-style Vector2 and Matrix types. It covers
 * lookup-table trig and a smoothing curve, angle wrapping and differences, cheap atan
 * approximations, and intersection and distance tests between segments, axis-aligned rectangles
 * and circles. It also has polygon tools (winding, ear-clipping triangulation, point-in-polygon),
 * projectile aiming and throw-angle solvers, curve and rope helpers, integer helpers, and an
 * xorshift random step. The only shared mutable state is the three lookup tables, which stay all
 * zero until InitLookupTables runs, so that call must come before any QuickCos, QuickSin or
 * Smooth01 call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Math = System.Math;
using MathF = System.MathF;

namespace Monster.Engine
{
	public static class EngineMath
	{
		/// <summary>
		/// Threshold below which lengths, cross products or endpoint products are treated as zero,
		/// so near-degenerate geometry is rejected instead of divided by.
		/// </summary>
		public const float safeEpsilon		= 1e-20f;
		/// <summary>
		/// Relative tolerance for segment intersection: hits up to 1% of the segment length past
		/// either end are still accepted.
		/// </summary>
		public const float raycastEpsilon	= 1e-2f;

		public const float invByte	= 1f / 255f;
		public const float fSqrt2	= 1.41421356237f;
		public const float fPI		= 3.14159265358f;
		public const float fHalfPI	= 1.57079632679f;
		public const float fQuarterPI = 0.78539816339f;
		public const double TAU		= Math.PI * 2.0;
		public const float fTAU		= (float)TAU;
		/// <summary>
		/// Converts radians to table steps, with 256 steps per full turn; for example π/2 becomes
		/// 64.
		/// </summary>
		public const double RadTo256 = 256.0 / 2.0 / Math.PI;

		public const float degToRad		= (float)(TAU / 360.0);
		public const float radToDeg		= (float)(360.0 / TAU);

		/// <summary>
		/// Holds 256 samples of one full turn; index i holds cos(i * 2π / 256). Filled by
		/// InitLookupTables.
		/// </summary>
		private static readonly float[] cosTable	= new float[maxCosSin];
		private static readonly float[] sinTable	= new float[maxCosSin];
		/// <summary>
		/// Holds 1024 samples of a scaled tanh S-curve used by Smooth01.
		/// </summary>
		private static readonly float[] smoothFunction	= new float[maxSmoothFunction];
		private const  int maxCosSin		= 1024 / 4;
		private const  int maxSmoothFunction	= 1024;

		/// <summary>
		/// Eight directions 45° apart, starting at +X and stepping from +X toward +Y. Diagonal
		/// entries are not normalized, so their length is √2.
		/// </summary>
		private static readonly Vector2[] dir8 = new Vector2[] {
			new Vector2(1f, 0f), new Vector2(1f, 1f), new Vector2(0f, 1f), new Vector2(-1f, 1f),
			new Vector2(-1f,0f), new Vector2(-1f,-1f),new Vector2(0f,-1f), new Vector2( 1f,-1f)
		};

		/// <summary>
		/// Fills the trig and smoothing tables in place. Calling it again rewrites the same values.
		/// </summary>
		public static void InitLookupTables()
		{
			for (int i = 0; i < maxCosSin; i++) {
				float f = i * fTAU / 256.0f;
				cosTable[i] = System.MathF.Cos(f);
				sinTable[i] = System.MathF.Sin(f);
			}
			//  e^x - e^-x
			// ------------ * k
			//  e^x + e^-x
			double k = 1.0049698233204867; // 1 / 0.99503719020998670291729988357494

			// Samples x evenly over [-3, 3) and maps tanh(x) from [-1, 1] to about [0, 1]; the
			// factor k stretches the result slightly so the table ends land close to 0 and 1. For
			// example, i = 512 gives x = 0 and the value 0.5.
			for (int i = 0; i < maxSmoothFunction; i++) {
				// [-3 .. 3]
				double x = 6.0 * i / maxSmoothFunction - 3.0;

				smoothFunction[i] = (float)(((Math.Exp(x) - Math.Exp(-x)) / (Math.Exp(x) + Math.Exp(-x))) * 0.5 * k + 0.5);
			}
		}

		/// <summary>
		/// Rounds the angle to the nearest of 256 table steps, then masks with &amp; 255 so angles
		/// beyond one turn wrap. For example π/2 gives 64.5, truncated to 64, which is the sample
		/// for a quarter turn.
		/// </summary>
		public static float QuickCos(double angle) { return cosTable[(int)(angle * RadTo256 + 0.5) & 255]; }
		public static float QuickSin(double angle) { return sinTable[(int)(angle * RadTo256 + 0.5) & 255]; }
		/// <summary>
		/// Integer and byte overloads take the angle directly in 256-per-turn units; the int mask
		/// makes -1 map to 255.
		/// </summary>
		public static float QuickCos(int angle) { return cosTable[angle & 255]; }
		public static float QuickSin(int angle) { return sinTable[angle & 255]; }
		public static float QuickCos(byte angle) { return cosTable[angle]; }
		public static float QuickSin(byte angle) { return sinTable[angle]; }

		/// <summary>
		/// Scales x in [0, 1] to a table index and clamps it to 0..1023, so inputs outside [0, 1]
		/// read the end samples. For example 0.5 reads index 512, which holds 0.5.
		/// </summary>
		public static float Smooth01(float x) { return smoothFunction[Clamp((int)(x * maxSmoothFunction), 0, maxSmoothFunction - 1)]; }

		/// <summary>
		/// The &amp; 7 mask wraps any index, so -1 returns entry 7, (1, -1).
		/// </summary>
		public static Vector2 Dir8(int i) { return dir8[i & 7]; }

		/// <summary>
		/// Rises until x = 0.5 and falls after it, doubling and clamping to [0, 1]. With default
		/// arguments, 0.25 and 0.75 both give 0.5 and 0.5 gives 1.
		/// </summary>
		public static float PingPong01(float x, float offset = 0f, float amplification = 1f)
		{
			if (x < 0.5f) return Clamp(((x * amplification) + offset) * 2f,	0f, 1f);
			else		  return Clamp(((1.0f - x) * amplification + offset) * 2f,	0f, 1f);
		}

		/// <summary>
		/// Wraps x into [0, max) even for negative x, where % alone would stay negative. For
		/// example -1 with max 360 gives -1 % 360 = -1, then 359.
		/// </summary>
		public static float Loop(float x, float max)
		{
			float mod = x % max;
			return (mod < 0 ? max + mod : mod);
		}

		/// <summary>
		/// With max = 0 the integer % throws DivideByZeroException.
		/// </summary>
		public static int Loop(int x, int max)
		{
			int mod = x % max;
			return (mod < 0 ? max + mod : mod);
		}

		/// <summary>
		/// Polynomial estimate of atan meant for |x| ≤ 1; callers keep the ratio within that range.
		/// </summary>
		public static float ApproxAtan(float x)
		{
			return x * (fQuarterPI + 0.273f * (1.0f - Math.Abs(x)));
		}

		/// <summary>
		/// Picks the octant so the ratio passed to ApproxAtan always has magnitude at most 1, then
		/// adds ±π or measures from ±π/2 to rebuild the full angle in radians. Returns NaN at the
		/// origin.
		/// </summary>
		public static float ApproxAtan2(float y, float x)
		{
			if (x == 0.0f && y == 0.0f) return float.NaN;

			if (Math.Abs(x) > Math.Abs(y)) {
				if (x > 0)	return    ApproxAtan(y / x);
				else if (y >= 0) return ApproxAtan(y / x) + fPI;
				else			 return ApproxAtan(y / x) - fPI;
			}
			else {
				if (y > 0)	return  fHalfPI - ApproxAtan(x / y);
				else		return -fHalfPI - ApproxAtan(x / y);
			}
		}

		/// <summary>
		/// Pseudo-angle with the same octant logic as ApproxAtan2 but no atan. The result increases
		/// with the true angle and lies within [-4, 4], with 45° steps mapping to whole units: (1,
		/// 1) gives 2 - 1 = 1 and (0, 1) gives 2. It suits comparing or sorting directions, not
		/// trigonometry.
		/// </summary>
		public static float SimpleApproxAtan2(float y, float x)
		{
			if (x == 0.0f && y == 0.0f) return float.NaN;

			if (Math.Abs(x) > Math.Abs(y)) {
				if (x > 0)		return y / x;
				else if (y > 0)	return (y / x) + 4f;
				else			return (y / x) - 4f;
			}
			else {
				if (y > 0)	return 2f - (x / y);
				else		return -2f - (x / y);
			}
		}

		/// <summary>
		/// A value is finite unless all exponent bits are set (IEEE 754), which covers both
		/// infinity and NaN. Reading the bits needs unsafe code.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static unsafe bool IsFinite(double d) { return (*(long*)&d & 0x7FF0000000000000L) != 0x7FF0000000000000L; }
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static unsafe bool IsFinite(float d) { return (*(int*)&d & 0x7F800000) != 0x7F800000; }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static uint Clamp(uint x, uint a, uint b) { return Math.Clamp(x, a, b); }
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static int Clamp(int x, int a, int b) { return Math.Clamp(x, a, b); }
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static float Clamp(float x, float a, float b) { return Math.Clamp(x, a, b); }
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static double Clamp(double x, double a, double b) { return Math.Clamp(x, a, b); }

		/// <summary>
		/// Measures the sweep from angleSmaller up to angleLarger after wrapping both. For example
		/// 350 to 10 in degrees gives 10 + 360 - 350 = 20. Equal angles give the full angleUnit,
		/// not 0, because the comparison is strict.
		/// </summary>
		public static float AngleBetweenCCW(float angleSmaller, float angleLarger, float angleUnit = fTAU)
		{
			angleSmaller = Loop(angleSmaller, angleUnit);
			angleLarger = Loop(angleLarger, angleUnit);
			return angleLarger > angleSmaller ? angleLarger - angleSmaller : (angleLarger + angleUnit - angleSmaller);
		}

		public static int AngleBetweenCCW(int angleSmaller, int angleLarger, int angleUnit = 360)
		{
			angleSmaller = Loop(angleSmaller, angleUnit);
			angleLarger = Loop(angleLarger, angleUnit);
			return angleLarger > angleSmaller ? angleLarger - angleSmaller : (angleLarger + angleUnit - angleSmaller);
		}

		/// <summary>
		/// Returns the shorter way around, within 0..angleUnit/2. For example 350 and 10 give
		/// min(20, 340) = 20.
		/// </summary>
		public static float AbsoluteAngleDifference(float angleA, float angleB, float angleUnit = fTAU)
		{
			angleA = Loop(angleA, angleUnit);
			angleB = Loop(angleB, angleUnit);
			return angleB > angleA ? Math.Min(angleB - angleA, angleA + angleUnit - angleB) : Math.Min(angleA - angleB, angleB + angleUnit - angleA);
		}

		public static int AbsoluteAngleDifference(int angleA, int angleB, int angleUnit = 360)
		{
			angleA = Loop(angleA, angleUnit);
			angleB = Loop(angleB, angleUnit);
			return angleB > angleA ? Math.Min(angleB - angleA, angleA + angleUnit - angleB) : Math.Min(angleA - angleB, angleB + angleUnit - angleA);
		}

		/// <summary>Counter-clockwise</summary>
		public static float AngleDifferenceWithSide(float angleA, float angleB, float angleUnit = fTAU) // Negative means angle A is more CCW, positive means angle B is more CCW.
		{
			// Moves B into a frame where A sits at half a turn, wraps it, then subtracts half,
			// giving a signed difference in [-half, half). For example A = 10 and B = 350 in
			// degrees: 350 - 10 + 180 = 520, wrapped to 160, minus 180 gives -20.
			float half = angleUnit * 0.5f;
			angleB = Loop(angleB - angleA + half, angleUnit);
			angleA = half;
			return angleB - angleA;
		}

		/// <summary>
		/// Counter-clockwise
		/// </summary>
		public static int AngleDifferenceWithSide(int angleA, int angleB, int angleUnit = 360) // Negative means angle A is more CCW, positive means angle B is more CCW.
		{
			// For an odd angleUnit the shift rounds half down, so the range is no longer
			// symmetric.
			int half = angleUnit >> 1;
			angleB = Loop(angleB - angleA + half, angleUnit);
			angleA = half;
			return angleB - angleA;
		}

		/// <summary>Counter-clockwise</summary>
		public static float AngleLerpCCW(float angleA, float angleB, float t, float angleUnit = fTAU)
		{
			// Always interpolates toward increasing angle; when B is not above A it goes through
			// the wrap point. For example A = 350, B = 10, t = 0.5 gives 350 + 20 * 0.5 = 360,
			// wrapped to 0. When B > A the result is not wrapped.
			angleA = Loop(angleA, angleUnit);
			angleB = Loop(angleB, angleUnit);
			return angleB > angleA ? angleA + (angleB - angleA) * t : Loop(angleA + (angleB + angleUnit - angleA) * t, angleUnit);
		}

		/// <summary>
		/// Adds up the sign of the turn at vertices 1 through Count - 1, with the last one wrapping
		/// to vertex 0. The sign of the total shows the orientation; collinear turns add 0.
		/// </summary>
		public static int ComputePolyWinding(List<Vector2> polygon)
		{
			int winding = 0;
			for (int i = 1, pcount = polygon.Count; i < pcount; i++) {
				Vector2 p0 = polygon[i - 1];
				Vector2 p1 = polygon[i];
				Vector2 p2 = polygon[(i + 1) % pcount];
				winding += Math.Sign((p1 - p0).Cross(p2 - p1));
			}
			return winding;
		}

		/// <summary>
		/// Reads only the first three vertices, so the test is reliable only for convex polygons.
		/// The list is reversed in place when its turn sign opposes windingSign; fewer than three
		/// points or a collinear start leave it unchanged.
		/// </summary>
		public static void EnsureConvexWinding(List<Vector2> polygon, int windingSign)
		{
			if (polygon.Count < 3) return;
			Vector2 a = polygon[0];
			Vector2 b = polygon[1];
			Vector2 c = polygon[2];
			if (GetWinding(a, b, c) * windingSign < 0) polygon.Reverse();
		}

		public static int GetWinding(Vector2 a, Vector2 b, Vector2 c) { return Math.Sign((b - a).Cross(c - b)); }

		/// <summary>
		/// norm receives the unit direction of the segment. The return value is the signed distance
		/// of p from the infinite line, measured along the perpendicular (dir.Y, -dir.X).
		/// </summary>
		public static float DistanceToLine(Vector2 p, Segment s, out Vector2 norm)
		{
			norm = s.Direction;
			norm.Normalize();
			return Vector2.Dot(new Vector2(norm.Y, -norm.X), p - s.start);
		}

		public static float DistanceToLine(Vector2 p, Vector2 lineNormal, Vector2 linePoint)
		{
			return Vector2.Dot(lineNormal, p - linePoint);
		}

		/// <summary>
		/// slopeY is expected to be 1 / (end.Y - start.Y), precomputed by the caller. The endpoint
		/// product is at most safeEpsilon when the endpoints lie on opposite sides of the axis or
		/// one touches it. x is written only on success.
		/// </summary>
		public static bool SegmentHorizAxisIntersection(Segment segment, float horizAxis, float slopeY, ref float x)
		{
			if ((segment.start.Y - horizAxis) * (segment.end.Y - horizAxis) <= EngineMath.safeEpsilon) {
				x = segment.start.X + (segment.end.X - segment.start.X) * (horizAxis - segment.start.Y) * slopeY;
				return true;
			}
			else {
				return false;
			}
		}

		public static bool SegmentVertAxisIntersection(Segment segment, float vertAxis, float slopeX, ref float y)
		{
			// Unlike the horizontal version, the product must be strictly negative, so an endpoint
			// lying exactly on the axis does not count.
			if ((segment.start.X - vertAxis) * (segment.end.X - vertAxis) < 0) {
				y = segment.start.Y + (segment.end.Y - segment.start.Y) * (vertAxis - segment.start.X) * slopeX;
				return true;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Reports the point where the segment enters the rectangle from outside, testing the x1,
		/// y1, x2 and y2 edges in that order; each edge counts only when vecA is on its outer side
		/// and vecB on the inner side. slopes must hold 1/(B.X - A.X) and 1/(B.Y - A.Y), and the
		/// rectangle needs x1 ≤ x2 and y1 ≤ y2. A segment that starts inside returns false.
		/// </summary>
		public static bool SegmentRectIntersection(Vector2 vecA, Vector2 vecB, Vector2 slopes, float rectX1, float rectY1, float rectX2, float rectY2, out Vector2 point)
		{
			point = Vector2.Zero;
			if (vecA.X < rectX1 && vecB.X > rectX1) {
				point.X = rectX1;
				point.Y = vecA.Y + (vecB.Y - vecA.Y) * (rectX1 - vecA.X) * slopes.X;
				if (point.Y >= rectY1 && point.Y <= rectY2) {
					return true;
				}
			}
			if (vecA.Y < rectY1 && vecB.Y > rectY1) {
				point.Y = rectY1;
				point.X = vecA.X + (vecB.X - vecA.X) * (rectY1 - vecA.Y) * slopes.Y;
				if (point.X >= rectX1 && point.X <= rectX2) {
					return true;
				}
			}
			if (vecA.X > rectX2 && vecB.X < rectX2) {
				point.X = rectX2;
				point.Y = vecA.Y + (vecB.Y - vecA.Y) * (rectX2 - vecA.X) * slopes.X;
				if (point.Y >= rectY1 && point.Y <= rectY2) {
					return true;
				}
			}
			if (vecA.Y > rectY2 && vecB.Y < rectY2) {
				point.Y = rectY2;
				point.X = vecA.X + (vecB.X - vecA.X) * (rectY2 - vecA.Y) * slopes.Y;
				if (point.X >= rectX1 && point.X <= rectX2) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Also counts the case where either endpoint lies inside or on the rectangle, so a segment
		/// fully inside, or leaving it, returns true.
		/// </summary>
		public static bool SegmentFilledRectIntersection(Vector2 vecA, Vector2 vecB, Vector2 slopes, float rectX1, float rectY1, float rectX2, float rectY2)
		{
			if ((vecA.Y >= rectY1 && vecA.Y <= rectY2 && vecA.X >= rectX1 && vecA.X <= rectX2) || (vecB.Y >= rectY1 && vecB.Y <= rectY2 && vecB.X >= rectX1 && vecB.X <= rectX2))
				return true;

			float val;
			if (vecA.X < rectX1 && vecB.X > rectX1) {
				val = vecA.Y + (vecB.Y - vecA.Y) * (rectX1 - vecA.X) * slopes.X;
				if (val >= rectY1 && val <= rectY2) return true;
			}
			if (vecA.Y < rectY1 && vecB.Y > rectY1) {
				val = vecA.X + (vecB.X - vecA.X) * (rectY1 - vecA.Y) * slopes.Y;
				if (val >= rectX1 && val <= rectX2) return true;
			}
			if (vecA.X > rectX2 && vecB.X < rectX2) {
				val = vecA.Y + (vecB.Y - vecA.Y) * (rectX2 - vecA.X) * slopes.X;
				if (val >= rectY1 && val <= rectY2) return true;
			}
			if (vecA.Y > rectY2 && vecB.Y < rectY2) {
				val = vecA.X + (vecB.X - vecA.X) * (rectY2 - vecA.Y) * slopes.Y;
				if (val >= rectX1 && val <= rectX2) return true;
			}
			return false;
		}

		/// <summary>
		/// Reports the entry point and the outward normal of the edge hit, for example (-1, 0) on
		/// the x1 edge.
		/// </summary>
		public static bool SegmentRectIntersection(Segment segment, float rectX1, float rectY1, float rectX2, float rectY2, bool intersectFromInside, out Vector2 point, out Vector2 normal)
		{
			normal = Vector2.Zero;
			point = Vector2.Zero;
			Vector2 vecA = segment.start;
			Vector2 vecB = segment.end;
			// A division by zero here gives an infinite slope only for an axis-aligned segment,
			// and the edge test that would use it can never pass because it needs the two
			// coordinates to differ.
			float slopeX = 1.0f / (vecB.X - vecA.X);
			float slopeY = 1.0f / (vecB.Y - vecA.Y);
			// When the start lies inside, the hit is the start itself and the normal points
			// against the direction of travel.
			if (intersectFromInside && vecA.X >= rectX1 && vecA.X <= rectX2 && vecA.Y >= rectY1 && vecA.Y <= rectY2) {
				normal = -segment.Direction.SafeNormalize();
				point = segment.start;
				return true;
			}

			if (vecA.X < rectX1 && vecB.X > rectX1) {
				point.X = rectX1;
				point.Y = vecA.Y + (vecB.Y - vecA.Y) * (rectX1 - vecA.X) * slopeX;
				if (point.Y >= rectY1 && point.Y <= rectY2) {
					normal.X = -1;
					normal.Y = 0;
					return true;
				}
			}
			if (vecA.Y < rectY1 && vecB.Y > rectY1) {
				point.Y = rectY1;
				point.X = vecA.X + (vecB.X - vecA.X) * (rectY1 - vecA.Y) * slopeY;
				if (point.X >= rectX1 && point.X <= rectX2) {
					normal.X = 0;
					normal.Y = -1;
					return true;
				}
			}
			if (vecA.X > rectX2 && vecB.X < rectX2) {
				point.X = rectX2;
				point.Y = vecA.Y + (vecB.Y - vecA.Y) * (rectX2 - vecA.X) * slopeX;
				if (point.Y >= rectY1 && point.Y <= rectY2) {
					normal.X = 1;
					normal.Y = 0;
					return true;
				}
			}
			if (vecA.Y > rectY2 && vecB.Y < rectY2) {
				point.Y = rectY2;
				point.X = vecA.X + (vecB.X - vecA.X) * (rectY2 - vecA.Y) * slopeY;
				if (point.X >= rectX1 && point.X <= rectX2) {
					normal.X = 0;
					normal.Y = 1;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Accepts only crossings where parallel is positive; for a negative parallel the accepted
		/// range below is empty. Parallel or nearly parallel segments return false with p at
		/// s1.start.
		/// </summary>
		public static bool SegmentIntersection(Segment s1, Segment s2, out Vector2 p)
		{
			Vector2 dir1 = s1.Direction;
			Vector2 dir2 = s2.Direction;
			float parallel = dir2.Cross(dir1);

			p = s1.start;
			if (Math.Abs(parallel) <= EngineMath.safeEpsilon) return false;

			ComputeSegmentIntersectionParams(s1, s2, dir1, dir2, parallel, out float factor1, out float factor2, out float accur1, out float accur2);

			// Both factors are parameters scaled by parallel, so dividing factor2 by parallel
			// gives the fraction along s1, accepted in [-0.01, 1.01].
			if (factor1 >= accur1 && factor1 <= accur2 && factor2 >= accur1 && factor2 <= accur2) {
				p = s1.start + dir1 * factor2 / parallel;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Accepts crossings with either sign of parallel.
		/// </summary>
		public static bool SegmentIntersectionTwoSides(Segment s1, Segment s2, out Vector2 p)
		{
			Vector2 dir1 = s1.Direction;
			Vector2 dir2 = s2.Direction;
			float parallel = dir2.Cross(dir1);

			p = s1.start;
			if (Math.Abs(parallel) <= EngineMath.safeEpsilon) return false;

			ComputeSegmentIntersectionParams(s1, s2, dir1, dir2, parallel, out float factor1, out float factor2, out float accur1, out float accur2);

			// For a negative parallel the bounds come out reversed; for example parallel = -2
			// gives accur1 = 0.02 and accur2 = -2.02, which swapping turns into [-2.02, 0.02].
			if (Math.Sign(parallel) < 0)
				Swap(ref accur2, ref accur1);

			if (factor1 >= accur1 && factor1 <= accur2 && factor2 >= accur1 && factor2 <= accur2) {
				p = s1.start + dir1 * factor2 / parallel;
				return true;
			}
			return false;
		}

		// http://www.gamedev.net/page/resources/_/technical/game-programming/2d-rotated-rectangle-collision-r2604
		// https://en.wikipedia.org/wiki/Line%E2%80%93line_intersection#Mathematics (vector form)
		public static bool HalfLineIntersection(Vector2 start, Vector2 normal, Segment segment, out float k, out float parallel)
		{
			// parallel is the cross of the segment direction and the ray direction, and k is
			// accepted only between 0 and parallel, so a negative parallel always fails. k /
			// parallel gives the fraction along the segment.
			parallel = segment.Direction.Cross(normal);
			k = 0;
			if (Math.Abs(parallel) <= EngineMath.safeEpsilon) return false;
			float dx = segment.start.X - start.X;
			float dy = segment.start.Y - start.Y;
			k = (normal.X * dy) - (normal.Y * dx);
			return k >= 0 && k <= parallel;
		}

		/// <summary>
		/// Shared by both segment tests: factor1 and factor2 are the two crossing parameters, still
		/// multiplied by parallel, and accur1 and accur2 widen [0, parallel] by raycastEpsilon at
		/// each end.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static void ComputeSegmentIntersectionParams(Segment s1, Segment s2, Vector2 dir1, Vector2 dir2, float parallel, out float factor1, out float factor2, out float accur1, out float accur2)
		{
			float dx = s2.start.X - s1.start.X;
			float dy = s2.start.Y - s1.start.Y;
			factor1 = (dir1.X * dy) - (dir1.Y * dx);
			factor2 = (dir2.X * dy) - (dir2.Y * dx);
			accur1 = -raycastEpsilon * parallel;
			accur2 = parallel - accur1;
		}

		/// <summary>
		/// segmentNormal is used as the unit direction of the segment: h is the signed distance of
		/// the center from the line along the perpendicular normN. A hit needs the first crossing
		/// of the circle along the segment to lie within its length.
		/// </summary>
		public static bool SegmentCircleIntersection(Segment segment, Vector2 segmentNormal, Vector2 center, float radius, bool intersectFromInside, out Vector2 p, out Vector2 n)
		{
			Vector2 normN = new Vector2(-segmentNormal.Y, segmentNormal.X);

			// n = crossNorm(normalDir) projected onto difference(center, segment.start)
			Vector2 temp2 = center - segment.start;
			float h = Vector2.Dot(normN, temp2);

			if (intersectFromInside) {
				float s = radius * radius;
				// With intersectFromInside set, a start inside the circle returns the start and a
				// normal pointing from it toward the center.
				if (temp2.LengthSquared() < s) { p = segment.start; n = temp2.SafeNormalize(); return true; }
			}

			if (Math.Abs(h) > radius) { n = Vector2.Zero; p = Vector2.Zero; return false; } // Distance to line from center is bigger than its radius

			var temp3 = MathF.Sqrt(radius * radius - h * h);
			float t = 1f / segment.Direction.Length();
			if (float.IsInfinity(t) || float.IsNaN(t)) { n = Vector2.Zero; p = Vector2.Zero; return false; }
			// n is the offset from the center to the entry point: the foot of the perpendicular,
			// moved back by the half-chord sqrt(r² - h²). Dividing by radius then makes n unit
			// length. p and n are written even when the range check fails.
			n = -normN * h - segmentNormal * temp3;
			p = n + center;
			float k = Vector2.Dot(segmentNormal, p - segment.start) * t;
			n = n / radius;

			return k >= 0 && k <= 1;
		}

		/// <summary>
		/// Distance to the nearest point of the segment. The perpendicular foot is used when the
		/// center projects within the segment, the nearer endpoint otherwise. A zero-length segment
		/// returns +∞ with projection = center.
		/// </summary>
		public static float DistanceToSegment(Vector2 center, Segment s, out Vector2 projection) // Center is considered not in the segment
		{
			Vector2 norm = s.Direction;
			float length = norm.Length();
			if (length <= EngineMath.safeEpsilon) { projection = center; return float.PositiveInfinity; } // Unefficient to compute - should be checked before.
			float invLength = 1f / length;
			norm *= invLength;
			Vector2 temp = center - s.start;
			float dist = Vector2.Dot(norm, temp);
			if (dist >= 0 && dist <= length) {
				norm = new Vector2(-norm.Y, norm.X);
				dist = Vector2.Dot(norm, temp);
				projection = center - dist * norm;
				return Math.Abs(dist);
			}
			else {
				if (dist < 0) { projection = s.start; return temp.Length(); }
				else { projection = s.end; return (center - s.end).Length(); }
			}
		}

		/// <summary>
		/// True when the circle strictly overlaps the segment: the perpendicular distance is below
		/// radius within the segment span, or either endpoint is inside the circle.
		/// </summary>
		public static bool CircleSegmentTest(Vector2 center, float radius, Segment s)
		{
			Vector2 norm = s.Direction;
			float length = norm.Length();
			if (length <= EngineMath.safeEpsilon) return false; // Unefficient to compute - should be checked before.
			float invLength = 1f / length;
			norm *= invLength;
			Vector2 temp = center - s.start;
			float dist = Vector2.Dot(norm, temp);
			float rad = radius * radius;
			if (dist >= 0 && dist <= length && Math.Abs(Vector2.Dot(new Vector2(-norm.Y, norm.X), temp)) < radius)
				return true;

			if (temp.LengthSquared() < rad) return true;

			return (center - s.end).LengthSquared() < rad;
		}

		/// <summary>
		/// Returns the signed perpendicular distance from the segment line when the center projects
		/// within the segment extended by radius at each end, and +∞ otherwise; radius is not
		/// compared with the distance.
		/// </summary>
		public static float BeamSegmentDistTest(Vector2 center, float radius, Segment s)
		{
			Vector2 norm = s.Direction;
			float length = norm.Length();
			if (length <= EngineMath.safeEpsilon) return float.PositiveInfinity; // Unefficient to compute - should be checked before.
			float invLength = 1f / length;
			norm *= invLength;
			Vector2 temp = center - s.start;
			float dist = Vector2.Dot(norm, temp);
			if (dist >= -radius && dist <= length + radius)
				return Vector2.Dot(new Vector2(-norm.Y, norm.X), temp);
			else
				return float.PositiveInfinity;
		}

		/// <summary>
		/// Finds the closest point p on the segment; n is segmentNormal in the interior and points
		/// from the nearer endpoint to the center at the ends. Returns whether that point lies
		/// strictly inside the circle.
		/// </summary>
		public static bool CircleSegmentIntersection(Vector2 center, float radius, Segment s, Vector2 segmentNormal, out Vector2 p, out Vector2 n, out float k)
		{
			Vector2 norm = s.Direction;
			float length = norm.Length();
			if (length <= EngineMath.safeEpsilon) { p = Vector2.Zero; n = Vector2.Zero; k = 0; return false; } // Unefficient to compute - should be checked before.
			float invLength = 1f / length;
			norm *= invLength;
			Vector2 temp = center - s.start;
			k = Vector2.Dot(norm, temp);
			if (k >= 0 && k <= length) {
				p = s.start + k * norm;
				n = segmentNormal;
			}
			else if (k < 0) {
				p = s.start;
				n = (center - s.start).SafeNormalize();
			}
			else {
				p = s.end;
				n = (center - s.end).SafeNormalize();
			}
			// Converts k from a distance to a fraction of the length; it ends up negative or above
			// 1 when the closest point is an endpoint.
			k *= invLength;
			return (p - center).LengthSquared() < radius * radius;
		}

		/// <summary>
		/// Sweeps a circle of the given radius along ray and finds the first contact with segment.
		/// point is the circle center at contact and factor2 the fraction along the segment.
		/// </summary>
		public static bool CircleToSegmentCast(float radius, Segment ray, Segment segment, out Vector2 point, out Vector2 normal, out float factor2)
		{
			Vector2 dir1 = segment.Direction;
			Vector2 dir2 = ray.Direction;

			float parallel = dir1.Cross(dir2);
			point = Vector2.Zero;
			normal = Vector2.Zero;
			factor2 = 0.0f;
			// Only a positive cross of the segment and ray directions is accepted, so contact is
			// found only from the side the normal faces.
			if (parallel <= safeEpsilon) return false;

			float len1 = dir1.Length();
			if (len1 <= safeEpsilon) return false;

			Vector2 dir1n = dir1 / len1;
			normal = new Vector2(dir1n.Y, -dir1n.X);
			// Moves the segment out by radius along its normal. A ray start strictly behind the
			// segment line is rejected.
			Vector2 relStart = segment.start - ray.start + normal * radius;
			if (Vector2.Dot(normal, relStart) > radius) return false;

			float invParallel = 1.0f / parallel;
			float factor1 = ((dir1.X * relStart.Y) - (dir1.Y * relStart.X)) * invParallel;
			factor2 = ((dir2.X * relStart.Y) - (dir2.Y * relStart.X)) * invParallel;

			// The contact lies within the segment span. The ray fraction may run past 1 by up to
			// radius * invParallel before the hit is rejected.
			if (factor2 >= 0 && factor2 <= 1.0f) {
				if (factor1 > 1.0f + radius * invParallel) return false;
				Vector2 i = segment.start + (factor2 * dir1);
				point = i + normal * radius;
				return true;
			}

			// The only feasible point is one of the segment end points
			Vector2 p = (factor2 < 0) ? segment.start : segment.end;
			// Endpoint case: intersects the ray with a circle of radius around endpoint p. d is
			// the projection of p on the ray and l backs off to the first touch. The hit is
			// rejected when it lies past the ray length plus l, or when the contact normal lies on
			// the wrong side of the segment direction.
			float len2 = dir2.Length();
			if (len2 <= safeEpsilon) return false;
			float rSq = radius * radius;
			Vector2 normRay = dir2 / len2;
			Vector2 relOrigin = p - ray.start;
			float d = Vector2.Dot(normRay, relOrigin);
			Vector2 dOrigin = ray.start + normRay * d;
			float originDist = (dOrigin - p).LengthSquared();

			if (originDist <= rSq) {
				float l = MathF.Sqrt(rSq - originDist); // Dis to hit
				if (d > len2 + l) return false;
				point = dOrigin - l * normRay;
				normal = point - p;
				normal.Normalize();
				return normal.Cross(dir1n) >= 0;
			}
			return false;
		}

		/// <summary>
		/// Returns the index of the highest set bit by the multiply-and-lookup technique. Both 0
		/// and 1 return 0, since each leads to table slot 0.
		/// </summary>
		public static int IntLog2(int value)
		{
			// Copies the highest set bit into every lower bit, so each input with the same top bit
			// becomes the same all-ones pattern.
			value |= value >> 1;
			value |= value >> 2;
			value |= value >> 4;
			value |= value >> 8;
			value |= value >> 16;
			// Multiplying the pattern and keeping the top 5 bits gives a distinct slot in
			// intLogTable for each of the 32 possible patterns.
			return intLogTable[(uint)(value * 130329821) >> 27];
		}
		private static readonly int[] intLogTable = new int[] { 0, 9, 1, 10, 13, 21, 2, 29, 11, 14, 16, 18, 22, 25, 3, 30, 8, 12, 20, 28, 15, 17, 24, 7, 19, 27, 23, 6, 26, 5, 4, 31 };

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void Swap<T>(ref T a, ref T b) { T t = a; a = b; b = t; }
		public static void GLHalfTexelOffset(ref Matrix m) { }

		/// <summary>
		/// Ear-clipping triangulation that returns a flat array of vertex-index triples into poly.
		/// </summary>
		public static int[] TriangulatePoly(List<Vector2> poly, int winding)
		{
			List<int> result = new List<int>();
			// Three or fewer points return their indices unchanged: a triangle as-is, or even an
			// incomplete list for 0 to 2 points.
			if (poly.Count <= 3) { for (int i = 0; i < poly.Count; i++) result.Add(i); return result.ToArray(); }
			LinkedList<int> list = new LinkedList<int>();
			// The list order is chosen from winding so that, walking the list, ears turn with
			// GetWinding == -1.
			if (winding < 0)
				for (int i = 0; i < poly.Count; i++)
					list.AddLast(i);
			else
				for (int i = 0; i < poly.Count; i++)
					list.AddFirst(i);
			// Counts the steps allowed without removing a vertex; it resets after each clip, so a
			// full lap with no ear ends the loop.
			int guard = list.Count;
			// Uses an ear cut algorithm. A quicker algorithm would use a DCEL structure
			var node_i = list.First;
			while (list.Count >= 3) {
				var node_j = node_i;
				var node_k = node_j.Next ?? list.First;
				var node_l = node_k.Next ?? list.First;

				int i = node_j.Value;
				int j = node_k.Value;
				int k = node_l.Value;

				Vector2 v_i = poly[i];
				Vector2 v_j = poly[j];
				Vector2 v_k = poly[k];

				// Takes three consecutive list nodes, wrapping at the end. When the turn is convex
				// and no other vertex lies inside, it emits the triangle and removes the middle
				// vertex, otherwise it moves on one node.
				if (GetWinding(v_i, v_j, v_k) == -1) {
					if (!TestTriangle(i, j, k, poly)) {
						result.Add(i);
						result.Add(j);
						result.Add(k);
						list.Remove(node_k);
						guard = list.Count;
						node_i = node_l;
					}
					else {
						node_i = node_k;
					}
				}
				else {
					node_i = node_k;
				}

				// On failure the error is reported through Out.Error and the triangles found so
				// far are returned.
				if (guard-- == 0) {
					Out.Error("Polygon can't be triangulated: ensure correct winding.");
					break;
				}
			}
			return result.ToArray();
		}

		public static Vector2 AngleToVector2(double angle) => AngleToVector2((float)angle);

		public static Vector2 AngleToVector2(float angle) => new Vector2(MathF.Cos(angle), MathF.Sin(angle));

		/// <summary>
		/// True when any vertex of poly other than the three corners lies inside, which blocks the
		/// ear. Already-clipped vertices are still checked.
		/// </summary>
		private static bool TestTriangle(int a, int b, int c, List<Vector2> poly)
		{
			for (int i = 0; i < poly.Count; i++) {
				if (i == a || i == b || i == c) continue;
				if (InTriangle(poly[a], poly[b], poly[c], poly[i])) return true;
			}
			return false;
		}

		/// <summary>
		/// All three edge tests must be strictly negative, so a point on an edge does not count.
		/// </summary>
		private static bool InTriangle(Vector2 a, Vector2 b, Vector2 c, Vector2 p) { return Sign(p, a, b) < 0f && Sign(p, b, c) < 0f && Sign(p, c, a) < 0f; }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static float Sign(Vector2 a, Vector2 b, Vector2 c) { return (a - c).Cross(b - c); }

		/// <summary>
		/// Solves |relative position + targetVelocity·t| = projectileSpeed·t as a quadratic in t.
		/// For example a still target at (10, 0) with speed 5: a = -25, b = 0, c = 100, roots 2 and
		/// -2, so time = 2 and velocity (5, 0).
		/// </summary>
		public static bool AimProjectileAtMovingTarget(float projectileSpeed, Vector2 projectilePosition, Vector2 targetPosition, Vector2 targetVelocity, out Vector2 projectileVelocity, out float time)
		{
			// Eq1: (projX - tarX + tarVelX * t) ^ 2 + (projY - tarY + tarVelY * t) ^ 2 - projSpeed^2 * t^2 = 0
			// Eq2: (tarVelX^2 + tarVelY^2 - projSpeed^2)*t^2 + (2 * (projX * tarVelX - tarX * tarVelX + projY * tarVelY - tarY * tarVelY))*t + projX^2 + tarX^2 - 2 * projX * tarX + projY^2 + tarY^2 - 2 * projY * tarY = 0

			float x = targetPosition.X - projectilePosition.X;
			float y = targetPosition.Y - projectilePosition.Y;
			float a = targetVelocity.X * targetVelocity.X + targetVelocity.Y * targetVelocity.Y - projectileSpeed * projectileSpeed;
			float b = 2 * (x * targetVelocity.X + y * targetVelocity.Y);
			float c = x * x + y * y;
			float descriminant = b * b - 4 * a * c;
			projectileVelocity = Vector2.Zero;
			time = float.PositiveInfinity;
			if (descriminant < 0) return false; // No solutions - vectors too far apart.
			descriminant = MathF.Sqrt(descriminant);
			float denominator = 2 * a;

			float time0 = (-b - descriminant) / denominator;
			float time1 = (-b + descriminant) / denominator;

			if (time0 < 0 && time1 < 0) return false; // No valid solutions (vectors need to meet in the past).

			// Uses the smallest non-negative root, the earliest possible meeting.
			if (time1 < 0 || (time0 < time1 && time0 >= 0))
				time = time0;
			else
				time = time1;

			Vector2 finalTargetPosition = targetPosition + targetVelocity * time;
			Vector2 dirAngle = (finalTargetPosition - projectilePosition).SafeNormalize();
			projectileVelocity = dirAngle * projectileSpeed;
			return true;
		}

		/// <summary>
		/// Uses the lower-arc launch angle formula atan((v² - √q) / (g·x)), where v = speed². For
		/// example offset (10, 0), speed 10, gravity 10: x = 100, q = 0, atan(1) = π/4, then adding
		/// π gives 5π/4.
		/// </summary>
		public static bool GetThrowAngle(Vector2 offset, float speed, float gravity, out float angle)
		{
			float x = gravity * offset.X;
			angle = 0f;
			// g·offset.X must be positive, which also keeps the division below away from zero.
			if (x <= safeEpsilon) return false;
			float v = speed * speed;
			float q = v * v - gravity * (x * offset.X + 2f * offset.Y * v);
			if (q < 0) return false; // No solution

			angle = MathF.Atan((v - MathF.Sqrt(q)) / x);
			if (offset.X > 0) angle += fPI;
			return true;
		}

		/// <summary>
		/// crossProduct is expected to be a×b. When it is positive, vec must lie strictly between a
		/// and b; otherwise the span is reflex, and being on the inner side of either bound is
		/// enough. Vectors along a or b are excluded.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsVectorBetweenVectors(float crossProduct, Vector2 vec, Vector2 a, Vector2 b)
		{
			float aw = a.X * vec.Y - a.Y * vec.X;
			float bw = b.X * vec.Y - b.Y * vec.X;
			if (crossProduct > 0) return aw > 0f && bw < 0f;
			return aw > 0f || bw < 0f;
		}

		/// <summary>
		/// Same test, but computes a×b itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsVectorBetweenVectors(Vector2 vec, Vector2 a, Vector2 b)
		{
			float aw = a.X * b.Y - a.Y * b.X;
			float bw = a.X * vec.Y - a.Y * vec.X;
			float cw = b.X * vec.Y - b.Y * vec.X;
			if (aw > 0) return bw > 0f && cw < 0f;
			return bw > 0f || cw < 0f;
		}

		/// <summary>
		/// Always tests the smaller angle between a and b: when a×b is not positive it checks the
		/// opposite rotation instead of the reflex span.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsVectorBetweenVectorsNonReflex(Vector2 vec, Vector2 a, Vector2 b)
		{
			float aw = a.X * b.Y - a.Y * b.X;
			float bw = a.X * vec.Y - a.Y * vec.X;
			float cw = b.X * vec.Y - b.Y * vec.X;
			if (aw > 0) return bw > 0f && cw < 0f;
			return bw < 0f && cw > 0f;
		}

		// https://stackoverflow.com/a/2922778
		public static bool IsPointInPoly(Vector2 test, List<Vector2> verts)
		{
			bool passed = false;
			int i = 0, vertexCount = verts.Count, j = vertexCount - 1;
			// Even-odd rule: the result flips for each edge crossed by a ray from test toward +X.
			// j trails i and starts at the last vertex, so the closing edge is included; an empty
			// list returns false.
			for (; i < vertexCount; j = i++) passed = TestPointInPoly(test, verts[i], verts[j], passed);
			return passed;
		}
		public static bool IsPointInPoly(Vector2 test, Vector2[] verts)
		{
			bool passed = false;
			int i = 0, vertexCount = verts.Length, j = vertexCount - 1;
			for (; i < vertexCount; j = i++) passed = TestPointInPoly(test, verts[i], verts[j], passed);
			return passed;
		}
		public static bool IsPointInPoly(Vector2 test, Vector2 offset, List<Vector2> verts)
		{
			bool passed = false;
			int i = 0, vertexCount = verts.Count, j = vertexCount - 1;
			for (; i < vertexCount; j = i++) passed = TestPointInPoly(test, offset + verts[i], offset + verts[j], passed);
			return passed;
		}
		public static bool IsPointInPoly(Vector2 test, Vector2 offset, Vector2[] verts)
		{
			bool passed = false;
			int i = 0, vertexCount = verts.Length, j = vertexCount - 1;
			for (; i < vertexCount; j = i++) passed = TestPointInPoly(test, offset + verts[i], offset + verts[j], passed);
			return passed;
		}

		/// <summary>
		/// The straddle check means a.Y ≠ b.Y whenever the division runs, so horizontal edges never
		/// divide by zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static bool TestPointInPoly(Vector2 test, Vector2 a, Vector2 b, bool passed)
		{
			if (a.Y > test.Y != b.Y > test.Y && test.X < (b.X - a.X) * (test.Y - a.Y) / (b.Y - a.Y) + a.X) passed = !passed;
			return passed;
		}

		/// <summary>Returns the points of the approximated curve</summary>
		/// <param name="maxIterations">Max iterations to fix up the curve</param>
		/// <param name="linkLength">Points will be roughly this distance apart</param>
		/// <param name="expectedError">The maximum error allowed</param>
		public static Vector2[] ApproximateCatenary(Vector2 start, Vector2 end, float expectedLength, int maxIterations = 50, int linkLength = 8, float expectedError = 0.1f)
		{
			// Builds a sagging rope as a parabola, not a true catenary. The sag parameter is
			// adjusted until the polyline length is within expectedError of expectedLength or
			// maxIterations passes are done; the points of the last pass are returned.
			var relativeEnd = end - start;
			relativeEnd.Length();
			// Initial sag is twice the gap between the wanted length and a shortened copy of the
			// span.
			float diff = expectedLength - new Vector2(relativeEnd.X * 0.9f, relativeEnd.Y * 0.5f).Length();
			float param = 2.0f * diff;

			// diff is reused as the step gain: 1 + 4 * max(0, 1 - 0.1 * gap), so a gap of 5 gives
			// 3 and a gap of 10 or more gives 1.
			diff = 1f + 4f * Math.Max(0, (1f - 0.1f * diff));
			// At least two points are used, so the division by (plen - 1) in the core is never by
			// zero.
			Vector2[] points = new Vector2[Math.Max(2, (int)expectedLength / linkLength)];

			for (int iteration = 0; iteration < maxIterations; iteration++) {
				float currentLength = ApproximateCatenaryCore(start, end, points, expectedLength, param);
				float diff2 = expectedLength - currentLength;
				if (Math.Abs(diff2) < expectedError) break;

				param += diff2 * diff;
			}

			return points;
		}

		/// <summary>
		/// Overwrites points with a straight line from start to end plus a vertical offset
		/// 0.25·param - param·t², which is 0 at both ends (t = ±0.5) and param/4 at the middle.
		/// Returns the polyline length.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static float ApproximateCatenaryCore(Vector2 start, Vector2 end, Vector2[] points, float expectedLength, float param)
		{
			float s = 0;
			Vector2 relativePoint = end - start;
			Vector2 oldP = start;
			for (int i = 0, plen = points.Length; i < plen; i++) {
				float ratio = i / (float)(plen - 1);
				float t = ratio - 0.5f;
				points[i] = new Vector2(start.X + relativePoint.X * ratio, start.Y + 0.25f * param - param * t * t + relativePoint.Y * ratio);
				s += (points[i] - oldP).Length();
				oldP = points[i];
			}
			return s;
		}

		/// <summary>
		/// Returns the dot and cross of a and b; for unit a these are b's coordinates in a frame
		/// aligned with a.
		/// </summary>
		public static Vector2 GetRelativeNormal(Vector2 a, Vector2 b) { return new Vector2(Vector2.Dot(a, b), a.Cross(b)); }

		/// <summary>
		/// When min is not below max, returns their midpoint instead of clamping; for example min
		/// 10 and max 4 give 7.
		/// </summary>
		public static float ClampAvg(float value, float min, float max) { if (min < max) return MathHelper.Clamp(value, min, max); else return (min + max) * 0.5f; }

		/// <summary>
		/// Sample standard deviation, dividing by n - 1; the local named mean accumulates squared
		/// deviations. An empty array gives NaN for avg, and one sample gives NaN for the result.
		/// </summary>
		public static double StdDeviation(int[] samples, out double avg)
		{
			double mean = 0;
			avg = 0;
			for (int v = 0; v < samples.Length; v++) avg += samples[v];
			avg /= samples.Length;
			for (int v = 0; v < samples.Length; v++) { var temp = samples[v] - avg; mean += temp * temp; }

			return Math.Sqrt(mean / (samples.Length - 1));
		}

		/// <summary>
		/// Reduces w:h by their GCD; for example 1920 and 1080 give 16:9. When both are 0 the
		/// values are returned unchanged.
		/// </summary>
		public static void GetRatio(int w, int h, out int a, out int b)
		{
			var gcd = GCD(w, h);
			if (gcd != 0) { a = (w / gcd); b = (h / gcd); }
			else { a = w; b = h; }
		}

		/// <summary>
		/// For example 4 and 6 give 24 / 2 = 12. The product is formed in int before the division.
		/// </summary>
		public static int LCM(int a, int b) { return Math.Abs(a * b) / GCD(a, b); }

		/// <summary>
		/// Euclid's algorithm, reducing the larger magnitude by the smaller. For example 1920 and
		/// 1080 go through 840, 240 and 120, then 0, returning 120.
		/// </summary>
		public static int GCD(int a, int b)
		{
			// Comparing magnitudes as long avoids Math.Abs throwing on int.MinValue.
			while (a != 0 && b != 0) { if (Math.Abs((long)a) > Math.Abs((long)b)) a %= b; else b %= a; }
			if (a != 0) return a;
			return b;
		}

		// https://www.gamedev.net/forums/topic/219070-wolfenstein-piecewise-linear-collision-detection/3158177/
		public static Vector2 MakeSquare(Vector2 normal)
		{
			// Scales the vector so its larger-magnitude component becomes ±1, moving a direction
			// onto the unit square. For example (0.6, 0.8) becomes (0.75, 1).
			float absX = Math.Abs(normal.X);
			float absY = Math.Abs(normal.Y);
			if (absY < absX) {
				normal.Y /= absX;
				normal.X = Math.Sign(normal.X);
			}
			else {
				normal.X /= absY;
				normal.Y = Math.Sign(normal.Y);
			}
			return normal;
		}

		/// <summary>
		/// Gives the four corners of a size-sized quad rotated by the unit vector direction about
		/// position. pivot is the fraction of the size that sits at position, and corners are
		/// position + along·direction + across·(-dy, dx). For example size (4, 2), pivot (0.5,
		/// 0.5), direction (1, 0) at the origin gives tl (-2, -1), tr (2, -1), br (2, 1), bl (-2,
		/// 1).
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void ComputeQuadRotation
		(
			Vector2 position, Vector2 pivot, Vector2 direction, Vector2 size,
			out Vector2 tl, out Vector2 tr, out Vector2 br, out Vector2 bl
		)
		{
			float w = size.X;
			float h = size.Y;
			// top and right are offsets along direction; bottom and left are offsets along its
			// perpendicular.
			float top = -w * pivot.X;
			float right = top + w;
			float bottom = -h * pivot.Y;
			float left = bottom + h;

			float x = position.X;
			float y = position.Y;
			float dx = direction.X;
			float dy = direction.Y;

			float topDx = (x + (top * dx));
			float topDy = (y + (top * dy));
			float rightDx = (x + (right * dx));
			float rightDy = (y + (right * dy));

			float topDy1 = (-bottom * dy);
			float topDx1 = (bottom * dx);
			float topDy2 = (-left * dy);
			float topDx2 = (left * dx);
			tl = new Vector2((topDx + topDy1), (topDy + topDx1));
			tr = new Vector2((rightDx + topDy1), (rightDy + topDx1));
			br = new Vector2((rightDx + topDy2), (rightDy + topDx2));
			bl = new Vector2((topDx + topDy2), (topDy + topDx2));
		}

		/// <summary>
		/// Evaluates the curve by repeated linear interpolation (de Casteljau).
		/// </summary>
		public static Vector2 QuadraticBezierCurve(Vector2 a, Vector2 b, Vector2 c, float t)
		{
			var t1 = a + (b - a) * t;
			var t2 = b + (c - b) * t;
			var t3 = t1 + (t2 - t1) * t;
			return t3;
		}

		/// <summary>
		/// Same repeated-interpolation scheme over three levels for four control points.
		/// </summary>
		public static Vector2 CubicBezierCurve(Vector2 a, Vector2 b, Vector2 c, Vector2 d, float t)
		{
			var t1 = a + (b - a) * t;
			var t2 = b + (c - b) * t;
			var t3 = c + (d - c) * t;
			var t4 = t1 + (t2 - t1) * t;
			var t5 = t2 + (t3 - t2) * t;
			var t6 = t4 + (t5 - t4) * t;
			return t6;
		}

		// https://www.gamedev.net/forums/topic/521256-circle-sweep-collision/
		public static bool CircleSweepCollision
		(
			Vector2 centerA, Vector2 centerB,
			Vector2 movementA, Vector2 movementB,
			float radiusA, float radiusB, out float t
		)
		{
			// Works in relative motion: c is the t² coefficient, b the linear one and a the
			// constant, where a is negative if the circles already overlap. For example A at (0,
			// 0) moving (10, 0), B still at (5, 0), both radius 1: c = 100, b = -100, a = 21, q =
			// 1600, t = 0.3.
			float dirXA = movementA.X - movementB.X;
			float dirYA = movementA.Y - movementB.Y;
			float dirXB = centerA.X - centerB.X;
			float dirYB = centerA.Y - centerB.Y;
			float r = radiusA + radiusB;
			float c = dirXA * dirXA + dirYA * dirYA;
			float b = 2.0f * (dirXB * dirXA + dirYB * dirYA);
			float a = dirXB * dirXB + dirYB * dirYB - r * r;

			float q = b * b - 4.0f * c * a;
			// Returns the earlier root, which can be negative or above 1, so the caller checks the
			// range. Grazing contact, or no relative motion (q = 0), returns false.
			if (q > 0.0f) { t = (-b - MathF.Sqrt(q)) / (2.0f * c); return true; }
			t = float.PositiveInfinity;
			return false;
		}

		//  Change range of the random to [0 .. 4294967295]
		public static uint GetSimpleRandRaw(double f) { return (uint)(f * 4294967295.0); }
		/// <summary>
		/// One xorshift32 step with shifts 13, 17 and 5. A zero state stays zero forever.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SimpleRand(ref uint x) { x ^= x << 13; x ^= x >> 17; x ^= x << 5; }
		/// <summary>
		/// Replaces a zero seed with 1 so SimpleRand can leave the zero state.
		/// </summary>
		public static uint ValidateSeed(uint input) { if (input == 0) input = 1; return input; }

		public const uint simpleRandScaler = uint.MaxValue;
		/// <summary>
		/// Multiplies a random uint to scale it into roughly [0, 1].
		/// </summary>
		public const float simpleRandToFloat = (1.0f / ((float)uint.MaxValue + 1.0f));
	}
}
