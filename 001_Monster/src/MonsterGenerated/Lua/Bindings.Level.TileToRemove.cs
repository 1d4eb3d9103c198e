/*
 * Exposes four scene types to Lua: the TileToRemove struct, the TileLinesToRemove class, the
 * LightCreateMode enum and the Light class. Each Generate_ method builds a table of named
 * callbacks, registers it with api.AddGenType under metaName, publishes it as the global shortName
 * and returns the resulting meta. Struct data is reached through raw pointers from api.CheckVal,
 * while class instances come from api.CheckObj. Results either go onto the Lua stack (callbacks
 * that return 1) or are written into a value or object the caller passed in (callbacks that return
 * 0). Each callback routes any exception to HandleError instead of letting it cross into Lua.
 */
using System;
using KeraLua;
using Monster.Engine;
using Monster.Graphics;
using Microsoft.Xna.Framework;
using Monster.Scene;
using System.Collections.Concurrent;
using static Monster.Engine.LuaApi;

namespace MonsterGenerated.Lua
{
	unsafe partial class
		Bindings
	{

		/// <summary>
		/// Builds the metatable for the TileToRemove struct. Slot 1 of every callback is the
		/// userdata holding the struct. The getters and setters read and write it in place through
		/// a pointer, so a change made by set_x is seen by any later get_x on the same userdata.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Level_TileToRemove(string metaName, string shortName,
			LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable, not its current null value, so the reserve
			// callback created below sees the meta that AddGenType assigns later. Passing metaObj
			// directly would hand CreateReserve null.
			Func<LuaApi.LuaMeta> getMetaObj = () => metaObj;
			var funcTable = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister(){ name = "reserve", function = CreateReserve(getMetaObj)},


				new KeraLua.LuaRegister() { name = "CompareTo", function = new KeraLua.LuaFunction( (state)=>{ try { Monster.Scene.Level.TileToRemove* thisPtr = (Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 1);
// The second operand is dereferenced, so it is copied out of its userdata. thisPtr, by contrast,
// still points into the first userdata.
Monster.Scene.Level.TileToRemove __instance = *(Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 2);

// The int from CompareTo is pushed unchanged, so Lua sees its sign (negative, zero or positive)
// exactly as C# returned it.
var __result = thisPtr->CompareTo(__instance);
lua.PushInteger(__result);
}catch(Exception e){HandleError(e);} return 1;	}) },
				new KeraLua.LuaRegister() { name = "Equals", function = new KeraLua.LuaFunction( (state)=>{ try { Monster.Scene.Level.TileToRemove* thisPtr = (Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 1);
// Equals receives a copy of the struct read from slot 2. A non-struct argument is rejected by
// CheckVal before any comparison happens.
Monster.Scene.Level.TileToRemove obj = *(Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 2);

var __result = thisPtr->Equals(obj);
lua.PushBoolean(__result);
}catch(Exception e){HandleError(e);} return 1;	}) },

				new KeraLua.LuaRegister() { name = "set_x", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Level.TileToRemove* __self = (Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 1);
// CheckInteger yields a 64-bit Lua integer and the cast keeps its low 32 bits. In an unchecked
// context, 4294967301 (2^32 + 5) would store 5.
int value = (int)lua.CheckInteger(2);

// Writes straight into the userdata's memory, so there is no copy to commit back. The callback
// returns 0 because it pushes nothing.
__self->x = value;} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister() { name = "get_x", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Level.TileToRemove* __self = (Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 1);

int __result = __self->x;
lua.PushInteger(__result);} catch(Exception e){HandleError(e);} return 1; }) },
				new KeraLua.LuaRegister() { name = "set_y", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Level.TileToRemove* __self = (Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 1);
int value = (int)lua.CheckInteger(2);

__self->y = value;} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister() { name = "get_y", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Level.TileToRemove* __self = (Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 1);

int __result = __self->y;
lua.PushInteger(__result);} catch(Exception e){HandleError(e);} return 1; }) },
				new KeraLua.LuaRegister() { name = "set_width", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Level.TileToRemove* __self = (Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 1);
int value = (int)lua.CheckInteger(2);

__self->width = value;} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister() { name = "get_width", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Level.TileToRemove* __self = (Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 1);

int __result = __self->width;
lua.PushInteger(__result);} catch(Exception e){HandleError(e);} return 1; }) },
				new KeraLua.LuaRegister() { name = "set_index", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Level.TileToRemove* __self = (Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 1);
int value = (int)lua.CheckInteger(2);

__self->index = value;} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister() { name = "get_index", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Level.TileToRemove* __self = (Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 1);

int __result = __self->index;
lua.PushInteger(__result);} catch(Exception e){HandleError(e);} return 1; }) },
				new KeraLua.LuaRegister(){ name = "__close", function = closeFunc },
				new KeraLua.LuaRegister(){ name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister(){ name = "free", function = closeFunc },
				new KeraLua.LuaRegister(),
			};
			// The last argument differs by kind across this file: 16 for this struct, 4 for the
			// enum and 0 for both classes. Keep it matched to the registered type when editing.
			metaObj = api.AddGenType(typeof(Monster.Scene.Level.TileToRemove), metaName, funcTable, 16);


			// Publishing the global comes only after registration, so scripts never see shortName
			// bound to an incomplete meta.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the metatable for the TileLinesToRemove class. Unlike the struct, instances are
		/// managed objects fetched with CheckObj, and the only constructor path is create.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Level_TileLinesToRemove(string metaName, string shortName,
			LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMetaObj = () => metaObj;
			var funcTable = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister(){ name = "reserve", function = CreateReserve(getMetaObj)},

				new KeraLua.LuaRegister(){ name = "isType", function = CreateIsType<Monster.Scene.Level.TileLinesToRemove>() },


				new KeraLua.LuaRegister() { name = "Equals", function = new KeraLua.LuaFunction( (state)=>{ try { Monster.Scene.Level.TileLinesToRemove __self = api.CheckObj<Monster.Scene.Level.TileLinesToRemove>(lua, 1);
// Both operands must be TileLinesToRemove objects. CheckObj on slot 2 rejects other types before
// Equals runs.
Monster.Scene.Level.TileLinesToRemove b = api.CheckObj<Monster.Scene.Level.TileLinesToRemove>(lua, 2);

var __result = __self.Equals(b);
lua.PushBoolean(__result);
}catch(Exception e){HandleError(e);} return 1;	}) },

				new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state)=> { try { int thisIdx;
// Slot 1 is the meta target that create fills in. thisIdx is the stack index where the new object
// must be stored.
LuaMeta meta = api.CheckMeta(lua, 1, out thisIdx);
// The single constructor argument goes through the same 64-bit to int narrowing as the struct
// setters.
int ln = (int)lua.CheckInteger(2);

// The new object is attached to the Lua value at thisIdx rather than pushed, which is why the
// callback returns 0.
meta.SetObj(thisIdx, new Monster.Scene.Level.TileLinesToRemove(ln));} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister(){ name = "__close", function = closeFunc },
				new KeraLua.LuaRegister(){ name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister(){ name = "free", function = closeFunc },
				new KeraLua.LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Scene.Level.TileLinesToRemove), metaName, funcTable, 0);



			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds a metatable for the LightCreateMode enum that exposes only read-only getters for
		/// its two members.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Lighting_LightCreateMode(string metaName, string shortName,
			LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMetaObj = () => metaObj;
			// Each getter ignores its arguments and pushes the member's integer value.
			// Light.Initialize and create_0 cast that same integer back to LightCreateMode, so
			// values round-trip.
			var funcTable = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister(){ name = "reserve", function = CreateReserve(getMetaObj)},


				new KeraLua.LuaRegister(){ name = "get_UPDATE_MESH_ON_INIT", function = new LuaFunction((s) => { try { lua.PushInteger((int)Monster.Scene.Lighting.LightCreateMode.UPDATE_MESH_ON_INIT);} catch(Exception e){HandleError(e);} return 1; }) },
				new KeraLua.LuaRegister(){ name = "get_DONT_UPDATE_MESH_ON_INIT", function = new LuaFunction((s) => { try { lua.PushInteger((int)Monster.Scene.Lighting.LightCreateMode.DONT_UPDATE_MESH_ON_INIT);} catch(Exception e){HandleError(e);} return 1; }) },
				new KeraLua.LuaRegister(){ name = "__close", function = closeFunc },
				new KeraLua.LuaRegister(){ name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister(){ name = "free", function = closeFunc },
				new KeraLua.LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Scene.Lighting.LightCreateMode), metaName, funcTable, 4);


			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the metatable for the Light class. It offers two construction paths (create with
		/// no arguments, create_0 with full arguments), Initialize for an existing instance, and
		/// accessors for fields and properties.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Lighting_Light(string metaName, string shortName,
			LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMetaObj = () => metaObj;
			var funcTable = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister(){ name = "reserve", function = CreateReserve(getMetaObj)},

				new KeraLua.LuaRegister(){ name = "isType", function = CreateIsType<Monster.Scene.Lighting.Light>() },


				new KeraLua.LuaRegister() { name = "Initialize", function = new KeraLua.LuaFunction( (state)=>{ try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);
// Arguments are taken positionally. Slot 1 is the light, slots 2 to 11 mirror Initialize's
// parameters in order, and slot 12 receives the result. Reordering the parameters requires
// changing every index below.
Monster.Engine.GameSystem system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
Monster.Scene.Lighting lighting = api.CheckObj<Monster.Scene.Lighting>(lua, 3);
// Vector2 and Color arrive as struct userdata and are copied out by dereferencing, so later Lua
// edits to those userdata do not affect the light.
Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
float radius = (float)lua.CheckNumber(5);
float angle = (float)lua.CheckNumber(6);
Microsoft.Xna.Framework.Color color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 7);
// ToBoolean uses Lua truthiness and never raises. A missing slot 8 (nil) means false, and any
// value other than nil or false means true.
bool ignoreNormalMaps = lua.ToBoolean(8);
float intensity = (float)lua.CheckNumber(9);
int flags = (int)lua.CheckInteger(10);
// The integer is cast to the enum without a range check. Any int, not just the two values exposed
// by LightCreateMode, reaches Initialize.
Monster.Scene.Lighting.LightCreateMode createMode = (Monster.Scene.Lighting.LightCreateMode)(int)lua.CheckInteger(11);

var __result = __self.Initialize(system, lighting, position, (float)radius, (float)angle, color, ignoreNormalMaps, (float)intensity, flags, createMode);
// The return value of Initialize is stored into the object the caller supplied at slot 12 instead
// of being pushed, so the callback returns 0.
api.SetObj(lua, 12, __result);
}catch(Exception e){HandleError(e);} return 0;	}) },
				new KeraLua.LuaRegister() { name = "SetPie", function = new KeraLua.LuaFunction( (state)=>{ try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);
// Both directions are copied from Vector2 userdata in slots 2 and 3 and passed to SetPie in that
// order.
Microsoft.Xna.Framework.Vector2 angle_dir = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
Microsoft.Xna.Framework.Vector2 cutoff_dir = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);

__self.SetPie(angle_dir, cutoff_dir);
}catch(Exception e){HandleError(e);} return 0;	}) },
				new KeraLua.LuaRegister() { name = "DrawDebug", function = new KeraLua.LuaFunction( (state)=>{ try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);
// Slot 2 must hold a PixelBatch object for the debug drawing call.
Monster.Graphics.PixelBatch batch = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 2);

__self.DrawDebug(batch);
}catch(Exception e){HandleError(e);} return 0;	}) },
				new KeraLua.LuaRegister() { name = "UpdateMesh", function = new KeraLua.LuaFunction( (state)=>{ try { api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1).UpdateMesh();
}catch(Exception e){HandleError(e);} return 0;	}) },
				new KeraLua.LuaRegister() { name = "Equals", function = new KeraLua.LuaFunction( (state)=>{ try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);
// Slot 2 must also be a Light. CheckObj rejects any other type before Equals runs.
Monster.Scene.Lighting.Light other = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 2);

var __result = __self.Equals(other);
lua.PushBoolean(__result);
}catch(Exception e){HandleError(e);} return 1;	}) },

				new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state)=> { try { int thisIdx;
// The parameterless constructor, attached to the meta target at thisIdx like every create callback
// in this file.
api.CheckMeta(lua, 1, out thisIdx).SetObj(thisIdx, new Monster.Scene.Lighting.Light());} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister() { name = "create_0", function = new KeraLua.LuaFunction((state)=> { try { int thisIdx;
// Same argument layout as Initialize in slots 2 to 11, but slot 1 is the meta target and the
// constructed light is attached there instead of being written to a slot 12.
Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out thisIdx);
Monster.Engine.GameSystem system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
Monster.Scene.Lighting lighting = api.CheckObj<Monster.Scene.Lighting>(lua, 3);
Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
float radius = (float)lua.CheckNumber(5);
float angle = (float)lua.CheckNumber(6);
Microsoft.Xna.Framework.Color color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 7);
bool ignoreNormalMaps = lua.ToBoolean(8);
float intensity = (float)lua.CheckNumber(9);
int flags = (int)lua.CheckInteger(10);
Monster.Scene.Lighting.LightCreateMode createMode = (Monster.Scene.Lighting.LightCreateMode)(int)lua.CheckInteger(11);

// The float casts repeat conversions already done when the locals were declared, so they do not
// change the values.
meta.SetObj(thisIdx, new Monster.Scene.Lighting.Light(system, lighting, position, (float)radius, (float)angle, color, ignoreNormalMaps, (float)intensity, flags, createMode));} catch(Exception e){HandleError(e);} return 0; }) },

				new KeraLua.LuaRegister() { name = "get_LightVertices", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);

