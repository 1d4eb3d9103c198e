/*
 * Builds and registers the Lua metatable for HumanConfig. It pairs a setter and a getter for each
 * field, adds type-check and reserve helpers, and routes __close, __gc and free to shared
 * handlers. It then hands the table to api.AddGenType and publishes the result as a Lua global.
 * Each accessor reads the object from stack slot 1 and, for setters, the new value from slot 2.
 */
using System;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HumanConfig(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			// The closure reads metaObj when reserve runs, not now, so it sees null until
			// AddGenType assigns it below; reserve only works after this method has returned.
			Func<LuaApi.LuaMeta> metaReserveFn = () => metaObj;
			// The trailing empty LuaRegister ends the list, following the Lua registration
			// convention of a null-named final entry; free shares closeFunc with __close so
			// scripts can release an object explicitly.
			LuaRegister[] reg = new LuaRegister[]{
				new LuaRegister { name="reserve", function = CreateReserve(metaReserveFn) },
				new LuaRegister { name="isType", function = CreateIsType<Monster.Gameplay.Objects.HumanConfig>() },
				new LuaRegister { name="set_weaponType", function = (IntPtr state) => {
					try {
						// CheckObj takes the target from slot 1, so Lua callers use method syntax
						// such as h:set_weaponType("x"); a wrong type there throws into
						// HandleError.
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						obj.weaponType = lua.CheckString(2);
					} catch (Exception e) { HandleError(e); }
					// Setters report zero return values to Lua; getters report one, the value they
					// pushed.
					return 0;
				} },
				new LuaRegister { name="get_weaponType", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						lua.PushString(obj.weaponType);
					} catch (Exception e) { HandleError(e); }
					return 1;
				} },
				new LuaRegister { name="set_facingDirection", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						// CheckInteger yields a 64-bit integer; the int cast keeps the low 32 bits
						// in an unchecked context, so 4294967301 stores as 5.
						obj.facingDirection = (int)lua.CheckInteger(2);
					} catch (Exception e) { HandleError(e); }
					return 0;
				} },
				new LuaRegister { name="get_facingDirection", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						lua.PushInteger(obj.facingDirection);
					} catch (Exception e) { HandleError(e); }
					return 1;
				} },
				new LuaRegister { name="set_isScientist", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						// ToBoolean does not type-check: nil and false give false, and any other
						// value, including 0 or an empty string, gives true.
						obj.isScientist = lua.ToBoolean(2);
					} catch (Exception e) { HandleError(e); }
					return 0;
				} },
				new LuaRegister { name="get_isScientist", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						lua.PushBoolean(obj.isScientist);
					} catch (Exception e) { HandleError(e); }
					return 1;
				} },
				new LuaRegister { name="set_hasAntenna", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						obj.hasAntenna = lua.ToBoolean(2);
					} catch (Exception e) { HandleError(e); }
					return 0;
				} },
				new LuaRegister { name="get_hasAntenna", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						lua.PushBoolean(obj.hasAntenna);
					} catch (Exception e) { HandleError(e); }
					return 1;
				} },
				new LuaRegister { name="set_armor", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						// The enum is set from its underlying int, and the cast does not check
						// that the number matches a defined ArmorType member.
						obj.armor = (Monster.Gameplay.Objects.ArmorType)(int)lua.CheckInteger(2);
					} catch (Exception e) { HandleError(e); }
					return 0;
				} },
				new LuaRegister { name="get_armor", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						lua.PushInteger((int)obj.armor);
					} catch (Exception e) { HandleError(e); }
					return 1;
				} },
				new LuaRegister { name="set_propAction", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						obj.propAction = (Monster.Gameplay.Objects.PropActionType)(int)lua.CheckInteger(2);
					} catch (Exception e) { HandleError(e); }
					return 0;
				} },
				new LuaRegister { name="get_propAction", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						lua.PushInteger((int)obj.propAction);
					} catch (Exception e) { HandleError(e); }
					return 1;
				} },
				new LuaRegister { name="set_color", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						// CheckNumber returns a double that is narrowed to float, so reading color
						// back can differ slightly, as 0.1 does.
						obj.color = (float)lua.CheckNumber(2);
					} catch (Exception e) { HandleError(e); }
					return 0;
				} },
				new LuaRegister { name="get_color", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						lua.PushNumber(obj.color);
					} catch (Exception e) { HandleError(e); }
					return 1;
				} },
				new LuaRegister { name="set_model", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						obj.model = (int)lua.CheckInteger(2);
					} catch (Exception e) { HandleError(e); }
					return 0;
				} },
				new LuaRegister { name="get_model", function = (IntPtr state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 1);
						lua.PushInteger(obj.model);
					} catch (Exception e) { HandleError(e); }
					return 1;
				} },
				new LuaRegister { name="__close", function = closeFunc },
				new LuaRegister { name="__gc", function = gcFunc },
				new LuaRegister { name="free", function = closeFunc },
				new LuaRegister()
			};
			// Adding the type must come before SetGlobal, and its result fills metaObj for the
			// reserve closure.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.HumanConfig), metaName, reg, 0);
			// Scripts reach this metatable by the global name shortName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
