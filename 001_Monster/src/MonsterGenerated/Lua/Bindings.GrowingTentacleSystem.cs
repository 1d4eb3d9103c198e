/*
 * Exposes four gameplay types to Lua scripts by building, for each one, a table of named native
 * functions that read arguments from the Lua stack, call the matching C# member and hand any
 * result back. Every Generate_ method follows the same path: it collects LuaRegister entries,
 * registers them with api.AddGenType under metaName, publishes the resulting meta as a global
 * named shortName, and returns it. Wrappers read the receiver at stack index 1 and the arguments
 * at the indices after it. Object and vector results are written into a slot the caller supplies,
 * while booleans and integers are pushed and counted as results. Exceptions raised inside a
 * wrapper are passed to HandleError rather than left to propagate out of the callback.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.Scene;
using Monster.Sounds;
using System;

namespace MonsterGenerated.Lua {
	partial class Bindings {



		/// <summary>
		/// Builds the Lua binding for the tentacle system. It exposes adding a tentacle, load-time
		/// setup, a per-frame Update, two draw passes, construction through create, and disposal
		/// through __close, __gc and free.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GrowingTentacleSystem(
			string/*!*/ metaName,
			string/*!*/ shortName,
			LuaApi.LuaMeta/*?*/ genMeta = null,
			LuaApi.LuaMeta/*?*/ elementMeta = null,
			LuaApi.LuaMeta/*?*/ elementArrMeta = null) {

			// metaObj stays null until AddGenType returns at the end of the method, so nothing
			// built during registration can capture the meta's value directly.
			LuaApi.LuaMeta metaObj = null;
			// The lambda reads metaObj when it is invoked, not when it is created. CreateReserve
			// therefore sees the registered meta on any call made after AddGenType has returned; a
			// call made before that point would get null.
			Func<LuaApi.LuaMeta> meta = () => metaObj;

			// Each entry maps a name visible to Lua to a native function. The array ends with an
			// entry whose name and function are both null, which is the terminator the Lua
			// registration convention looks for.
			var regs = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(meta)},
				new KeraLua.LuaRegister{name = "isType", function = CreateIsType<global::Monster.Gameplay.Objects.GrowingTentacleSystem>()},
				new KeraLua.LuaRegister() {name = "Add", function = new KeraLua.LuaFunction(state => {
					// The try block covers argument checking as well as the call. An exception
					// from a mismatched argument therefore goes to HandleError the same way as one
					// thrown inside the C# method.
					try {
						// Index 1 holds the receiver, which is where Lua's colon call syntax
						// (obj:Add(x)) places self. The tentacle being added is read from index 2.
						var self = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacleSystem>(this.lua, 1);
						var entity = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacle>(this.lua, 2);
						self.Add(entity);
					}
					catch (Exception e) { HandleError(e); }
					// Returning 0 tells Lua that the function produced no results, so a script
					// that calls Add gets nothing back.
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "InitializeForLoad", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacleSystem>(this.lua, 1);
						var system = api.CheckObj<global::Monster.Engine.GameSystem>(this.lua, 2);
						self.InitializeForLoad(system);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "Update", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacleSystem>(this.lua, 1);
						// Update takes nothing beyond the receiver, so index 1 is the only stack
						// slot it checks.
						self.Update();
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "DrawBackground1", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacleSystem>(this.lua, 1);
						var batch = api.CheckObj<global::Monster.Graphics.BatchManager>(this.lua, 2);
						self.DrawBackground1(batch);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "DrawForeground1", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacleSystem>(this.lua, 1);
						var batch = api.CheckObj<global::Monster.Graphics.BatchManager>(this.lua, 2);
						self.DrawForeground1(batch);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister {name = "create", function = new KeraLua.LuaFunction(state => {
					try {
						// CheckMeta reads the type table at index 1 and reports a size through its
						// out parameter. The new instance and that size go to the meta's SetObj
						// instead of being pushed onto the stack, which is why this wrapper
						// reports 0 results.
						var meta = api.CheckMeta(this.lua, 1, out var size);
						meta.SetObj(size, new global::Monster.Gameplay.Objects.GrowingTentacleSystem());
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister {name = "__close", function = this.closeFunc},
				new KeraLua.LuaRegister {name = "__gc", function = this.gcFunc},
				new KeraLua.LuaRegister {name = "free", function = this.closeFunc},
				new KeraLua.LuaRegister {name = null, function = null},
			};

			// Registration happens only after the array is complete. From this point on, the meta
			// closure above returns this object.
			metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.GrowingTentacleSystem), metaName, regs);
			// Publishing under shortName makes the type reachable from scripts through that global
			// name, which is separate from the metaName used for registration.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binds the tentacle type. It exposes creating its parent object system, full and
		/// load-time initialization, Update, two draw calls, construction, read access to
		/// CircuitNode, and the shared disposal entries.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GrowingTentacle(
			string/*!*/ metaName,
			string/*!*/ shortName,
			LuaApi.LuaMeta/*?*/ genMeta = null,
			LuaApi.LuaMeta/*?*/ elementMeta = null,
			LuaApi.LuaMeta/*?*/ elementArrMeta = null) {

			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> meta = () => metaObj;

			var regs = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(meta)},
				new KeraLua.LuaRegister{name = "isType", function = CreateIsType<global::Monster.Gameplay.Objects.GrowingTentacle>()},
				new KeraLua.LuaRegister() {name = "CreateParentObjectSystem", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacle>(this.lua, 1);
						var system = api.CheckObj<global::Monster.Engine.GameSystem>(this.lua, 2);
						// CheckInteger yields a 64-bit Lua integer, and the unchecked cast keeps
						// only its low 32 bits. For example, -1 from a script arrives as
						// 4294967295, and 4294967296 arrives as 0.
						var generator = (uint)this.lua.CheckInteger(3);
						var returnValue = self.CreateParentObjectSystem(system,generator);
						// The result is not pushed. It is written into the value the caller placed
						// at index 4, and the function still reports 0 results, so a script passes
						// a fourth argument to receive it.
						api.SetObj(this.lua, 4, returnValue);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "Initialize", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacle>(this.lua, 1);
						var game = api.CheckObj<global::Monster.Engine.GameSystem>(this.lua, 2);
						// CheckVal returns a pointer to the value stored at index 3, and
						// dereferencing it copies the Vector2 out; this pointer use is why the
						// method is declared unsafe. Changing the Lua-side value afterwards does
						// not affect the position that was passed in.
						var position = *(Vector2*) api.CheckVal(this.lua, 3);
						// points is checked as a managed object rather than read through a value
						// pointer, so Initialize receives that same array reference.
						var points = api.CheckObj<global::Microsoft.Xna.Framework.Vector2[]>(this.lua, 4);
						var length = (float)this.lua.CheckNumber(5);
						// ToBoolean applies Lua truthiness and does not reject a missing argument.
						// Nil or an omitted argument gives false, while any number, including 0,
						// gives true.
						var gv = this.lua.ToBoolean(6);
						var isRoot = this.lua.ToBoolean(7);
						// Lua numbers are doubles, and the cast to float rounds them. For example,
						// 0.1 becomes about 0.100000001.
						var depth = (float)this.lua.CheckNumber(8);
						var returnValue = self.Initialize(game,position,points,length,gv,isRoot,depth);
						// The seven inputs occupy indices 2 through 8, so the result slot is index
						// 9.
						api.SetObj(this.lua, 9, returnValue);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "InitializeForLoad", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacle>(this.lua, 1);
						var game = api.CheckObj<global::Monster.Engine.GameSystem>(this.lua, 2);
						self.InitializeForLoad(game);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "Update", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacle>(this.lua, 1);
						self.Update();
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "Draw", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacle>(this.lua, 1);
						var batch = api.CheckObj<global::Monster.Graphics.BatchManager>(this.lua, 2);
						self.Draw(batch);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "DrawForeground", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacle>(this.lua, 1);
						var batch = api.CheckObj<global::Monster.Graphics.BatchManager>(this.lua, 2);
						self.DrawForeground(batch);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister {name = "create", function = new KeraLua.LuaFunction(state => {
					try {
						var meta = api.CheckMeta(this.lua, 1, out var size);
						meta.SetObj(size, new global::Monster.Gameplay.Objects.GrowingTentacle());
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "get_CircuitNode", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.GrowingTentacle>(this.lua, 1);
						// Property getters follow the same slot convention. CircuitNode is written
						// into the value given at index 2, and nothing is pushed.
						api.SetObj(this.lua, 2, self.CircuitNode);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister {name = "__close", function = this.closeFunc},
				new KeraLua.LuaRegister {name = "__gc", function = this.gcFunc},
				new KeraLua.LuaRegister {name = "free", function = this.closeFunc},
				new KeraLua.LuaRegister {name = null, function = null},
			};

			metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.GrowingTentacle), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Exposes the checkpoint activation states to scripts as integer constants. The type gets
		/// one getter per enum value plus the shared disposal entries, with no isType, create or
		/// instance members. The method reads no pointers and is not marked unsafe.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HiveCheckpointActivationState(
			string/*!*/ metaName,
			string/*!*/ shortName,
			LuaApi.LuaMeta/*?*/ genMeta = null,
			LuaApi.LuaMeta/*?*/ elementMeta = null,
			LuaApi.LuaMeta/*?*/ elementArrMeta = null) {

			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> meta = () => metaObj;

			var regs = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(meta)},
				new KeraLua.LuaRegister {name = "get_OVERWORLD_COVER_DESTRUCTION", function = new KeraLua.LuaFunction(state => {
					try {
						// The enum value is widened to long for PushInteger. Scripts therefore see
						// the underlying number and compare states as integers.
						this.lua.PushInteger((long)global::Monster.Gameplay.Objects.HiveCheckpointActivationState.OVERWORLD_COVER_DESTRUCTION);
					}
					catch (Exception e) { HandleError(e); }
					// Unlike the void wrappers, these getters push a value and return 1, so that
					// value becomes the result of the Lua call.
					return 1;
				}) },
				new KeraLua.LuaRegister {name = "get_BEFORE_ACTIVATION", function = new KeraLua.LuaFunction(state => {
					try {
						this.lua.PushInteger((long)global::Monster.Gameplay.Objects.HiveCheckpointActivationState.BEFORE_ACTIVATION);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister {name = "get_SQUEEZING_MONSTER", function = new KeraLua.LuaFunction(state => {
					try {
						this.lua.PushInteger((long)global::Monster.Gameplay.Objects.HiveCheckpointActivationState.SQUEEZING_MONSTER);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister {name = "get_BEFORE_ACTIVATION_SWEEP", function = new KeraLua.LuaFunction(state => {
					try {
						this.lua.PushInteger((long)global::Monster.Gameplay.Objects.HiveCheckpointActivationState.BEFORE_ACTIVATION_SWEEP);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister {name = "get_CORRUPTION", function = new KeraLua.LuaFunction(state => {
					try {
						this.lua.PushInteger((long)global::Monster.Gameplay.Objects.HiveCheckpointActivationState.CORRUPTION);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister {name = "get_SQUEEZING_CORRUPTED", function = new KeraLua.LuaFunction(state => {
					try {
						this.lua.PushInteger((long)global::Monster.Gameplay.Objects.HiveCheckpointActivationState.SQUEEZING_CORRUPTED);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister {name = "get_OVERWORLD_DESTROYED", function = new KeraLua.LuaFunction(state => {
					try {
						this.lua.PushInteger((long)global::Monster.Gameplay.Objects.HiveCheckpointActivationState.OVERWORLD_DESTROYED);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister {name = "get_SQUEEZING_OVERWORLD", function = new KeraLua.LuaFunction(state => {
					try {
						this.lua.PushInteger((long)global::Monster.Gameplay.Objects.HiveCheckpointActivationState.SQUEEZING_OVERWORLD);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister {name = "__close", function = this.closeFunc},
				new KeraLua.LuaRegister {name = "__gc", function = this.gcFunc},
				new KeraLua.LuaRegister {name = "free", function = this.closeFunc},
				new KeraLua.LuaRegister {name = null, function = null},
			};

			// This enum is the only type here registered with an extra argument, 4, to AddGenType;
			// the other registrations use the three-argument form.
			metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.HiveCheckpointActivationState), metaName, regs, 4);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}

		/// <summary>
		/// Binds the hive place, the largest surface in this set. It exposes an eleven-input
		/// initializer, Roar, level and chamber lifecycle hooks, AddWorm, Update, drawing,
		/// interaction callbacks, and getters for position, state flags, goal ID and chamber.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HivePlace(
			string/*!*/ metaName,
			string/*!*/ shortName,
			LuaApi.LuaMeta/*?*/ genMeta = null,
			LuaApi.LuaMeta/*?*/ elementMeta = null,
			LuaApi.LuaMeta/*?*/ elementArrMeta = null) {

			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> meta = () => metaObj;

			var regs = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(meta)},
				new KeraLua.LuaRegister{name = "isType", function = CreateIsType<global::Monster.Gameplay.Objects.HivePlace>()},
				new KeraLua.LuaRegister() {name = "InitializeForLoad", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						var game = api.CheckObj<global::Monster.Engine.GameSystem>(this.lua, 2);
						self.InitializeForLoad(game);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "Initialize", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						// The argument order differs from the tentacle's Initialize. Here the
						// creator ID comes first at index 2 and the game system follows at index
						// 3, so scripts must follow this exact order.
						var specialCreatorID = (uint)this.lua.CheckInteger(2);
						var game = api.CheckObj<global::Monster.Engine.GameSystem>(this.lua, 3);
						var shouldActivate = this.lua.ToBoolean(4);
						var position = *(Vector2*) api.CheckVal(this.lua, 5);
						var chamber = api.CheckObj<global::Monster.Scene.Chamber>(this.lua, 6);
						var name = this.lua.CheckString(7);
						var isMidGameSpawn = this.lua.ToBoolean(8);
						var placeWorms = this.lua.ToBoolean(9);
						// The signed cast narrows the 64-bit value to 32 bits. Small negative
						// counts pass through unchanged, while a value such as 2147483648 wraps to
						// -2147483648.
						var wormCount = (int)this.lua.CheckInteger(10);
						var unlockedGoalID = (uint)this.lua.CheckInteger(11);
						var overworldKey = (uint)this.lua.CheckInteger(12);
						var returnValue = self.Initialize(specialCreatorID,game,shouldActivate,position,chamber,name,isMidGameSpawn,placeWorms,wormCount,unlockedGoalID,overworldKey);
						// The eleven inputs occupy indices 2 through 12, so Initialize's result
						// goes into the slot at index 13.
						api.SetObj(this.lua, 13, returnValue);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "Roar", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						var activeRoarSound = api.CheckObj<global::Monster.Sounds.SoundDescription>(this.lua, 2);
						var dormantRoarSound = api.CheckObj<global::Monster.Sounds.SoundDescription>(this.lua, 3);
						// Two sound descriptions are read from indices 2 and 3. Roar's result is
						// converted to long and pushed as a Lua integer, so this wrapper returns 1
						// instead of using a result slot.
						var returnValue = self.Roar(activeRoarSound,dormantRoarSound);
						this.lua.PushInteger((long)returnValue);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister() {name = "OnLevelLoad", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						self.OnLevelLoad();
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "ContinueFromMe", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						// ContinueFromMe and StartFromMe are bound as separate entries with the
						// same shape. Neither takes arguments beyond the receiver, so the name a
						// script calls is the only thing that selects between them.
						self.ContinueFromMe();
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "StartFromMe", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						self.StartFromMe();
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "OnChamberActivate", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						self.OnChamberActivate();
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "OnChamberDeactivate", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						self.OnChamberDeactivate();
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "AddWorm", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						self.AddWorm();
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "Update", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						self.Update();
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "Draw", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						var batch = api.CheckObj<global::Monster.Graphics.BatchManager>(this.lua, 2);
						self.Draw(batch);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "DrawPendingCorruption", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						self.DrawPendingCorruption();
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "_Interactive_OnStartInteraction", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						// The interaction callbacks read the node at index 2 and the physics body
						// at index 3. If either check throws, the method is not reached and the
						// exception goes to HandleError.
						var node = api.CheckObj<global::Monster.Gameplay.Objects.MonsterNode>(this.lua, 2);
						var body = api.CheckObj<global::Monster.Physics.Bodies.Body>(this.lua, 3);
						self._Interactive_OnStartInteraction(node,body);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "_Interactive_OnStopInteraction", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						var node = api.CheckObj<global::Monster.Gameplay.Objects.MonsterNode>(this.lua, 2);
						var body = api.CheckObj<global::Monster.Physics.Bodies.Body>(this.lua, 3);
						self._Interactive_OnStopInteraction(node,body);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "_CustomInteractionUI_String", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						var str = api.CheckObj<global::Monster.Graphics.GlyphedString>(this.lua, 2);
						// The GlyphedString at index 2 is passed straight to the method. Nothing
						// is pushed or written back to any slot.
						self._CustomInteractionUI_String(str);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister {name = "create", function = new KeraLua.LuaFunction(state => {
					try {
						var meta = api.CheckMeta(this.lua, 1, out var size);
						// The same create convention applies as for the other types: the type
						// table at index 1 supplies the size, and SetObj receives the new
						// HivePlace.
						meta.SetObj(size, new global::Monster.Gameplay.Objects.HivePlace());
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "get_Position", function = new KeraLua.LuaFunction(state => {
					try {
						// Vector2 getters write through the pointer that CheckVal returns for
						// index 2, copying the position into the value the caller supplied.
						// Nothing is pushed, so the wrapper reports 0 results.
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						*(Vector2*) api.CheckVal(this.lua, 2) = self.Position;
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "get_SpawnPosition", function = new KeraLua.LuaFunction(state => {
					try {
						// SpawnPosition is delivered the same way as Position, so scripts pass a
						// separate vector for each one they read.
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						*(Vector2*) api.CheckVal(this.lua, 2) = self.SpawnPosition;
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "get_CircuitNode", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						api.SetObj(this.lua, 2, self.CircuitNode);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister() {name = "get__Interactive_DisablesCloak", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						// Boolean getters push their value and return 1. Object and vector getters
						// instead fill a slot and return 0.
						this.lua.PushBoolean(self._Interactive_DisablesCloak);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister() {name = "get__Interactive_CanInteractWithCobweb", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						this.lua.PushBoolean(self._Interactive_CanInteractWithCobweb);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister() {name = "get__Interactive_CanInteract", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						this.lua.PushBoolean(self._Interactive_CanInteract);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister() {name = "get_IsActivated", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						this.lua.PushBoolean(self.IsActivated);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister() {name = "get_IsCorrupted", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						this.lua.PushBoolean(self.IsCorrupted);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister() {name = "get_UnlockedGoalID", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						// The goal ID is converted to long and pushed, so scripts receive it as a
						// plain integer result.
						this.lua.PushInteger((long)self.UnlockedGoalID);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister() {name = "get_IsMidGameCheckpoint", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						this.lua.PushBoolean(self.IsMidGameCheckpoint);
					}
					catch (Exception e) { HandleError(e); }
					return 1;
				}) },
				new KeraLua.LuaRegister() {name = "get_Chamber", function = new KeraLua.LuaFunction(state => {
					try {
						var self = api.CheckObj<global::Monster.Gameplay.Objects.HivePlace>(this.lua, 1);
						// Chamber is returned through the slot at index 2, the same way as
						// CircuitNode.
						api.SetObj(this.lua, 2, self.Chamber);
					}
					catch (Exception e) { HandleError(e); }
					return 0;
				}) },
				new KeraLua.LuaRegister {name = "__close", function = this.closeFunc},
				new KeraLua.LuaRegister {name = "__gc", function = this.gcFunc},
				new KeraLua.LuaRegister {name = "free", function = this.closeFunc},
				new KeraLua.LuaRegister {name = null, function = null},
			};

			// Registration and global publication work as for the other types, using the metaName
			// and shortName passed into this method.
			metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.HivePlace), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
