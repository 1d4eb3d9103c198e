/*
 * Builds Lua metatables for ten arrays of gameplay object types, one method per element type, all
 * following the same steps. Each method fills a registry of native functions, passes it with the
 * CLR array type to api.AddGenType, publishes the resulting meta as the Lua global shortName, and
 * returns it. Lua scripts create arrays with create, read and write elements with Get and Set
 * using 0-based C# indices, and release them through free, __close or __gc. The registry is built
 * before the meta exists, so the reserve entry reaches it lazily through a lambda over metaObj,
 * which AddGenType assigns before any script can call reserve.
 */
using System;
using Monster.Engine;

using KeraLua;

namespace MonsterGenerated.Lua
{
	partial class Bindings
	{


		/// <summary>
		/// Registers the SentryDrone array type with the Lua API and returns its meta. The Lua-side
		/// names come only from metaName (passed to AddGenType) and shortName (the global).
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SentryDrone_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Stays null while the registry is being built; only the assignment from AddGenType
			// below gives it a value.
			LuaApi.LuaMeta metaObj = null;

			// The lambda reads metaObj each time it is called rather than when it is created, so
			// CreateReserve sees the meta assigned after AddGenType instead of the null it holds
			// now.
			System.Func<LuaApi.LuaMeta> gmi = () => { return metaObj; };

