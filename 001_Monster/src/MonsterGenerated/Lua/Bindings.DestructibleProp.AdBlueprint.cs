/*
 * Builds the Lua-side type tables for several blueprint classes nested in
 * Gameplay.Objects.DestructibleProp: Ad, BufferStop, Cabinet, Computer, ComputerMonitor, Drawer,
 * EmptyJar and Fan. Each Generate_ method fills a LuaRegister array with shared entries (reserve,
 * isType, create, __close, __gc, free) and wrappers for that blueprint's Setup, OnDestroy and, for
 * some, SetupObstacle. It then registers the array with api.AddGenType under metaName and
 * publishes the result as a Lua global named shortName. Every wrapper reads its arguments from the
 * Lua stack by position through api and lua, calls the C# member, and sends any exception to
 * HandleError. No wrapper pushes a Lua return value.
 */
namespace MonsterGenerated.Lua
{
	using System;
	using Monster;
	using Engine = Monster.Engine;
	using Gameplay = Monster.Gameplay;
	using KeraLua;
	using char_ptr = System.IntPtr;
	using byte_ptr = System.IntPtr;
	internal partial class Bindings
	{
		/// <summary>
		/// Registers AdBlueprint with Lua and returns the LuaMeta that AddGenType creates. The Lua
		/// methods are Setup(self, prop, content, background), OnDestroy(self, prop) and
		/// create(meta). The three optional LuaMeta parameters are not read in this body.
		/// </summary>
		private unsafe Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_AdBlueprint(string metaName, string shortName, Engine.LuaApi.LuaMeta genMeta = null, Engine.LuaApi.LuaMeta elementMeta = null, Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			// Starts as null so the reserve closure can capture the variable before AddGenType
			// gives it a value; it is assigned only once the funcs array exists.
			Engine.LuaApi.LuaMeta metaObj = null;
			// The lambda reads metaObj when reserve runs, not now. It therefore sees the LuaMeta
			// assigned after AddGenType returns, not the null held at this point.
			var reserveFunc = CreateReserve(()=>metaObj);
			// Entry order sets the registration order. The final parameterless LuaRegister is the
			// empty end marker that Lua-style registration arrays use, so any new entry has to go
			// before it.
			LuaRegister[] funcs = { new LuaRegister() { name = "reserve", function = reserveFunc },
				new LuaRegister() {
					name = "isType",
					function = CreateIsType<Gameplay.Objects.DestructibleProp.AdBlueprint>()
				},
				new LuaRegister() {
					name = "Setup",
					function = new LuaFunction((state) => {
						try {
							// Stack slot 1 is the receiver: with colon syntax in Lua, the object
							// the method was called on arrives first, and CheckObj resolves it as
							// an AdBlueprint.
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.AdBlueprint>(lua, 1);
							// Slot 2 is the DestructibleProp that the blueprint configures. It is
							// checked against the base DestructibleProp type, not against a
							// blueprint type.
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							// CheckVal returns a pointer to the stored value. Dereferencing it as
							// a Vector2 copies the struct into a local, so Setup gets its own
							// value and not a reference into Lua-owned memory.
							var content = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
							var background = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
							// Arguments are passed in stack order: prop from slot 2, content from
							// slot 3, background from slot 4.
							self.Setup(prop0, content, background);
						} catch (Exception e) {
							// Catching here keeps a C# exception from crossing into the native Lua
							// call. HandleError decides how the failure is reported.
							HandleError(e);
						}
						// Returning 0 tells Lua that no results were pushed, so a Lua caller gets
						// nothing back even when Setup succeeds.
						return 0;
					})
				},
				new LuaRegister() {
					name = "OnDestroy",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.AdBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							self.OnDestroy(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "create",
					function = new LuaFunction((state) => {
						try {
						int meta;
						// In create, slot 1 is the meta passed from Lua, not a blueprint instance.
						// CheckMeta returns its LuaMeta and, through the out parameter, an integer
						// that identifies it. This local metaObj is that returned value, not the
						// outer one captured by reserve.
						var metaObj = api.CheckMeta(lua, 1, out meta);
						// Builds a blueprint with its parameterless constructor and binds it
						// through SetObj to the meta from slot 1. Nothing is returned on the
						// stack; the Lua side reaches the object through the meta it supplied.
						metaObj.SetObj(meta, new Gameplay.Objects.DestructibleProp.AdBlueprint());
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc }, new LuaRegister() };
			// Runs only after funcs is complete, because AddGenType receives the whole table at
			// once. The result is stored in metaObj so the reserve closure can reach it from now
			// on.
			metaObj = api.AddGenType(typeof(Gameplay.Objects.DestructibleProp.AdBlueprint), metaName, funcs);
			// Exposes the type table under shortName as a Lua global, while metaName is the name
			// given to AddGenType.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Same registration shape as AdBlueprint, plus a SetupObstacle(self, prop) wrapper. That
		/// wrapper takes the blueprint in slot 1 and the DestructibleProp in slot 2.
		/// </summary>
		private unsafe Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_BufferStopBlueprint(string metaName, string shortName, Engine.LuaApi.LuaMeta genMeta = null, Engine.LuaApi.LuaMeta elementMeta = null, Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Engine.LuaApi.LuaMeta metaObj = null;
			var reserveFunc = CreateReserve(()=>metaObj);
			LuaRegister[] funcs = { new LuaRegister() { name = "reserve", function = reserveFunc },
				new LuaRegister() {
					name = "isType",
					function = CreateIsType<Gameplay.Objects.DestructibleProp.BufferStopBlueprint>()
				},
				new LuaRegister() {
					name = "Setup",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.BufferStopBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							// Like the other Setup wrappers, slots 3 and 4 must hold values that
							// CheckVal accepts; each is read through a pointer as a Vector2 and
							// copied.
							var content = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
							var background = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
							self.Setup(prop0, content, background);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "OnDestroy",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.BufferStopBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							self.OnDestroy(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "SetupObstacle",
					function = new LuaFunction((state) => {
						try {
							// Slot 1 must resolve as a BufferStopBlueprint; CheckObj is given
							// exactly this type, so the lookup is made against it.
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.BufferStopBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							// SetupObstacle takes only the prop. Unlike Setup, no vectors are read
							// from the stack.
							self.SetupObstacle(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "create",
					function = new LuaFunction((state) => {
						try {
						int meta;
						var metaObj = api.CheckMeta(lua, 1, out meta);
						// A BufferStopBlueprint is built with no arguments, so create reads
						// nothing past slot 1.
						metaObj.SetObj(meta, new Gameplay.Objects.DestructibleProp.BufferStopBlueprint());
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc }, new LuaRegister() };
			// The Type passed here must match the type the wrappers cast to; otherwise isType and
			// CheckObj would be checking against different classes.
			metaObj = api.AddGenType(typeof(Gameplay.Objects.DestructibleProp.BufferStopBlueprint), metaName, funcs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers CabinetBlueprint with the same five kinds of entries as BufferStopBlueprint:
		/// reserve, isType, Setup, OnDestroy and SetupObstacle, plus create and the closing
		/// functions.
		/// </summary>
		private unsafe Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_CabinetBlueprint(string metaName, string shortName, Engine.LuaApi.LuaMeta genMeta = null, Engine.LuaApi.LuaMeta elementMeta = null, Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Engine.LuaApi.LuaMeta metaObj = null;
			var reserveFunc = CreateReserve(()=>metaObj);
			LuaRegister[] funcs = { new LuaRegister() { name = "reserve", function = reserveFunc },
				new LuaRegister() {
					name = "isType",
					function = CreateIsType<Gameplay.Objects.DestructibleProp.CabinetBlueprint>()
				},
				new LuaRegister() {
					name = "Setup",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.CabinetBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							var content = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
							var background = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
							// Calls the cabinet's own Setup with the prop and the two copied
							// vectors; the wrapper adds no defaults and checks nothing beyond what
							// CheckObj and CheckVal do.
							self.Setup(prop0, content, background);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "OnDestroy",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.CabinetBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							self.OnDestroy(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "SetupObstacle",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.CabinetBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							self.SetupObstacle(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "create",
					function = new LuaFunction((state) => {
						try {
						int meta;
						var metaObj = api.CheckMeta(lua, 1, out meta);
						// Parameterless construction again; extra Lua arguments after slot 1 are
						// not read.
						metaObj.SetObj(meta, new Gameplay.Objects.DestructibleProp.CabinetBlueprint());
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc }, new LuaRegister() };
			metaObj = api.AddGenType(typeof(Gameplay.Objects.DestructibleProp.CabinetBlueprint), metaName, funcs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers ComputerBlueprint. Besides the usual instance wrappers it exposes
		/// OnElectronicsDestroy, which maps to a static C# method.
		/// </summary>
		private unsafe Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_ComputerBlueprint(string metaName, string shortName, Engine.LuaApi.LuaMeta genMeta = null, Engine.LuaApi.LuaMeta elementMeta = null, Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Engine.LuaApi.LuaMeta metaObj = null;
			var reserveFunc = CreateReserve(()=>metaObj);
			LuaRegister[] funcs = { new LuaRegister() { name = "reserve", function = reserveFunc },
				new LuaRegister() {
					name = "isType",
					function = CreateIsType<Gameplay.Objects.DestructibleProp.ComputerBlueprint>()
				},
				new LuaRegister() {
					name = "Setup",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.ComputerBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							var content = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
							var background = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
							self.Setup(prop0, content, background);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "OnDestroy",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.ComputerBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							self.OnDestroy(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "OnElectronicsDestroy",
					function = new LuaFunction((state) => {
						try {
							// Because OnElectronicsDestroy is static, no blueprint is read: slot 1
							// holds the DestructibleProp itself. A Lua caller using colon syntax
							// on the type table would shift the prop to slot 2.
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 1);
							// Called on the type, not on an instance, so it can run for any
							// DestructibleProp without a ComputerBlueprint object existing.
							Gameplay.Objects.DestructibleProp.ComputerBlueprint.OnElectronicsDestroy(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "SetupObstacle",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.ComputerBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							// Same argument layout as the other SetupObstacle wrappers: blueprint
							// in slot 1, prop in slot 2.
							self.SetupObstacle(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "create",
					function = new LuaFunction((state) => {
						try {
						int meta;
						var metaObj = api.CheckMeta(lua, 1, out meta);
						metaObj.SetObj(meta, new Gameplay.Objects.DestructibleProp.ComputerBlueprint());
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc }, new LuaRegister() };
			// Publishes the five wrappers, plus the shared reserve, isType and closing entries,
			// under the ComputerBlueprint type.
			metaObj = api.AddGenType(typeof(Gameplay.Objects.DestructibleProp.ComputerBlueprint), metaName, funcs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers ComputerMonitorBlueprint. It is the only blueprint in this group whose create
		/// reads constructor arguments beyond the meta.
		/// </summary>
		private unsafe Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_ComputerMonitorBlueprint(string metaName, string shortName, Engine.LuaApi.LuaMeta genMeta = null, Engine.LuaApi.LuaMeta elementMeta = null, Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Engine.LuaApi.LuaMeta metaObj = null;
			var reserveFunc = CreateReserve(()=>metaObj);
			LuaRegister[] funcs = { new LuaRegister() { name = "reserve", function = reserveFunc },
				new LuaRegister() {
					name = "isType",
					function = CreateIsType<Gameplay.Objects.DestructibleProp.ComputerMonitorBlueprint>()
				},
				new LuaRegister() {
					name = "Setup",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.ComputerMonitorBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							var content = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
							var background = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
							// Monitor Setup follows the common layout: receiver, prop, then the
							// two Vector2 values copied from slots 3 and 4.
							self.Setup(prop0, content, background);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "OnDestroy",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.ComputerMonitorBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							self.OnDestroy(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "SetupObstacle",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.ComputerMonitorBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							// SetupObstacle forwards only the prop; the monitor settings come from
							// the constructor, not from this call.
							self.SetupObstacle(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "create",
					function = new LuaFunction((state) => {
						try {
						int meta;
						var metaObj = api.CheckMeta(lua, 1, out meta);
						// Slot 2 must be a string. CheckString raises a Lua error for other types
						// before the constructor runs.
						var content = (string)lua.CheckString(2);
						// Lua numbers arrive as double and are narrowed to float here; for example
						// 29.97 becomes the nearest float, about 29.969999.
						var fps = (float)lua.CheckNumber(3);
						// Slot 4 is read through CheckVal and copied as an XNA Color struct, the
						// same way Setup copies its Vector2 values.
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
						// The constructor gets content, fps and color in that order. The repeated
						// float cast has no effect because fps is already a float.
						metaObj.SetObj(meta, new Gameplay.Objects.DestructibleProp.ComputerMonitorBlueprint(content, (float)fps, color));
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc }, new LuaRegister() };
			metaObj = api.AddGenType(typeof(Gameplay.Objects.DestructibleProp.ComputerMonitorBlueprint), metaName, funcs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers DrawerBlueprint with the same entry set as CabinetBlueprint.
		/// </summary>
		private unsafe Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_DrawerBlueprint(string metaName, string shortName, Engine.LuaApi.LuaMeta genMeta = null, Engine.LuaApi.LuaMeta elementMeta = null, Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Engine.LuaApi.LuaMeta metaObj = null;
			var reserveFunc = CreateReserve(()=>metaObj);
			LuaRegister[] funcs = { new LuaRegister() { name = "reserve", function = reserveFunc },
				new LuaRegister() {
					name = "isType",
					function = CreateIsType<Gameplay.Objects.DestructibleProp.DrawerBlueprint>()
				},
				new LuaRegister() {
					name = "Setup",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.DrawerBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							var content = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
							var background = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
							// Same Setup forwarding as the other blueprints, with the two vectors
							// copied out of Lua-owned storage first.
							self.Setup(prop0, content, background);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "OnDestroy",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.DrawerBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							self.OnDestroy(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "SetupObstacle",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.DrawerBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							// A failure inside SetupObstacle is caught by the handler below like
							// any other, and the call still returns 0.
							self.SetupObstacle(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "create",
					function = new LuaFunction((state) => {
						try {
						int meta;
						var metaObj = api.CheckMeta(lua, 1, out meta);
						// Drawer blueprints are created with no arguments.
						metaObj.SetObj(meta, new Gameplay.Objects.DestructibleProp.DrawerBlueprint());
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc }, new LuaRegister() };
			metaObj = api.AddGenType(typeof(Gameplay.Objects.DestructibleProp.DrawerBlueprint), metaName, funcs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers EmptyJarBlueprint, which exposes only Setup and OnDestroy and no
		/// SetupObstacle, so a Lua call to SetupObstacle on it finds no entry in this table.
		/// </summary>
		private unsafe Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_EmptyJarBlueprint(string metaName, string shortName, Engine.LuaApi.LuaMeta genMeta = null, Engine.LuaApi.LuaMeta elementMeta = null, Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Engine.LuaApi.LuaMeta metaObj = null;
			var reserveFunc = CreateReserve(()=>metaObj);
			LuaRegister[] funcs = { new LuaRegister() { name = "reserve", function = reserveFunc },
				new LuaRegister() {
					name = "isType",
					function = CreateIsType<Gameplay.Objects.DestructibleProp.EmptyJarBlueprint>()
				},
				new LuaRegister() {
					name = "Setup",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.EmptyJarBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							var content = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
							var background = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
							// Passes the prop and both copied vectors straight to
							// EmptyJarBlueprint.Setup.
							self.Setup(prop0, content, background);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "OnDestroy",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.EmptyJarBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							// OnDestroy gets the prop in slot 2; the blueprint in slot 1 is only
							// the receiver.
							self.OnDestroy(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "create",
					function = new LuaFunction((state) => {
						try {
						int meta;
						var metaObj = api.CheckMeta(lua, 1, out meta);
						// Parameterless construction bound to the meta from slot 1.
						metaObj.SetObj(meta, new Gameplay.Objects.DestructibleProp.EmptyJarBlueprint());
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc }, new LuaRegister() };
			metaObj = api.AddGenType(typeof(Gameplay.Objects.DestructibleProp.EmptyJarBlueprint), metaName, funcs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers FanBlueprint with the same reduced entry set as EmptyJarBlueprint: Setup,
		/// OnDestroy and create.
		/// </summary>
		private unsafe Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_FanBlueprint(string metaName, string shortName, Engine.LuaApi.LuaMeta genMeta = null, Engine.LuaApi.LuaMeta elementMeta = null, Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Engine.LuaApi.LuaMeta metaObj = null;
			var reserveFunc = CreateReserve(()=>metaObj);
			LuaRegister[] funcs = { new LuaRegister() { name = "reserve", function = reserveFunc },
				new LuaRegister() {
					name = "isType",
					function = CreateIsType<Gameplay.Objects.DestructibleProp.FanBlueprint>()
				},
				new LuaRegister() {
					name = "Setup",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.FanBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							var content = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
							var background = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
							// Same forwarding as the other Setup wrappers, with slot order
							// receiver, prop, content, background.
							self.Setup(prop0, content, background);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "OnDestroy",
					function = new LuaFunction((state) => {
						try {
							var self = api.CheckObj<Gameplay.Objects.DestructibleProp.FanBlueprint>(lua, 1);
							var prop0 = api.CheckObj<Gameplay.Objects.DestructibleProp>(lua, 2);
							// OnDestroy errors are also caught and passed to HandleError, so Lua
							// sees no exception from this wrapper.
							self.OnDestroy(prop0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "create",
					function = new LuaFunction((state) => {
						try {
						int meta;
						var metaObj = api.CheckMeta(lua, 1, out meta);
						// The fan blueprint is built with its parameterless constructor.
						metaObj.SetObj(meta, new Gameplay.Objects.DestructibleProp.FanBlueprint());
						} catch (Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc }, new LuaRegister() };
			// The last registration in this group; like the others, the returned LuaMeta is also
			// kept by the reserve closure through metaObj.
			metaObj = api.AddGenType(typeof(Gameplay.Objects.DestructibleProp.FanBlueprint), metaName, funcs);
			// Sets the Lua global named shortName to this type table.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
