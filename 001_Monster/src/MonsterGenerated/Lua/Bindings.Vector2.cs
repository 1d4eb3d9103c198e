/*
 * Builds the script-side type for Vector2 as a table of named native functions. Each function
 * reads its arguments from the Lua stack, hands any exception to HandleError, and returns how many
 * values it pushed. The table is then registered under metaName and published as a global under
 * shortName.
 */
using System;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{
		/// <summary>
		/// Builds and registers the script-side type for Vector2: the constructors, X and Y, Length
		/// and ToString. The value lives in the meta's value storage, so set_X and set_Y write
		/// through the pointer CheckVal returns and change the script's vector.
		/// </summary>
		unsafe LuaApi.LuaMeta Generate_Microsoft_Xna_Framework_Vector2(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj stays null until AddGenType returns below. The lambda captures the variable,
			// not its current value, so when scripts later call reserve, the function built by
			// CreateReserve(fn) gets the finished meta.
			LuaApi.LuaMeta metaObj = null;
			var fn = new Func<LuaApi.LuaMeta>(() => { return metaObj; });

			// Getters, ToString and Length push one value and return 1. Setters and constructors
			// return 0. create and create_0 store a new vector through the meta and slot index
			// that CheckMeta reads from argument 1, and create_0 takes x and y from arguments 2
			// and 3. The closing entry with a null name and null function marks the end of the
			// list, as Lua function registers expect. free shares closeFunc with __close.
			var fields = new LuaRegister[] {
			new LuaRegister { name = "reserve", function = CreateReserve(fn) },
			new LuaRegister { name = "isType", function = CreateIsType<Microsoft.Xna.Framework.Vector2>() },
			new LuaRegister { name = "ToString", function = (nint state) => { try { Microsoft.Xna.Framework.Vector2 stack_arg_0 = api.CheckVector2(lua, 1); lua.PushString(stack_arg_0.ToString()); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "Length", function = (nint state) => { try { Microsoft.Xna.Framework.Vector2 stack_arg_0 = api.CheckVector2(lua, 1); lua.PushNumber(stack_arg_0.Length()); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "create", function = (nint state) => { try { int metaRefIndex = 0; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRefIndex); meta.SetObj(metaRefIndex, new Microsoft.Xna.Framework.Vector2()); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "create_0", function = (nint state) => { try { int metaRefIndex = 0; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRefIndex); float x = (float)lua.CheckNumber(2); float y = (float)lua.CheckNumber(3); meta.SetObj(metaRefIndex, new Microsoft.Xna.Framework.Vector2(x, y)); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "set_X", function = (nint state) => { try { Microsoft.Xna.Framework.Vector2* __self = (Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1); __self->X = (float)lua.CheckNumber(2); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "get_X", function = (nint state) => { try { Microsoft.Xna.Framework.Vector2* __self = (Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1); lua.PushNumber(__self->X); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "set_Y", function = (nint state) => { try { Microsoft.Xna.Framework.Vector2* __self = (Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1); __self->Y = (float)lua.CheckNumber(2); return 0; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "get_Y", function = (nint state) => { try { Microsoft.Xna.Framework.Vector2* __self = (Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1); lua.PushNumber(__self->Y); return 1; } catch (Exception e) { return HandleError(e); } } },
			new LuaRegister { name = "__close", function = closeFunc },
			new LuaRegister { name = "__gc", function = gcFunc },
			new LuaRegister { name = "free", function = closeFunc },
			new LuaRegister { name = null, function = null },
			};

			// Assigning metaObj here is what fills the gap the fn closure reads.
			metaObj = api.AddGenType(typeof(Microsoft.Xna.Framework.Vector2), metaName, fields, 8);
			// Scripts reach the type by shortName, not by the longer metaName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
