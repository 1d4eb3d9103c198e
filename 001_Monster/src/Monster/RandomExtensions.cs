/*
 * Random vector and float helpers built on EngineRandom.NextDouble, scaled into angles, radii or
 * ranges.
 */
using Microsoft.Xna.Framework;
using System;

namespace Monster
{
	public static class RandomExtensions
	{
		public static Vector2 InsideUnitCircle(this EngineRandom r)
		{
			float angle = (float)(Math.PI * 2 * r.NextDouble());
			float radius = (float)r.NextDouble();

			return new Vector2(MathF.Cos(angle), MathF.Sin(angle)) * radius;
		}

		public static Vector2 OnUnitCircle(this EngineRandom r)
		{
			float angle = (float)(Math.PI * 2 * r.NextDouble());

			return new Vector2(MathF.Cos(angle), MathF.Sin(angle));
		}

		public static float NextFloat(this EngineRandom r)
		  => (float)r.NextDouble();

		/// <summary>
		/// Linear interpolation: a draw of 0.5 with min 2 and max 6 gives 2 + 0.5 times 4 = 4.
		/// </summary>
		public static float NextFloatRange(this EngineRandom r, float min, float max)
		  => min + NextFloat(r) * (max - min);
	}
}
