/*
 * Builds Lua bindings for one-dimensional arrays of several element types, with one method per
 * array type, and each method returns the metatable it registers. Each method assembles
 * LuaRegister entries for reserve, isType, Get, Set, create, __close, __gc and free. It passes
 * them with the array's Type to api.AddGenType and then calls SetGlobal with shortName. Scripts
 * allocate an array with create, then read and write elements with Get and Set, passing the array
 * as argument 1 and a zero-based C# index as argument 2. Most element types travel through
 * api.CheckObj and api.SetObj, Vector2 and Color travel through raw pointers from api.CheckVal,
 * and float travels as a plain Lua number. Exceptions thrown inside a handler are caught and
 * passed to HandleError.
 */
using System;
using KeraLua;
using Monster.Engine;
namespace MonsterGenerated.Lua {
	internal partial class Bindings {
		/// <summary>
		/// Registers the binding for arrays of List&lt;ObjectSystem&gt; and returns the metatable
		/// from AddGenType, which SetGlobal has also published under shortName.
		/// </summary>
		private LuaApi.LuaMeta Generate_System_Collections_Generic_List_Monster_Scene_ObjectSystem__Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			// reserve must be wired up before metaObj exists, so it receives this getter instead
			// of the value; the getter reads metaObj only when called, after the assignment near
			// the end of this method.
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			// The entry list ends with a null name and null function, the usual terminator for Lua
			// register arrays. __close and free share closeFunc, so an explicit free call behaves
			// the same as a to-be-closed variable going out of scope.
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(getMeta)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<System.Collections.Generic.List<Monster.Scene.ObjectSystem>[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction(state => {
						try {
							// Argument 1 must be the array object. A wrong or missing value
							// surfaces as an exception, which the catch below hands to
							// HandleError.
							var arr = api.CheckObj<System.Collections.Generic.List<Monster.Scene.ObjectSystem>[]>(lua, 1);
							// The Lua integer is a 64-bit value narrowed to int. In the default
							// unchecked context, 4294967297 (2^32 + 1) wraps to 1. The index is
							// zero-based, so for an array made with size 3, valid indices are 0, 1
							// and 2.
							var index = (int)lua.CheckInteger(2);
							// An index outside the array, such as 3 for a length-3 array or -1,
							// throws IndexOutOfRangeException, which the catch routes to
							// HandleError.
							var val = arr[index];
							// The element is not pushed as a return value. It is written into the
							// object the caller passes as argument 3, which is why this handler
							// returns zero results.
							api.SetObj(lua, 3, val);
						}
						catch (Exception err) {
							// HandleError receives every exception from the block above, so a bad
							// argument or index never propagates out of this LuaFunction as a .NET
							// exception.
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<System.Collections.Generic.List<Monster.Scene.ObjectSystem>[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// List is a reference type, so the array slot stores the same list
							// instance the script passed; later changes to that list are visible
							// through the array.
							var val = api.CheckObj<System.Collections.Generic.List<Monster.Scene.ObjectSystem>>(lua, 3);
							arr[index] = val;
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							// Argument 1 is the metatable the new array belongs to. CheckMeta also
							// reports a target through the out parameter, and SetObj then stores
							// the array there.
							var meta = api.CheckMeta(lua, 1, out int target);
							var size = (int)lua.CheckInteger(2);
							// A new array of List starts with every slot null. Size 0 yields an
							// empty array, and a negative size makes the array allocation throw
							// OverflowException, which goes to HandleError.
							meta.SetObj(target, new System.Collections.Generic.List<Monster.Scene.ObjectSystem>[size]);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name =  "__gc", function = gcFunc },
				new LuaRegister { name =  "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
            };
			// This assignment is the value getMeta returns from now on. Any reserve call made
			// earlier would have seen null.
			metaObj = api.AddGenType(typeof(System.Collections.Generic.List<Monster.Scene.ObjectSystem>[]), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Same binding layout as the List array above, for arrays of PathFollower.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Scene_PathFollower_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(getMeta)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Scene.PathFollower[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Monster.Scene.PathFollower[]>(lua, 1);
							// Zero-based index: Lua code that loops 1..n must subtract 1, or it
							// skips element 0 and fails on the last step.
							var index = (int)lua.CheckInteger(2);
							var val = arr[index];
							api.SetObj(lua, 3, val);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Monster.Scene.PathFollower[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// Argument 3 must pass CheckObj for a PathFollower before anything is
							// stored; if it fails, the array slot keeps its old value.
							var val = api.CheckObj<Monster.Scene.PathFollower>(lua, 3);
							arr[index] = val;
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							var meta = api.CheckMeta(lua, 1, out int target);
							var size = (int)lua.CheckInteger(2);
							// Size comes from argument 2 after the same int narrowing as the
							// index.
							meta.SetObj(target, new Monster.Scene.PathFollower[size]);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name =  "__gc", function = gcFunc },
				new LuaRegister { name =  "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
            };
			metaObj = api.AddGenType(typeof(Monster.Scene.PathFollower[]), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Binding for PathfinderNode arrays, built on the same pattern of object-based Get and
		/// Set.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Scene_PathfinderNode_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(getMeta)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Scene.PathfinderNode[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction(state => {
						try {
							// Both Get and Set check the array before reading the index, so a
							// non-array first argument fails before the index is looked at.
							var arr = api.CheckObj<Monster.Scene.PathfinderNode[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var val = arr[index];
							api.SetObj(lua, 3, val);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Monster.Scene.PathfinderNode[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// The node arrives through CheckObj like the other object-passed
							// elements; the assignment only runs after both checks succeed.
							var val = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 3);
							arr[index] = val;
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							var meta = api.CheckMeta(lua, 1, out int target);
							var size = (int)lua.CheckInteger(2);
							meta.SetObj(target, new Monster.Scene.PathfinderNode[size]);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name =  "__gc", function = gcFunc },
				new LuaRegister { name =  "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
            };
			// AddGenType ties the entry list to the PathfinderNode[] type; isType above is created
			// for the same type, so both refer to one array type.
			metaObj = api.AddGenType(typeof(Monster.Scene.PathfinderNode[]), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Binding for Vector2 arrays. Unlike the object-based bindings, elements are copied as raw
		/// struct memory through pointers.
		/// </summary>
		private LuaApi.LuaMeta Generate_Microsoft_Xna_Framework_Vector2_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(getMeta)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Microsoft.Xna.Framework.Vector2[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var val = arr[index];
							// CheckVal returns a pointer to the value stored for argument 3, and
							// the element is copied into that memory. The caller must pass an
							// existing Vector2 value to receive the result, and zero results are
							// returned.
							unsafe {
								*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = val;
							}
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							unsafe {
								// Dereferencing copies the struct, so later changes to the
								// Lua-side Vector2 do not reach the array element.
								var val = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
								arr[index] = val;
							}
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							var meta = api.CheckMeta(lua, 1, out int target);
							var size = (int)lua.CheckInteger(2);
							// Elements of a new Vector2 array start as (0, 0).
							meta.SetObj(target, new Microsoft.Xna.Framework.Vector2[size]);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name =  "__gc", function = gcFunc },
				new LuaRegister { name =  "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
            };
			metaObj = api.AddGenType(typeof(Microsoft.Xna.Framework.Vector2[]), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Binding for Segment arrays, using the object path through CheckObj and SetObj rather
		/// than the pointer path used for Vector2 and Color.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_Segment_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(getMeta)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Engine.Segment[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Monster.Engine.Segment[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var val = arr[index];
							// As with the other object-based Get handlers, the result lands in
							// argument 3 and nothing is pushed.
							api.SetObj(lua, 3, val);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Monster.Engine.Segment[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// The value must satisfy CheckObj for Segment, or the exception skips
							// the assignment.
							var val = api.CheckObj<Monster.Engine.Segment>(lua, 3);
							arr[index] = val;
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							var meta = api.CheckMeta(lua, 1, out int target);
							var size = (int)lua.CheckInteger(2);
							// Allocation happens inside the try, so a failing size check or a
							// negative size leaves the target untouched and reports through
							// HandleError.
							meta.SetObj(target, new Monster.Engine.Segment[size]);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name =  "__gc", function = gcFunc },
				new LuaRegister { name =  "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
            };
			metaObj = api.AddGenType(typeof(Monster.Engine.Segment[]), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Binding for TileData arrays on the shared pattern.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Scene_TileData_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(getMeta)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Scene.TileData[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Monster.Scene.TileData[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var val = arr[index];
							// Reading writes into the caller-supplied argument 3, so a script
							// keeps one destination object and reuses it across reads.
							api.SetObj(lua, 3, val);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Monster.Scene.TileData[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// Only the element at the given index changes; the rest of the array
							// is untouched.
							var val = api.CheckObj<Monster.Scene.TileData>(lua, 3);
							arr[index] = val;
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							var meta = api.CheckMeta(lua, 1, out int target);
							var size = (int)lua.CheckInteger(2);
							// Size 0 is accepted and produces an array on which every Get or Set
							// index throws.
							meta.SetObj(target, new Monster.Scene.TileData[size]);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name =  "__gc", function = gcFunc },
				new LuaRegister { name =  "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
            };
			metaObj = api.AddGenType(typeof(Monster.Scene.TileData[]), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Binding for float arrays. This is the one method here whose Get returns the element as a
		/// Lua return value instead of writing it into argument 3.
		/// </summary>
		private LuaApi.LuaMeta Generate_System_Single_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(getMeta)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<System.Single[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<System.Single[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var val = arr[index];
							// A float widens to the Lua number without loss; 0.1f reads back as
							// about 0.100000001490116.
							lua.PushNumber(val);
						}
						catch (Exception err) {
							HandleError(err);
						}
						// One result is reported for the number pushed above.
						return 1;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<System.Single[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// CheckNumber yields a double, and narrowing it to float rounds it.
							// 0.1 is stored as about 0.100000001490116, and 1e39, above float's
							// maximum of about 3.4e38, becomes positive infinity.
							var val = lua.CheckNumber(3);
							arr[index] = (System.Single)val;
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							var meta = api.CheckMeta(lua, 1, out int target);
							var size = (int)lua.CheckInteger(2);
							// New float arrays start with every element 0.
							meta.SetObj(target, new System.Single[size]);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name =  "__gc", function = gcFunc },
				new LuaRegister { name =  "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
            };
			metaObj = api.AddGenType(typeof(System.Single[]), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Binding for Handle arrays, with elements passed through CheckObj and SetObj.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_Handle_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(getMeta)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Engine.Handle[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Monster.Engine.Handle[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var val = arr[index];
							// The read element goes into argument 3; a script that omits argument
							// 3 gets the failure through HandleError.
							api.SetObj(lua, 3, val);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Monster.Engine.Handle[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// Argument 3 must be a Handle as judged by CheckObj; the store happens
							// only after that check returns.
							var val = api.CheckObj<Monster.Engine.Handle>(lua, 3);
							arr[index] = val;
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							var meta = api.CheckMeta(lua, 1, out int target);
							var size = (int)lua.CheckInteger(2);
							// The size is narrowed from the Lua integer before allocation, just as
							// the indices are.
							meta.SetObj(target, new Monster.Engine.Handle[size]);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name =  "__gc", function = gcFunc },
				new LuaRegister { name =  "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
            };
			metaObj = api.AddGenType(typeof(Monster.Engine.Handle[]), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Binding for Color arrays, using the same pointer copy as Vector2 rather than CheckObj.
		/// </summary>
		private LuaApi.LuaMeta Generate_Microsoft_Xna_Framework_Color_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(getMeta)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Microsoft.Xna.Framework.Color[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Microsoft.Xna.Framework.Color[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var val = arr[index];
							// The element struct is written into the memory CheckVal returns for
							// argument 3, overwriting whatever Color the caller passed there.
							unsafe {
								*(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3) = val;
							}
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Microsoft.Xna.Framework.Color[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							unsafe {
								// A copy is taken at dereference, so the array holds its own Color
								// independent of the Lua-side value.
								var val = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
								arr[index] = val;
							}
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							var meta = api.CheckMeta(lua, 1, out int target);
							var size = (int)lua.CheckInteger(2);
							// Elements of a new Color array start with every component 0.
							meta.SetObj(target, new Microsoft.Xna.Framework.Color[size]);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name =  "__gc", function = gcFunc },
				new LuaRegister { name =  "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
            };
			metaObj = api.AddGenType(typeof(Microsoft.Xna.Framework.Color[]), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Binding for Sprite arrays, the last of the object-based array bindings here.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Graphics_Sprite_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(getMeta)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Graphics.Sprite[]>()
				},
				new LuaRegister {
					name = "Get",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Monster.Graphics.Sprite[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var val = arr[index];
							// Get reports through argument 3 and returns zero results, matching
							// the other object-based arrays.
							api.SetObj(lua, 3, val);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "Set",
					function = new LuaFunction(state => {
						try {
							var arr = api.CheckObj<Monster.Graphics.Sprite[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// The stored value is whatever CheckObj returns for a Sprite at
							// argument 3.
							var val = api.CheckObj<Monster.Graphics.Sprite>(lua, 3);
							arr[index] = val;
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							var meta = api.CheckMeta(lua, 1, out int target);
							var size = (int)lua.CheckInteger(2);
							// The target from CheckMeta receives the new array, so the array
							// reaches the script through that target rather than as a return
							// value.
							meta.SetObj(target, new Monster.Graphics.Sprite[size]);
						}
						catch (Exception err) {
							HandleError(err);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name =  "__gc", function = gcFunc },
				new LuaRegister { name =  "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
            };
			// Registration follows the same order in every method here: build the entries,
			// register the type, assign metaObj, then publish the global.
			metaObj = api.AddGenType(typeof(Monster.Graphics.Sprite[]), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
