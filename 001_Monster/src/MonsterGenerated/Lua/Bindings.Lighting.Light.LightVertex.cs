/*
 * Builds the Lua-side view of several game types: one method per type fills a table of named C#
 * callbacks and registers it through `api.AddGenType`, which returns a `LuaMeta` that is then
 * published as a Lua global. Each method follows the same order: declare `metaObj`, build the
 * callback table, register it, set the global, return the meta. Scripts read and write fields
 * through `get_`/`set_` callbacks, and enum types expose their members as integer getters.
 * Value-typed results such as `Vector2` and arrays are written into a slot the script passes as
 * argument 2 rather than pushed as a new result.
 */
using KeraLua;
using System;
using Monster.Gameplay.Objects;

namespace MonsterGenerated.Lua {
	using Monster.Engine;
	using static Monster.Scene.Lighting.Light;
	using static Monster.Gameplay.Objects.Monster.SpikeArmorSkill;
	using System.Security.Cryptography;
	using LuaMeta = Monster.Engine.LuaApi.LuaMeta;
	using MGXNA = Microsoft.Xna.Framework;
	using MGI = Microsoft.Xna.Framework.Input;
	using MGG = Microsoft.Xna.Framework.Graphics;
	unsafe partial class Bindings {
		#region manual
		/// <summary>
		/// Binds the light vertex type, giving scripts `position` and `texture` as `Vector2` slots
		/// and `alpha` as a number.
		/// </summary>
		LuaMeta Generate_Monster_Scene_Lighting_Light_LightVertex(string metaName, string shortName,
			LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			// `metaObj` is still null while the callback table is built, and is only assigned by
			// `AddGenType` below. `GetMeta` reads the captured variable when it is called, so
			// `CreateReserve` sees the registered meta rather than the null it held at
			// construction time.
			LuaMeta metaObj = null;
			LuaMeta GetMeta() {return metaObj;}
			// Each entry pairs a Lua-visible name with a callback. The empty `LuaRegister` at the
			// end marks the end of the list, as the Lua registration convention requires, so it
			// must stay last. `free` is mapped to the same function as `__close`, so a script can
			// release the object explicitly as well as through a to-be-closed variable or garbage
			// collection.
			LuaRegister[] lugs = new LuaRegister[]
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(GetMeta)},
				new LuaRegister() { name = "isType", function = CreateIsType<LightVertex>() },
				new LuaRegister() { name = "set_position", function = new LuaFunction(state => {
					try {
						// Argument 1 is the object being accessed. `CheckVal` returns a raw
						// pointer to the storage of argument 2, which the script must supply as a
						// `Vector2` value.
						var obj = api.CheckObj<Monster.Scene.Lighting.Light.LightVertex>(lua, 1); // #0
						var p_val = api.CheckVal(lua, 2);
						// The pointer is reinterpreted as a `Vector2` and copied out. This relies
						// on argument 2 really holding a `Vector2`-sized value.
						var val = *(Microsoft.Xna.Framework.Vector2*)p_val;
						obj.position = val;
					} catch(Exception ex){ HandleError(ex); }
				// The setter leaves nothing on the Lua stack, so it reports zero results.
				return 0;})
				},
				new LuaRegister() { name = "get_position", function = new LuaFunction(state => {
					try {
						// Unlike `get_alpha`, this getter returns nothing on the stack. The script
						// passes a `Vector2` holder as argument 2, and the current `position` is
						// written into that holder's memory.
						var obj = api.CheckObj<Monster.Scene.Lighting.Light.LightVertex>(lua, 1); // #0
						var val = obj.position;
						// `p_val2` points into the caller's own value, so the assignment below
						// changes the Lua-side object in place.
						var p_val2 = api.CheckVal(lua, 2);
						*(Microsoft.Xna.Framework.Vector2*)p_val2
							= val;
					} catch(Exception ex){ HandleError(ex); }
				return 0;})
				},
				new LuaRegister() { name = "set_texture", function = new LuaFunction(state => {
					try {
						// `set_texture` follows the same pointer-copy pattern as `set_position`.
						var obj = api.CheckObj<Monster.Scene.Lighting.Light.LightVertex>(lua, 1); // #0
						var p_val = api.CheckVal(lua, 2);
						var val = *(Microsoft.Xna.Framework.Vector2*)p_val;
						obj.texture = val;
					} catch(Exception ex){ HandleError(ex); }
				return 0;})
				},
				new LuaRegister() { name = "get_texture", function = new LuaFunction(state => {
					try {
						// `get_texture` writes into the caller-supplied holder in argument 2, like
						// `get_position`.
						var obj = api.CheckObj<Monster.Scene.Lighting.Light.LightVertex>(lua, 1); // #0
						var val = obj.texture;
						var p_val2 = api.CheckVal(lua, 2);
						*(Microsoft.Xna.Framework.Vector2*)p_val2
							= val;
					} catch(Exception ex){ HandleError(ex); }
				return 0;})
				},
				new LuaRegister() { name = "set_alpha", function = new LuaFunction(state => {
					try {
						var obj = api.CheckObj<Monster.Scene.Lighting.Light.LightVertex>(lua, 1); // #0
						// Lua numbers arrive as doubles and are narrowed to `float`, so precision
						// beyond single precision is dropped. For example, 0.1 is stored as about
						// 0.100000001.
						var val = (float)lua.CheckNumber(2); // #1
						obj.alpha = val;
					} catch(Exception ex){ HandleError(ex); }
				return 0;})
				},
				new LuaRegister() { name = "get_alpha", function = new LuaFunction(state => {
					try {
						var obj = api.CheckObj<Monster.Scene.Lighting.Light.LightVertex>(lua, 1); // #0
						var val = obj.alpha;
						// Plain numbers are pushed directly, so this getter reports one result,
						// unlike the `Vector2` getters.
						lua.PushNumber(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			// Registers the table under `metaName` for this type, and assigns `metaObj` so that
			// `GetMeta` now returns it.
			metaObj = api.AddGenType(typeof(Monster.Scene.Lighting.Light.LightVertex), metaName, lugs, 0);
			// Publishes the meta under the short name, so scripts reach the bindings through that
			// global.
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		#endregion
		/// <summary>
		/// Exposes `CreditsState` members to scripts as read-only integer getters. There are no
		/// setters or `create` entry.
		/// </summary>
		LuaMeta Generate_Monster_Gameplay_Sequences_SequenceCode_Credits_CreditsState(string metaName, string shortName,
			LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			LuaMeta metaObj = null;
			LuaMeta GetMeta() {return metaObj;}
			LuaRegister[] lugs = new LuaRegister[]
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(GetMeta)},
				new LuaRegister() { name = "get_INIT", function = new LuaFunction(state => {
					try {
						// The value is a literal written into the callback, not read from the enum
						// type. A change to the enum's values therefore does not reach these
						// getters.
						var val = 0;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_STROLL", function = new LuaFunction(state => {
					try {
						var val = 1;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_CREDITS", function = new LuaFunction(state => {
					try {
						var val = 2;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			// Enum-type metas are registered with 4 as the last argument, while the struct and
			// class metas in this document use 0.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Sequences.SequenceCode.Credits.CreditsState), metaName, lugs, 4);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		/// <summary>
		/// Same pattern for `Sequence0State`: nine members, numbered 0 to 8 in the order listed.
		/// </summary>
		LuaMeta Generate_Monster_Gameplay_Sequences_SequenceCode_Sequence0_Sequence0State(string metaName, string shortName,
			LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			LuaMeta metaObj = null;
			LuaMeta GetMeta() {return metaObj;}
			LuaRegister[] lugs = new LuaRegister[]
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(GetMeta)},
				new LuaRegister() { name = "get_INIT", function = new LuaFunction(state => {
					try {
						var val = 0;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_DISCOVERY", function = new LuaFunction(state => {
					try {
						var val = 1;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_DISCOVERY_EXAMINATION", function = new LuaFunction(state => {
					try {
						var val = 2;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_DISCOVERY_WAIT", function = new LuaFunction(state => {
					try {
						var val = 3;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_C4_PLANT_WAIT", function = new LuaFunction(state => {
					try {
						// As with the other members, `C4_PLANT_WAIT` reports a fixed 4 to scripts,
						// regardless of the enum's declared value.
						var val = 4;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_DETONATOR_PLANT", function = new LuaFunction(state => {
					try {
						var val = 5;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_DETONATOR_PLANT_WAIT", function = new LuaFunction(state => {
					try {
						var val = 6;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_EXPLOSION", function = new LuaFunction(state => {
					try {
						var val = 7;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_ENDING", function = new LuaFunction(state => {
					try {
						var val = 8;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Sequences.SequenceCode.Sequence0.Sequence0State), metaName, lugs, 4);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		/// <summary>
		/// Same pattern for `Sequence1State`: seven members, numbered 0 to 6.
		/// </summary>
		LuaMeta Generate_Monster_Gameplay_Sequences_SequenceCode_Sequence1_Sequence1State(string metaName, string shortName,
			LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			LuaMeta metaObj = null;
			LuaMeta GetMeta() {return metaObj;}
			LuaRegister[] lugs = new LuaRegister[]
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(GetMeta)},
				new LuaRegister() { name = "get_INIT", function = new LuaFunction(state => {
					try {
						var val = 0;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_PUZZLES", function = new LuaFunction(state => {
					try {
						var val = 1;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_PUZZLES_WAIT", function = new LuaFunction(state => {
					try {
						var val = 2;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_BRIDGE_UNLOCKED", function = new LuaFunction(state => {
					try {
						var val = 3;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_ENDING_UNLOCKED", function = new LuaFunction(state => {
					try {
						var val = 4;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_ENDING", function = new LuaFunction(state => {
					try {
						var val = 5;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_ENDING_EXAMINE", function = new LuaFunction(state => {
					try {
						var val = 6;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Sequences.SequenceCode.Sequence1.Sequence1State), metaName, lugs, 4);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		/// <summary>
		/// Same pattern for `Sequence2State`: four members, numbered 0 to 3.
		/// </summary>
		LuaMeta Generate_Monster_Gameplay_Sequences_SequenceCode_Sequence2_Sequence2State(string metaName, string shortName,
			LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			LuaMeta metaObj = null;
			LuaMeta GetMeta() {return metaObj;}
			LuaRegister[] lugs = new LuaRegister[]
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(GetMeta)},
				new LuaRegister() { name = "get_INIT", function = new LuaFunction(state => {
					try {
						var val = 0;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_OUTSIDE_1", function = new LuaFunction(state => {
					try {
						var val = 1;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_OUTSIDE_2", function = new LuaFunction(state => {
					try {
						var val = 2;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "get_ENDING", function = new LuaFunction(state => {
					try {
						var val = 3;
						lua.PushInteger(val);
					} catch(Exception ex){ HandleError(ex); }
				return 1;})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Sequences.SequenceCode.Sequence2.Sequence2State), metaName, lugs, 4);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		/// <summary>
		/// Binds `Spikes`, which, unlike the types above, has a `create` entry. Its three `Vector2`
		/// array fields (`normals`, `oldPositions`, `positions`) are exchanged as whole arrays.
		/// </summary>
		LuaMeta Generate_Monster_Gameplay_Objects_Monster_SpikeArmorSkill_Spikes(string metaName, string shortName,
			LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			LuaMeta metaObj = null;
			LuaMeta GetMeta() {return metaObj;}
			LuaRegister[] lugs = new LuaRegister[]
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(GetMeta)},
				new LuaRegister() { name = "isType", function = CreateIsType<Spikes>() },
				new LuaRegister() { name = "create", function = new LuaFunction(state => {
					try {
						// Argument 1 must be a userdata of this meta, and `udi` identifies its
						// slot. A fresh `Spikes` is stored there, so scripts construct through an
						// existing holder instead of receiving a new return value.
						var ud = api.CheckMeta(lua, 1, out int udi);  // this
						ud.SetObj(udi, new Spikes());
					} catch(Exception ex){ HandleError(ex); }
				return 0;})
				},
				new LuaRegister() { name = "set_normals", function = new LuaFunction(state => {
					try {
						var obj = api.CheckObj<Spikes>(lua, 1); // #0
						// The array is taken as an object from argument 2 and assigned to the
						// field as is.
						var val = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 2); // #1
						obj.normals = val;
					} catch(Exception ex){ HandleError(ex); }
				return 0;})
				},
				new LuaRegister() { name = "get_normals", function = new LuaFunction(state => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill.Spikes>(lua, 1); // #0
						var val = obj.normals;
						// As with the `Vector2` getters, the result goes into the holder the
						// script passed as argument 2, so the callback returns zero results.
						api.SetObj(lua, 2, val);
					} catch(Exception ex){ HandleError(ex); }
				return 0;})
				},
				new LuaRegister() { name = "set_oldPositions", function = new LuaFunction(state => {
					try {
						var obj = api.CheckObj<Spikes>(lua, 1); // #0
						var val = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 2); // #1
						// Same array assignment as `set_normals`, applied to `oldPositions`.
						obj.oldPositions = val;
					} catch(Exception ex){ HandleError(ex); }
				return 0;})
				},
				new LuaRegister() { name = "get_oldPositions", function = new LuaFunction(state => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill.Spikes>(lua, 1); // #0
						var val = obj.oldPositions;
						// Writes `oldPositions` into the argument-2 holder, like `get_normals`.
						api.SetObj(lua, 2, val);
					} catch(Exception ex){ HandleError(ex); }
				return 0;})
				},
				new LuaRegister() { name = "set_positions", function = new LuaFunction(state => {
					try {
						var obj = api.CheckObj<Spikes>(lua, 1); // #0
						var val = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 2); // #1
						// Same array assignment as `set_normals`, applied to `positions`.
						obj.positions = val;
					} catch(Exception ex){ HandleError(ex); }
				return 0;})
				},
				new LuaRegister() { name = "get_positions", function = new LuaFunction(state => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill.Spikes>(lua, 1); // #0
						var val = obj.positions;
						// Writes `positions` into the argument-2 holder, like `get_normals`.
						api.SetObj(lua, 2, val);
					} catch(Exception ex){ HandleError(ex); }
				return 0;})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			// Registered with 0, like the light vertex meta, and then published under `shortName`.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.SpikeArmorSkill.Spikes), metaName, lugs, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
	}	// internal class Bindings
}	// namespace
