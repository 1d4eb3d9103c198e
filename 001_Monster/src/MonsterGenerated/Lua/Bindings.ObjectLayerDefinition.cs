/*
 * Exposes four scene types to Lua by building one metatable each: ObjectLayerDefinition,
 * ObjectSystem, the ObjectSystemAssignMode enum and ObjectSystemContainer. Each Generate_ method
 * fills a LuaRegister array with wrapper closures, registers it with api.AddGenType under
 * metaName, publishes it as a global called shortName, and returns the resulting LuaMeta. Every
 * wrapper reads its receiver and arguments from fixed Lua stack positions through api.CheckObj or
 * lua.CheckInteger and calls the matching C# member. It then either pushes a result or passes it
 * to api.SetObj. Exceptions thrown inside a wrapper are caught and sent to HandleError instead of
 * propagating out of the Lua callback.
 */
#pragma warning disable RCS1090, CS1591, CS0108

using System;
using System.Runtime.CompilerServices;
using KeraLua;
using Monster.Engine;
using LuaMeta = Monster.Engine.LuaApi.LuaMeta;

namespace MonsterGenerated.Lua
{
	partial class Bindings
	{

		/// <summary>
		/// Builds and registers the ObjectLayerDefinition metatable, then returns it so the caller
		/// can keep a reference as well as reach it through the global.
		/// </summary>
		LuaMeta Generate_Monster_Scene_ObjectLayerDefinition(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			// Stays null until AddGenType returns further down. Closures built before that point
			// must read it through getSelf rather than capture its current value.
			LuaMeta metaObj = null;
			
			// The lambda captures the variable itself, so CreateReserve sees the meta assigned
			// after registration. Passing metaObj directly at this point would hand it null,
			// because the table is built before the meta exists.
			Func<LuaMeta> getSelf = () => metaObj;
			
			// Entries are registered in array order. The trailing default LuaRegister, whose name
			// is null, is the end marker in the usual luaL_Reg style and must stay last.
			LuaRegister[] regFuncs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getSelf) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.ObjectLayerDefinition>() },
				new LuaRegister { name = "CompareSystems", function = new LuaFunction((IntPtr state) => {
					// Stack layout: slot 1 is the definition, and slots 2 and 3 are the two
					// systems to compare. The int result is pushed as a Lua integer, matching the
					// declared count of one return value.
					try {
						Monster.Scene.ObjectLayerDefinition self = api.CheckObj<Monster.Scene.ObjectLayerDefinition>(lua, 1);
						Monster.Scene.ObjectSystem sys1 = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 2);
						Monster.Scene.ObjectSystem sys2 = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 3);
						lua.PushInteger(self.CompareSystems(sys1, sys2));
					} catch (Exception ex) {
						HandleError(ex);
					}
						// Reached on both the normal path and after HandleError returns, so the
						// reported count of results does not depend on which path ran.
						return 1;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) => {
					// Constructor wrapper. Slot 1 holds a meta that CheckMeta resolves together
					// with a position, and slot 2 holds the layer number. The new object is stored
					// through metaObject.SetObj at that position rather than pushed, which is why
					// this wrapper returns 0.
					try {
						int pos;
						LuaMeta metaObject = api.CheckMeta(lua, 1, out pos);
						// The cast from a Lua integer to the enum does not check for a defined
						// member. For example, passing 7 produces (ObjectLayers)7 whether or not
						// any member has that value.
						Monster.Scene.ObjectLayers layer = (Monster.Scene.ObjectLayers)lua.CheckInteger(2);
						metaObject.SetObj(pos, new Monster.Scene.ObjectLayerDefinition(layer));
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "get_layerIndex", function = new LuaFunction((IntPtr state) => {
					// Property getters are exposed as get_ entries and take only the receiver at
					// slot 1.
					try {
						Monster.Scene.ObjectLayerDefinition self = api.CheckObj<Monster.Scene.ObjectLayerDefinition>(lua, 1);
						lua.PushInteger(self.layerIndex);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 1;
				}) },
				new LuaRegister { name = "get_debugName", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectLayerDefinition self = api.CheckObj<Monster.Scene.ObjectLayerDefinition>(lua, 1);
						// debugName reaches Lua as a string, pushed as the single return value.
						lua.PushString(self.debugName);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 1;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};
			
			// Registers the table for the CLR type under metaName. This assignment is what getSelf
			// returns from now on, so a reserve call made before this point would see null.
			metaObj = api.AddGenType(typeof(Monster.Scene.ObjectLayerDefinition), metaName, regFuncs, 0);
			// The global name shortName can differ from metaName, and scripts reach the type
			// through the global.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the ObjectSystem metatable. Nearly every entry forwards to an instance method,
		/// with the system at slot 1 and at most one or two further arguments after it.
		/// </summary>
		LuaMeta Generate_Monster_Scene_ObjectSystem(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			Func<LuaMeta> getSelf = () => metaObj;
			
			LuaRegister[] regFuncs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getSelf) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.ObjectSystem>() },
				new LuaRegister { name = "SetLayers", function = new LuaFunction((IntPtr state) => {
					try {
						// Slot 2 is read as a single ObjectTypeOrder[] object through CheckObj,
						// not assembled element by element in this wrapper.
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Scene.ObjectTypeOrder[] layers = api.CheckObj<Monster.Scene.ObjectTypeOrder[]>(lua, 2);
						self.SetLayers(layers);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DebugPrint", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						// Lua integers arrive as 64-bit values and are narrowed to int before
						// being passed as the indent.
						int debugIndent = (int)lua.CheckInteger(2);
						self.DebugPrint(debugIndent);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "OnChamberActivate", function = new LuaFunction((IntPtr state) => {
					try {
						// Parameterless calls check the receiver and call it in one expression.
						// Nothing is pushed, so the wrapper returns 0.
						api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1).OnChamberActivate();
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "OnChamberDeactivate", function = new LuaFunction((IntPtr state) => {
					try {
						api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1).OnChamberDeactivate();
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "Update", function = new LuaFunction((IntPtr state) => {
					try {
						api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1).Update();
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawCustomEffectLevelBackground", function = new LuaFunction((IntPtr state) => {
					try {
						// Each Draw entry has this same shape: the system at slot 1, a
						// BatchManager at slot 2 and no return value. These bindings impose no
						// order between draw passes; the Lua caller decides which ones run and in
						// what sequence.
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawCustomEffectLevelBackground(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawLevelBackground", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawLevelBackground(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawCustomEffect", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawCustomEffect(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawBackground1", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawBackground1(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawCustomEffectBackground1", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawCustomEffectBackground1(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawBackground2", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawBackground2(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawCustomEffectBackground2", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawCustomEffectBackground2(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawForeground1", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawForeground1(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawCustomEffectForeground1", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawCustomEffectForeground1(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawForeground2", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawForeground2(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawCustomEffectForeground2", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawCustomEffectForeground2(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawEnemies", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawEnemies(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawCustomEffectEnemies", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawCustomEffectEnemies(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawLightMask", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawLightMask(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawAdditive", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawAdditive(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawTranslucent", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawTranslucent(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DrawUI", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawUI(batchManager);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "TakeOverIntersectingObjects", function = new LuaFunction((IntPtr state) => {
					try {
						// Both arguments have the Chamber type, so CheckObj cannot detect a swap.
						// Slot 2 must be the checkpointFrom chamber and slot 3 the target chamber.
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Scene.Chamber checkpointFrom = api.CheckObj<Monster.Scene.Chamber>(lua, 2);
						Monster.Scene.Chamber chamber = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
						self.TakeOverIntersectingObjects(checkpointFrom, chamber);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "InitializeForLoad", function = new LuaFunction((IntPtr state) => {
					try {
						// Slot 2 must hold a GameSystem, which is passed on to InitializeForLoad.
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						Monster.Engine.GameSystem gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						self.InitializeForLoad(gameSystem);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "PostLevelLoad", function = new LuaFunction((IntPtr state) => {
					try {
						api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1).PostLevelLoad();
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "ReloadLocale", function = new LuaFunction((IntPtr state) => {
					try {
						api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1).ReloadLocale();
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "get_mainOrder", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						// mainOrder is cast to int before being pushed as a Lua integer.
						lua.PushInteger((int)self.mainOrder);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 1;
				}) },
				new LuaRegister { name = "get_layerOrders", function = new LuaFunction((IntPtr state) => {
					try {
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						// The value is passed to api.SetObj with stack position 2, which the
						// caller supplies, instead of being pushed. The wrapper therefore returns
						// 0, and the result reaches Lua only through that slot.
						api.SetObj(lua, 2, self.layerOrders);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "get_usedLayers", function = new LuaFunction((IntPtr state) => {
					try {
						// Same pattern as layerOrders: the caller provides slot 2 to receive the
						// value, and nothing is pushed.
						Monster.Scene.ObjectSystem self = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 1);
						api.SetObj(lua, 2, self.usedLayers);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "get_layerDefinitions", function = new LuaFunction((IntPtr state) => {
					try {
						// layerDefinitions is read from the type, not from an instance. No
						// receiver is checked, so slot 1, not slot 2, is the position handed to
						// SetObj.
						api.SetObj(lua, 1, Monster.Scene.ObjectSystem.layerDefinitions);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};
			
			metaObj = api.AddGenType(typeof(Monster.Scene.ObjectSystem), metaName, regFuncs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the enum metatable. It has no isType entry, and its members are exposed as get_
		/// accessors that return fixed integers.
		/// </summary>
		LuaMeta Generate_Monster_Scene_ObjectSystemAssignMode(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			Func<LuaMeta> getSelf = () => metaObj;
			
			LuaRegister[] regFuncs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getSelf) },
				new LuaRegister { name = "get_DONT_SORT", function = new LuaFunction((IntPtr state) => {
					try {
						// Pushes 0 for DONT_SORT. These literals must match the enum's underlying
						// values, because AddObject casts the integer a script passes back into
						// this enum.
						lua.PushInteger(0);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 1;
				}) },
				new LuaRegister { name = "get_SORT_IMMEDIATELY", function = new LuaFunction((IntPtr state) => {
					try {
						// Pushes 1 for SORT_IMMEDIATELY, following the same rule as the entry
						// above.
						lua.PushInteger(1);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 1;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};
			
			// Registered through the same AddGenType path as the class bindings, and published
			// under shortName in the same way.
			metaObj = api.AddGenType(typeof(Monster.Scene.ObjectSystemAssignMode), metaName, regFuncs, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the ObjectSystemContainer metatable. Its entries forward to the container's add,
		/// load, locale, sort and debug-print methods.
		/// </summary>
		LuaMeta Generate_Monster_Scene_ObjectSystemContainer(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			Func<LuaMeta> getSelf = () => metaObj;
			
			LuaRegister[] regFuncs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getSelf) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.ObjectSystemContainer>() },
				new LuaRegister { name = "AddObject", function = new LuaFunction((IntPtr state) => {
					// Stack layout: slot 1 is the container, slot 2 the GameObject, slot 3 the
					// assign mode as an integer and slot 4 the uid. The ObjectSystem that
					// AddObject returns goes to SetObj at slot 5 rather than being pushed.
					try {
						Monster.Scene.ObjectSystemContainer self = api.CheckObj<Monster.Scene.ObjectSystemContainer>(lua, 1);
						Monster.Engine.GameObject obj = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
						// The assign mode is cast from the integer without a range check. For
						// example, passing 1 yields SORT_IMMEDIATELY, matching that member's
						// getter.
						Monster.Scene.ObjectSystemAssignMode assignMode = (Monster.Scene.ObjectSystemAssignMode)lua.CheckInteger(3);
						// The uid arrives as Lua's 64-bit integer and is narrowed to uint before
						// the call.
						uint uid = (uint)lua.CheckInteger(4);
						Monster.Scene.ObjectSystem ret = self.AddObject(obj, assignMode, uid);
						api.SetObj(lua, 5, ret);
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "PostLevelLoad", function = new LuaFunction((IntPtr state) => {
					try {
						api.CheckObj<Monster.Scene.ObjectSystemContainer>(lua, 1).PostLevelLoad();
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "ReloadLocale", function = new LuaFunction((IntPtr state) => {
					try {
						api.CheckObj<Monster.Scene.ObjectSystemContainer>(lua, 1).ReloadLocale();
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "SortSystems", function = new LuaFunction((IntPtr state) => {
					try {
						// Sorting runs only when a script calls this entry; the wrapper takes
						// nothing beyond the container at slot 1.
						api.CheckObj<Monster.Scene.ObjectSystemContainer>(lua, 1).SortSystems();
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "DebugPrint", function = new LuaFunction((IntPtr state) => {
					try {
						api.CheckObj<Monster.Scene.ObjectSystemContainer>(lua, 1).DebugPrint();
					} catch (Exception ex) {
						HandleError(ex);
					}
						return 0;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};
			
			// Registered like the other reference types and published under shortName.
			metaObj = api.AddGenType(typeof(Monster.Scene.ObjectSystemContainer), metaName, regFuncs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
	

#pragma warning restore RCS1090, CS1591, CS0108
}