// LightVertices is handed to the object the caller passed at slot 2 instead of being pushed.
api.SetObj(lua, 2, __self.LightVertices);} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister() { name = "get_LightVertexCount", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);

// LightVertexCount is pushed separately from LightVertices, letting a script learn how many
// entries to read.
int __result = __self.LightVertexCount;
lua.PushInteger(__result);} catch(Exception e){HandleError(e);} return 1; }) },
				new KeraLua.LuaRegister() { name = "get_Invalidated", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);

bool __result = __self.Invalidated;
lua.PushBoolean(__result);} catch(Exception e){HandleError(e);} return 1; }) },

				new KeraLua.LuaRegister() { name = "set_IsCastingShadows", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);
// ToBoolean again: omitting the value turns shadow casting off rather than raising an error.
bool value = lua.ToBoolean(2);

__self.IsCastingShadows = value;} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister() { name = "get_IsCastingShadows", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);

bool __result = __self.IsCastingShadows;
lua.PushBoolean(__result);} catch(Exception e){HandleError(e);} return 1; }) },
				new KeraLua.LuaRegister() { name = "set_Position", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);
// Slot 2 must be Vector2 userdata. The value is copied into a local before the Position setter
// runs.
Microsoft.Xna.Framework.Vector2* valuePtr = (Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
Microsoft.Xna.Framework.Vector2 _value = *valuePtr; Microsoft.Xna.Framework.Vector2* value = &_value;

// Position is assigned as a property, so whatever logic its setter holds runs on each call from
// Lua.
__self.Position = *value;} catch(Exception e){HandleError(e);} return 0;	}) },
				new KeraLua.LuaRegister() { name = "get_Position", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);

