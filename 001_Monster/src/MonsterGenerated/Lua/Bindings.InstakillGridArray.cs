/*
 * Builds the Lua-side types for ten gameplay and engine array types, with one generator method per
 * element type and the same layout in each. Each method passes api.AddGenType the array's .NET
 * type, the metatable name and a list of handlers: reserve, isType, element Get and Set, a create
 * constructor that takes a length, and the shared close and collect functions. It then publishes
 * the result with SetGlobal under the short name and returns the LuaMeta. The handlers read their
 * arguments by position from the lua member. Every handler catches its exceptions, passes them to
 * HandleError and returns 0.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;

using KeraLua;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
		/// <summary>
		/// Produces the InstakillGrid[] binding. metaName goes to AddGenType and shortName goes to
		/// SetGlobal, so the two names reach different calls. The caller receives the same LuaMeta
		/// object that was published.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_InstakillGrid_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			// metaObj is declared and set to null before the assignment so that the reserve lambda
			// can capture the variable. The lambda reads it only when it is invoked, and by then
			// the variable holds the LuaMeta that AddGenType returned.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// AddGenType receives the handlers in the order listed. The final entry, with a null
			// name and a null function, ends the list in the style of Lua's luaL_Reg arrays, so
			// any new entry must go above it.
			metaObj = api.AddGenType(
				typeof(Monster.Gameplay.Objects.InstakillGrid[]),
				metaName,
				new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.InstakillGrid[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((nint state) => {
					// An exception from CheckObj, CheckInteger, the cast or the array indexer is
					// caught here and passed to HandleError. The function still reaches its return
					// 0.
					try {
						// Argument 1 must be an object that api.CheckObj accepts as an
						// InstakillGrid[]. How a mismatch fails is decided inside CheckObj.
						var a = api.CheckObj<Monster.Gameplay.Objects.InstakillGrid[]>(lua, 1);
						// The Lua integer is narrowed to int and used unchanged as a C# index, so
						// indexing starts at 0. For a four-element array, 0 reads the first slot
						// and 3 reads the last. An index of 4 throws IndexOutOfRangeException,
						// which the catch block passes to HandleError.
						var _index = (int)lua.CheckInteger(2);
						var _v = (Monster.Gameplay.Objects.InstakillGrid)a[_index];
						// The element is not pushed as a return value. It is handed to api.SetObj
						// with stack position 3, so the caller must supply that third argument,
						// and the handler returns 0.
						api.SetObj(lua, 3, _v);
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "Set", function = new LuaFunction((nint state) => {
					// Set validates the array, the index type and the element before it writes. If
					// any of these checks throws, the array is left unchanged.
					try {
						var a = api.CheckObj<Monster.Gameplay.Objects.InstakillGrid[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						// The value must pass CheckObj as an InstakillGrid. The range of the index
						// is checked only by the indexer on the next line, and if that throws,
						// nothing has been stored.
						var _v = api.CheckObj<Monster.Gameplay.Objects.InstakillGrid>(lua, 3);
						a[_index] = _v;
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction((nint state) => {
					// create takes a metatable at argument 1 and a length at argument 2. The
					// position that api.CheckMeta reports through __index is passed on unchanged
					// to __meta.SetObj.
					try {
						var __meta = api.CheckMeta(lua, 1, out var __index);					
						// The length goes through the same narrowing to int as the index in Get
						// and Set.
						var _n = (int)lua.CheckInteger(2);					
						// A length of 0 gives a valid empty array. A negative length makes the
						// array creation throw OverflowException, which reaches HandleError. Slots
						// hold the element type's default value until Set fills them.
						__meta.SetObj(__index, new Monster.Gameplay.Objects.InstakillGrid[_n]);
					} catch (Exception e) { HandleError(e); }				
					// Returns no Lua values. The new array reaches Lua only through the
					// __meta.SetObj call.
					return 0;
				}) },

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
				});
			// This call runs after AddGenType has returned, so metaObj is no longer null when it
			// is published under shortName and when reserve later reads it.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Same layout as the InstakillGrid generator, but for StickyBomb[]. The type arguments of
		/// CheckObj, CreateIsType and the array creation must all name the same element type, or
		/// the handlers would check against a different type than the one AddGenType registered.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_StickyBomb_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// free is mapped to the same closeFunc as __close. An explicit free call from a script
			// therefore runs the same code as leaving a to-be-closed scope, while __gc uses the
			// separate gcFunc.
			metaObj = api.AddGenType(
				typeof(Monster.Gameplay.Objects.StickyBomb[]),
				metaName,
				new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.StickyBomb[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Gameplay.Objects.StickyBomb[]>(lua, 1);
						// The narrowing to int happens before any range check. Only the array
						// indexer on the next line rejects positions outside 0 to Length - 1.
						var _index = (int)lua.CheckInteger(2);
						var _v = (Monster.Gameplay.Objects.StickyBomb)a[_index];
						api.SetObj(lua, 3, _v);
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "Set", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Gameplay.Objects.StickyBomb[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						var _v = api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(lua, 3);
						// The assignment is the only write. A failure at any earlier step leaves
						// the StickyBomb[] exactly as it was.
						a[_index] = _v;
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction((nint state) => {
					try {
						var __meta = api.CheckMeta(lua, 1, out var __index);					
						var _n = (int)lua.CheckInteger(2);					
						// Replaces nothing. Each create call allocates a fresh StickyBomb[] of
						// length _n and hands it to SetObj at the position CheckMeta gave.
						__meta.SetObj(__index, new Monster.Gameplay.Objects.StickyBomb[_n]);
					} catch (Exception e) { HandleError(e); }				
					return 0;
				}) },

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
				});
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// PassengerHandle[] generator. Its Get handler differs from the InstakillGrid version in
		/// one way: it casts the element to object before calling SetObj.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_BaseObjects_PassengerHandle_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			metaObj = api.AddGenType(
				typeof(Monster.Gameplay.Objects.BaseObjects.PassengerHandle[]),
				metaName,
				new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.BaseObjects.PassengerHandle[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PassengerHandle[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						var _v = (Monster.Gameplay.Objects.BaseObjects.PassengerHandle)a[_index];
						// The explicit object cast makes SetObj receive the element typed as
						// object. The SweepPoint generator does the same, and the other eight pass
						// the element without it.
						api.SetObj(lua, 3, (object)_v);
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "Set", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PassengerHandle[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						// The handle from argument 3 is checked as a PassengerHandle before the
						// indexer is reached.
						var _v = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PassengerHandle>(lua, 3);
						a[_index] = _v;
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction((nint state) => {
					try {
						var __meta = api.CheckMeta(lua, 1, out var __index);					
						var _n = (int)lua.CheckInteger(2);					
						// With _n of 3, the new array has slots 0, 1 and 2, each holding the
						// default PassengerHandle value.
						__meta.SetObj(__index, new Monster.Gameplay.Objects.BaseObjects.PassengerHandle[_n]);
					} catch (Exception e) { HandleError(e); }				
					return 0;
				}) },

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
				});
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// CircuitNode[] generator. Its reserve entry gets its LuaMeta through the same deferred
		/// lambda as the others.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_CircuitNode_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			metaObj = api.AddGenType(
				typeof(Monster.Gameplay.Logic.CircuitNode[]),
				metaName,
				new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Logic.CircuitNode[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Gameplay.Logic.CircuitNode[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						// The cast to CircuitNode only restates the array's element type.
						var _v = (Monster.Gameplay.Logic.CircuitNode)a[_index];
						api.SetObj(lua, 3, _v);
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "Set", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Gameplay.Logic.CircuitNode[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						// If this check throws, a[_index] on the next line is never assigned.
						var _v = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 3);
						a[_index] = _v;
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction((nint state) => {
					try {
						var __meta = api.CheckMeta(lua, 1, out var __index);					
						var _n = (int)lua.CheckInteger(2);					
						// A length that is too large for the runtime makes the allocation throw.
						// That exception is caught like the others and passed to HandleError.
						__meta.SetObj(__index, new Monster.Gameplay.Logic.CircuitNode[_n]);
					} catch (Exception e) { HandleError(e); }				
					return 0;
				}) },

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
				});
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// SweepPoint[] generator. Like the PassengerHandle version, it casts to object in Get.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_CameraSweep_SweepPoint_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			metaObj = api.AddGenType(
				typeof(Monster.Engine.CameraSweep.SweepPoint[]),
				metaName,
				new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.CameraSweep.SweepPoint[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint[]>(lua, 1);
						// An index of -1 passes CheckInteger but throws at the indexer, so scripts
						// must not use Lua's 1-based convention here.
						var _index = (int)lua.CheckInteger(2);
						var _v = (Monster.Engine.CameraSweep.SweepPoint)a[_index];
						// The element is passed as object, in the same way as the PassengerHandle
						// elements above.
						api.SetObj(lua, 3, (object)_v);
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "Set", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						// Set takes the SweepPoint from argument 3 only after the array and the
						// index have passed their checks.
						var _v = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 3);
						a[_index] = _v;
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction((nint state) => {
					try {
						var __meta = api.CheckMeta(lua, 1, out var __index);					
						var _n = (int)lua.CheckInteger(2);					
						// create ignores any arguments after the second.
						__meta.SetObj(__index, new Monster.Engine.CameraSweep.SweepPoint[_n]);
					} catch (Exception e) { HandleError(e); }				
					return 0;
				}) },

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
				});
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// PostprocessingEffect[] generator, following the same reserve, isType, Get, Set and
		/// create sequence.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Postprocessing_PostprocessingEffect_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			metaObj = api.AddGenType(
				typeof(Monster.Postprocessing.PostprocessingEffect[]),
				metaName,
				new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Postprocessing.PostprocessingEffect[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Postprocessing.PostprocessingEffect[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						var _v = (Monster.Postprocessing.PostprocessingEffect)a[_index];
						// Lua's return count is still 0. The effect only reaches the script
						// through SetObj's use of position 3.
						api.SetObj(lua, 3, _v);
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "Set", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Postprocessing.PostprocessingEffect[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						var _v = api.CheckObj<Monster.Postprocessing.PostprocessingEffect>(lua, 3);
						// Writing to the same index twice keeps only the second value, because the
						// C# array assignment replaces the slot.
						a[_index] = _v;
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction((nint state) => {
					try {
						var __meta = api.CheckMeta(lua, 1, out var __index);					
						var _n = (int)lua.CheckInteger(2);					
						// Every create call produces a separate array. Arrays from earlier calls
						// are not reused.
						__meta.SetObj(__index, new Monster.Postprocessing.PostprocessingEffect[_n]);
					} catch (Exception e) { HandleError(e); }				
					return 0;
				}) },

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
				});
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// UIControl[] generator. Its isType entry checks for UIControl[] through CreateIsType.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_UI_UIControl_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			metaObj = api.AddGenType(
				typeof(Monster.Engine.UI.UIControl[]),
				metaName,
				new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.UI.UIControl[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Engine.UI.UIControl[]>(lua, 1);
						// Arguments 1 and 2 are checked before anything is read, so a wrong
						// argument order fails at the first check.
						var _index = (int)lua.CheckInteger(2);
						var _v = (Monster.Engine.UI.UIControl)a[_index];
						api.SetObj(lua, 3, _v);
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "Set", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Engine.UI.UIControl[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						// The control must pass CheckObj as a UIControl before it is stored.
						var _v = api.CheckObj<Monster.Engine.UI.UIControl>(lua, 3);
						a[_index] = _v;
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction((nint state) => {
					try {
						var __meta = api.CheckMeta(lua, 1, out var __index);					
						var _n = (int)lua.CheckInteger(2);					
						// A zero-length UIControl[] is accepted. Any later Get or Set on it throws
						// at the indexer.
						__meta.SetObj(__index, new Monster.Engine.UI.UIControl[_n]);
					} catch (Exception e) { HandleError(e); }				
					return 0;
				}) },

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
				});
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Selectable[] generator, registered under its own metaName and shortName.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_UI_Selectable_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			metaObj = api.AddGenType(
				typeof(Monster.Engine.UI.Selectable[]),
				metaName,
				new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.UI.Selectable[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((nint state) => {
					try {
						// CheckObj here requires a Selectable[] specifically. An array registered
						// under another generator's type goes through CheckObj's own handling.
						var a = api.CheckObj<Monster.Engine.UI.Selectable[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						var _v = (Monster.Engine.UI.Selectable)a[_index];
						api.SetObj(lua, 3, _v);
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "Set", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Engine.UI.Selectable[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						var _v = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 3);
						// The store happens after all three arguments have been checked, in the
						// same order as in the other Set handlers.
						a[_index] = _v;
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction((nint state) => {
					try {
						var __meta = api.CheckMeta(lua, 1, out var __index);					
						var _n = (int)lua.CheckInteger(2);					
						// The element type must match the one passed to AddGenType, so that
						// objects created here are of that generator's registered type.
						__meta.SetObj(__index, new Monster.Engine.UI.Selectable[_n]);
					} catch (Exception e) { HandleError(e); }				
					return 0;
				}) },

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
				});
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// RawInputState[] generator, with the same handler list and the same terminating entry.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Input_RawInputState_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			metaObj = api.AddGenType(
				typeof(Monster.Engine.Input.RawInputState[]),
				metaName,
				new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.Input.RawInputState[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Engine.Input.RawInputState[]>(lua, 1);
						// For a length-2 array, indexes 0 and 1 are read and 2 throws into
						// HandleError.
						var _index = (int)lua.CheckInteger(2);
						var _v = (Monster.Engine.Input.RawInputState)a[_index];
						api.SetObj(lua, 3, _v);
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "Set", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Engine.Input.RawInputState[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						// The state from argument 3 is validated as a RawInputState before the
						// indexer runs.
						var _v = api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 3);
						a[_index] = _v;
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction((nint state) => {
					try {
						var __meta = api.CheckMeta(lua, 1, out var __index);					
						var _n = (int)lua.CheckInteger(2);					
						// The new RawInputState[] starts with default values in every slot.
						__meta.SetObj(__index, new Monster.Engine.Input.RawInputState[_n]);
					} catch (Exception e) { HandleError(e); }				
					return 0;
				}) },

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
				});
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// KeyCombinationNode[] generator, the last of the ten. It uses the same order of building
		/// the list, publishing and returning as the others.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Input_KeyCombinationNode_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			metaObj = api.AddGenType(
				typeof(Monster.Engine.Input.KeyCombinationNode[]),
				metaName,
				new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.Input.KeyCombinationNode[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Engine.Input.KeyCombinationNode[]>(lua, 1);
						// The index narrowing is the same as in every other Get handler, so a
						// value's behaviour here matches the other array types.
						var _index = (int)lua.CheckInteger(2);
						var _v = (Monster.Engine.Input.KeyCombinationNode)a[_index];
						api.SetObj(lua, 3, _v);
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "Set", function = new LuaFunction((nint state) => {
					try {
						var a = api.CheckObj<Monster.Engine.Input.KeyCombinationNode[]>(lua, 1);
						var _index = (int)lua.CheckInteger(2);
						// If the node fails its check, the array keeps its previous contents.
						var _v = api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 3);
						a[_index] = _v;
					} catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction((nint state) => {
					try {
						var __meta = api.CheckMeta(lua, 1, out var __index);					
						var _n = (int)lua.CheckInteger(2);					
						// Returns through SetObj instead of the Lua stack. That is why the
						// handler's return value is 0.
						__meta.SetObj(__index, new Monster.Engine.Input.KeyCombinationNode[_n]);
					} catch (Exception e) { HandleError(e); }				
					return 0;
				}) },

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
				});
			// Publishing happens after the handler list is complete, so the global refers to a
			// fully registered type.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
    }
}
