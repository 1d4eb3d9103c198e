/*
 * Builds the Lua metatables through which scripts reach three engine types: Monster.Scene.Layer,
 * the LevelPaintMode enum and GlobalObjectSystems. Each Generate_ method fills a LuaRegister table
 * of wrappers, hands it to api.AddGenType along with the CLR type, publishes the result under
 * shortName with SetGlobal and returns it. Every wrapper reads its arguments off the Lua stack
 * (the instance first, where there is one), calls the C# member, reports the result by pushing it
 * or by writing it with api.SetObj, and returns the number of Lua results. Any exception in a
 * wrapper goes to HandleError.
 */
using System;
using System.Collections.Generic;
using KeraLua;

#pragma warning disable IDE0060 // Remove unused param

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{


		//Monster.Scene.Layer
		//Monster.Scene.LevelPaintMode
		//Monster.Scene.GlobalObjectSystems
		unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_Layer(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			// metaObj is still null while the table is being built. It gets its value from
			// AddGenType near the end of the method. The retMetaObj lambda captures the variable
			// rather than its current value, so the "reserve" function made from it sees the
			// finished metatable when a script calls it.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var retMetaObj = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
			// Lua has no overloading, so a second C# overload gets a suffixed name such as
			// DrawSprite_0. The entry with a null name and function ends the list, as the Lua
			// registration convention expects.
			var funcs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(retMetaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Layer>() },
				new LuaRegister { name = "DrawSprite", function = new LuaFunction((IntPtr state) => {
					// Stack index 1 is always the Layer instance for instance members, so a script
					// call passes the object first. If anything throws, HandleError runs and the
					// wrapper still returns its fixed result count.
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
						// The pointer from CheckVal is dereferenced into a local Vector2. The
						// method therefore gets a copy of the value stored on the Lua side, not a
						// reference to it.
						var param1 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						var param2 = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
						// The enum comes from a plain integer cast with no range check here. Any
						// integer becomes a SpriteLayerDrawMode value, even one that has no named
						// member.
						var param3 = (Monster.Scene.SpriteLayerDrawMode)lua.CheckInteger(5);
						obj.DrawSprite(param0,param1,param2,param3);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "DrawSprite_0", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
						var param1 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						var param2 = (float)lua.CheckNumber(4);
						var param3 = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 5);
						var param4 = (Monster.Scene.SpriteLayerDrawMode)lua.CheckInteger(6);
						obj.DrawSprite(param0,param1,(float)param2,param3,param4);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "RebuildCollisionBuckets", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						// The list is passed by reference as a CLR object, so anything
						// RebuildCollisionBuckets does to it is visible to the Lua holder of that
						// list.
						var param0 = api.CheckObj<List<Monster.Physics.CollisionBucket>>(lua, 2);
						obj.RebuildCollisionBuckets(param0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "PreprocessEdges", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						obj.PreprocessEdges();
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "GetPixelCollision", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						// CheckInteger yields a long and the int cast keeps only the low 32 bits
						// in an unchecked context. For example, 4294967301 (2^32 + 5) reaches
						// GetPixelCollision as 5.
						var param0 = (int)lua.CheckInteger(2);
						var param1 = (int)lua.CheckInteger(3);
						var ret_0 = obj.GetPixelCollision(param0,param1);
						// The return value is widened to long for Lua's integer type, and one
						// result is reported.
						lua.PushInteger((long)ret_0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 1;
				})},
				new LuaRegister { name = "IsInsideCollision", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var ret_0 = obj.IsInsideCollision(param0);
						// The bool goes to Lua as a native boolean, not as an object.
						lua.PushBoolean(ret_0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 1;
				})},
				new LuaRegister { name = "GetTileData", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = (int)lua.CheckInteger(2);
						var ret_0 = obj.GetTileData(param0);
						// The returned object is not pushed. It is written with api.SetObj into
						// stack index 3, one past the arguments, so the wrapper reports 0 results
						// and the script must supply that slot.
						api.SetObj(lua, 3, ret_0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "GetBucketFromPosition", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var ret_0 = obj.GetBucketFromPosition(param0);
						// Same output convention: the bucket for the given position is written to
						// index 3, the slot after the Vector2.
						api.SetObj(lua, 3, ret_0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "GetBucketFromPosition_0", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = (int)lua.CheckInteger(2);
						var param1 = (int)lua.CheckInteger(3);
						var ret_0 = obj.GetBucketFromPosition(param0,param1);
						// With two integer coordinates the output slot moves to index 4.
						api.SetObj(lua, 4, ret_0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "GetBucket", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = (int)lua.CheckInteger(2);
						var param1 = (int)lua.CheckInteger(3);
						var ret_0 = obj.GetBucket(param0,param1);
						// GetBucket also writes its result into index 4, after its two integer
						// arguments.
						api.SetObj(lua, 4, ret_0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "GetBucketByIndex", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = (int)lua.CheckInteger(2);
						var ret_0 = obj.GetBucketByIndex(param0);
						// A single integer index, so the bucket is written to index 3.
						api.SetObj(lua, 3, ret_0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "GetAdjacentBucketX", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = api.CheckObj<Monster.Physics.CollisionBucket>(lua, 2);
						var param1 = (int)lua.CheckInteger(3);
						var ret_0 = obj.GetAdjacentBucketX(param0,param1);
						// The neighbour bucket is written to index 4, after the source bucket and
						// the integer.
						api.SetObj(lua, 4, ret_0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "GetAdjacentBucketY", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = api.CheckObj<Monster.Physics.CollisionBucket>(lua, 2);
						var param1 = (int)lua.CheckInteger(3);
						var param2 = (int)lua.CheckInteger(4);
						var ret_0 = obj.GetAdjacentBucketY(param0,param1,param2);
						// Three arguments follow the instance, so the output slot is index 5.
						api.SetObj(lua, 5, ret_0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "PrepareChamber", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = api.CheckObj<Monster.Engine.Camera>(lua, 2);
						var param1 = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
						var param2 = api.CheckObj<Monster.Scene.ChamberTextureGraphics>(lua, 4);
						var param3 = api.CheckObj<Monster.Scene.ChamberCollision>(lua, 5);
						// All four arguments are CLR objects taken from stack indices 2 to 5, in
						// the order the C# signature declares.
						obj.PrepareChamber(param0,param1,param2,param3);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "ClearChamber", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						obj.ClearChamber();
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "RemoveTile", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = (int)lua.CheckInteger(2);
						obj.RemoveTile(param0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "ClearCollisionMaskAtIndex", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = (int)lua.CheckInteger(2);
						obj.ClearCollisionMaskAtIndex(param0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "Draw", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = api.CheckObj<Monster.Engine.Camera>(lua, 2);
						obj.Draw(param0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "DrawLightMask", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = api.CheckObj<Monster.Engine.Camera>(lua, 2);
						var param1 = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
						obj.DrawLightMask(param0,param1);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "AddFilth", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						var param0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						// The integer is cast to byte before MaterialType, so only its low 8 bits
						// survive. For example, 258 becomes 2.
						var param1 = (Monster.Engine.Materials.MaterialType)(byte)lua.CheckInteger(3);
						var param2 = (int)lua.CheckInteger(4);
						obj.AddFilth(param0,param1,param2);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "DrawPendingSpritesOnLayer", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						obj.DrawPendingSpritesOnLayer();
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "get_IsForeground", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						// Property getters are exposed as get_ functions that push the value and
						// report one result.
						lua.PushBoolean(obj.IsForeground);
					} catch(Exception err) {
						HandleError(err);
					}
					return 1;
				})},
				new LuaRegister { name = "get_bucketsW", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						lua.PushInteger((long)obj.bucketsW);
					} catch(Exception err) {
						HandleError(err);
					}
					return 1;
				})},
				new LuaRegister { name = "get_bucketsH", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.Layer>(lua, 1);
						lua.PushInteger((long)obj.bucketsH);
					} catch(Exception err) {
						HandleError(err);
					}
					return 1;
				})},
				new LuaRegister { name = "set_textureBits", function = new LuaFunction((IntPtr state) => {
					try {					
						// Static members take no instance, so the new value is read from index 1,
						// not index 2. The int cast truncates as it does for the instance methods.
						Monster.Scene.Layer.textureBits = (int)lua.CheckInteger(1);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "get_textureBits", function = new LuaFunction((IntPtr state) => {
					try {					
						// Static getters also take no instance argument. A script may call them
						// with an empty stack.
						lua.PushInteger((long)Monster.Scene.Layer.textureBits);
					} catch(Exception err) {
						HandleError(err);
					}
					return 1;
				})},
				new LuaRegister { name = "get_maxSpritesDrawnInOneFrame", function = new LuaFunction((IntPtr state) => {
					try {					
						lua.PushInteger((long)Monster.Scene.Layer.maxSpritesDrawnInOneFrame);
					} catch(Exception err) {
						HandleError(err);
					}
					return 1;
				})},
				new LuaRegister { name = "get_maxRandomGeneratorsPerChamber", function = new LuaFunction((IntPtr state) => {
					try {					
						lua.PushInteger((long)Monster.Scene.Layer.maxRandomGeneratorsPerChamber);
					} catch(Exception err) {
						HandleError(err);
					}
					return 1;
				})},
				new LuaRegister { name = "get_textureSize", function = new LuaFunction((IntPtr state) => {
					try {					
						lua.PushInteger((long)Monster.Scene.Layer.textureSize);
					} catch(Exception err) {
						HandleError(err);
					}
					return 1;
				})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null }
			};
			// AddGenType registers the table for the Layer type. Assigning metaObj here is what
			// gives the earlier retMetaObj lambda a non-null value.
			metaObj = api.AddGenType(typeof(Monster.Scene.Layer), metaName, funcs, 0);
			// Makes the metatable reachable from scripts as a global named shortName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		
		/// <summary>
		/// Exposes the enum only through read-only get_ functions, one per member, each pushing the
		/// member's integer value. There is no isType entry and no instance wrapper.
		/// </summary>
		unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_LevelPaintMode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var retMetaObj = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
			var funcs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(retMetaObj) },
				new LuaRegister { name = "get_FOREGROUND", function = new LuaFunction((IntPtr state) => {
					try {					
						// The enum is cast to long so Lua sees a plain integer. Scripts compare
						// against these numbers rather than against an enum object.
						lua.PushInteger((long)Monster.Scene.LevelPaintMode.FOREGROUND);
					} catch(Exception err) {
						HandleError(err);
					}
					return 1;
				})},
				new LuaRegister { name = "get_BACKGROUND", function = new LuaFunction((IntPtr state) => {
					try {					
						lua.PushInteger((long)Monster.Scene.LevelPaintMode.BACKGROUND);
					} catch(Exception err) {
						HandleError(err);
					}
					return 1;
				})},
				new LuaRegister { name = "get_ALL_LAYERS", function = new LuaFunction((IntPtr state) => {
					try {					
						lua.PushInteger((long)Monster.Scene.LevelPaintMode.ALL_LAYERS);
					} catch(Exception err) {
						HandleError(err);
					}
					return 1;
				})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null }
			};
			// The same registration pattern as for Layer, with a different final argument to
			// AddGenType.
			metaObj = api.AddGenType(typeof(Monster.Scene.LevelPaintMode), metaName, funcs, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		
		/// <summary>
		/// Besides type checking, the binding offers one instance method and a "create"
		/// constructor.
		/// </summary>
		unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_GlobalObjectSystems(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var retMetaObj = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
			var funcs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(retMetaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.GlobalObjectSystems>() },
				new LuaRegister { name = "InitializeForLoad", function = new LuaFunction((IntPtr state) => {
					try {					
						var obj = api.CheckObj<Monster.Scene.GlobalObjectSystems>(lua, 1);
						var param0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// The GameSystem argument is a CLR object at index 2, handed to
						// InitializeForLoad as is.
						obj.InitializeForLoad(param0);
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) => {
					try {
						// CheckMeta resolves the metatable object at index 1 and returns its id. A
						// new GlobalObjectSystems is then stored through that metatable with
						// SetObj, and nothing is pushed, so 0 results are reported.
						api.CheckMeta(lua, 1, out var metaId).SetObj<Monster.Scene.GlobalObjectSystems>(metaId, new Monster.Scene.GlobalObjectSystems());
					} catch(Exception err) {
						HandleError(err);
					}
					return 0;
				})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null }
			};
			// Registers the GlobalObjectSystems table, which makes the "reserve" closure valid,
			// and the next line publishes it as a global.
			metaObj = api.AddGenType(typeof(Monster.Scene.GlobalObjectSystems), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
