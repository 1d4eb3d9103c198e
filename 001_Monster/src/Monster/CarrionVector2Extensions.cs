/*
 * Vector2 helpers for snapping, normalizing and rounding; each edits its own by-value copy and
 * returns it, so the caller's vector is unchanged.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;

namespace Monster
{
	public static class CarrionVector2Extensions
	{
		public static Vector2 Quantize(this Vector2 a, int quantization)
		{
			// Snaps each component down to a multiple of 1/quantization: with 4, X 0.6 gives
			// Floor(2.4) times 0.25 = 0.5.
			float q = 1.0f / quantization;
			return new Vector2( MathF.Floor( a.X * quantization ) * q, MathF.Floor( a.Y * quantization ) * q );
		}

		public static Vector2 SafeNormalize(this Vector2 a)
		{
			float num = 1f / MathF.Sqrt(a.X * a.X + a.Y * a.Y);
			if (EngineMath.IsFinite(num))
			{
				a.X *= num;
				a.Y *= num;
				return a;
			}

			a.X = 1f;
			a.Y = 0f;
			return a;
		}

		public static Vector2 ReturnFloor( this Vector2 a )
		{
			a.X = MathF.Floor( a.X );
			a.Y = MathF.Floor( a.Y );
			return a;
		}

		public static Vector2 ReturnRound( this Vector2 a )
		{
			a.X = MathF.Round( a.X );
			a.Y = MathF.Round( a.Y );
			return a;
		}
	}
}