*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = __self.Position;} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister() { name = "set_radius", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);
// Lua numbers are doubles and the cast to float rounds them, so a script reading radius back may
// see a slightly different value.
float value = (float)lua.CheckNumber(2);

__self.radius = value;} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister() { name = "get_radius", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);

float __result = __self.radius;
lua.PushNumber(__result);} catch(Exception e){HandleError(e);} return 1; }) },
				new KeraLua.LuaRegister() { name = "set_intensity", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);
float value = (float)lua.CheckNumber(2);

__self.intensity = value;} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister() { name = "get_intensity", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);

float __result = __self.intensity;
lua.PushNumber(__result);} catch(Exception e){HandleError(e);} return 1; }) },
				new KeraLua.LuaRegister() { name = "set_color", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);
// Same copy-then-assign pattern as set_Position, applied to the color field.
Microsoft.Xna.Framework.Color* valuePtr = (Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2);
Microsoft.Xna.Framework.Color _value = *valuePtr; Microsoft.Xna.Framework.Color* value = &_value;

__self.color = *value;} catch(Exception e){HandleError(e);} return 0;	}) },
				new KeraLua.LuaRegister() { name = "get_color", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);

*(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2) = __self.color;} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister() { name = "set_aabb", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);
// The AABB is copied from the userdata in slot 2 and then written whole into the aabb field.
Monster.Engine.AABB* valuePtr = (Monster.Engine.AABB*)api.CheckVal(lua, 2);
Monster.Engine.AABB _value = *valuePtr; Monster.Engine.AABB* value = &_value;

__self.aabb = *value;} catch(Exception e){HandleError(e);} return 0;	}) },
				new KeraLua.LuaRegister() { name = "get_aabb", function = new KeraLua.LuaFunction((state)=> { try { Monster.Scene.Lighting.Light __self = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 1);

*(Monster.Engine.AABB*)api.CheckVal(lua, 2) = __self.aabb;} catch(Exception e){HandleError(e);} return 0; }) },
				new KeraLua.LuaRegister() { name = "get_maxInitialVertices", function = new KeraLua.LuaFunction( (state)=>{ try { lua.PushInteger(Monster.Scene.Lighting.Light.maxInitialVertices);} catch(Exception e){HandleError(e);} return 1;	}) },
				new KeraLua.LuaRegister(){ name = "__close", function = closeFunc },
				new KeraLua.LuaRegister(){ name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister(){ name = "free", function = closeFunc },
				new KeraLua.LuaRegister(),
			};
			// Class types register with 0 as the final argument, matching TileLinesToRemove.
			metaObj = api.AddGenType(typeof(Monster.Scene.Lighting.Light), metaName, funcTable, 0);
















			// The global is set only after AddGenType has filled metaObj, which also makes the
			// meta available to the reserve callback captured earlier.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
