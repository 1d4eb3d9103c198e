/*
 * Registers Lua metatables for five gameplay types: TilemapMorphMask, TilemapMorph,
 * TooltipTriggerSystem, TooltipTrigger and TurbineSystem. Scripts can then construct these types,
 * call their methods and read or write selected members. Each Generate method builds an array of
 * named native callbacks and passes it, with the CLR type and metaName, to api.AddGenType. It then
 * publishes the resulting metatable as a Lua global under shortName. Callbacks read the target
 * object from stack slot 1 and their arguments from the following slots, and exceptions raised
 * inside a callback go to HandleError.
 */
using KeraLua;
using Monster.Engine;

using System;
using System.Collections.Generic;

namespace MonsterGenerated.Lua {

	internal partial class Bindings
	{

		/// <summary>
		/// Exposes only construction and the boundingBox member. The box is an AABB value copied to
		/// and from raw memory the script supplies in stack slot 2, which is why the method is
		/// marked unsafe.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TilemapMorphMask(string metaName, string shortName, LuaApi.LuaMeta genMeta = null,
		LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Declared as null first so the getMeta lambda captures the variable itself.
			// CreateReserve therefore sees the metatable assigned by AddGenType further down, even
			// though the lambda is built before that assignment happens.
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			// The last element, a default LuaRegister with no name and no function, ends the
			// registration list, so new callbacks must be inserted above it.
			var funcs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.TilemapMorphMask>() },
				new LuaRegister { name = "create", function = (state) => {
					try {
						int index;
						// create allocates a fresh managed object and stores it through the
						// metatable from slot 1, at the index CheckMeta hands back in its out
						// parameter. Nothing is pushed, so the script finds the object through
						// that slot rather than as a return value.
						api.CheckMeta(lua, 1, out index).SetObj(index, new Monster.Gameplay.Objects.TilemapMorphMask());
					} catch (Exception x) {
						HandleError(x);
					}
					// Zero results. This callback, like most in this file, hands data back by
					// writing into a slot the caller supplies, not by pushing values.
					return 0;
				}},
				new LuaRegister { name = "set_boundingBox", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorphMask>(lua, 1);
						// CheckVal yields a raw byte pointer to the value in slot 2. The pointer
						// is reinterpreted as an AABB and the whole struct is copied into
						// boundingBox, so the memory behind it must span at least sizeof(AABB)
						// bytes.
						byte* arg1_0 = api.CheckVal(lua, 2);
						obj0.boundingBox = *(AABB*)arg1_0;
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "get_boundingBox", function = (state) => {
					try {
						// Mirrors the setter: instead of pushing a result, it overwrites the
						// buffer in slot 2 with a copy of boundingBox. Later changes to the mask
						// therefore do not alter a box the script has already read.
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorphMask>(lua, 1);
						*(AABB*)api.CheckVal(lua, 2) = obj0.boundingBox;
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};
			// Assigning metaObj here is what makes getMeta return a real metatable once scripts
			// start calling reserve.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.TilemapMorphMask), metaName, funcs, 0);
			// Publishing under shortName lets scripts reach the type as a plain global, while
			// metaName is the key handed to AddGenType.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binds TilemapMorph's lifecycle, per-frame and drawing methods, plus SetMask, which
		/// accepts a TilemapMorphMask made through the binding above. The method is unsafe because
		/// Initialize reads a Vector2 from raw memory.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TilemapMorph(string metaName, string shortName, LuaApi.LuaMeta genMeta = null,
		LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var funcs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.TilemapMorph>() },
				new LuaRegister { name = "CreateParentObjectSystem", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1);
						var arg1_0 = api.CheckObj<GameSystem>(lua, 2);
						// The Lua integer is cast to uint. In an unchecked context a negative
						// argument wraps instead of failing; for example, -1 arrives as
						// 4294967295.
						var arg2_0 = (uint)lua.CheckInteger(3);
						var res = obj0.CreateParentObjectSystem(arg1_0, arg2_0);
						// The created system is written to slot 4, the slot right after the two
						// inputs, so a script must provide that slot to receive it.
						api.SetObj(lua, 4, res);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "InitializeForLoad", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1);
						var arg1_0 = api.CheckObj<GameSystem>(lua, 2);
						obj0.InitializeForLoad(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "Initialize", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1);
						var arg1_0 = api.CheckObj<GameSystem>(lua, 2);
						var arg2_0 = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
						// The Vector2 is dereferenced at once, so Initialize gets a copy and the
						// script's buffer in slot 4 is not tied to the object afterwards.
						var arg3_0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						// Unlike the Vector2, the list is fetched as an object from slot 5 rather
						// than copied out of raw memory.
						var arg4_0 = api.CheckObj<List<Microsoft.Xna.Framework.Vector2>>(lua, 5);
						var res = obj0.Initialize(arg1_0, arg2_0, arg3_0, arg4_0);
						// Initialize's result lands in slot 6, immediately after its five inputs.
						api.SetObj(lua, 6, res);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "OnChamberActivate", function = (state) => {
					try {
						// The activate, deactivate and Update bindings each forward one call. The
						// binding itself enforces no order among them, so any sequencing is up to
						// the calling script.
						api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1).OnChamberActivate();
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "OnChamberDeactivate", function = (state) => {
					try {
						api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1).OnChamberDeactivate();
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "Update", function = (state) => {
					try {
						api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1).Update();
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "SetMask", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1);
						var arg1_0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorphMask>(lua, 2);
						// The mask is taken from slot 2 as a TilemapMorphMask object, so it has to
						// be created through that type's own create first.
						obj0.SetMask(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "BuildBowels", function = (state) => {
					try {
						api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1).BuildBowels();
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawBackground", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1);
						// Each draw entry point fetches the BatchManager from slot 2 and forwards
						// it unchanged. The binding issues no draw calls of its own and imposes no
						// order between DrawBackground, Draw, DrawCamo, DrawDebug and
						// DrawLightMask.
						var arg1_0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						obj0.DrawBackground(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "Draw", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1);
						var arg1_0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						obj0.Draw(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawCamo", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1);
						var arg1_0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						obj0.DrawCamo(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawDebug", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1);
						var arg1_0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						obj0.DrawDebug(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawLightMask", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1);
						var arg1_0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						obj0.DrawLightMask(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "create", function = (state) => {
					try {
						int index;
						api.CheckMeta(lua, 1, out index).SetObj(index, new Monster.Gameplay.Objects.TilemapMorph());
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "get_CircuitNode", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 1);
						// CircuitNode is read-only from Lua: the table has no set_CircuitNode
						// entry, and the value is written into slot 2 instead of being returned.
						api.SetObj(lua, 2, obj0.CircuitNode);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.TilemapMorph), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Needs no unsafe context because none of its callbacks touch raw value memory. It only
		/// gathers TooltipTrigger objects through Add and forwards lifecycle calls.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TooltipTriggerSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null,
		LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var funcs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.TooltipTriggerSystem>() },
				new LuaRegister { name = "Add", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TooltipTriggerSystem>(lua, 1);
						var arg1_0 = api.CheckObj<Monster.Gameplay.Objects.TooltipTrigger>(lua, 2);
						obj0.Add(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "InitializeForLoad", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TooltipTriggerSystem>(lua, 1);
						var arg1_0 = api.CheckObj<GameSystem>(lua, 2);
						obj0.InitializeForLoad(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "ReloadLocale", function = (state) => {
					try {
						api.CheckObj<Monster.Gameplay.Objects.TooltipTriggerSystem>(lua, 1).ReloadLocale();
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "Update", function = (state) => {
					try {
						api.CheckObj<Monster.Gameplay.Objects.TooltipTriggerSystem>(lua, 1).Update();
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "create", function = (state) => {
					try {
						int index;
						api.CheckMeta(lua, 1, out index).SetObj(index, new Monster.Gameplay.Objects.TooltipTriggerSystem());
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.TooltipTriggerSystem), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binds TooltipTrigger. Initialize is the widest call in this file: nine inputs mixing
		/// copied Vector2 memory, integers, numbers, booleans and LocToken objects.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TooltipTrigger(string metaName, string shortName, LuaApi.LuaMeta genMeta = null,
		LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var funcs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.TooltipTrigger>() },
				new LuaRegister { name = "CreateParentObjectSystem", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TooltipTrigger>(lua, 1);
						var arg1_0 = api.CheckObj<GameSystem>(lua, 2);
						// This is the same uint cast as TilemapMorph's CreateParentObjectSystem,
						// with the same wrap-around for negative input, and the result goes to
						// slot 4.
						var arg2_0 = (uint)lua.CheckInteger(3);
						var res = obj0.CreateParentObjectSystem(arg1_0, arg2_0);
						api.SetObj(lua, 4, res);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "InitializeForLoad", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TooltipTrigger>(lua, 1);
						var arg1_0 = api.CheckObj<GameSystem>(lua, 2);
						obj0.InitializeForLoad(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "Initialize", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TooltipTrigger>(lua, 1);
						var arg1_0 = api.CheckObj<GameSystem>(lua, 2);
						// Arguments occupy slots 2 through 10 in the order of Initialize's
						// parameters, and the result is written to slot 11. Inserting a parameter
						// shifts every later slot, including the result slot.
						var arg2_0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						// The Lua integer is narrowed to int. Values outside the int range lose
						// their high bits in an unchecked context.
						var arg3_0 = (int)lua.CheckInteger(4);
						var arg4_0 = api.CheckObj<LocToken>(lua, 5);
						var arg5_0 = api.CheckObj<LocToken>(lua, 6);
						// ToBoolean never rejects its argument. Nil or an omitted value becomes
						// false, and anything other than nil or false becomes true, so slots 7, 9
						// and 10 tolerate being left out.
						var arg6_0 = lua.ToBoolean(7);
						// CheckNumber returns a double that is narrowed to float, so digits beyond
						// float precision are dropped; for example, 0.1 becomes 0.100000001.
						var arg7_0 = (float)lua.CheckNumber(8);
						var arg8_0 = lua.ToBoolean(9);
						var arg9_0 = lua.ToBoolean(10);
						var res = obj0.Initialize(arg1_0, arg2_0, arg3_0, arg4_0, arg5_0, arg6_0, arg7_0, arg8_0, arg9_0);
						api.SetObj(lua, 11, res);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "ReloadLocale", function = (state) => {
					try {
						api.CheckObj<Monster.Gameplay.Objects.TooltipTrigger>(lua, 1).ReloadLocale();
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "Update", function = (state) => {
					try {
						api.CheckObj<Monster.Gameplay.Objects.TooltipTrigger>(lua, 1).Update();
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "create", function = (state) => {
					try {
						int index;
						api.CheckMeta(lua, 1, out index).SetObj(index, new Monster.Gameplay.Objects.TooltipTrigger());
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "get_IsTriggered", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TooltipTrigger>(lua, 1);
						// This is the one accessor that pushes its result and returns 1, because a
						// bool is a plain Lua value with no caller buffer to fill.
						lua.PushBoolean(obj0.IsTriggered);
					} catch (Exception x) {
						HandleError(x);
					}
					return 1;
				}},
				new LuaRegister { name = "get_CircuitNode", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TooltipTrigger>(lua, 1);
						// Like TilemapMorph's accessor, CircuitNode is delivered into slot 2
						// rather than pushed.
						api.SetObj(lua, 2, obj0.CircuitNode);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.TooltipTrigger), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binds TurbineSystem: collecting turbines through Add, per-frame and chamber callbacks,
		/// and two draw passes that each take a BatchManager.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TurbineSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null,
		LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var funcs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.TurbineSystem>() },
				new LuaRegister { name = "Add", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TurbineSystem>(lua, 1);
						var arg1_0 = api.CheckObj<Monster.Gameplay.Objects.Turbine>(lua, 2);
						// Add forwards the Turbine object from slot 2 to the system.
						obj0.Add(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "InitializeForLoad", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TurbineSystem>(lua, 1);
						var arg1_0 = api.CheckObj<GameSystem>(lua, 2);
						obj0.InitializeForLoad(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "Update", function = (state) => {
					try {
						api.CheckObj<Monster.Gameplay.Objects.TurbineSystem>(lua, 1).Update();
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "OnChamberDeactivate", function = (state) => {
					try {
						api.CheckObj<Monster.Gameplay.Objects.TurbineSystem>(lua, 1).OnChamberDeactivate();
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "OnChamberActivate", function = (state) => {
					try {
						api.CheckObj<Monster.Gameplay.Objects.TurbineSystem>(lua, 1).OnChamberActivate();
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawLevelBackground", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TurbineSystem>(lua, 1);
						var arg1_0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						// DrawLevelBackground and DrawForeground1 are separate entries, so the
						// caller decides when each pass runs relative to other drawing.
						obj0.DrawLevelBackground(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawForeground1", function = (state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.TurbineSystem>(lua, 1);
						var arg1_0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						obj0.DrawForeground1(arg1_0);
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "create", function = (state) => {
					try {
						int index;
						api.CheckMeta(lua, 1, out index).SetObj(index, new Monster.Gameplay.Objects.TurbineSystem());
					} catch (Exception x) {
						HandleError(x);
					}
					return 0;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};
			// As in the other Generate methods, this assignment is what makes the reserve
			// callback's getMeta return this metatable.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.TurbineSystem), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
