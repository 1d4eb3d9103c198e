/*
 * Exposes CLR arrays of several element types to Lua scripts, including doubles, engine and input
 * enums, engine objects, lighting vertices, gameplay spikes and one jagged array. Each method in
 * this part of Bindings builds a KeraLua register table of closures and registers it for one array
 * type through api.AddGenType. It then publishes the resulting meta as a Lua global under
 * shortName. Handlers read fixed stack slots: slot 1 holds the array (or the meta for create),
 * slot 2 the index or length, and slot 3 the value or destination. Numeric and enum elements cross
 * as Lua numbers, while object elements go through api.CheckObj and api.SetObj. Every handler
 * routes caught exceptions to HandleError.
 */
namespace MonsterGenerated.Lua
{
	partial class Bindings
	{
		/// <summary>
		/// Builds the Lua meta for double[]; because doubles map straight to Lua numbers, Get
		/// pushes its result and returns it, unlike the object-typed arrays further down.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_System_Double_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// CreateReserve gets this getter rather than metaObj itself, because metaObj is still
			// null while regs is built and is assigned only by AddGenType below; the local
			// function captures the variable, so later calls see the assigned meta.
			Monster.Engine.LuaApi.LuaMeta GetMetaObj() => metaObj;
			// Each entry pairs a Lua-visible name with a closure; Get, Set and create share the
			// slot convention of array in 1, index or length in 2, value in 3.
			KeraLua.LuaRegister[] regs = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(GetMetaObj) },
				new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<System.Double[]>() },
				new KeraLua.LuaRegister() { name =  "Get", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							// If fetching argument 1 as a double[] throws, the catch hands the
							// exception to HandleError.
							var objSelf = api.CheckObj<System.Double[]>(lua, 1);
							// The index is a zero-based C# index, so Get(arr, 1) reads the second
							// element; the Int32 cast keeps the low 32 bits in the default
							// unchecked context, so 4294967296 becomes 0.
							int p1 = (System.Int32)lua.CheckInteger(2);
							// An index below 0 or at least Length throws IndexOutOfRangeException,
							// e.g. index 5 on a length-5 array, which ends up in HandleError.
							var result = objSelf[p1];
							lua.PushNumber(result);
							// One result was pushed, so Lua receives a single number.
							return 1;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							// The catch returns the same result count as the success path.
							return 1; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "Set", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<System.Double[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							// Any Lua number is accepted and stored as a double with no range
							// check.
							double p2 = (System.Double)lua.CheckNumber(3);
							// Arrays are reference types, so this write is visible through every
							// other reference to the same array.
							objSelf[p1] = p2;
							// Set hands nothing back to Lua.
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "create", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							int selfRefIndex;
							// Besides the meta in slot 1, CheckMeta yields selfRefIndex, which
							// SetObj below uses to attach the new array; create pushes no value
							// itself.
							var selfMeta = api.CheckMeta(lua, 1, out selfRefIndex);
							// A negative length makes the allocation on the next line throw
							// OverflowException, which the catch forwards to HandleError.
							var p1 = (System.Int32)lua.CheckInteger(2);
							// Elements start at 0.0; create(meta, 3) attaches {0, 0, 0}.
							selfMeta.SetObj(selfRefIndex, new System.Double[p1]);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			// Assigning metaObj here is what the reserve getter returns from now on.
			metaObj = api.AddGenType(typeof(System.Double[]), metaName, regs, 0);
			// Scripts reach the meta as a global under shortName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Same table layout as the double version, but GlyphSprite elements are objects, so values
		/// move through api.CheckObj and api.SetObj instead of Lua numbers.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_GlyphSprite_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Monster.Engine.LuaApi.LuaMeta GetMetaObj() => metaObj;
			// Besides the typed handlers, the table maps both __close and free to the shared
			// closeFunc and __gc to gcFunc, and ends with an empty entry that marks the end of the
			// list, as Lua's register arrays require.
			KeraLua.LuaRegister[] regs = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(GetMetaObj) },
				new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Monster.Engine.GlyphSprite[]>() },
				new KeraLua.LuaRegister() { name =  "Get", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Engine.GlyphSprite[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							var result = objSelf[p1];
							// Object elements are not pushed as a return value: the element goes
							// to api.SetObj with stack index 3, so the caller passes a third
							// argument that receives it.
							api.SetObj(lua, 3, result);
							// Nothing was pushed, so zero results are returned, and the catch
							// matches that.
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "Set", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Engine.GlyphSprite[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							// The new element must pass CheckObj as a GlyphSprite at slot 3 before
							// anything is stored.
							var p2 = api.CheckObj<Monster.Engine.GlyphSprite>(lua, 3);
							objSelf[p1] = p2;
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "create", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							int selfRefIndex;
							var selfMeta = api.CheckMeta(lua, 1, out selfRefIndex);
							var p1 = (System.Int32)lua.CheckInteger(2);
							// Every slot starts with the element type's default value until Set
							// fills it.
							selfMeta.SetObj(selfRefIndex, new Monster.Engine.GlyphSprite[p1]);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Engine.GlyphSprite[]), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Table for ButtonGlyphDefinition[]; it also serves as the row type of the jagged array
		/// registered next.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_ButtonGlyphDefinition_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Monster.Engine.LuaApi.LuaMeta GetMetaObj() => metaObj;
			KeraLua.LuaRegister[] regs = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(GetMetaObj) },
				new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Monster.Engine.ButtonGlyphDefinition[]>() },
				new KeraLua.LuaRegister() { name =  "Get", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Engine.ButtonGlyphDefinition[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							var result = objSelf[p1];
							// The element reaches Lua through the slot-3 destination given to
							// api.SetObj, not through a pushed result.
							api.SetObj(lua, 3, result);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "Set", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Engine.ButtonGlyphDefinition[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							// An index out of range throws only after the value is checked, so a
							// bad value is reported even when the index is also wrong.
							var p2 = api.CheckObj<Monster.Engine.ButtonGlyphDefinition>(lua, 3);
							objSelf[p1] = p2;
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "create", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							int selfRefIndex;
							var selfMeta = api.CheckMeta(lua, 1, out selfRefIndex);
							var p1 = (System.Int32)lua.CheckInteger(2);
							// Allocates a flat array of default elements with the requested
							// length.
							selfMeta.SetObj(selfRefIndex, new Monster.Engine.ButtonGlyphDefinition[p1]);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Engine.ButtonGlyphDefinition[]), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers ButtonGlyphDefinition[][]: each element is itself a row array, so Get and Set
		/// move whole rows, and an extra create_0 allocates the rows too.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_ButtonGlyphDefinition_Arr_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Monster.Engine.LuaApi.LuaMeta GetMetaObj() => metaObj;
			KeraLua.LuaRegister[] regs = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(GetMetaObj) },
				new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Monster.Engine.ButtonGlyphDefinition[][]>() },
				new KeraLua.LuaRegister() { name =  "Get", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Engine.ButtonGlyphDefinition[][]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							var result = objSelf[p1];
							// Yields a whole row through SetObj at slot 3; reading one definition
							// takes a second Get on that row with the single-array meta above.
							api.SetObj(lua, 3, result);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "Set", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Engine.ButtonGlyphDefinition[][]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							// The row is checked as ButtonGlyphDefinition[]; nothing compares its
							// length with other rows, so rows may differ in size.
							var p2 = api.CheckObj<Monster.Engine.ButtonGlyphDefinition[]>(lua, 3);
							objSelf[p1] = p2;
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "create", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							int selfRefIndex;
							var selfMeta = api.CheckMeta(lua, 1, out selfRefIndex);
							var p1 = (System.Int32)lua.CheckInteger(2);
							// Only the outer array is allocated, so every row starts null;
							// create(meta, 2) gives {null, null} until Set stores rows.
							selfMeta.SetObj(selfRefIndex, new Monster.Engine.ButtonGlyphDefinition[p1][]);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "create_0", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							int selfRefIndex;
							var selfMeta = api.CheckMeta(lua, 1, out selfRefIndex);
							var p1 = (System.Int32)lua.CheckInteger(2);
							// p1 is the row count and p2 the length of each row.
							var p2 = (System.Int32)lua.CheckInteger(3);
							// A negative p1 throws here before any row exists.
							var arr = new Monster.Engine.ButtonGlyphDefinition[p1][];
							// create_0(meta, 3, 4) yields three distinct rows of four default
							// elements, 12 in all; with p1 = 0 the loop never runs, so even a
							// negative p2 gives an empty outer array with no error.
							for (int i = 0; i < p1; i++) arr[i] = new Monster.Engine.ButtonGlyphDefinition[p2];
							// Attached the same way as create, through the ref index from
							// CheckMeta.
							selfMeta.SetObj(selfRefIndex, arr);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Engine.ButtonGlyphDefinition[][]), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// ControllerVendorCode is an enum, so elements cross as Lua integers rather than objects.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Input_ControllerVendorCode_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Monster.Engine.LuaApi.LuaMeta GetMetaObj() => metaObj;
			KeraLua.LuaRegister[] regs = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(GetMetaObj) },
				new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Monster.Engine.Input.ControllerVendorCode[]>() },
				new KeraLua.LuaRegister() { name =  "Get", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Engine.Input.ControllerVendorCode[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							var result = objSelf[p1];
							// The cast to long pushes the enum's underlying numeric value, e.g. a
							// member with value 2 reaches Lua as 2.
							lua.PushInteger((long)result);
							return 1;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 1; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "Set", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Engine.Input.ControllerVendorCode[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							// The integer is narrowed to Int32 and cast to the enum; C# enum casts
							// do not validate, so a number with no named member is still stored.
							var p2 = (Monster.Engine.Input.ControllerVendorCode)(System.Int32)lua.CheckInteger(3);
							objSelf[p1] = p2;
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "create", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							int selfRefIndex;
							var selfMeta = api.CheckMeta(lua, 1, out selfRefIndex);
							var p1 = (System.Int32)lua.CheckInteger(2);
							// New elements hold the enum value 0.
							selfMeta.SetObj(selfRefIndex, new Monster.Engine.Input.ControllerVendorCode[p1]);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Engine.Input.ControllerVendorCode[]), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// GameKeyCode elements cross as Lua integers, like the other enum arrays, but Set converts
		/// through UInt32 instead of Int32.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Input_GameKeyCode_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Monster.Engine.LuaApi.LuaMeta GetMetaObj() => metaObj;
			KeraLua.LuaRegister[] regs = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(GetMetaObj) },
				new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Monster.Engine.Input.GameKeyCode[]>() },
				new KeraLua.LuaRegister() { name =  "Get", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Engine.Input.GameKeyCode[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							var result = objSelf[p1];
							// Pushes the enum's numeric value widened to long.
							lua.PushInteger((long)result);
							return 1;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 1; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "Set", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Engine.Input.GameKeyCode[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							// In the default unchecked context a Lua -1 becomes 4294967295 at the
							// UInt32 cast before it becomes a GameKeyCode.
							var p2 = (Monster.Engine.Input.GameKeyCode)(System.UInt32)lua.CheckInteger(3);
							objSelf[p1] = p2;
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "create", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							int selfRefIndex;
							var selfMeta = api.CheckMeta(lua, 1, out selfRefIndex);
							var p1 = (System.Int32)lua.CheckInteger(2);
							// New elements hold the enum value 0.
							selfMeta.SetObj(selfRefIndex, new Monster.Engine.Input.GameKeyCode[p1]);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Engine.Input.GameKeyCode[]), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Array of the XNA Keys enum; scripts read and write keys as plain integers, not names.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Microsoft_Xna_Framework_Input_Keys_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Monster.Engine.LuaApi.LuaMeta GetMetaObj() => metaObj;
			KeraLua.LuaRegister[] regs = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(GetMetaObj) },
				new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Microsoft.Xna.Framework.Input.Keys[]>() },
				new KeraLua.LuaRegister() { name =  "Get", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Microsoft.Xna.Framework.Input.Keys[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							var result = objSelf[p1];
							// The key's numeric value is what scripts compare against.
							lua.PushInteger((long)result);
							return 1;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 1; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "Set", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Microsoft.Xna.Framework.Input.Keys[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							// Any Int32 value is accepted as a Keys value, whether or not it names
							// a key.
							var p2 = (Microsoft.Xna.Framework.Input.Keys)(System.Int32)lua.CheckInteger(3);
							objSelf[p1] = p2;
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "create", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							int selfRefIndex;
							var selfMeta = api.CheckMeta(lua, 1, out selfRefIndex);
							var p1 = (System.Int32)lua.CheckInteger(2);
							// New elements hold the Keys value 0.
							selfMeta.SetObj(selfRefIndex, new Microsoft.Xna.Framework.Input.Keys[p1]);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Microsoft.Xna.Framework.Input.Keys[]), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Same object-element layout as GlyphSprite, for KeyCombinationEntry arrays.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Input_KeyCombinationEntry_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Monster.Engine.LuaApi.LuaMeta GetMetaObj() => metaObj;
			KeraLua.LuaRegister[] regs = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(GetMetaObj) },
				new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Monster.Engine.Input.KeyCombinationEntry[]>() },
				new KeraLua.LuaRegister() { name =  "Get", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Engine.Input.KeyCombinationEntry[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							var result = objSelf[p1];
							// Results go to the destination at slot 3, so Get needs three
							// arguments.
							api.SetObj(lua, 3, result);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "Set", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Engine.Input.KeyCombinationEntry[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							// Slot 3 must pass CheckObj as a KeyCombinationEntry.
							var p2 = api.CheckObj<Monster.Engine.Input.KeyCombinationEntry>(lua, 3);
							objSelf[p1] = p2;
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "create", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							int selfRefIndex;
							var selfMeta = api.CheckMeta(lua, 1, out selfRefIndex);
							var p1 = (System.Int32)lua.CheckInteger(2);
							// Slots start at the element type's default value.
							selfMeta.SetObj(selfRefIndex, new Monster.Engine.Input.KeyCombinationEntry[p1]);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Engine.Input.KeyCombinationEntry[]), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Same object-element layout, for LightVertex arrays.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_Lighting_Light_LightVertex_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Monster.Engine.LuaApi.LuaMeta GetMetaObj() => metaObj;
			KeraLua.LuaRegister[] regs = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(GetMetaObj) },
				new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Monster.Scene.Lighting.Light.LightVertex[]>() },
				new KeraLua.LuaRegister() { name =  "Get", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Scene.Lighting.Light.LightVertex[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							var result = objSelf[p1];
							// Element written through api.SetObj into slot 3, zero results
							// returned.
							api.SetObj(lua, 3, result);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "Set", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Scene.Lighting.Light.LightVertex[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							// Slot 3 must pass CheckObj as a LightVertex before the store.
							var p2 = api.CheckObj<Monster.Scene.Lighting.Light.LightVertex>(lua, 3);
							objSelf[p1] = p2;
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "create", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							int selfRefIndex;
							var selfMeta = api.CheckMeta(lua, 1, out selfRefIndex);
							var p1 = (System.Int32)lua.CheckInteger(2);
							// A length of 0 is accepted and gives an empty array on which every
							// Get or Set index throws.
							selfMeta.SetObj(selfRefIndex, new Monster.Scene.Lighting.Light.LightVertex[p1]);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Scene.Lighting.Light.LightVertex[]), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Same object-element layout, for the Spikes type.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_SpikeArmorSkill_Spikes_Arr(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Monster.Engine.LuaApi.LuaMeta GetMetaObj() => metaObj;
			KeraLua.LuaRegister[] regs = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(GetMetaObj) },
				new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.Monster.SpikeArmorSkill.Spikes[]>() },
				new KeraLua.LuaRegister() { name =  "Get", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill.Spikes[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							var result = objSelf[p1];
							// As in the other object arrays, Get hands the element to the slot-3
							// destination.
							api.SetObj(lua, 3, result);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "Set", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							var objSelf = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill.Spikes[]>(lua, 1);
							int p1 = (System.Int32)lua.CheckInteger(2);
							// Slot 3 must pass CheckObj as Spikes.
							var p2 = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill.Spikes>(lua, 3);
							objSelf[p1] = p2;
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name =  "create", function =	new KeraLua.LuaFunction( (System.IntPtr state) => { 
						try {
							int selfRefIndex;
							var selfMeta = api.CheckMeta(lua, 1, out selfRefIndex);
							var p1 = (System.Int32)lua.CheckInteger(2);
							// Slots start at the element type's default value until Set fills
							// them.
							selfMeta.SetObj(selfRefIndex, new Monster.Gameplay.Objects.Monster.SpikeArmorSkill.Spikes[p1]);
							return 0;
						}
						catch (System.Exception ex) { 
							HandleError(ex); 
							return 0; 
						}
					} )
				},
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			// As in each method here, metaObj becomes visible to the reserve getter only from this
			// assignment on.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.SpikeArmorSkill.Spikes[]), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
