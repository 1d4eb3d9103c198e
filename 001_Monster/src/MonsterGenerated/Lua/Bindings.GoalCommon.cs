/*
 * Exposes four gameplay types (GoalCommon, GoalSystem, GoalVariant and Goal) to Lua. Each
 * Generate_ method fills a LuaRegister table of named closures and hands it to api.AddGenType with
 * the CLR type and metaName. It then publishes the resulting meta as a global called shortName and
 * returns it. Instance wrappers take their receiver from stack slot 1 and their arguments from the
 * following slots; object and struct results are written into an extra slot the Lua caller
 * supplies, while integer, float and bool getters push their value instead. Any exception thrown
 * inside a wrapper's try block is passed to HandleError rather than propagating.
 */
using Monster.Engine;
using System;
using KeraLua;
using static Monster.Engine.LuaApi;
using static MonsterGenerated.Lua.Bindings;
namespace MonsterGenerated.Lua {
	unsafe partial class Bindings {
		/// <summary>
		/// Builds the Lua type for GoalCommon: reserve, isType, six bound members, and the close,
		/// gc and free hooks, all registered under metaName and exposed globally as shortName.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GoalCommon(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null) {
			// Stays null until AddGenType returns near the end of this method; genMetaFunc reads
			// it at call time, not at capture time.
			LuaApi.LuaMeta metaObj = null;
			// Local function that closes over metaObj by reference. CreateReserve receives this
			// getter rather than the value because metaObj is still null when the table is filled;
			// once registration finishes, the getter returns the real meta.
			LuaApi.LuaMeta genMetaFunc() {
				return metaObj;
			}
			// Holds thirteen slots but fills only indices 0 to 11, so the last entry keeps its
			// default null name and function, like the null-terminated luaL_Reg layout that
			// LuaRegister mirrors. Adding a binding means raising this size as well as adding the
			// entry.
			var funcs = new LuaRegister[ 13 ];
			funcs[ 0 ].name = "reserve";
			funcs[ 0 ].function = CreateReserve(genMetaFunc);
			funcs[ 1 ].name = "isType";
			funcs[ 1 ].function = CreateIsType<Monster.Gameplay.Objects.GoalCommon>();
			funcs[ 2 ].name = "GetAABB";
			// Every wrapper reads its arguments through the class-level lua and api members; the
			// state argument is not used.
			funcs[ 2 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalCommon _thisObj=api.CheckObj<Monster.Gameplay.Objects.GoalCommon>(lua, 1);
					// CheckVal yields a pointer to the struct stored in slot 2, and dereferencing
					// it copies the AABB into param0, so GetAABB cannot change the caller's box
					// through this copy.
					Monster.Engine.AABB param0 = *(Monster.Engine.AABB *)api.CheckVal(lua, 2);
					// Nothing is pushed. The result overwrites the AABB value the caller placed in
					// slot 3, which is why the wrapper returns 0; with arguments (goal, a, b), b
					// holds the answer afterwards.
					Monster.Engine.AABB ret = _thisObj.GetAABB(param0);
					*(Monster.Engine.AABB *)api.CheckVal(lua, 3) = ret;
				} catch( Exception e ) {
					// On failure nothing is written to slot 3, and the wrapper still returns 0
					// results to Lua.
					HandleError(e);
				}
				return 0;
			});
			funcs[ 3 ].name = "DrawAnus";
			funcs[ 3 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalCommon _thisObj=api.CheckObj<Monster.Gameplay.Objects.GoalCommon>(lua, 1);
					Monster.Graphics.BatchManager param0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					// Vector2 arguments use the same pointer copy as the AABB: the value in slot 3
					// is copied before DrawAnus runs.
					Microsoft.Xna.Framework.Vector2 param1 = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 3);
					_thisObj.DrawAnus(param0, param1);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 4 ].name = "DrawAnusLight";
			funcs[ 4 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalCommon _thisObj=api.CheckObj<Monster.Gameplay.Objects.GoalCommon>(lua, 1);
					Microsoft.Xna.Framework.Vector2 param0 = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 2);
					// Lua numbers arrive as double and are narrowed to float here, so precision
					// beyond float range or digits is lost.
					float param1 = (float)lua.CheckNumber(3);
					_thisObj.DrawAnusLight(param0, param1);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 5 ].name = "DestroyBulb";
			funcs[ 5 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalCommon _thisObj=api.CheckObj<Monster.Gameplay.Objects.GoalCommon>(lua, 1);
					Microsoft.Xna.Framework.Vector2 param0 = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 2);
					// CheckInteger returns a 64-bit Lua integer; the cast narrows it to int, and
					// this wrapper does no range check of its own.
					int param1 = (int)lua.CheckInteger(3);
					int param2 = (int)lua.CheckInteger(4);
					_thisObj.DestroyBulb(param0, param1, param2);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 6 ].name = "Draw";
			funcs[ 6 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalCommon _thisObj=api.CheckObj<Monster.Gameplay.Objects.GoalCommon>(lua, 1);
					Monster.Graphics.BatchManager param0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					Microsoft.Xna.Framework.Vector2 param1 = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 3);
					int param2 = (int)lua.CheckInteger(4);
					int param3 = (int)lua.CheckInteger(5);
					_thisObj.Draw(param0, param1, param2, param3);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 7 ].name = "CreateIndicatorLight";
			funcs[ 7 ].function = new LuaFunction(( state ) => {
				try {
					// Static member: there is no receiver, so the GameSystem comes from slot 1 and
					// the created Light is stored into slot 2 instead of being pushed.
					Monster.Scene.Lighting.Light ret = Monster.Gameplay.Objects.GoalCommon.CreateIndicatorLight(api.CheckObj<Monster.Engine.GameSystem>(lua, 1));
					api.SetObj(lua, 2, ret);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 8 ].name = "create";
			// Constructor binding. The Lua caller supplies the target in slot 1 and the
			// constructor's GameSystem argument in slot 2.
			funcs[ 8 ].function = new LuaFunction(( state ) => {
				try {
					int index;
					// CheckMeta validates slot 1 and reports through index where the new object
					// belongs; SetObj then attaches the freshly built GoalCommon at that position.
					LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out index);
					Monster.Engine.GameSystem demo = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
					meta.SetObj(index, new Monster.Gameplay.Objects.GoalCommon(demo));
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			// __close and free share closeFunc, so freeing explicitly and leaving a to-be-closed
			// variable run the same teardown, while collection goes through gcFunc.
			funcs[ 9 ].name = "__close";
			funcs[ 9 ].function = closeFunc;
			funcs[ 10 ].name = "__gc";
			funcs[ 10 ].function = gcFunc;
			funcs[ 11 ].name = "free";
			funcs[ 11 ].function = closeFunc;
			// Registration happens only after the table is complete; from this assignment on,
			// genMetaFunc and the reserve closure see a non-null meta.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.GoalCommon), metaName, funcs);
			// Makes the type reachable from Lua under shortName, independent of the internal
			// metaName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the Lua type for GoalSystem, the container that Goal objects are added to and
		/// that is indexed by position.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GoalSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null) {
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta genMetaFunc() {
				return metaObj;
			}
			// Fourteen entries (indices 0 to 13) plus one untouched trailing slot, following the
			// same terminator layout as the other tables.
			var funcs = new LuaRegister[ 15 ];
			funcs[ 0 ].name = "reserve";
			funcs[ 0 ].function = CreateReserve(genMetaFunc);
			funcs[ 1 ].name = "isType";
			funcs[ 1 ].function = CreateIsType<Monster.Gameplay.Objects.GoalSystem>();
			funcs[ 2 ].name = "InitializeForLoad";
			funcs[ 2 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalSystem _thisObj=api.CheckObj<Monster.Gameplay.Objects.GoalSystem>(lua, 1);
					Monster.Engine.GameSystem param0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
					// InitializeForLoad needs the GameSystem from slot 2; the wrapper forwards it
					// unchanged.
					_thisObj.InitializeForLoad(param0);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 3 ].name = "Add";
			funcs[ 3 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalSystem _thisObj=api.CheckObj<Monster.Gameplay.Objects.GoalSystem>(lua, 1);
					// Adds a Goal taken from slot 2. Goal separately exposes a parentSystem field
					// of this type, settable from Lua.
					Monster.Gameplay.Objects.Goal param0 = api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 2);
					_thisObj.Add(param0);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 4 ].name = "Update";
			funcs[ 4 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalSystem _thisObj=api.CheckObj<Monster.Gameplay.Objects.GoalSystem>(lua, 1);
					// Update and the other no-argument members only need the receiver in slot 1.
					_thisObj.Update();
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 5 ].name = "DrawLevelBackground";
			funcs[ 5 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalSystem _thisObj=api.CheckObj<Monster.Gameplay.Objects.GoalSystem>(lua, 1);
					Monster.Graphics.BatchManager param0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					_thisObj.DrawLevelBackground(param0);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 6 ].name = "OnChamberActivate";
			funcs[ 6 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalSystem _thisObj=api.CheckObj<Monster.Gameplay.Objects.GoalSystem>(lua, 1);
					_thisObj.OnChamberActivate();
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 7 ].name = "PostLevelLoad";
			funcs[ 7 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalSystem _thisObj=api.CheckObj<Monster.Gameplay.Objects.GoalSystem>(lua, 1);
					_thisObj.PostLevelLoad();
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 8 ].name = "create";
			funcs[ 8 ].function = new LuaFunction(( state ) => {
				try {
					int index;
					LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out index);
					// Unlike GoalCommon, the GoalSystem constructor takes no arguments, so only
					// the slot-1 target is read.
					meta.SetObj(index, new Monster.Gameplay.Objects.GoalSystem());
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 9 ].name = "get_Count";
			// Integer getter: it pushes the count and returns 1, unlike the object getters, which
			// write into a caller slot and return 0.
			funcs[ 9 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalSystem _thisObj = api.CheckObj<Monster.Gameplay.Objects.GoalSystem>(lua, 1);
					lua.PushInteger(_thisObj.Count);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 1;
			});
			funcs[ 10 ].name = "get_Item";
			// Indexer binding: the position is read from slot 2 and narrowed to int, and the
			// element at that position is stored into the object slot 3.
			funcs[ 10 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalSystem _thisObj = api.CheckObj<Monster.Gameplay.Objects.GoalSystem>(lua, 1);
					// The 64-bit Lua integer is cast to int before indexing; the indexer decides
					// what an out-of-range position does.
					int param0 = (int)lua.CheckInteger(2);
					api.SetObj(lua, 3, _thisObj[param0]);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 11 ].name = "__close";
			funcs[ 11 ].function = closeFunc;
			funcs[ 12 ].name = "__gc";
			funcs[ 12 ].function = gcFunc;
			funcs[ 13 ].name = "free";
			funcs[ 13 ].function = closeFunc;
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.GoalSystem), metaName, funcs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the Lua type for GoalVariant: the shutter sprite combiner, parameterless static
		/// factories, and get/set pairs for its public fields.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GoalVariant(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null) {
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta genMetaFunc() {
				return metaObj;
			}
			// Eighteen bound members (0 to 17) plus the three lifecycle hooks (18 to 20) give 21
			// entries; the 22nd slot is left at its default.
			var funcs = new LuaRegister[ 22 ];
			funcs[ 0 ].name = "reserve";
			funcs[ 0 ].function = CreateReserve(genMetaFunc);
			funcs[ 1 ].name = "isType";
			funcs[ 1 ].function = CreateIsType<Monster.Gameplay.Objects.GoalVariant>();
			funcs[ 2 ].name = "CombineShutterSprites";
			funcs[ 2 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant _thisObj=api.CheckObj<Monster.Gameplay.Objects.GoalVariant>(lua, 1);
					Monster.SpritesheetContainer param0 = api.CheckObj<Monster.SpritesheetContainer>(lua, 2);
					// The SpriteCollection returned for the SpritesheetContainer in slot 2 is
					// stored into slot 3.
					Monster.Graphics.SpriteCollection ret = _thisObj.CombineShutterSprites(param0);
					api.SetObj(lua, 3, ret);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 3 ].name = "Create1";
			funcs[ 3 ].function = new LuaFunction(( state ) => {
				try {
					// Static factory with no receiver, so the new GoalVariant goes into slot 1,
					// the first slot the caller provides.
					Monster.Gameplay.Objects.GoalVariant ret = Monster.Gameplay.Objects.GoalVariant.Create1();
					api.SetObj(lua, 1, ret);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 4 ].name = "Create2";
			funcs[ 4 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant ret = Monster.Gameplay.Objects.GoalVariant.Create2();
					api.SetObj(lua, 1, ret);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 5 ].name = "Create3";
			funcs[ 5 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant ret = Monster.Gameplay.Objects.GoalVariant.Create3();
					api.SetObj(lua, 1, ret);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 6 ].name = "Create4";
			funcs[ 6 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant ret = Monster.Gameplay.Objects.GoalVariant.Create4();
					api.SetObj(lua, 1, ret);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 7 ].name = "Create6";
			funcs[ 7 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant ret = Monster.Gameplay.Objects.GoalVariant.Create6();
					api.SetObj(lua, 1, ret);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 8 ].name = "set_shutterOffsetsClosed";
			// Field setters take the receiver in slot 1 and the new value in slot 2; the array is
			// fetched as an object through CheckObj and assigned to the field.
			funcs[ 8 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant _thisObj = api.CheckObj<Monster.Gameplay.Objects.GoalVariant>(lua, 1);
					_thisObj.shutterOffsetsClosed = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 2);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 9 ].name = "get_shutterOffsetsClosed";
			funcs[ 9 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant _thisObj = api.CheckObj<Monster.Gameplay.Objects.GoalVariant>(lua, 1);
					// Field getters for reference types store the current field value into slot 2
					// and return 0, matching the object-result convention.
					api.SetObj(lua, 2, _thisObj.shutterOffsetsClosed);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 10 ].name = "set_shutterOffsetsOpen";
			funcs[ 10 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant _thisObj = api.CheckObj<Monster.Gameplay.Objects.GoalVariant>(lua, 1);
					_thisObj.shutterOffsetsOpen = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 2);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 11 ].name = "get_shutterOffsetsOpen";
			funcs[ 11 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant _thisObj = api.CheckObj<Monster.Gameplay.Objects.GoalVariant>(lua, 1);
					api.SetObj(lua, 2, _thisObj.shutterOffsetsOpen);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 12 ].name = "set_shutterOffsetsDamaged";
			funcs[ 12 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant _thisObj = api.CheckObj<Monster.Gameplay.Objects.GoalVariant>(lua, 1);
					_thisObj.shutterOffsetsDamaged = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 2);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 13 ].name = "get_shutterOffsetsDamaged";
			funcs[ 13 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant _thisObj = api.CheckObj<Monster.Gameplay.Objects.GoalVariant>(lua, 1);
					api.SetObj(lua, 2, _thisObj.shutterOffsetsDamaged);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 14 ].name = "set_wingSprites";
			funcs[ 14 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant _thisObj = api.CheckObj<Monster.Gameplay.Objects.GoalVariant>(lua, 1);
					// wingSprites is handled like the offset arrays, as a string array object
					// rather than a Lua table.
					_thisObj.wingSprites = api.CheckObj<System.String[]>(lua, 2);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 15 ].name = "get_wingSprites";
			funcs[ 15 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant _thisObj = api.CheckObj<Monster.Gameplay.Objects.GoalVariant>(lua, 1);
					api.SetObj(lua, 2, _thisObj.wingSprites);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 16 ].name = "set_biomassMultiplier";
			funcs[ 16 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant _thisObj = api.CheckObj<Monster.Gameplay.Objects.GoalVariant>(lua, 1);
					// The double from Lua is narrowed to float before it is stored in the field.
					_thisObj.biomassMultiplier = (float)lua.CheckNumber(2);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 17 ].name = "get_biomassMultiplier";
			funcs[ 17 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.GoalVariant _thisObj = api.CheckObj<Monster.Gameplay.Objects.GoalVariant>(lua, 1);
					// The float field is widened to a Lua number and pushed, so this getter
					// returns 1.
					lua.PushNumber(_thisObj.biomassMultiplier);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 1;
			});
			funcs[ 18 ].name = "__close";
			funcs[ 18 ].function = closeFunc;
			funcs[ 19 ].name = "__gc";
			funcs[ 19 ].function = gcFunc;
			funcs[ 20 ].name = "free";
			funcs[ 20 ].function = closeFunc;
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.GoalVariant), metaName, funcs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the Lua type for Goal: setup and load hooks, per-frame Update and Draw, read-only
		/// properties, and the parentSystem field.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Goal(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null) {
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta genMetaFunc() {
				return metaObj;
			}
			// Twenty-four entries (0 to 23) in a 25-slot table; the last slot keeps its null
			// default.
			var funcs = new LuaRegister[ 25 ];
			funcs[ 0 ].name = "reserve";
			funcs[ 0 ].function = CreateReserve(genMetaFunc);
			funcs[ 1 ].name = "isType";
			funcs[ 1 ].function = CreateIsType<Monster.Gameplay.Objects.Goal>();
			funcs[ 2 ].name = "CreateParentObjectSystem";
			funcs[ 2 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj=api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					Monster.Engine.GameSystem param0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
					// The uint argument is a cast of the 64-bit Lua integer; negative or oversized
					// values are not rejected by this wrapper.
					uint param1 = (uint)lua.CheckInteger(3);
					Monster.Scene.ObjectSystem ret = _thisObj.CreateParentObjectSystem(param0, param1);
					api.SetObj(lua, 4, ret);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 3 ].name = "Initialize";
			funcs[ 3 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj=api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					// Initialize takes five arguments from slots 2 to 6 in the order id,
					// GameSystem, position, string, uint, so Lua callers must keep exactly this
					// order.
					uint param0 = (uint)lua.CheckInteger(2);
					Monster.Engine.GameSystem param1 = api.CheckObj<Monster.Engine.GameSystem>(lua, 3);
					Microsoft.Xna.Framework.Vector2 param2 = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 4);
					System.String param3 = lua.CheckString(5);
					uint param4 = (uint)lua.CheckInteger(6);
					Monster.Gameplay.Objects.Goal ret = _thisObj.Initialize(param0, param1, param2, param3, param4);
					// Initialize returns a Goal, which is stored into slot 7, the slot after the
					// last argument.
					api.SetObj(lua, 7, ret);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 4 ].name = "InitializeForLoad";
			funcs[ 4 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj=api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					Monster.Engine.GameSystem param0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
					_thisObj.InitializeForLoad(param0);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 5 ].name = "PostLevelLoad";
			funcs[ 5 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj=api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					_thisObj.PostLevelLoad();
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 6 ].name = "ContinueFromMe";
			funcs[ 6 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj=api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					// ContinueFromMe and StartFromMe take no arguments; the wrapper only forwards
					// the call on the slot-1 receiver.
					_thisObj.ContinueFromMe();
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 7 ].name = "StartFromMe";
			funcs[ 7 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj=api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					_thisObj.StartFromMe();
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 8 ].name = "Update";
			funcs[ 8 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj=api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					_thisObj.Update();
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 9 ].name = "OnChamberActivate";
			funcs[ 9 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj=api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					_thisObj.OnChamberActivate();
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 10 ].name = "Draw";
			funcs[ 10 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj=api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					Monster.Graphics.BatchManager param0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					_thisObj.Draw(param0);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 11 ].name = "create";
			funcs[ 11 ].function = new LuaFunction(( state ) => {
				try {
					int index;
					LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out index);
					// Goal is constructed with no arguments; the Initialize binding supplies the
					// remaining setup values.
					meta.SetObj(index, new Monster.Gameplay.Objects.Goal());
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 12 ].name = "get_CircuitNode";
			funcs[ 12 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj = api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					// The CircuitNode object is stored into slot 2 rather than pushed, so this
					// getter returns 0.
					api.SetObj(lua, 2, _thisObj.CircuitNode);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 13 ].name = "get__Interactive_DisablesCloak";
			// Bool getter: the value is pushed and the wrapper returns 1. The double underscore is
			// the get_ prefix followed by a member name that starts with an underscore.
			funcs[ 13 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj = api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					lua.PushBoolean(_thisObj._Interactive_DisablesCloak);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 1;
			});
			funcs[ 14 ].name = "get__Interactive_CanInteractWithCobweb";
			funcs[ 14 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj = api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					lua.PushBoolean(_thisObj._Interactive_CanInteractWithCobweb);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 1;
			});
			funcs[ 15 ].name = "get_IsOpened";
			funcs[ 15 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj = api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					lua.PushBoolean(_thisObj.IsOpened);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 1;
			});
			funcs[ 16 ].name = "get_Position";
			funcs[ 16 ].function = new LuaFunction(( state ) => {
				try {
					// Vector2 property results are copied into the struct the caller passes in
					// slot 2; nothing is pushed.
					Monster.Gameplay.Objects.Goal _thisObj = api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					*(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 2) = _thisObj.Position;
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 17 ].name = "get_SpawnPosition";
			funcs[ 17 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj = api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					*(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 2) = _thisObj.SpawnPosition;
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 18 ].name = "get_Id";
			funcs[ 18 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj = api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					// Id is pushed as a Lua integer, and the wrapper returns 1.
					lua.PushInteger(_thisObj.Id);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 1;
			});
			funcs[ 19 ].name = "set_parentSystem";
			funcs[ 19 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj = api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					// Lets Lua attach a Goal to a GoalSystem by assigning the system object from
					// slot 2 to parentSystem.
					_thisObj.parentSystem = api.CheckObj<Monster.Gameplay.Objects.GoalSystem>(lua, 2);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 20 ].name = "get_parentSystem";
			funcs[ 20 ].function = new LuaFunction(( state ) => {
				try {
					Monster.Gameplay.Objects.Goal _thisObj = api.CheckObj<Monster.Gameplay.Objects.Goal>(lua, 1);
					api.SetObj(lua, 2, _thisObj.parentSystem);
				} catch( Exception e ) {
					HandleError(e);
				}
				return 0;
			});
			funcs[ 21 ].name = "__close";
			funcs[ 21 ].function = closeFunc;
			funcs[ 22 ].name = "__gc";
			funcs[ 22 ].function = gcFunc;
			funcs[ 23 ].name = "free";
			funcs[ 23 ].function = closeFunc;
			// Registers Goal with its 24 entries; after this, genMetaFunc returns the registered
			// meta to the reserve closure.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Goal), metaName, funcs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