			// Each named entry becomes a function Lua can call on these arrays. The empty
			// LuaRegister at the end marks the end of the list, since Lua registration arrays are
			// read up to an entry with no name.
			LuaRegister[] registry = 
			{
				new LuaRegister { name = "reserve", function = CreateReserve(gmi) },
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.Objects.SentryDrone[]>() },
				new LuaRegister {name = "Get", function = new KeraLua.LuaFunction((state) => {
					// Bad arguments, a wrong array type or an index outside the array all raise
					// exceptions here; they are passed to HandleError and not left to cross the
					// native call boundary into Lua.
					try {
						// Argument 1 must be a SentryDrone array wrapped by the API; the calls
						// below read it through the class's lua field.
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.SentryDrone[]>(lua, 1);
						// The index is used as a plain C# index, so it is 0-based: for an array of
						// size 3 the valid indices are 0, 1 and 2, and index 3 throws
						// IndexOutOfRangeException, which goes to HandleError.
						var _i = (int) lua.CheckInteger(2);
						var val = obj0[_i];
						// The element is not pushed as a return value. It is handed to api.SetObj
						// for stack slot 3, so the caller supplies the receiving value as the
						// third argument.
						api.SetObj(lua, 3, val);
					} catch( Exception ex ) { HandleError(ex); }
					// Zero Lua results are reported both on success and after an error.
					return 0;
				}) },
				new LuaRegister {name = "Set", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.SentryDrone[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						// Argument 3 must be a single SentryDrone, not an array; it is checked
						// before the index is used.
						var obj1 = api.CheckObj<Monster.Gameplay.Objects.SentryDrone>(lua, 3);
						// The store happens only if all three checks pass; an out-of-range index
						// throws here and leaves the array unchanged.
						obj0[_i] = obj1;
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "create", function = new KeraLua.LuaFunction((state) => {
					try {
						int obj;
						// Argument 1 yields both the meta and, through obj, the handle that the
						// new array is attached to.
						var meta = api.CheckMeta(lua, 1, out obj);
						// A size of 0 gives an empty array, so every later Get or Set on it ends
						// in HandleError. A negative size makes the array allocation throw
						// OverflowException, which is also caught.
						int size = (int) lua.CheckInteger(2);
						// A new array starts with every element at its type's default value and is
						// attached to the handle from CheckMeta.
						meta.SetObj(obj, new Monster.Gameplay.Objects.SentryDrone[size]);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free",	function = closeFunc},
				new LuaRegister(),
			};
			// Links the CLR array type to metaName and the registry. From here on gmi returns this
			// meta.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.SentryDrone[]), metaName, registry);
			// Makes the meta reachable from scripts under shortName, which is how they reach
			// create and isType.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers SentrySeating arrays with the same entries, checks and error handling as the
		/// SentryDrone version.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SentrySeating_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;

			System.Func<LuaApi.LuaMeta> gmi = () => { return metaObj; };

			LuaRegister[] registry = 
			{
				new LuaRegister { name = "reserve", function = CreateReserve(gmi) },
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.Objects.SentrySeating[]>() },
				new LuaRegister {name = "Get", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.SentrySeating[]>(lua, 1);
						// Lua integers are 64-bit and the cast keeps only the low 32 bits in an
						// unchecked context; for example, 4294967297 becomes 1, so an oversized
						// index can land on a valid element.
						var _i = (int) lua.CheckInteger(2);
						// Reading a slot that was never set returns the element type's default
						// value.
						var val = obj0[_i];
						api.SetObj(lua, 3, val);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "Set", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.SentrySeating[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var obj1 = api.CheckObj<Monster.Gameplay.Objects.SentrySeating>(lua, 3);
						obj0[_i] = obj1;
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "create", function = new KeraLua.LuaFunction((state) => {
					try {
						int obj;
						var meta = api.CheckMeta(lua, 1, out obj);
						int size = (int) lua.CheckInteger(2);
						meta.SetObj(obj, new Monster.Gameplay.Objects.SentrySeating[size]);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free",	function = closeFunc},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.SentrySeating[]), metaName, registry);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers Turret arrays; Get, Set and create use Turret[] and Turret for their argument
		/// checks.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Turret_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;

			System.Func<LuaApi.LuaMeta> gmi = () => { return metaObj; };

			LuaRegister[] registry = 
			{
				new LuaRegister { name = "reserve", function = CreateReserve(gmi) },
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Turret[]>() },
				new LuaRegister {name = "Get", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.Turret[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var val = obj0[_i];
						api.SetObj(lua, 3, val);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "Set", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.Turret[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						// The value must be a Turret; an object of another type fails this check
						// before the array is touched.
						var obj1 = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 3);
						obj0[_i] = obj1;
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "create", function = new KeraLua.LuaFunction((state) => {
					try {
						int obj;
						var meta = api.CheckMeta(lua, 1, out obj);
						int size = (int) lua.CheckInteger(2);
						// Size is read only after CheckMeta succeeds, so a bad first argument
						// fails before the size is looked at.
						meta.SetObj(obj, new Monster.Gameplay.Objects.Turret[size]);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free",	function = closeFunc},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Turret[]), metaName, registry);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers BlockDoor arrays with the same entry set: reserve, isType, Get, Set, create
		/// and the three release entries.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_BlockDoor_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;

			System.Func<LuaApi.LuaMeta> gmi = () => { return metaObj; };

			LuaRegister[] registry = 
			{
				new LuaRegister { name = "reserve", function = CreateReserve(gmi) },
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.Objects.BlockDoor[]>() },
				new LuaRegister {name = "Get", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.BlockDoor[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var val = obj0[_i];
						api.SetObj(lua, 3, val);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "Set", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.BlockDoor[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var obj1 = api.CheckObj<Monster.Gameplay.Objects.BlockDoor>(lua, 3);
						// Writes into the array object that argument 1 refers to, so every Lua
						// value wrapping that same array sees the new element.
						obj0[_i] = obj1;
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "create", function = new KeraLua.LuaFunction((state) => {
					try {
						int obj;
						var meta = api.CheckMeta(lua, 1, out obj);
						// Truncated by the same 32-bit cast as the indices before the array is
						// allocated.
						int size = (int) lua.CheckInteger(2);
						meta.SetObj(obj, new Monster.Gameplay.Objects.BlockDoor[size]);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free",	function = closeFunc},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.BlockDoor[]), metaName, registry);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers Door arrays. The element type Door is used only in Set's value check; the
		/// other entries work on Door[].
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Door_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;

			System.Func<LuaApi.LuaMeta> gmi = () => { return metaObj; };

			LuaRegister[] registry = 
			{
				new LuaRegister { name = "reserve", function = CreateReserve(gmi) },
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Door[]>() },
				new LuaRegister {name = "Get", function = new KeraLua.LuaFunction((state) => {
					try {
						// isType and this check both use Door[], so a single Door passed where the
						// array is expected does not match.
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.Door[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var val = obj0[_i];
						api.SetObj(lua, 3, val);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "Set", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.Door[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var obj1 = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 3);
						obj0[_i] = obj1;
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "create", function = new KeraLua.LuaFunction((state) => {
					try {
						int obj;
						var meta = api.CheckMeta(lua, 1, out obj);
						int size = (int) lua.CheckInteger(2);
						meta.SetObj(obj, new Monster.Gameplay.Objects.Door[size]);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free",	function = closeFunc},
				new LuaRegister(),
			};
			// This assignment runs before any script can call reserve, so the gmi closure built
			// above already returns the meta by then.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Door[]), metaName, registry);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers Elevator arrays with the same steps as the other methods in this class.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Elevator_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;

			System.Func<LuaApi.LuaMeta> gmi = () => { return metaObj; };

			LuaRegister[] registry = 
			{
				new LuaRegister { name = "reserve", function = CreateReserve(gmi) },
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Elevator[]>() },
				new LuaRegister {name = "Get", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.Elevator[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						// Evaluated before anything is written, so an out-of-range index exits to
						// HandleError without touching slot 3.
						var val = obj0[_i];
						api.SetObj(lua, 3, val);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "Set", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.Elevator[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var obj1 = api.CheckObj<Monster.Gameplay.Objects.Elevator>(lua, 3);
						obj0[_i] = obj1;
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "create", function = new KeraLua.LuaFunction((state) => {
					try {
						int obj;
						var meta = api.CheckMeta(lua, 1, out obj);
						int size = (int) lua.CheckInteger(2);
						// The array is created at its final length; the registered entries offer
						// no way to resize it later.
						meta.SetObj(obj, new Monster.Gameplay.Objects.Elevator[size]);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free",	function = closeFunc},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Elevator[]), metaName, registry);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers ExitSign arrays; free and __close both use closeFunc, so an explicit free and
		/// Lua's close of a to-be-closed variable release in the same way.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ExitSign_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;

			System.Func<LuaApi.LuaMeta> gmi = () => { return metaObj; };

			LuaRegister[] registry = 
			{
				new LuaRegister { name = "reserve", function = CreateReserve(gmi) },
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.Objects.ExitSign[]>() },
				new LuaRegister {name = "Get", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.ExitSign[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var val = obj0[_i];
						api.SetObj(lua, 3, val);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "Set", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.ExitSign[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						// Argument 3 is checked as a single ExitSign element, unlike argument 1,
						// which is checked as the whole array.
						var obj1 = api.CheckObj<Monster.Gameplay.Objects.ExitSign>(lua, 3);
						obj0[_i] = obj1;
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "create", function = new KeraLua.LuaFunction((state) => {
					try {
						int obj;
						var meta = api.CheckMeta(lua, 1, out obj);
						int size = (int) lua.CheckInteger(2);
						meta.SetObj(obj, new Monster.Gameplay.Objects.ExitSign[size]);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free",	function = closeFunc},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.ExitSign[]), metaName, registry);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers FloodGate arrays; collection by Lua uses gcFunc, which is separate from the
		/// closeFunc used by free and __close.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_FloodGate_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;

			System.Func<LuaApi.LuaMeta> gmi = () => { return metaObj; };

			LuaRegister[] registry = 
			{
				new LuaRegister { name = "reserve", function = CreateReserve(gmi) },
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.Objects.FloodGate[]>() },
				new LuaRegister {name = "Get", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.FloodGate[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var val = obj0[_i];
						api.SetObj(lua, 3, val);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "Set", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.FloodGate[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var obj1 = api.CheckObj<Monster.Gameplay.Objects.FloodGate>(lua, 3);
						obj0[_i] = obj1;
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "create", function = new KeraLua.LuaFunction((state) => {
					try {
						int obj;
						var meta = api.CheckMeta(lua, 1, out obj);
						// The size comes from argument 2; argument 1 is the meta and handle, not
						// the array itself.
						int size = (int) lua.CheckInteger(2);
						meta.SetObj(obj, new Monster.Gameplay.Objects.FloodGate[size]);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free",	function = closeFunc},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.FloodGate[]), metaName, registry);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers GenericInteraction arrays with the same entry names, so scripts call every
		/// registered array type the same way.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GenericInteraction_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;

			System.Func<LuaApi.LuaMeta> gmi = () => { return metaObj; };

			LuaRegister[] registry = 
			{
				new LuaRegister { name = "reserve", function = CreateReserve(gmi) },
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.Objects.GenericInteraction[]>() },
				new LuaRegister {name = "Get", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.GenericInteraction[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var val = obj0[_i];
						// Slot 3 receives the element; Get still returns zero values to Lua.
						api.SetObj(lua, 3, val);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "Set", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.GenericInteraction[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var obj1 = api.CheckObj<Monster.Gameplay.Objects.GenericInteraction>(lua, 3);
						obj0[_i] = obj1;
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "create", function = new KeraLua.LuaFunction((state) => {
					try {
						int obj;
						var meta = api.CheckMeta(lua, 1, out obj);
						int size = (int) lua.CheckInteger(2);
						meta.SetObj(obj, new Monster.Gameplay.Objects.GenericInteraction[size]);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free",	function = closeFunc},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.GenericInteraction[]), metaName, registry);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers GlassWall arrays, the last of the ten types set up in this class.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GlassWall_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;

			System.Func<LuaApi.LuaMeta> gmi = () => { return metaObj; };

			LuaRegister[] registry = 
			{
				new LuaRegister { name = "reserve", function = CreateReserve(gmi) },
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.Objects.GlassWall[]>() },
				new LuaRegister {name = "Get", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.GlassWall[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var val = obj0[_i];
						api.SetObj(lua, 3, val);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "Set", function = new KeraLua.LuaFunction((state) => {
					try {
						var obj0 = api.CheckObj<Monster.Gameplay.Objects.GlassWall[]>(lua, 1);
						var _i = (int) lua.CheckInteger(2);
						var obj1 = api.CheckObj<Monster.Gameplay.Objects.GlassWall>(lua, 3);
						obj0[_i] = obj1;
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "create", function = new KeraLua.LuaFunction((state) => {
					try {
						int obj;
						var meta = api.CheckMeta(lua, 1, out obj);
						int size = (int) lua.CheckInteger(2);
						// Each create call makes a new array, so calling it on two handles never
						// makes them share elements.
						meta.SetObj(obj, new Monster.Gameplay.Objects.GlassWall[size]);
					} catch( Exception ex ) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free",	function = closeFunc},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.GlassWall[]), metaName, registry);
			metaObj.SetGlobal(shortName);
			// The meta is returned so the caller can keep it after it has been published under
			// shortName.
			return metaObj;
		}
	}
}
