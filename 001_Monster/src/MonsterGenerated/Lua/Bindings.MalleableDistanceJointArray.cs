/*
 * Exposes several C# array types to Lua scripts, with one generator method per element type. Each
 * generator fills a LuaRegister list of handlers (reserve, isType, Get, Set, create, __close, __gc
 * and free), passes it to api.AddGenType with the array's runtime type, and publishes the
 * resulting meta object as a global. The handlers read their arguments from fixed stack slots
 * through the shared api and lua members. They route every exception to HandleError rather than
 * letting it escape into Lua. Most element types travel as objects through CheckObj and SetObj;
 * SkillUpgradeType travels as a plain Lua integer.
 */
using KeraLua;
using Monster.Engine;
using Monster.Gameplay.Objects;
using System;
using System.IO.Compression;
#nullable enable
namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

		/// <summary>
		/// Builds and registers the Lua binding for MalleableDistanceJoint arrays and returns its
		/// meta object; the three optional LuaMeta parameters are not read in this body. Scripts
		/// index these arrays from zero, like C#, not from one. After create with length 3 the
		/// valid indices are 0, 1 and 2, and Get or Set with 3 throws IndexOutOfRangeException
		/// inside the try, which HandleError then receives.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Physics_Constraints_MalleableDistanceJoint_Arr(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
		{
			// metaObj cannot exist until AddGenType runs at the end, but the reserve handler is
			// built before that, so the variable starts as a null-forgiven placeholder that is
			// overwritten below.
			LuaApi.LuaMeta metaObj = null!;
			// The lambda captures the variable, not its current value, so CreateReserve sees the
			// registered meta once AddGenType has assigned metaObj; invoking the lambda before
			// that assignment would yield null.
			Func<LuaApi.LuaMeta> metaObjFunc = () => metaObj;
			// Both __close and free point at closeFunc, so a script gets the same release behavior
			// whether it frees an array explicitly or through a to-be-closed variable, while __gc
			// uses the separate gcFunc. The final default LuaRegister has no name and ends the
			// list, the way Lua's luaL_Reg arrays are terminated.
			var lib = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = (LuaFunction)CreateReserve(metaObjFunc)
				},
				new LuaRegister {
					name = "isType",
					function = (LuaFunction)CreateIsType<Monster.Physics.Constraints.MalleableDistanceJoint[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction((state) => {
						// Everything from the argument checks to the array access sits inside this
						// try, so a wrong argument type, a bad index or a failure in SetObj all
						// end up in HandleError.
						try {
							// Stack layout for Get: slot 1 holds the array, slot 2 the integer
							// index, and slot 3 is where SetObj writes the element.
							var arr = api.CheckObj<Monster.Physics.Constraints.MalleableDistanceJoint[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// No bounds check precedes the read; the C# array access itself throws
							// for an index below 0 or at or beyond Length.
							var element = arr[index];
							// The element is stored through stack slot 3 by SetObj instead of
							// being pushed as a return value, which is why this handler reports 0
							// results.
							api.SetObj(lua, 3, element);
						} catch (Exception exn) {
							HandleError(exn);
						}
						// Reached after success and after HandleError alike; 0 tells Lua that no
						// values were pushed.
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction((state) => {
						try {
							// Set uses the same layout as Get, except that slot 3 carries the new
							// element, which CheckObj must accept as a MalleableDistanceJoint.
							var arr = api.CheckObj<Monster.Physics.Constraints.MalleableDistanceJoint[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = api.CheckObj<Monster.Physics.Constraints.MalleableDistanceJoint>(lua, 3);
							// The store runs only after all three checks succeed, so a failed
							// check leaves the array unchanged.
							arr[index] = element;
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction((state) => {
						try {
							// Slot 1 must hold a meta object. CheckMeta also reports lengthIndex,
							// the slot that later receives the new array, and the requested length
							// comes from slot 2.
							var meta = this.api.CheckMeta(lua, 1, out var lengthIndex);
							var length = (int)lua.CheckInteger(2);
							// A length of 0 gives an empty array, and a negative length makes the
							// array creation throw OverflowException, which HandleError receives.
							// Every slot of a fresh array holds the element type's default until
							// Set fills it.
							meta.SetObj(lengthIndex, new Monster.Physics.Constraints.MalleableDistanceJoint[length]);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = (LuaFunction)gcFunc
				},
				new LuaRegister {
					name = "free",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister(),
			};
			// The lib table must be complete before this call, and metaObj is assigned here, which
			// is what lets the reserve handler's lambda find the meta later.
			metaObj = api.AddGenType(typeof(Monster.Physics.Constraints.MalleableDistanceJoint[]), metaName, lib, 0);
			// The meta object becomes visible to scripts under shortName only after AddGenType has
			// returned it.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the same binding for ObstacleConfig arrays as the MalleableDistanceJoint
		/// generator does, with ObstacleConfig as the type checked on every access. create with
		/// length 2 yields slots 0 and 1.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ObstacleConfig_Arr(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null!;
			Func<LuaApi.LuaMeta> metaObjFunc = () => metaObj;
			var lib = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = (LuaFunction)CreateReserve(metaObjFunc)
				},
				new LuaRegister {
					name = "isType",
					function = (LuaFunction)CreateIsType<Monster.Gameplay.Objects.ObstacleConfig[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = arr[index];
							// As in the other object-typed Get handlers, the result goes into slot
							// 3 rather than onto the stack as a return value.
							api.SetObj(lua, 3, element);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// A value that CheckObj does not accept as an ObstacleConfig raises an
							// exception before the array is touched.
							var element = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 3);
							arr[index] = element;
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction((state) => {
						try {
							var meta = this.api.CheckMeta(lua, 1, out var lengthIndex);
							var length = (int)lua.CheckInteger(2);
							// The new array is handed to the meta object at the slot CheckMeta
							// reported, not returned directly.
							meta.SetObj(lengthIndex, new Monster.Gameplay.Objects.ObstacleConfig[length]);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = (LuaFunction)gcFunc
				},
				new LuaRegister {
					name = "free",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.ObstacleConfig[]), metaName, lib, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binding for PowerSwitchSettings arrays, following the same handler layout and
		/// registration order as the generators above.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PowerSwitchSettings_Arr(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null!;
			Func<LuaApi.LuaMeta> metaObjFunc = () => metaObj;
			var lib = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = (LuaFunction)CreateReserve(metaObjFunc)
				},
				new LuaRegister {
					name = "isType",
					function = (LuaFunction)CreateIsType<Monster.Gameplay.Objects.PowerSwitchSettings[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.PowerSwitchSettings[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = arr[index];
							// Unlike most Get handlers here, the element is cast to object before
							// SetObj, so the call is resolved with object as the argument's static
							// type instead of PowerSwitchSettings.
							api.SetObj(lua, 3, (object)element);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.PowerSwitchSettings[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// Set passes no object cast: the element is read through the typed
							// CheckObj and stored directly.
							var element = api.CheckObj<Monster.Gameplay.Objects.PowerSwitchSettings>(lua, 3);
							arr[index] = element;
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction((state) => {
						try {
							var meta = this.api.CheckMeta(lua, 1, out var lengthIndex);
							var length = (int)lua.CheckInteger(2);
							meta.SetObj(lengthIndex, new Monster.Gameplay.Objects.PowerSwitchSettings[length]);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = (LuaFunction)gcFunc
				},
				new LuaRegister {
					name = "free",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister(),
			};
			// Registered under typeof(PowerSwitchSettings[]), which is what the CheckObj calls in
			// these handlers expect in slot 1.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PowerSwitchSettings[]), metaName, lib, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binding for SegmentBody arrays. Get, Set and create behave as in the generators above,
		/// with the same zero-based indexing.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Physics_Bodies_SegmentBody_Arr(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null!;
			Func<LuaApi.LuaMeta> metaObjFunc = () => metaObj;
			var lib = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = (LuaFunction)CreateReserve(metaObjFunc)
				},
				new LuaRegister {
					name = "isType",
					function = (LuaFunction)CreateIsType<Monster.Physics.Bodies.SegmentBody[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Physics.Bodies.SegmentBody[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = arr[index];
							// Example: with a three-element array, index 1 reads the second
							// element and writes it through slot 3; index -1 throws and goes to
							// HandleError.
							api.SetObj(lua, 3, element);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Physics.Bodies.SegmentBody[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 3);
							// Writing one slot leaves every other element as it was, including
							// default entries never set since create.
							arr[index] = element;
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction((state) => {
						try {
							var meta = this.api.CheckMeta(lua, 1, out var lengthIndex);
							var length = (int)lua.CheckInteger(2);
							meta.SetObj(lengthIndex, new Monster.Physics.Bodies.SegmentBody[length]);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = (LuaFunction)gcFunc
				},
				new LuaRegister {
					name = "free",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister(),
			};
			// The AddGenType call comes after lib is complete, so the reserve closure only
			// resolves metaObj once registration has assigned it.
			metaObj = api.AddGenType(typeof(Monster.Physics.Bodies.SegmentBody[]), metaName, lib, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binding for MonsterNode.DecorationTentacle arrays, following the same handler layout as
		/// the generators above.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterNode_DecorationTentacle_Arr(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null!;
			Func<LuaApi.LuaMeta> metaObjFunc = () => metaObj;
			var lib = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = (LuaFunction)CreateReserve(metaObjFunc)
				},
				new LuaRegister {
					name = "isType",
					function = (LuaFunction)CreateIsType<Monster.Gameplay.Objects.MonsterNode.DecorationTentacle[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.MonsterNode.DecorationTentacle[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = arr[index];
							api.SetObj(lua, 3, element);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.MonsterNode.DecorationTentacle[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// The replacement element must pass CheckObj as a DecorationTentacle;
							// otherwise the exception leaves the array unchanged.
							var element = api.CheckObj<Monster.Gameplay.Objects.MonsterNode.DecorationTentacle>(lua, 3);
							arr[index] = element;
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction((state) => {
						try {
							var meta = this.api.CheckMeta(lua, 1, out var lengthIndex);
							var length = (int)lua.CheckInteger(2);
							// Length 0 is accepted and yields an empty array, on which every Get
							// or Set index is out of range.
							meta.SetObj(lengthIndex, new Monster.Gameplay.Objects.MonsterNode.DecorationTentacle[length]);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = (LuaFunction)gcFunc
				},
				new LuaRegister {
					name = "free",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterNode.DecorationTentacle[]), metaName, lib, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binding for MonsterNode.MovementTentacle arrays, with the same handler layout as the
		/// generators above.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterNode_MovementTentacle_Arr(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null!;
			Func<LuaApi.LuaMeta> metaObjFunc = () => metaObj;
			var lib = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = (LuaFunction)CreateReserve(metaObjFunc)
				},
				new LuaRegister {
					name = "isType",
					function = (LuaFunction)CreateIsType<Monster.Gameplay.Objects.MonsterNode.MovementTentacle[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.MonsterNode.MovementTentacle[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = arr[index];
							// Results travel through slot 3 here as well, so the handler returns
							// 0.
							api.SetObj(lua, 3, element);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.MonsterNode.MovementTentacle[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = api.CheckObj<Monster.Gameplay.Objects.MonsterNode.MovementTentacle>(lua, 3);
							arr[index] = element;
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction((state) => {
						try {
							var meta = this.api.CheckMeta(lua, 1, out var lengthIndex);
							var length = (int)lua.CheckInteger(2);
							// The length from slot 2 is cast to int before allocation.
							meta.SetObj(lengthIndex, new Monster.Gameplay.Objects.MonsterNode.MovementTentacle[length]);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = (LuaFunction)gcFunc
				},
				new LuaRegister {
					name = "free",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister(),
			};
			// The array type passed here must match the type used in the CheckObj calls above, or
			// slot 1 would not be accepted by Get and Set.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterNode.MovementTentacle[]), metaName, lib, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binding for SoundDescription arrays, with the same handler layout as the generators
		/// above.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Sounds_SoundDescription_Arr(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null!;
			Func<LuaApi.LuaMeta> metaObjFunc = () => metaObj;
			var lib = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = (LuaFunction)CreateReserve(metaObjFunc)
				},
				new LuaRegister {
					name = "isType",
					function = (LuaFunction)CreateIsType<Monster.Sounds.SoundDescription[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Sounds.SoundDescription[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = arr[index];
							api.SetObj(lua, 3, element);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Sounds.SoundDescription[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 3);
							// The element goes into the array exactly as CheckObj returned it.
							arr[index] = element;
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction((state) => {
						try {
							var meta = this.api.CheckMeta(lua, 1, out var lengthIndex);
							var length = (int)lua.CheckInteger(2);
							meta.SetObj(lengthIndex, new Monster.Sounds.SoundDescription[length]);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = (LuaFunction)gcFunc
				},
				new LuaRegister {
					name = "free",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister(),
			};
			// The meta object is registered first, then published under shortName, and finally
			// returned to the caller.
			metaObj = api.AddGenType(typeof(Monster.Sounds.SoundDescription[]), metaName, lib, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binding for Monster.MonsterSkill arrays, with the same handler layout as the generators
		/// above.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_MonsterSkill_Arr(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null!;
			Func<LuaApi.LuaMeta> metaObjFunc = () => metaObj;
			var lib = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = (LuaFunction)CreateReserve(metaObjFunc)
				},
				new LuaRegister {
					name = "isType",
					function = (LuaFunction)CreateIsType<Monster.Gameplay.Objects.Monster.MonsterSkill[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = arr[index];
							api.SetObj(lua, 3, element);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// The element is read through CheckObj as a MonsterSkill before it is
							// stored.
							var element = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 3);
							arr[index] = element;
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction((state) => {
						try {
							var meta = this.api.CheckMeta(lua, 1, out var lengthIndex);
							var length = (int)lua.CheckInteger(2);
							// Example: a length of 4 gives slots 0 to 3, each holding the element
							// type's default.
							meta.SetObj(lengthIndex, new Monster.Gameplay.Objects.Monster.MonsterSkill[length]);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = (LuaFunction)gcFunc
				},
				new LuaRegister {
					name = "free",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.MonsterSkill[]), metaName, lib, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binding for SkillUpgradeType arrays. Here elements cross into Lua as integers instead of
		/// through CheckObj and SetObj, while the array itself is still passed as an object.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SkillUpgradeType_Arr(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null!;
			Func<LuaApi.LuaMeta> metaObjFunc = () => metaObj;
			var lib = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = (LuaFunction)CreateReserve(metaObjFunc)
				},
				new LuaRegister {
					name = "isType",
					function = (LuaFunction)CreateIsType<Monster.Gameplay.Objects.SkillUpgradeType[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.SkillUpgradeType[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = arr[index];
							// Get pushes the element's int value and returns 1, so a script
							// receives it as an ordinary return value instead of through slot 3.
							// Example: an element whose int value is 2 comes back to Lua as the
							// integer 2.
							lua.PushInteger((int)element);
						} catch (Exception exn) {
							HandleError(exn);
						}
						// The 1 hands the pushed integer back to the Lua caller.
						return 1;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.SkillUpgradeType[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// Slot 3 must be a Lua integer, which is cast to SkillUpgradeType with
							// no check here against any named value.
							var element = (Monster.Gameplay.Objects.SkillUpgradeType)lua.CheckInteger(3);
							arr[index] = element;
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction((state) => {
						try {
							var meta = this.api.CheckMeta(lua, 1, out var lengthIndex);
							var length = (int)lua.CheckInteger(2);
							// create still goes through CheckMeta and SetObj like the object-typed
							// generators; only element access differs.
							meta.SetObj(lengthIndex, new Monster.Gameplay.Objects.SkillUpgradeType[length]);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = (LuaFunction)gcFunc
				},
				new LuaRegister {
					name = "free",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.SkillUpgradeType[]), metaName, lib, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binding for MonsterSkillDisplayedTexts.SkillDisplayConfig arrays, with the same handler
		/// layout as the generators above.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterSkillDisplayedTexts_SkillDisplayConfig_Arr(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null!;
			Func<LuaApi.LuaMeta> metaObjFunc = () => metaObj;
			var lib = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = (LuaFunction)CreateReserve(metaObjFunc)
				},
				new LuaRegister {
					name = "isType",
					function = (LuaFunction)CreateIsType<Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var element = arr[index];
							// As in the PowerSwitchSettings binding, the element is cast to object
							// before SetObj, fixing the argument's static type as object.
							api.SetObj(lua, 3, (object)element);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction((state) => {
						try {
							var arr = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// Set reads the element through the typed CheckObj, without the object
							// cast used in Get.
							var element = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig>(lua, 3);
							arr[index] = element;
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction((state) => {
						try {
							var meta = this.api.CheckMeta(lua, 1, out var lengthIndex);
							var length = (int)lua.CheckInteger(2);
							// A negative length throws during allocation, and HandleError receives
							// it like any other failure in these handlers.
							meta.SetObj(lengthIndex, new Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig[length]);
						} catch (Exception exn) {
							HandleError(exn);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = (LuaFunction)gcFunc
				},
				new LuaRegister {
					name = "free",
					function = (LuaFunction)closeFunc
				},
				new LuaRegister(),
			};
			// This is the last generator here, and it ends the same way as the others: register,
			// publish under shortName, return the meta.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig[]), metaName, lib, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
