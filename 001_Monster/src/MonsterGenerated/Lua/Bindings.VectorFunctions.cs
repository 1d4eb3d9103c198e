/*
 * Exposes MonoGame Vector2 and Vector3 operations to Lua scripts as native callbacks on the
 * Bindings partial class. Each callback reads its arguments by stack position through the class's
 * lua and api members, runs one vector operation, and then either writes a vector result through a
 * pointer to a slot the script supplied or pushes a number or boolean. The returned int is how
 * many values Lua receives: 0 after a pointer write, 1 after a push. Setter-style callbacks
 * resolve slot 1 with CheckMeta plus GetVal, and the rest use CheckVal. Names ending in 2 write
 * into a separate output slot, while their unsuffixed twins change the argument in place. Any
 * exception thrown inside a body is caught and passed to HandleError.
 */
using System;
using Monster.Engine;
using KeraLua;
using Microsoft.Xna.Framework;

namespace MonsterGenerated.Lua
{
internal partial class Bindings
{
	/* Vector2 */
	public unsafe int Vector2_SetXY(IntPtr state)
	{
		// CheckMeta yields an object and an offset, and GetVal(offset) gives the address of the
		// Vector2 behind argument 1. The new value therefore lands in that storage, not in a copy.
		try
		{
			var metaObj = api.CheckMeta(lua, 1, out int offset);
			// CheckNumber returns a double, and the float casts below narrow it. For example, 0.1
			// is stored as the nearest float, about 0.100000001.
			var x = lua.CheckNumber(2);
			var y = lua.CheckNumber(3);

			var val = (Vector2*) metaObj.GetVal(offset);
			*val = new Vector2((float)x, (float)y);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		// Returns 0 because the result has already been written in place and nothing is pushed.
		return 0;
	}

	public unsafe int Vector2_SetXYF(IntPtr state)
	{
		try
		{
			var metaObj = api.CheckMeta(lua, 1, out int offset);
			// One number fills both components: passing 5 gives (5, 5).
			var xy = lua.CheckNumber(2);

			var val = (Vector2*) metaObj.GetVal(offset);
			*val = new Vector2((float)xy);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector2_New_Zero(IntPtr state)
	{
		try
		{
			// Slot 1 acts as an output parameter. The script passes an existing Vector2 value,
			// which is overwritten with the constant, here (0, 0).
			var out1 = (Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector2.Zero;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector2_New_One(IntPtr state)
	{
		try
		{
			var out1 = (Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector2.One;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector2_New_UnitX(IntPtr state)
	{
		try
		{
			// Same output-slot pattern; UnitX is (1, 0) and UnitY below is (0, 1).
			var out1 = (Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector2.UnitX;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector2_New_UnitY(IntPtr state)
	{
		try
		{
			var out1 = (Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector2.UnitY;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector2_SetX(IntPtr state)
	{
		try
		{
			// This resolves slot 1 with CheckVal and writes only X through the pointer, so Y keeps
			// its old value.
			var metaObj = (Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 1);
			metaObj->X = (float) lua.CheckNumber(2);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector2_GetX(IntPtr state)
	{
		try
		{
			var metaObj = (Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 1);
			// The float component is widened to double for Lua. Widening is exact, so setting 0.1
			// through SetX and reading it back yields about 0.100000001, not 0.1.
			lua.PushNumber((double)metaObj->X);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		// Returns 1 because the pushed component is the single result the Lua caller receives.
		return 1;
	}

	public unsafe int Vector2_SetY(IntPtr state)
	{
		try
		{
			var metaObj = (Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 1);
			metaObj->Y = (float) lua.CheckNumber(2);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector2_GetY(IntPtr state)
	{
		try
		{
			var metaObj = (Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 1);
			lua.PushNumber((double)metaObj->Y);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 1;
	}

	/* Vector3 */
	public unsafe int Vector3_SetXYZ(IntPtr state)
	{
		try
		{
			var metaObj = api.CheckMeta(lua, 1, out int offset);
			// Slots 2 to 4 give X, Y and Z, each narrowed from double to float.
			var x = lua.CheckNumber(2);
			var y = lua.CheckNumber(3);
			var z = lua.CheckNumber(4);

			var val = (Vector3*) metaObj.GetVal(offset);
			*val = new Vector3((float)x, (float)y, (float)z);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_SetXYZF(IntPtr state)
	{
		try
		{
			var metaObj = api.CheckMeta(lua, 1, out int offset);
			// One number fills all three components: 2 gives (2, 2, 2).
			var xyz = lua.CheckNumber(2);

			var val = (Vector3*) metaObj.GetVal(offset);
			*val = new Vector3((float)xyz);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_SetXY_Z(IntPtr state)
	{
		try
		{
			var metaObj = api.CheckMeta(lua, 1, out int offset);
			// The Vector2 at slot 2 is read through a pointer and supplies X and Y, and slot 3
			// supplies Z. For example, (1, 2) and 3 give (1, 2, 3).
			var xy = (Vector2*) api.CheckVal(lua, 2);
			var z = lua.CheckNumber(3);

			var val = (Vector3*) metaObj.GetVal(offset);
			*val = new Vector3(*xy, (float)z);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_New_Zero(IntPtr state)
	{
		try
		{
			// The Vector3 constants use the same output-slot pattern as the Vector2 ones: the slot
			// 1 value is replaced wholesale.
			var out1 = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector3.Zero;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_New_One(IntPtr state)
	{
		try
		{
			var out1 = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector3.One;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_New_UnitX(IntPtr state)
	{
		try
		{
			var out1 = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector3.UnitX;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_New_UnitY(IntPtr state)
	{
		try
		{
			var out1 = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector3.UnitY;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_New_UnitZ(IntPtr state)
	{
		try
		{
			var out1 = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector3.UnitZ;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_New_Up(IntPtr state)
	{
		try
		{
			// Up is (0, 1, 0) and Down below is (0, -1, 0).
			var out1 = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector3.Up;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_New_Down(IntPtr state)
	{
		try
		{
			var out1 = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector3.Down;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_New_Right(IntPtr state)
	{
		try
		{
			// Right is (1, 0, 0) and Left below is (-1, 0, 0).
			var out1 = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector3.Right;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_New_Left(IntPtr state)
	{
		try
		{
			var out1 = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector3.Left;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_New_Forward(IntPtr state)
	{
		try
		{
			// In MonoGame's right-handed convention, Forward is (0, 0, -1) and Backward below is
			// (0, 0, 1).
			var out1 = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector3.Forward;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_New_Backward(IntPtr state)
	{
		try
		{
			var out1 = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			*out1 = Microsoft.Xna.Framework.Vector3.Backward;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_SetX(IntPtr state)
	{
		try
		{
			// Only X is written through the slot 1 pointer; Y and Z are left as they were.
			var metaObj = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			metaObj->X = (float) lua.CheckNumber(2);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	/* Functions */
	public unsafe int Vector3_Func_TransformNormal(IntPtr state)
	{
		try
		{
			// Inputs are dereferenced into local struct copies before anything is written. Because
			// of this, the output slot may be the same value as an input without corrupting the
			// computation.
			var normal = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var matrix = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2);

			// TransformNormal ignores the matrix's translation row. With a translation of (10, 0,
			// 0), the normal (1, 0, 0) stays (1, 0, 0). The output slot is only resolved with
			// CheckVal after the result is computed.
			var result = Microsoft.Xna.Framework.Vector3.TransformNormal(normal, matrix);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Add(IntPtr state)
	{
		try
		{
			// Adds component by component: (1, 2, 3) plus (4, 5, 6) writes (5, 7, 9) to slot 3.
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);

			var result = Microsoft.Xna.Framework.Vector3.Add(value1, value2);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Barycentric(IntPtr state)
	{
		try
		{
			// The result is value1 + (value2 - value1) * amount1 + (value3 - value1) * amount2.
			// With both amounts 0 the result is value1; with amount1 = 1 and amount2 = 0 it is
			// value2.
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);
			var value3 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 3);
			var amount1 = lua.CheckNumber(4);
			var amount2 = lua.CheckNumber(5);

			var result = Microsoft.Xna.Framework.Vector3.Barycentric(value1, value2, value3, (float)amount1, (float)amount2);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 6)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_CatmullRom(IntPtr state)
	{
		try
		{
			// The spline passes through value2 at amount 0 and value3 at amount 1. Value1 and
			// value4 only shape the tangents, and the result goes to slot 6.
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);
			var value3 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 3);
			var value4 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 4);
			var amount = lua.CheckNumber(5);

			var result = Microsoft.Xna.Framework.Vector3.CatmullRom(value1, value2, value3, value4, (float)amount);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 6)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Ceiling(IntPtr state)
	{
		try
		{
			// Mutates slot 1 in place through the pointer: (1.2, -1.2, 0) becomes (2, -1, 0).
			var value = (Vector3*) api.CheckVal(lua, 1);
			value->Ceiling();
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Ceiling2(IntPtr state)
	{
		try
		{
			// Static form: the input at slot 1 is copied and left unchanged, and the ceiled copy
			// is written to slot 2.
			var value = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);

			var result = Microsoft.Xna.Framework.Vector3.Ceiling(value);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 2)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Clamp(IntPtr state)
	{
		try
		{
			// Clamps each component separately. With value (5, -1, 0.5), min (0, 0, 0) and max (1,
			// 1, 1), the result is (1, 0, 0.5).
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var min = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);
			var max = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 3);

			var result = Microsoft.Xna.Framework.Vector3.Clamp(value1, min, max);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 4)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Cross(IntPtr state)
	{
		try
		{
			// Operand order matters: (1, 0, 0) cross (0, 1, 0) gives (0, 0, 1), and swapping the
			// operands gives (0, 0, -1).
			var vector1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var vector2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);

			var result = Microsoft.Xna.Framework.Vector3.Cross(vector1, vector2);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Distance(IntPtr state)
	{
		try
		{
			// Pushes a number instead of writing a slot, so the method returns 1. For example, (0,
			// 0, 0) and (3, 4, 0) push 5.
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);

			var result = Microsoft.Xna.Framework.Vector3.Distance(value1, value2);
			lua.PushNumber((double)result);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 1;
	}

	public unsafe int Vector3_Func_DistanceSquared(IntPtr state)
	{
		try
		{
			// Skips the square root; the same points as in Distance push 25. This keeps
			// comparisons cheap as long as both sides are squared.
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);

			var result = Microsoft.Xna.Framework.Vector3.DistanceSquared(value1, value2);
			lua.PushNumber((double)result);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 1;
	}

	public unsafe int Vector3_Func_Divide(IntPtr state)
	{
		try
		{
			// Divides component by component in float arithmetic. A zero divisor component yields
			// infinity or NaN in that component rather than an exception.
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);

			var result = Microsoft.Xna.Framework.Vector3.Divide(value1, value2);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Divide2(IntPtr state)
	{
		try
		{
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			// Scalar form: (2, 4, 6) divided by 2 writes (1, 2, 3) to slot 3.
			var value2 = lua.CheckNumber(2);

			var result = Microsoft.Xna.Framework.Vector3.Divide(value1, (float)value2);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Dot(IntPtr state)
	{
		try
		{
			// (1, 2, 3) dot (4, 5, 6) pushes 4 + 10 + 18 = 32.
			var vector1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var vector2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);

			var result = Microsoft.Xna.Framework.Vector3.Dot(vector1, vector2);
			lua.PushNumber((double)result);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 1;
	}

	public unsafe int Vector3_Func_Equals(IntPtr state)
	{
		try
		{
			// Compares slot 1 through its pointer with a copy of slot 2 using exact componentwise
			// float equality. Values that differ only by rounding therefore push false.
			var vec3 = (Vector3*) api.CheckVal(lua, 1);
			var other = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);

			var result = vec3->Equals(other);
			lua.PushBoolean(result);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 1;
	}

	public unsafe int Vector3_Func_Floor(IntPtr state)
	{
		try
		{
			// Floors slot 1 in place: (1.2, -1.2, 0) becomes (1, -2, 0).
			var value = (Vector3*) api.CheckVal(lua, 1);
			value->Floor();
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Floor2(IntPtr state)
	{
		try
		{
			// Static form: slot 1 is copied and left unchanged, and the floored copy is written to
			// slot 2.
			var value = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);

			var result = Microsoft.Xna.Framework.Vector3.Floor(value);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 2)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Hermite(IntPtr state)
	{
		try
		{
			// The curve starts at value1 when amount is 0 and ends at value2 when amount is 1.
			// Tangent1 and tangent2 set the slope at each end, and the result goes to slot 6.
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var tangent1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 3);
			var tangent2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 4);
			var amount = lua.CheckNumber(5);

			var result = Microsoft.Xna.Framework.Vector3.Hermite(value1, tangent1, value2, tangent2, (float)amount);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 6)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Length(IntPtr state)
	{
		try
		{
			// Reads through the slot 1 pointer without changing it: (3, 4, 0) pushes 5, and
			// LengthSquared below pushes 25.
			var vec3 = (Vector3*) api.CheckVal(lua, 1);

			var result = vec3->Length();
			lua.PushNumber((double)result);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 1;
	}

	public unsafe int Vector3_Func_LengthSquared(IntPtr state)
	{
		try
		{
			var vec3 = (Vector3*) api.CheckVal(lua, 1);

			var result = vec3->LengthSquared();
			lua.PushNumber((double)result);
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 1;
	}

	public unsafe int Vector3_Func_Lerp(IntPtr state)
	{
		try
		{
			// Computes value1 + (value2 - value1) * amount with no clamping. Amount 0.25 between
			// (0, 0, 0) and (4, 8, 0) gives (1, 2, 0), and amount 2 extrapolates to (8, 16, 0).
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);
			var amount = lua.CheckNumber(3);

			var result = Microsoft.Xna.Framework.Vector3.Lerp(value1, value2, (float)amount);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 4)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_LerpPrecise(IntPtr state)
	{
		try
		{
			// Computes (1 - amount) * value1 + amount * value2, so amount 1 returns value2 exactly
			// even when the inputs differ greatly in magnitude.
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);
			var amount = lua.CheckNumber(3);

			var result = Microsoft.Xna.Framework.Vector3.LerpPrecise(value1, value2, (float)amount);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 4)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Max(IntPtr state)
	{
		try
		{
			// Takes the larger value per component: (1, 5, 3) and (4, 2, 3) give (4, 5, 3). Min
			// below takes the smaller ones, giving (1, 2, 3).
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);

			var result = Microsoft.Xna.Framework.Vector3.Max(value1, value2);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Min(IntPtr state)
	{
		try
		{
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);

			var result = Microsoft.Xna.Framework.Vector3.Min(value1, value2);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Multiply(IntPtr state)
	{
		try
		{
			// Multiplies component by component: (1, 2, 3) times (4, 5, 6) gives (4, 10, 18).
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);

			var result = Microsoft.Xna.Framework.Vector3.Multiply(value1, value2);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Multiply2(IntPtr state)
	{
		try
		{
			// Scales every component by one number: (1, 2, 3) with factor 2 gives (2, 4, 6).
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var scaleFactor = lua.CheckNumber(2);

			var result = Microsoft.Xna.Framework.Vector3.Multiply(value1, (float)scaleFactor);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Negate(IntPtr state)
	{
		try
		{
			// Writes the sign-flipped copy to slot 2; slot 1 itself is unchanged.
			var value = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);

			var result = Microsoft.Xna.Framework.Vector3.Negate(value);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 2)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Normalize(IntPtr state)
	{
		try
		{
			// Normalizes slot 1 in place: (3, 4, 0) becomes (0.6, 0.8, 0). A zero-length vector
			// divides by a zero length and gives NaN components.
			var vector = (Vector3*) api.CheckVal(lua, 1);
			vector->Normalize();
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Normalize2(IntPtr state)
	{
		try
		{
			// Static form: slot 1 is only read, and the unit vector is written to slot 2.
			var vector = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);

			var result = Microsoft.Xna.Framework.Vector3.Normalize(vector);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 2)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Reflect(IntPtr state)
	{
		try
		{
			// The result is vector - 2 * dot(vector, normal) * normal, which expects a unit
			// normal. For example, (1, -1, 0) off normal (0, 1, 0) gives (1, 1, 0).
			var vector = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var normal = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);

			var result = Microsoft.Xna.Framework.Vector3.Reflect(vector, normal);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Round(IntPtr state)
	{
		try
		{
			// Rounds each component of slot 1 in place to the nearest integer: (1.4, -1.6, 0)
			// becomes (1, -2, 0).
			var vector = (Vector3*) api.CheckVal(lua, 1);
			vector->Round();
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Round2(IntPtr state)
	{
		try
		{
			var vector = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);

			var result = Microsoft.Xna.Framework.Vector3.Round(vector);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 2)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_SmoothStep(IntPtr state)
	{
		try
		{
			// SmoothStep clamps amount to the range 0 to 1 before easing. Amount 1.5 therefore
			// gives value2, and 0.5 gives the midpoint.
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);
			var amount = lua.CheckNumber(3);

			var result = Microsoft.Xna.Framework.Vector3.SmoothStep(value1, value2, (float)amount);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 4)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Subtract(IntPtr state)
	{
		try
		{
			// Computes slot 1 minus slot 2: (5, 7, 9) minus (4, 5, 6) writes (1, 2, 3) to slot 3.
			var value1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var value2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);

			var result = Microsoft.Xna.Framework.Vector3.Subtract(value1, value2);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

	public unsafe int Vector3_Func_Transform(IntPtr state)
	{
		try
		{
			// Unlike TransformNormal, this applies the matrix's translation. With a translation of
			// (10, 0, 0), the position (1, 0, 0) becomes (11, 0, 0).
			var position = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
			var matrix = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2);

			var result = Microsoft.Xna.Framework.Vector3.Transform(position, matrix);
			*((Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3)) = result;
		}
		catch (Exception e)
		{
			HandleError(e);
		}

		return 0;
	}

}
}
