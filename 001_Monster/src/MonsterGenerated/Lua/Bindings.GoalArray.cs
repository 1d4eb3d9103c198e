/*
 * Exposes fixed-length C# arrays of several game and engine types to Lua scripts, one builder
 * method per element type. Each builder fills a table of native functions for creating an array,
 * reading and writing elements by index, reserving, and type-testing. It then registers that table
 * with the array type through api.AddGenType and publishes the resulting meta as a global under
 * shortName. All builders share the partial class's api, lua, closeFunc, gcFunc and HandleError.
 * The meta exists only after registration, so the reserve entry receives a lookup delegate instead
 * of the meta itself.
 */
using KeraLua;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Loader;
using static Monster.Engine.LuaApi;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{
		/// <summary>
		/// Builds, registers and returns the Lua meta for Goal arrays; metaName is the name given
		/// to AddGenType and shortName the global name scripts see.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Goal_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Stays null until AddGenType runs below, after the register table that needs it has
			// already been built.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable, not its current null value, so when reserve calls
			// it later it returns the meta assigned at registration.
			Func<LuaApi.LuaMeta> metaLookup = () => { return metaObj; };
			// Entry names are what scripts call on the type, and the final entry with a null name
			// and function ends the list, as Lua registration arrays require.
			var lrs = new LuaRegister[]{
				new LuaRegister { name = "reserve", function = CreateReserve(metaLookup) },
				new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.Goal[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((state) => {
				try {
					// Arguments are read positionally: slot 1 must hold a Goal array, or CheckObj
					// fails and the catch hands the exception to HandleError.
					var arr = api.CheckObj<Monster.Gameplay.Objects.Goal[]>(lua, 1);
					// The index is a zero-based C# index, not Lua's one-based one: on a 3-element
					// array, index 1 reads the second element, and index 3 or -1 throws
					// IndexOutOfRangeException, which the catch passes to HandleError.
					int index = (int)lua.CheckInteger(2);
					var element = arr[index];
					// The element goes to api.SetObj for stack slot 3 rather than being pushed as
					// a result, which is why the function returns zero results.
					api.SetObj(lua,3,element);
				}
				catch (Exception e) {HandleError(e); }
				// Zero is returned on both the success and error paths, so scripts never receive a
				// Lua return value from Get.
				return 0;
					}) },
				new LuaRegister { name = "Set", function = new LuaFunction((state) => {
				// Set expects array, index, value in slots 1, 2 and 3, mirroring Get's first two
				// arguments.
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.Goal[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					// The value in slot 3 must be a Goal; a wrong type fails here, before the
					// array is touched.
					var elem = api.CheckObj<Monster.Gameplay.Objects.Goal>(lua,3);
					// An out-of-range index throws at this assignment, so nothing is written and
					// the array keeps its previous contents.
					arr[index] = elem;
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "create", function = new LuaFunction((state) => {
				try {
					int nextIndex;
					// CheckMeta takes the meta from argument 1 and sets nextIndex, which SetObj
					// below uses as the place for the new array.
					var meta2 = api.CheckMeta(lua, 1, out nextIndex);
					// For example, capacity 4 yields a 4-element array of default values with
					// valid indexes 0 to 3; capacity 0 yields an empty array on which every Get
					// and Set throws; a negative capacity makes the allocation throw
					// OverflowException, routed to HandleError.
					int capacity = (int)lua.CheckInteger(2);
					// The length is fixed at creation; neither Get nor Set ever resizes the array.
					meta2.SetObj(nextIndex, new Monster.Gameplay.Objects.Goal[capacity]);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// Registration pairs the CLR array type with metaName and the table; from here on
			// metaLookup yields this meta.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Goal[]), metaName, lrs, 0);
			// Publishing under shortName lets scripts reach create, reserve and isType through
			// that global.
			metaObj.SetGlobal(shortName);
			// The caller receives the same meta that was just made global.
			return metaObj;
		}
		/// <summary>
		/// Same builder as for Goal arrays, applied to GrowingTentacle arrays; entries, argument
		/// order and error handling match.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GrowingTentacle_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaLookup = () => { return metaObj; };
			var lrs = new LuaRegister[]{
				new LuaRegister { name = "reserve", function = CreateReserve(metaLookup) },
				new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.GrowingTentacle[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((state) => {
				try {
					// Slot 1 must be a GrowingTentacle array and slot 2 a zero-based index, as in
					// the Goal version.
					var arr = api.CheckObj<Monster.Gameplay.Objects.GrowingTentacle[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					var element = arr[index];
					api.SetObj(lua,3,element);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "Set", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.GrowingTentacle[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					// The element in slot 3 must be a GrowingTentacle; other types fail before the
					// write.
					var elem = api.CheckObj<Monster.Gameplay.Objects.GrowingTentacle>(lua,3);
					arr[index] = elem;
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "create", function = new LuaFunction((state) => {
				try {
					int nextIndex;
					var meta2 = api.CheckMeta(lua, 1, out nextIndex);
					int capacity = (int)lua.CheckInteger(2);
					// Allocates a fixed-length GrowingTentacle array of default values; a negative
					// capacity throws OverflowException, which is caught.
					meta2.SetObj(nextIndex, new Monster.Gameplay.Objects.GrowingTentacle[capacity]);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// Registers under metaName; only after this does the reserve entry's lookup return
			// non-null.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.GrowingTentacle[]), metaName, lrs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builder for Jammer arrays, identical in structure to the ones above.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Jammer_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaLookup = () => { return metaObj; };
			var lrs = new LuaRegister[]{
				new LuaRegister { name = "reserve", function = CreateReserve(metaLookup) },
				new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.Jammer[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.Jammer[]>(lua, 1);
					// A Lua integer such as 0 addresses the first Jammer, not 1.
					int index = (int)lua.CheckInteger(2);
					var element = arr[index];
					api.SetObj(lua,3,element);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "Set", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.Jammer[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					// Set checks the element type before indexing, so a mistyped value fails even
					// when the index is valid.
					var elem = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua,3);
					arr[index] = elem;
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "create", function = new LuaFunction((state) => {
				try {
					int nextIndex;
					var meta2 = api.CheckMeta(lua, 1, out nextIndex);
					int capacity = (int)lua.CheckInteger(2);
					// Capacity 2 gives an array with valid indexes 0 and 1.
					meta2.SetObj(nextIndex, new Monster.Gameplay.Objects.Jammer[capacity]);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Jammer[]), metaName, lrs, 0);
			// Scripts see the Jammer array type under shortName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builder for JammerReceiver arrays, following the same table layout and closure pattern.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_JammerReceiver_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaLookup = () => { return metaObj; };
			var lrs = new LuaRegister[]{
				new LuaRegister { name = "reserve", function = CreateReserve(metaLookup) },
				new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.JammerReceiver[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver[]>(lua, 1);
					// Out-of-range indexes throw IndexOutOfRangeException, which HandleError
					// receives.
					int index = (int)lua.CheckInteger(2);
					var element = arr[index];
					api.SetObj(lua,3,element);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "Set", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					var elem = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua,3);
					// The write lands only after both the array and element checks have passed.
					arr[index] = elem;
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "create", function = new LuaFunction((state) => {
				try {
					int nextIndex;
					var meta2 = api.CheckMeta(lua, 1, out nextIndex);
					int capacity = (int)lua.CheckInteger(2);
					// Zero capacity gives an empty JammerReceiver array on which every index is
					// out of range.
					meta2.SetObj(nextIndex, new Monster.Gameplay.Objects.JammerReceiver[capacity]);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.JammerReceiver[]), metaName, lrs, 0);
			// The returned meta is the same object published as the global.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builder for GameObject arrays from the engine namespace; the structure matches the
		/// gameplay-object builders.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Engine_GameObject_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaLookup = () => { return metaObj; };
			var lrs = new LuaRegister[]{
				new LuaRegister { name = "reserve", function = CreateReserve(metaLookup) },
				new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Engine.GameObject[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Engine.GameObject[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					// Reads the GameObject at the zero-based index and passes it to SetObj for
					// slot 3.
					var element = arr[index];
					api.SetObj(lua,3,element);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "Set", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Engine.GameObject[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					// Slot 3 must hold a GameObject for the assignment to happen.
					var elem = api.CheckObj<Monster.Engine.GameObject>(lua,3);
					arr[index] = elem;
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "create", function = new LuaFunction((state) => {
				try {
					int nextIndex;
					var meta2 = api.CheckMeta(lua, 1, out nextIndex);
					int capacity = (int)lua.CheckInteger(2);
					// Elements of the new array start at their default value until Set fills them.
					meta2.SetObj(nextIndex, new Monster.Engine.GameObject[capacity]);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// Registers the GameObject array type; reserve and isType resolve against this meta.
			metaObj = api.AddGenType(typeof(Monster.Engine.GameObject[]), metaName, lrs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builder for LaserBeam arrays, same entries and same zero-result functions.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_LaserBeam_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaLookup = () => { return metaObj; };
			var lrs = new LuaRegister[]{
				new LuaRegister { name = "reserve", function = CreateReserve(metaLookup) },
				new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.LaserBeam[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.LaserBeam[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					// Index -1 here throws rather than counting from the end.
					var element = arr[index];
					api.SetObj(lua,3,element);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "Set", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.LaserBeam[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					var elem = api.CheckObj<Monster.Gameplay.Objects.LaserBeam>(lua,3);
					// Replaces whatever LaserBeam was stored at the index.
					arr[index] = elem;
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "create", function = new LuaFunction((state) => {
				try {
					int nextIndex;
					var meta2 = api.CheckMeta(lua, 1, out nextIndex);
					int capacity = (int)lua.CheckInteger(2);
					// The capacity becomes the array's permanent length.
					meta2.SetObj(nextIndex, new Monster.Gameplay.Objects.LaserBeam[capacity]);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.LaserBeam[]), metaName, lrs, 0);
			// Makes the LaserBeam array type reachable as a Lua global.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builder for LevelSummary arrays, laid out like the others.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_LevelSummary_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaLookup = () => { return metaObj; };
			var lrs = new LuaRegister[]{
				new LuaRegister { name = "reserve", function = CreateReserve(metaLookup) },
				new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.LevelSummary[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.LevelSummary[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					// A valid index reads the stored LevelSummary; an invalid one reaches
					// HandleError.
					var element = arr[index];
					api.SetObj(lua,3,element);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "Set", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.LevelSummary[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					var elem = api.CheckObj<Monster.Gameplay.Objects.LevelSummary>(lua,3);
					// Slot 3 must be a LevelSummary or the call fails before writing.
					arr[index] = elem;
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "create", function = new LuaFunction((state) => {
				try {
					int nextIndex;
					var meta2 = api.CheckMeta(lua, 1, out nextIndex);
					int capacity = (int)lua.CheckInteger(2);
					// Allocates the LevelSummary array and stores it through the meta at
					// nextIndex.
					meta2.SetObj(nextIndex, new Monster.Gameplay.Objects.LevelSummary[capacity]);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.LevelSummary[]), metaName, lrs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builder for Minecart arrays with the same register table layout.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Minecart_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaLookup = () => { return metaObj; };
			var lrs = new LuaRegister[]{
				new LuaRegister { name = "reserve", function = CreateReserve(metaLookup) },
				new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.Minecart[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.Minecart[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					// Index 2 on a 3-element Minecart array is the last valid element.
					var element = arr[index];
					api.SetObj(lua,3,element);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "Set", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.Minecart[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					var elem = api.CheckObj<Monster.Gameplay.Objects.Minecart>(lua,3);
					// The Minecart in slot 3 overwrites the element at the checked index.
					arr[index] = elem;
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "create", function = new LuaFunction((state) => {
				try {
					int nextIndex;
					var meta2 = api.CheckMeta(lua, 1, out nextIndex);
					int capacity = (int)lua.CheckInteger(2);
					// A negative capacity ends in OverflowException, caught and passed on.
					meta2.SetObj(nextIndex, new Monster.Gameplay.Objects.Minecart[capacity]);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// Registers the Minecart array type with its function table.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Minecart[]), metaName, lrs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builder for NuclearCore arrays, repeating the same closure pattern.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_NuclearCore_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaLookup = () => { return metaObj; };
			var lrs = new LuaRegister[]{
				new LuaRegister { name = "reserve", function = CreateReserve(metaLookup) },
				new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.NuclearCore[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.NuclearCore[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					// Reading past the last NuclearCore throws IndexOutOfRangeException.
					var element = arr[index];
					api.SetObj(lua,3,element);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "Set", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.NuclearCore[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					var elem = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,3);
					// Only a NuclearCore passing CheckObj is stored.
					arr[index] = elem;
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "create", function = new LuaFunction((state) => {
				try {
					int nextIndex;
					var meta2 = api.CheckMeta(lua, 1, out nextIndex);
					int capacity = (int)lua.CheckInteger(2);
					// Creates the fixed-length NuclearCore array for the meta in argument 1.
					meta2.SetObj(nextIndex, new Monster.Gameplay.Objects.NuclearCore[capacity]);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.NuclearCore[]), metaName, lrs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builder for NuclearCoreDispenser arrays, the last one here, with identical entries.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_NuclearCoreDispenser_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaLookup = () => { return metaObj; };
			var lrs = new LuaRegister[]{
				new LuaRegister { name = "reserve", function = CreateReserve(metaLookup) },
				new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.NuclearCoreDispenser[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					// Same zero-based read as the other Get functions, with the result handed to
					// SetObj for slot 3.
					var element = arr[index];
					api.SetObj(lua,3,element);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "Set", function = new LuaFunction((state) => {
				try {
					var arr = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser[]>(lua, 1);
					int index = (int)lua.CheckInteger(2);
					var elem = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua,3);
					// Writes the checked NuclearCoreDispenser into the array.
					arr[index] = elem;
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "create", function = new LuaFunction((state) => {
				try {
					int nextIndex;
					var meta2 = api.CheckMeta(lua, 1, out nextIndex);
					int capacity = (int)lua.CheckInteger(2);
					// Capacity 3 yields valid indexes 0 to 2.
					meta2.SetObj(nextIndex, new Monster.Gameplay.Objects.NuclearCoreDispenser[capacity]);
				}
				catch (Exception e) {HandleError(e); }
				return 0;
					}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// Registers the NuclearCoreDispenser array type; the reserve lookup becomes usable
			// from this point.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.NuclearCoreDispenser[]), metaName, lrs, 0);
			metaObj.SetGlobal(shortName);
			// Returns the meta so the caller can keep a reference alongside the global.
			return metaObj;
		}
	}
}
