/*
 * Normalizes a Vector3; a zero vector makes the factor 1/0, and when IsFinite rejects it, the
 * result is unit X (1,0,0).
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;

namespace Monster
{
	public static class Vector3Extensions
	{
		public static Vector3 SafeNormalize(this Vector3 a)
		{
			float num = 1f / MathF.Sqrt(a.X * a.X + a.Y * a.Y + a.Z * a.Z);
			if (EngineMath.IsFinite(num))
			{
				a.X *= num;
				a.Y *= num;
				a.Z *= num;
				return a;
			}

			a.X = 1f;
			a.Y = 0f;
			a.Z = 0f;
			return a;
		}
	}
}
