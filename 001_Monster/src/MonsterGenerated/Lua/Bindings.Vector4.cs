/*
 * Builds the Lua-side binding tables for five .NET types: XNA Vector4, int arrays, MusicLayer
 * arrays, generic List<T> and byte arrays. Each Generate_ method fills a LuaRegister array with
 * lambdas that read their arguments by stack position through the api and lua members, call the
 * matching .NET member, and report the result. It then registers that array with api.AddGenType,
 * calls SetGlobal with shortName and returns the metatable object. Every wrapper catches
 * exceptions and hands them to HandleError. Every table shares the class's closeFunc and gcFunc
 * for "__close", "__gc" and "free".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using KeraLua;
using Monster;
using PlatformAPI;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

		/// <summary>
		/// Builds the Vector4 binding table. Vector4-typed results are not pushed: the wrapper
		/// passes them to api.SetVector4 with the stack slot just after its last input and returns
		/// 0. Float, int, bool and string results are pushed, and the wrapper returns 1. Worked
		/// example: Lerp(a, b, 0.5, out) with a=(0,0,0,0) and b=(2,4,6,8) hands (1,2,3,4) to slot
		/// 4. Lua numbers arrive as double and are cast to float, so they lose precision beyond
		/// float range.
		/// </summary>
		LuaApi.LuaMeta Generate_Microsoft_Xna_Framework_Vector4(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Stays null while the register table is built and is assigned only once AddGenType
			// returns, so nothing in the table may read it eagerly.
			LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable metaObj, not its current null value. The reserve
			// function created from it therefore sees the metatable that is assigned after
			// registration.
			var fn = new Func<LuaApi.LuaMeta>(() => { return metaObj; });

		    // Suffixes _0 and _1 separate .NET overloads that share a Lua name. The ref/out
		    // variants compute the same result as their plain forms. The set_X to set_W wrappers
		    // take a ref from api.CheckVal so that the write reaches the stored struct. A copy
		    // from CheckVector4 would change only a local. "__close" and "free" share closeFunc.
		    // The final entry, with a null name and a null function, is the terminator that the
		    // Lua C API's registration arrays require.
		    var fields = new LuaRegister[] {
			new LuaRegister { name = "reserve", function = CreateReserve(fn) },
			new LuaRegister { name = "ToString", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); string r; r = stack_arg_0.ToString(); lua.PushString(r); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Add", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Add(stack_arg_0, stack_arg_1); api.SetVector4(lua, 3, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Barycentric", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); Microsoft.Xna.Framework.Vector4 stack_arg_2 = api.CheckVector4(lua, 3); float stack_arg_3 = (float)lua.CheckNumber(4); float stack_arg_4 = (float)lua.CheckNumber(5); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Barycentric(stack_arg_0, stack_arg_1, stack_arg_2, stack_arg_3, stack_arg_4); api.SetVector4(lua, 6, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "CatmullRom", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); Microsoft.Xna.Framework.Vector4 stack_arg_2 = api.CheckVector4(lua, 3); Microsoft.Xna.Framework.Vector4 stack_arg_3 = api.CheckVector4(lua, 4); float stack_arg_4 = (float)lua.CheckNumber(5); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.CatmullRom(stack_arg_0, stack_arg_1, stack_arg_2, stack_arg_3, stack_arg_4); api.SetVector4(lua, 6, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Ceiling", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Ceiling(stack_arg_0); api.SetVector4(lua, 2, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Ceiling_0", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 r; Microsoft.Xna.Framework.Vector4.Ceiling(ref stack_arg_0, out r); api.SetVector4(lua, 2, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Clamp", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); Microsoft.Xna.Framework.Vector4 stack_arg_2 = api.CheckVector4(lua, 3); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Clamp(stack_arg_0, stack_arg_1, stack_arg_2); api.SetVector4(lua, 4, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Distance", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); float r; r = Microsoft.Xna.Framework.Vector4.Distance(stack_arg_0, stack_arg_1); lua.PushNumber(r); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "DistanceSquared", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); float r; r = Microsoft.Xna.Framework.Vector4.DistanceSquared(stack_arg_0, stack_arg_1); lua.PushNumber(r); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Divide", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Divide(stack_arg_0, stack_arg_1); api.SetVector4(lua, 3, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Divide_0", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); float stack_arg_1 = (float)lua.CheckNumber(2); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Divide(stack_arg_0, stack_arg_1); api.SetVector4(lua, 3, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Dot", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); float r; r = Microsoft.Xna.Framework.Vector4.Dot(stack_arg_0, stack_arg_1); lua.PushNumber(r); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Equals", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); object stack_arg_1 = api.CheckObj<object>(lua, 2); bool r; r = stack_arg_0.Equals(stack_arg_1); lua.PushBoolean(r); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Floor", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Floor(stack_arg_0); api.SetVector4(lua, 2, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Floor_0", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 r; Microsoft.Xna.Framework.Vector4.Floor(ref stack_arg_0, out r); api.SetVector4(lua, 2, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "GetHashCode", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); int r; r = stack_arg_0.GetHashCode(); lua.PushInteger(r); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Hermite", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); Microsoft.Xna.Framework.Vector4 stack_arg_2 = api.CheckVector4(lua, 3); Microsoft.Xna.Framework.Vector4 stack_arg_3 = api.CheckVector4(lua, 4); float stack_arg_4 = (float)lua.CheckNumber(5); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Hermite(stack_arg_0, stack_arg_1, stack_arg_2, stack_arg_3, stack_arg_4); api.SetVector4(lua, 6, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Length", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); float r; r = stack_arg_0.Length(); lua.PushNumber(r); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "LengthSquared", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); float r; r = stack_arg_0.LengthSquared(); lua.PushNumber(r); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Lerp", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); float stack_arg_2 = (float)lua.CheckNumber(3); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Lerp(stack_arg_0, stack_arg_1, stack_arg_2); api.SetVector4(lua, 4, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "LerpPrecise", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); float stack_arg_2 = (float)lua.CheckNumber(3); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.LerpPrecise(stack_arg_0, stack_arg_1, stack_arg_2); api.SetVector4(lua, 4, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Max", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Max(stack_arg_0, stack_arg_1); api.SetVector4(lua, 3, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Min", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Min(stack_arg_0, stack_arg_1); api.SetVector4(lua, 3, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Multiply", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Multiply(stack_arg_0, stack_arg_1); api.SetVector4(lua, 3, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Multiply_0", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); float stack_arg_1 = (float)lua.CheckNumber(2); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Multiply(stack_arg_0, stack_arg_1); api.SetVector4(lua, 3, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Negate", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Negate(stack_arg_0); api.SetVector4(lua, 2, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Normalize", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Normalize(stack_arg_0); api.SetVector4(lua, 2, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Normalize_0", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 r; Microsoft.Xna.Framework.Vector4.Normalize(ref stack_arg_0, out r); api.SetVector4(lua, 2, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Round", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Round(stack_arg_0); api.SetVector4(lua, 2, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Round_0", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 r; Microsoft.Xna.Framework.Vector4.Round(ref stack_arg_0, out r); api.SetVector4(lua, 2, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "SmoothStep", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); float stack_arg_2 = (float)lua.CheckNumber(3); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.SmoothStep(stack_arg_0, stack_arg_1, stack_arg_2); api.SetVector4(lua, 4, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Subtract", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Vector4 stack_arg_1 = api.CheckVector4(lua, 2); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Subtract(stack_arg_0, stack_arg_1); api.SetVector4(lua, 3, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Transform", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Matrix stack_arg_1 = api.CheckObj<Microsoft.Xna.Framework.Matrix>(lua, 2); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Transform(stack_arg_0, stack_arg_1); api.SetVector4(lua, 3, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Transform_0", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Matrix stack_arg_1 = api.CheckObj<Microsoft.Xna.Framework.Matrix>(lua, 2); Microsoft.Xna.Framework.Vector4 stack_arg_2 = api.CheckVector4(lua, 3); Microsoft.Xna.Framework.Vector4.Transform(ref stack_arg_0, ref stack_arg_1, out stack_arg_2); api.SetVector4(lua, 3, stack_arg_2); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Transform_1", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); Microsoft.Xna.Framework.Quaternion stack_arg_1 = api.CheckObj<Microsoft.Xna.Framework.Quaternion>(lua, 2); Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Transform(stack_arg_0, stack_arg_1); api.SetVector4(lua, 3, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "create", function = (nint state) => { try { int metaRefIndex = 0; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRefIndex); meta.SetObj(metaRefIndex, new Microsoft.Xna.Framework.Vector4()); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "create_0", function = (nint state) => { try { int metaRefIndex = 0; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRefIndex); float x = (float)lua.CheckNumber(2); meta.SetObj(metaRefIndex, new Microsoft.Xna.Framework.Vector4(x)); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "create_1", function = (nint state) => { try { int metaRefIndex = 0; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRefIndex); Microsoft.Xna.Framework.Vector2 value = api.CheckVector2(lua, 2); float z = (float)lua.CheckNumber(3); float w = (float)lua.CheckNumber(4); meta.SetObj(metaRefIndex, new Microsoft.Xna.Framework.Vector4(value, z, w)); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "create_2", function = (nint state) => { try { int metaRefIndex = 0; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRefIndex); Microsoft.Xna.Framework.Vector3 value = api.CheckVector3(lua, 2); float w = (float)lua.CheckNumber(3); meta.SetObj(metaRefIndex, new Microsoft.Xna.Framework.Vector4(value, w)); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "get_Zero", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.Zero; api.SetVector4(lua, 1, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "get_One", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.One; api.SetVector4(lua, 1, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "get_UnitX", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.UnitX; api.SetVector4(lua, 1, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "get_UnitY", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.UnitY; api.SetVector4(lua, 1, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "get_UnitZ", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.UnitZ; api.SetVector4(lua, 1, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "get_UnitW", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 r; r = Microsoft.Xna.Framework.Vector4.UnitW; api.SetVector4(lua, 1, r); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "set_X", function = (nint state) => { try { ref Microsoft.Xna.Framework.Vector4 stack_arg_0 = ref api.CheckVal<Microsoft.Xna.Framework.Vector4>(lua, 1); float value = (float)lua.CheckNumber(2); stack_arg_0.X = value; return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "get_X", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); float r; r = stack_arg_0.X; lua.PushNumber(r); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "set_Y", function = (nint state) => { try { ref Microsoft.Xna.Framework.Vector4 stack_arg_0 = ref api.CheckVal<Microsoft.Xna.Framework.Vector4>(lua, 1); float value = (float)lua.CheckNumber(2); stack_arg_0.Y = value; return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "get_Y", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); float r; r = stack_arg_0.Y; lua.PushNumber(r); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "set_Z", function = (nint state) => { try { ref Microsoft.Xna.Framework.Vector4 stack_arg_0 = ref api.CheckVal<Microsoft.Xna.Framework.Vector4>(lua, 1); float value = (float)lua.CheckNumber(2); stack_arg_0.Z = value; return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "get_Z", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); float r; r = stack_arg_0.Z; lua.PushNumber(r); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "set_W", function = (nint state) => { try { ref Microsoft.Xna.Framework.Vector4 stack_arg_0 = ref api.CheckVal<Microsoft.Xna.Framework.Vector4>(lua, 1); float value = (float)lua.CheckNumber(2); stack_arg_0.W = value; return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "get_W", function = (nint state) => { try { Microsoft.Xna.Framework.Vector4 stack_arg_0 = api.CheckVector4(lua, 1); float r; r = stack_arg_0.W; lua.PushNumber(r); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "__close", function = closeFunc },
			new LuaRegister { name = "__gc", function = gcFunc },
			new LuaRegister { name = "free", function = closeFunc },
			new LuaRegister { name = null, function = null },
			};

			// Registers the table for typeof(Vector4) under metaName. From this assignment on, fn
			// returns the metatable instead of null.
			metaObj = api.AddGenType(typeof(Microsoft.Xna.Framework.Vector4), metaName, fields, 16);
			// Makes the table reachable from scripts under shortName, for example to call create
			// or get_Zero.
			metaObj.SetGlobal(shortName);
			// The caller receives the same object that fn now yields.
			return metaObj;
		}

		/// <summary>
		/// Exposes int[] to Lua with a type test, element Get and Set, and sized creation. It uses
		/// the same deferred-metatable pattern as the Vector4 method.
		/// </summary>
		LuaApi.LuaMeta Generate_System_Int32_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Filled in only after AddGenType returns. Until then fn yields null.
			LuaApi.LuaMeta metaObj = null;
			// Captures metaObj by reference, so reserve sees the registered metatable.
			var fn = new Func<LuaApi.LuaMeta>(() => { return metaObj; });

		    // Indices go straight to the C# indexer, so they are zero-based. Get(arr, 0) reads the
		    // first element, and an index equal to the length throws IndexOutOfRangeException,
		    // which is passed to HandleError. Set narrows the Lua integer to int without a range
		    // check. create with size 0 gives an empty array, and a negative size makes the array
		    // constructor throw OverflowException. Get pushes its value and reports one result.
		    var fields = new LuaRegister[] {
			new LuaRegister { name = "reserve", function = CreateReserve(fn) },
			new LuaRegister { name = "isType", function = CreateIsType<int[]>() },
			new LuaRegister { name = "Get", function = (nint state) => { try { int[] arr = api.CheckObj<int[]>(lua, 1); int index1 = (int)lua.CheckInteger(2); int outVar = arr[index1]; lua.PushInteger(outVar); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "Set", function = (nint state) => { try { int[] arr = api.CheckObj<int[]>(lua, 1); int index1 = (int)lua.CheckInteger(2); int inVar = (int)lua.CheckInteger(3); arr[index1] = inVar; } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "create", function = (nint state) => { try { int metaRefIndex = 0; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRefIndex); int size = (int)lua.CheckInteger(2); meta.SetObj(metaRefIndex, new int[size]); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "__close", function = closeFunc },
			new LuaRegister { name = "__gc", function = gcFunc },
			new LuaRegister { name = "free", function = closeFunc },
			new LuaRegister { name = null, function = null },
			};

			// Registers the table for typeof(int[]) under metaName and assigns the metatable that
			// fn will return.
			metaObj = api.AddGenType(typeof(int[]), metaName, fields, 0);
			// Publishes the table under shortName so scripts can reach create and the other
			// entries.
			metaObj.SetGlobal(shortName);
			// Returns the registered metatable.
			return metaObj;
		}

		/// <summary>
		/// Exposes MusicLayer[] to Lua. Unlike the int and byte arrays, elements are objects, so
		/// Get passes the element to api.SetObj at slot 3 instead of pushing it.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_MusicLayer_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Null until registration completes.
			LuaApi.LuaMeta metaObj = null;
			// Same closure trick: reserve reads metaObj only when it is called, after assignment.
			var fn = new Func<LuaApi.LuaMeta>(() => { return metaObj; });

		    // Get(arr, i, out) stores arr[i] into slot 3 and returns 0. Set fetches the new
		    // element through CheckObj<MusicLayer>. Indexing is zero-based, and out-of-range
		    // indices throw into HandleError. An array made by create starts with every element at
		    // the default value of MusicLayer until Set fills it.
		    var fields = new LuaRegister[] {
			new LuaRegister { name = "reserve", function = CreateReserve(fn) },
			new LuaRegister { name = "isType", function = CreateIsType<Monster.MusicLayer[]>() },
			new LuaRegister { name = "Get", function = (nint state) => { try { Monster.MusicLayer[] arr = api.CheckObj<Monster.MusicLayer[]>(lua, 1); int index1 = (int)lua.CheckInteger(2); Monster.MusicLayer outVar = arr[index1]; api.SetObj(lua, 3, outVar); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "Set", function = (nint state) => { try { Monster.MusicLayer[] arr = api.CheckObj<Monster.MusicLayer[]>(lua, 1); int index1 = (int)lua.CheckInteger(2); Monster.MusicLayer inVar = api.CheckObj<Monster.MusicLayer>(lua, 3); arr[index1] = inVar; } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "create", function = (nint state) => { try { int metaRefIndex = 0; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRefIndex); int size = (int)lua.CheckInteger(2); meta.SetObj(metaRefIndex, new Monster.MusicLayer[size]); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "__close", function = closeFunc },
			new LuaRegister { name = "__gc", function = gcFunc },
			new LuaRegister { name = "free", function = closeFunc },
			new LuaRegister { name = null, function = null },
			};

			// Registers the table for typeof(MusicLayer[]) and stores the metatable for fn.
			metaObj = api.AddGenType(typeof(Monster.MusicLayer[]), metaName, fields, 0);
			// Publishes the table under shortName.
			metaObj.SetGlobal(shortName);
			// Returns the registered metatable.
			return metaObj;
		}

		/// <summary>
		/// A single generic builder that serves List&lt;T&gt; for any element type chosen by the
		/// caller. Elements move in and out through CheckObj&lt;T&gt; and SetObj, and the metatable
		/// is registered for the closed type typeof(List&lt;T&gt;).
		/// </summary>
		LuaApi.LuaMeta Generate_List<T>(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Assigned after AddGenType, as in the other builders.
			LuaApi.LuaMeta metaObj = null;
			// Deferred lookup, so CreateReserve never captures the initial null.
			var fn = new Func<LuaApi.LuaMeta>(() => { return metaObj; });

		    // Collection results (GetRange, ToArray) and get_Item go to the slot after the inputs
		    // through api.SetObj and return 0. Scalars are pushed and return 1. IndexOf returns -1
		    // when the item is absent. BinarySearch assumes a sorted list and returns the bitwise
		    // complement of the insertion point on a miss: searching 5 in [1,3,7] gives ~2, which
		    // is -3. Sort uses the default comparer. Insert accepts an index equal to Count.
		    // Setting Capacity below Count throws ArgumentOutOfRangeException, and HandleError
		    // receives it.
		    var fields = new LuaRegister[] {
			new LuaRegister { name = "reserve", function = CreateReserve(fn) },
			new LuaRegister { name = "isType", function = CreateIsType<List<T>>() },
			new LuaRegister { name = "Add", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); T item = api.CheckObj<T>(lua, 2); stack_arg_0.Add(item); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "BinarySearch", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); T item = api.CheckObj<T>(lua, 2); int r; r = stack_arg_0.BinarySearch(item); lua.PushInteger(r); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "Clear", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); stack_arg_0.Clear(); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "Contains", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); T item = api.CheckObj<T>(lua, 2); bool r; r = stack_arg_0.Contains(item); lua.PushBoolean(r); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "CopyTo", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); T[] array = api.CheckObj<T[]>(lua, 2); stack_arg_0.CopyTo(array); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "CopyTo_0", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); int index = (int)lua.CheckInteger(2); T[] array = api.CheckObj<T[]>(lua, 3); int arrayIndex = (int)lua.CheckInteger(4); int count = (int)lua.CheckInteger(5); stack_arg_0.CopyTo(index, array, arrayIndex, count); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "CopyTo_1", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); T[] array = api.CheckObj<T[]>(lua, 2); int arrayIndex = (int)lua.CheckInteger(3); stack_arg_0.CopyTo(array, arrayIndex); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "GetRange", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); int index = (int)lua.CheckInteger(2); int count = (int)lua.CheckInteger(3); List<T> r; r = stack_arg_0.GetRange(index, count); api.SetObj(lua, 4, r); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "IndexOf", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); T item = api.CheckObj<T>(lua, 2); int r; r = stack_arg_0.IndexOf(item); lua.PushInteger(r); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "IndexOf_0", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); T item = api.CheckObj<T>(lua, 2); int index = (int)lua.CheckInteger(3); int r; r = stack_arg_0.IndexOf(item, index); lua.PushInteger(r); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "IndexOf_1", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); T item = api.CheckObj<T>(lua, 2); int index = (int)lua.CheckInteger(3); int count = (int)lua.CheckInteger(4); int r; r = stack_arg_0.IndexOf(item, index, count); lua.PushInteger(r); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "Insert", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); int index = (int)lua.CheckInteger(2); T item = api.CheckObj<T>(lua, 3); stack_arg_0.Insert(index, item); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "LastIndexOf", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); T item = api.CheckObj<T>(lua, 2); int r; r = stack_arg_0.LastIndexOf(item); lua.PushInteger(r); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "LastIndexOf_0", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); T item = api.CheckObj<T>(lua, 2); int index = (int)lua.CheckInteger(3); int r; r = stack_arg_0.LastIndexOf(item, index); lua.PushInteger(r); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "LastIndexOf_1", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); T item = api.CheckObj<T>(lua, 2); int index = (int)lua.CheckInteger(3); int count = (int)lua.CheckInteger(4); int r; r = stack_arg_0.LastIndexOf(item, index, count); lua.PushInteger(r); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "Remove", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); T item = api.CheckObj<T>(lua, 2); bool r; r = stack_arg_0.Remove(item); lua.PushBoolean(r); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "RemoveAt", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); int index = (int)lua.CheckInteger(2); stack_arg_0.RemoveAt(index); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "RemoveRange", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); int index = (int)lua.CheckInteger(2); int count = (int)lua.CheckInteger(3); stack_arg_0.RemoveRange(index, count); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "Reverse", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); stack_arg_0.Reverse(); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "Reverse_0", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); int index = (int)lua.CheckInteger(2); int count = (int)lua.CheckInteger(3); stack_arg_0.Reverse(index, count); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "Sort", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); stack_arg_0.Sort(); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "ToArray", function = (nint state) => { try { T[] r; r = api.CheckObj<List<T>>(lua, 1).ToArray(); api.SetObj(lua, 2, r); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "TrimExcess", function = (nint state) => { try { List<T> stack_arg_0 = api.CheckObj<List<T>>(lua, 1); stack_arg_0.TrimExcess(); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "create", function = (nint state) => { try { int metaRefIndex = 0; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRefIndex); meta.SetObj(metaRefIndex, new List<T>()); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "create_0", function = (nint state) => { try { int metaRefIndex = 0; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRefIndex); int capacity = (int)lua.CheckInteger(2); meta.SetObj(metaRefIndex, new List<T>(capacity)); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "set_Capacity", function = (nint state) => { try { api.CheckObj<List<T>>(lua, 1).Capacity = (int)lua.CheckInteger(2); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "get_Capacity", function = (nint state) => { try { List<T> toObj = api.CheckObj<List<T>>(lua, 1); lua.PushInteger(toObj.Capacity); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "get_Count", function = (nint state) => { try { List<T> toObj = api.CheckObj<List<T>>(lua, 1); lua.PushInteger(toObj.Count); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "set_Item", function = (nint state) => { try { List<T> toObj = api.CheckObj<List<T>>(lua, 1); int index = (int)lua.CheckInteger(2); toObj[index] = api.CheckObj<T>(lua, 3); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "get_Item", function = (nint state) => { try { List<T> toObj = api.CheckObj<List<T>>(lua, 1); int index = (int)lua.CheckInteger(2); api.SetObj(lua, 3, toObj[index]); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "__close", function = closeFunc },
			new LuaRegister { name = "__gc", function = gcFunc },
			new LuaRegister { name = "free", function = closeFunc },
			new LuaRegister { name = null, function = null },
			};

			// Registers the table for the closed List<T> type. Each distinct T needs its own call
			// with its own metaName.
			metaObj = api.AddGenType(typeof(List<T>), metaName, fields, 0);
			// Publishes the table under shortName.
			metaObj.SetGlobal(shortName);
			// Returns the registered metatable.
			return metaObj;
		}

		/// <summary>
		/// Exposes byte[] to Lua with the same Get, Set and create shape as the int array binding.
		/// </summary>
		LuaApi.LuaMeta Generate_System_Byte_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Null until AddGenType returns below.
			LuaApi.LuaMeta metaObj = null;
			// Lets reserve read the metatable lazily after registration.
			var fn = new Func<LuaApi.LuaMeta>(() => { return metaObj; });

		    // Set casts the Lua integer to byte in an unchecked context, so only the low eight
		    // bits survive. For example, 300 is stored as 44 (300 - 256), and -1 as 255. Get
		    // pushes the element as an integer from 0 to 255. Indices are zero-based, and an index
		    // out of range throws into HandleError. create with a negative size throws
		    // OverflowException.
		    var fields = new LuaRegister[] {
			new LuaRegister { name = "reserve", function = CreateReserve(fn) },
			new LuaRegister { name = "isType", function = CreateIsType<byte[]>() },
			new LuaRegister { name = "Get", function = (nint state) => { try { byte[] arr = api.CheckObj<byte[]>(lua, 1); int index1 = (int)lua.CheckInteger(2); byte outVar = arr[index1]; lua.PushInteger(outVar); } catch (Exception e) { HandleError(e); } return 1; } },
			new LuaRegister { name = "Set", function = (nint state) => { try { byte[] arr = api.CheckObj<byte[]>(lua, 1); int index1 = (int)lua.CheckInteger(2); byte inVar = (byte)lua.CheckInteger(3); arr[index1] = inVar; } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "create", function = (nint state) => { try { int metaRefIndex = 0; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRefIndex); int size = (int)lua.CheckInteger(2); meta.SetObj(metaRefIndex, new byte[size]); } catch (Exception e) { HandleError(e); } return 0; } },
			new LuaRegister { name = "__close", function = closeFunc },
			new LuaRegister { name = "__gc", function = gcFunc },
			new LuaRegister { name = "free", function = closeFunc },
			new LuaRegister { name = null, function = null },
			};

			// Registers the table for typeof(byte[]) and stores the metatable for fn.
			metaObj = api.AddGenType(typeof(byte[]), metaName, fields, 0);
			// Publishes the table under shortName.
			metaObj.SetGlobal(shortName);
			// Returns the registered metatable.
			return metaObj;
		}

	}
}
