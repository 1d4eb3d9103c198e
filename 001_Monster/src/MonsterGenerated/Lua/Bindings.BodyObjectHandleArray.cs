/*
 * Registers Lua metatables that let scripts allocate, read and write C# arrays of engine handles,
 * an enum, fixed-size integers, sprite sheets, animation entries and XNA matrices. Each generator
 * builds one LuaRegister list, hands it to api.AddGenType together with the array type, publishes
 * the result under shortName with SetGlobal, and returns the LuaMeta. Scripts call create (or
 * create_0 for the jagged sprite-sheet array) with a meta and a length, then Get and Set with the
 * array and a zero-based index, and release it with free or a to-be-closed variable. Integer-like
 * elements come back as a normal Lua return value, while object and matrix elements are handed to
 * a third argument the script supplies.
 */
using System;
using KeraLua;
using Monster.Engine;


namespace MonsterGenerated.Lua {
    partial class Bindings {
		private LuaApi.LuaMeta Generate_Monster_Engine_BodyObjectHandle_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj starts null, and getMeta captures the variable rather than its current
			// value, so CreateReserve sees the LuaMeta that AddGenType returns once the assignment
			// below completes; calling getMeta before then would yield null.
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		
			// The list ends with a null name and function entry, the sentinel that marks the end
			// of a Lua function list. __close and free share closeFunc, so an explicit free and
			// leaving a to-be-closed scope release the array the same way, while __gc goes through
			// gcFunc.
			metaObj = api.AddGenType(typeof(Monster.Engine.BodyObjectHandle[]), metaName, new LuaRegister[] {
				new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister(){ name = "isType", function = CreateIsType<Monster.Engine.BodyObjectHandle[]>() },
				new LuaRegister(){ name = "Get", function = new LuaFunction((state) => { try {
					// Argument 1 must be the wrapped array; CheckObj resolves it to the C# array
					// before anything is indexed.
					var refArr_0 = api.CheckObj<Monster.Engine.BodyObjectHandle[]>(this.lua, 1);
					// The Lua integer is narrowed to int and used as a C# zero-based index, so
					// script index 0 is the first element; an index outside 0..Length-1 throws
					// IndexOutOfRangeException, which the catch passes to HandleError.
					var idx_1 = (int)lua.CheckInteger(2);
					var elem_2 = refArr_0[idx_1];
					// Nothing is pushed and the function returns 0, so the element reaches the
					// script only through api.SetObj on argument 3, which the caller must pass.
					api.SetObj(lua, 3, (object)elem_2);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "Set", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Monster.Engine.BodyObjectHandle[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					// The value must be a wrapped BodyObjectHandle at argument 3; the slot then
					// holds whatever CheckObj returned for it.
					var obj_2 = api.CheckObj<Monster.Engine.BodyObjectHandle>(lua, 3);
					refArr_0[idx_1] = (Monster.Engine.BodyObjectHandle)obj_2;
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "create", function = new LuaFunction((state) => { try {
					
					LuaApi.LuaMeta meta;int n;
					// CheckMeta validates argument 1 as a metatable and outputs n, which is handed
					// back to meta.SetObj together with the new array.
					meta = api.CheckMeta(lua, 1, out n);
					// A count of 0 yields an empty array; a negative count makes the allocation
					// throw OverflowException, which is handled like any other error here.
					var count = (int)lua.CheckInteger(2);
					meta.SetObj(n, new Monster.Engine.BodyObjectHandle[count]);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "__close", function = closeFunc },
				new LuaRegister(){ name = "__gc", function = gcFunc },
				new LuaRegister(){ name = "free", function = closeFunc },
				new LuaRegister(){ name = null, function = null },
			}, 0);
			// SetGlobal runs only after AddGenType has returned, so the global name refers to a
			// metatable whose functions are already registered.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
				
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_EcholocationResponse_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.EcholocationResponse[]), metaName, new LuaRegister[] {
				new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister(){ name = "isType", function = CreateIsType<Monster.Gameplay.Objects.EcholocationResponse[]>() },
				new LuaRegister(){ name = "Get", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Monster.Gameplay.Objects.EcholocationResponse[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					var elem_2 = refArr_0[idx_1];
					// The enum element is converted to its underlying integer and pushed, and this
					// Get returns 1, so unlike the object arrays the script receives the value as
					// an ordinary result.
					lua.PushInteger((long)elem_2);
				}
				catch (Exception e) { HandleError(e); } return 1; })},
				new LuaRegister(){ name = "Set", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Monster.Gameplay.Objects.EcholocationResponse[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					// Any Lua integer is cast to the enum without a range check, so a number that
					// matches no named member is still stored as that number.
					var obj_2 = (Monster.Gameplay.Objects.EcholocationResponse)lua.CheckInteger(3);
					refArr_0[idx_1] = (Monster.Gameplay.Objects.EcholocationResponse)obj_2;
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "create", function = new LuaFunction((state) => { try {
					
					LuaApi.LuaMeta meta;int n;
					meta = api.CheckMeta(lua, 1, out n);
					var count = (int)lua.CheckInteger(2);
					meta.SetObj(n, new Monster.Gameplay.Objects.EcholocationResponse[count]);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "__close", function = closeFunc },
				new LuaRegister(){ name = "__gc", function = gcFunc },
				new LuaRegister(){ name = "free", function = closeFunc },
				new LuaRegister(){ name = null, function = null },
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
				
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_GrabObjectHandle_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.GrabObjectHandle[]), metaName, new LuaRegister[] {
				new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister(){ name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.GrabObjectHandle[]>() },
				new LuaRegister(){ name = "Get", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					var elem_2 = refArr_0[idx_1];
					// Same output convention as the BodyObjectHandle arrays: the element goes to
					// SetObj at argument 3 and the function returns no values.
					api.SetObj(lua, 3, elem_2);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "Set", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					// Argument 3 must be a wrapped GrabObjectHandle; CheckObj rejects other values
					// before the slot is touched.
					var obj_2 = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 3);
					refArr_0[idx_1] = (Monster.Gameplay.Objects.Monster.GrabObjectHandle)obj_2;
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "create", function = new LuaFunction((state) => { try {
					
					LuaApi.LuaMeta meta;int n;
					meta = api.CheckMeta(lua, 1, out n);
					var count = (int)lua.CheckInteger(2);
					// Every slot starts at the default value of GrabObjectHandle until Set writes
					// it.
					meta.SetObj(n, new Monster.Gameplay.Objects.Monster.GrabObjectHandle[count]);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "__close", function = closeFunc },
				new LuaRegister(){ name = "__gc", function = gcFunc },
				new LuaRegister(){ name = "free", function = closeFunc },
				new LuaRegister(){ name = null, function = null },
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
				
		private LuaApi.LuaMeta Generate_System_SByte_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		
			metaObj = api.AddGenType(typeof(sbyte[]), metaName, new LuaRegister[] {
				new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister(){ name = "isType", function = CreateIsType<sbyte[]>() },
				new LuaRegister(){ name = "Get", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<sbyte[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					var elem_2 = refArr_0[idx_1];
					// Widening sbyte to long is exact, so every value from -128 to 127 reaches Lua
					// unchanged.
					lua.PushInteger((long)elem_2);
				}
				catch (Exception e) { HandleError(e); } return 1; })},
				new LuaRegister(){ name = "Set", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<sbyte[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					// The cast keeps only the low 8 bits in C#'s default unchecked context: 200
					// becomes -56 (200 - 256), and 255 becomes -1.
					var obj_2 = (sbyte)lua.CheckInteger(3);
					refArr_0[idx_1] = (sbyte)obj_2;
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "create", function = new LuaFunction((state) => { try {
					
					LuaApi.LuaMeta meta;int n;
					meta = api.CheckMeta(lua, 1, out n);
					var count = (int)lua.CheckInteger(2);
					// New elements start at 0.
					meta.SetObj(n, new sbyte[count]);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "__close", function = closeFunc },
				new LuaRegister(){ name = "__gc", function = gcFunc },
				new LuaRegister(){ name = "free", function = closeFunc },
				new LuaRegister(){ name = null, function = null },
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
				
		private LuaApi.LuaMeta Generate_System_Int64_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		
			metaObj = api.AddGenType(typeof(Int64[]), metaName, new LuaRegister[] {
				new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister(){ name = "isType", function = CreateIsType<Int64[]>() },
				new LuaRegister(){ name = "Get", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Int64[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					var elem_2 = refArr_0[idx_1];
					// PushInteger takes a long directly, so every Int64 reaches Lua without
					// conversion.
					lua.PushInteger(elem_2);
				}
				catch (Exception e) { HandleError(e); } return 1; })},
				new LuaRegister(){ name = "Set", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Int64[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					// Lua integers are already 64-bit, so the value is stored as given and a
					// Get/Set round trip keeps it exactly.
					var obj_2 = lua.CheckInteger(3);
					refArr_0[idx_1] = (Int64)obj_2;
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "create", function = new LuaFunction((state) => { try {
					
					LuaApi.LuaMeta meta;int n;
					meta = api.CheckMeta(lua, 1, out n);
					var count = (int)lua.CheckInteger(2);
					meta.SetObj(n, new Int64[count]);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "__close", function = closeFunc },
				new LuaRegister(){ name = "__gc", function = gcFunc },
				new LuaRegister(){ name = "free", function = closeFunc },
				new LuaRegister(){ name = null, function = null },
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
				
		private LuaApi.LuaMeta Generate_System_UInt64_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		
			metaObj = api.AddGenType(typeof(UInt64[]), metaName, new LuaRegister[] {
				new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister(){ name = "isType", function = CreateIsType<UInt64[]>() },
				new LuaRegister(){ name = "Get", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<UInt64[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					var elem_2 = refArr_0[idx_1];
					// The unchecked cast reinterprets the bits, so values above long.MaxValue
					// arrive in Lua as negatives: ulong.MaxValue is pushed as -1.
					lua.PushInteger((long)elem_2);
				}
				catch (Exception e) { HandleError(e); } return 1; })},
				new LuaRegister(){ name = "Set", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<UInt64[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					// The reverse cast restores the bits, so -1 written back stores
					// 18446744073709551615 and a Get/Set round trip keeps every 64-bit pattern.
					var obj_2 = (UInt64)lua.CheckInteger(3);
					refArr_0[idx_1] = (UInt64)obj_2;
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "create", function = new LuaFunction((state) => { try {
					
					LuaApi.LuaMeta meta;int n;
					meta = api.CheckMeta(lua, 1, out n);
					var count = (int)lua.CheckInteger(2);
					meta.SetObj(n, new UInt64[count]);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "__close", function = closeFunc },
				new LuaRegister(){ name = "__gc", function = gcFunc },
				new LuaRegister(){ name = "free", function = closeFunc },
				new LuaRegister(){ name = null, function = null },
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
				
		private LuaApi.LuaMeta Generate_Monster_Scene_GenSpriteSheet_Arr_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		
			metaObj = api.AddGenType(typeof(Monster.Scene.GenSpriteSheet[][]), metaName, new LuaRegister[] {
				new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister(){ name = "isType", function = CreateIsType<Monster.Scene.GenSpriteSheet[][]>() },
				new LuaRegister(){ name = "Get", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Monster.Scene.GenSpriteSheet[][]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					var elem_2 = refArr_0[idx_1];
					// The element is an inner GenSpriteSheet[] array, null for any slot that
					// create left unfilled, and goes to SetObj at argument 3.
					api.SetObj(lua, 3, elem_2);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "Set", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Monster.Scene.GenSpriteSheet[][]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					// Arrays are reference types, so the slot stores the very inner array the
					// script passed; later writes through either reference show up in both.
					var obj_2 = api.CheckObj<Monster.Scene.GenSpriteSheet[]>(lua, 3);
					refArr_0[idx_1] = (Monster.Scene.GenSpriteSheet[])obj_2;
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "create", function = new LuaFunction((state) => { try {
					
					LuaApi.LuaMeta meta;int n;
					meta = api.CheckMeta(lua, 1, out n);
					var count = (int)lua.CheckInteger(2);
					// Only the outer array is allocated: all count slots start null until Set
					// stores an inner array, which is what create_0 does for every row.
					meta.SetObj(n, new Monster.Scene.GenSpriteSheet[count][]);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "create_0", function = new LuaFunction((state) => { try {
					
					LuaApi.LuaMeta meta;int n;
					meta = api.CheckMeta(lua, 1, out n);
					// A negative rows throws before the loop; a negative cols throws only when
					// rows is positive, since the loop body never runs for rows 0.
					var rows = (int)lua.CheckInteger(2);
					var cols = (int)lua.CheckInteger(3);
					// This allocates rows inner GenSpriteSheet arrays of cols slots each, so its
					// runtime type is the GenSpriteSheet[][] that isType checks for.
					var arr_0 = new Monster.Scene.GenSpriteSheet[rows][];
					for (int i = 0; i < rows; i++) arr_0[i] = new Monster.Scene.GenSpriteSheet[cols];
					// With rows 2 and cols 3 the stored object is two inner arrays of three null
					// GenSpriteSheet slots each.
					meta.SetObj(n, arr_0);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "__close", function = closeFunc },
				new LuaRegister(){ name = "__gc", function = gcFunc },
				new LuaRegister(){ name = "free", function = closeFunc },
				new LuaRegister(){ name = null, function = null },
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
				
		private LuaApi.LuaMeta Generate_Monster_Scene_GenSpriteSheet_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		
			metaObj = api.AddGenType(typeof(Monster.Scene.GenSpriteSheet[]), metaName, new LuaRegister[] {
				new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister(){ name = "isType", function = CreateIsType<Monster.Scene.GenSpriteSheet[]>() },
				new LuaRegister(){ name = "Get", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Monster.Scene.GenSpriteSheet[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					var elem_2 = refArr_0[idx_1];
					// The element goes to SetObj at argument 3 and nothing is returned to Lua.
					api.SetObj(lua, 3, elem_2);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "Set", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Monster.Scene.GenSpriteSheet[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					// Argument 3 must be a wrapped GenSpriteSheet; the array slot then holds what
					// CheckObj returned.
					var obj_2 = api.CheckObj<Monster.Scene.GenSpriteSheet>(lua, 3);
					refArr_0[idx_1] = (Monster.Scene.GenSpriteSheet)obj_2;
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "create", function = new LuaFunction((state) => { try {
					
					LuaApi.LuaMeta meta;int n;
					meta = api.CheckMeta(lua, 1, out n);
					var count = (int)lua.CheckInteger(2);
					// All count slots start at the default value of GenSpriteSheet until Set fills
					// them.
					meta.SetObj(n, new Monster.Scene.GenSpriteSheet[count]);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "__close", function = closeFunc },
				new LuaRegister(){ name = "__gc", function = gcFunc },
				new LuaRegister(){ name = "free", function = closeFunc },
				new LuaRegister(){ name = null, function = null },
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
				
		private LuaApi.LuaMeta Generate_Monster_Graphics_AnimationSuiteEntry_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		
			metaObj = api.AddGenType(typeof(Monster.Graphics.AnimationSuiteEntry[]), metaName, new LuaRegister[] {
				new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister(){ name = "isType", function = CreateIsType<Monster.Graphics.AnimationSuiteEntry[]>() },
				new LuaRegister(){ name = "Get", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Monster.Graphics.AnimationSuiteEntry[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					var elem_2 = refArr_0[idx_1];
					// Same convention as the other object arrays: the element is boxed to object
					// and handed to SetObj at argument 3, with no Lua return value.
					api.SetObj(lua, 3, (object)elem_2);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "Set", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Monster.Graphics.AnimationSuiteEntry[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					// Argument 3 must be a wrapped AnimationSuiteEntry; a value of another type is
					// rejected by CheckObj and reaches HandleError.
					var obj_2 = api.CheckObj<Monster.Graphics.AnimationSuiteEntry>(lua, 3);
					refArr_0[idx_1] = (Monster.Graphics.AnimationSuiteEntry)obj_2;
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "create", function = new LuaFunction((state) => { try {
					
					LuaApi.LuaMeta meta;int n;
					meta = api.CheckMeta(lua, 1, out n);
					var count = (int)lua.CheckInteger(2);
					meta.SetObj(n, new Monster.Graphics.AnimationSuiteEntry[count]);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "__close", function = closeFunc },
				new LuaRegister(){ name = "__gc", function = gcFunc },
				new LuaRegister(){ name = "free", function = closeFunc },
				new LuaRegister(){ name = null, function = null },
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
				
		private LuaApi.LuaMeta Generate_Microsoft_Xna_Framework_Matrix_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		
			metaObj = api.AddGenType(typeof(Microsoft.Xna.Framework.Matrix[]), metaName, new LuaRegister[] {
				new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister(){ name = "isType", function = CreateIsType<Microsoft.Xna.Framework.Matrix[]>() },
				new LuaRegister(){ name = "Get", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Microsoft.Xna.Framework.Matrix[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					var elem_2 = refArr_0[idx_1];
					// CheckVal yields a raw pointer to the storage behind argument 3, and the
					// whole Matrix is copied into it, so the script's matrix receives the element
					// while the array keeps its own copy.
					unsafe { *(Microsoft.Xna.Framework.Matrix*)api.CheckVal(lua, 3) = elem_2; }
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "Set", function = new LuaFunction((state) => { try {
					var refArr_0 = api.CheckObj<Microsoft.Xna.Framework.Matrix[]>(this.lua, 1);
					var idx_1 = (int)lua.CheckInteger(2);
					// Set copies the matrix out of argument 3's storage; XNA Matrix is a struct,
					// so the slot holds an independent copy and later edits to the Lua matrix do
					// not reach the array.
					unsafe { var obj_2 = *(Microsoft.Xna.Framework.Matrix*)api.CheckVal(lua, 3);
					refArr_0[idx_1] = (Microsoft.Xna.Framework.Matrix)obj_2; }
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "create", function = new LuaFunction((state) => { try {
					
					LuaApi.LuaMeta meta;int n;
					meta = api.CheckMeta(lua, 1, out n);
					var count = (int)lua.CheckInteger(2);
					// New slots hold default(Matrix) with every element zero, not the identity
					// matrix, until Set writes them.
					meta.SetObj(n, new Microsoft.Xna.Framework.Matrix[count]);
				}
				catch (Exception e) { HandleError(e); } return 0; })},
				new LuaRegister(){ name = "__close", function = closeFunc },
				new LuaRegister(){ name = "__gc", function = gcFunc },
				new LuaRegister(){ name = "free", function = closeFunc },
				new LuaRegister(){ name = null, function = null },
			}, 0);
			// Publishing happens last, as in every generator here, so the returned LuaMeta and the
			// global name refer to the same registered type.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
				
	}
}
