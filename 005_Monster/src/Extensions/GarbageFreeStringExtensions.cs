/*
 * Writes MonoGame points, vectors and colors into a GarbageFreeString as labeled fields in braces.
 * Each overload appends its pieces in order through the string's own Append overloads and returns
 * the same instance, so calls can be chained.
 */
using Monster.Engine;
using Microsoft.Xna.Framework;

namespace Monster.Extensions
{
	public static class GarbageFreeStringExtensions
	{
		/// <summary>
		/// Point (3, -4) produces {x:3, y:-4}, with each component passed as an int.
		/// </summary>
		public static GarbageFreeString Append(this GarbageFreeString str, Point p)
		{
			str.Append("{x:");
			str.Append(p.X);
			str.Append(", y:");
			str.Append(p.Y);
			str.Append("}");
			return str;
		}

		public static GarbageFreeString Append(this GarbageFreeString str, Vector2 vec)
		{
			str.Append("{x:");
			str.Append(vec.X);
			str.Append(", y:");
			str.Append(vec.Y);
			str.Append("}");
			return str;
		}

		public static GarbageFreeString Append(this GarbageFreeString str, Vector3 vec)
		{
			str.Append("{x:");
			str.Append(vec.X);
			str.Append(", y:");
			str.Append(vec.Y);
			str.Append(", z:");
			str.Append(vec.Z);
			str.Append("}");
			return str;
		}

		public static GarbageFreeString Append(this GarbageFreeString str, Vector4 vec)
		{
			str.Append("{x:");
			str.Append(vec.X);
			str.Append(", y:");
			str.Append(vec.Y);
			str.Append(", z:");
			str.Append(vec.Z);
			str.Append(", w:");
			str.Append(vec.W);
			str.Append("}");
			return str;
		}

		/// <summary>
		/// Writes the byte channels in R, G, B, A order, so each value is in 0 to 255.
		/// </summary>
		public static GarbageFreeString Append(this GarbageFreeString str, Color c)
		{
			str.Append("{r:");
			str.Append(c.R);
			str.Append(", g:");
			str.Append(c.G);
			str.Append(", b:");
			str.Append(c.B);
			str.Append(", a:");
			str.Append(c.A);
			str.Append("}");
			return str;
		}
	}
}
