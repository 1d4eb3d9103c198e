/*
 * Exposes three gameplay types to Lua scripts. For each type it builds a table of named native
 * functions, registers that table as a metatable through api.AddGenType, and publishes it as a
 * global under shortName. Each wrapper reads its receiver from Lua stack slot 1 and its arguments
 * from the slots after it, calls the matching C# member, and passes any exception to HandleError.
 * Results come back in one of two ways. Booleans and integers are pushed and counted in the return
 * value. Objects and Vector2 or AABB values are written into a slot the caller passed in, so those
 * wrappers report zero results.
 */
using System;
using System.Collections.Generic;
using KeraLua;
using Monster.Engine;
using Monster.Scene;
using Monster.Gameplay.Objects;
using Monster.Menu;
using Microsoft.Xna.Framework;
using Monster.Physics.Bodies;
using Monster.Graphics;
using Real = System.Single;
using LuaMeta = Monster.Engine.LuaApi.LuaMeta;
using LuaFuncGetMeta = System.Func<Monster.Engine.LuaApi.LuaMeta>;

namespace MonsterGenerated.Lua {
	partial class Bindings {
		/// <summary>
		/// Builds the ScoutDrone metatable from several groups of functions: lifecycle calls,
		/// members with interface-style prefixes such as _Hurtable_ and _Impaleable_, read-only
		/// property getters, and the close and gc hooks. The method is unsafe because value-type
		/// results are copied through raw pointers.
		/// </summary>
		unsafe LuaMeta Generate_Monster_Gameplay_Objects_ScoutDrone(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			LuaMeta metaObj = null;
			// The lambda captures the variable metaObj, not its current value. CreateReserve
			// therefore sees the metatable that AddGenType assigns below, even though metaObj is
			// still null while the array is being built. Passing metaObj directly here would hand
			// CreateReserve a null.
			LuaFuncGetMeta createMeta = () => metaObj;
			LuaRegister[] reg = new[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(createMeta) },
				new LuaRegister() { name = "isType", function = CreateIsType<ScoutDrone>() },
				new LuaRegister() { name = "CreateParentObjectSystem", function = (nint state) => {
					try {
						// CheckObj resolves slot 1 to the ScoutDrone receiver, and the call's own
						// arguments start at slot 2.
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						var gameSys = api.CheckObj<GameSystem>(lua, 2);
						// The Lua integer is cast to uint with no range check. In the default
						// unchecked context, -1 becomes 4294967295 and 4294967296 becomes 0.
						uint id = (uint)lua.CheckInteger(3);
						var ret = self.CreateParentObjectSystem(gameSys, id);
						// The result is not pushed. It is stored into the slot the caller supplied
						// at index 4, which is why this wrapper returns 0 rather than 1.
						api.SetObj(lua, 4, ret);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "_Followable_Position", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						// Lua numbers are doubles, and narrowing to float loses precision: 0.1
						// from a script arrives as roughly 0.100000001490116.
						var dt = (float)lua.CheckNumber(2);
						// The Vector2 result is copied into the value buffer the caller passed at
						// slot 3. CheckVal yields that buffer's address, so slot 3 must hold
						// Vector2-sized storage for the write to stay in bounds.
						var ret = self._Followable_Position(dt);
						*(Vector2*)api.CheckVal(lua, 3) = ret;
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "_Holdable_Hold", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						var holder = api.CheckObj<Body>(lua, 2);
						var holdObj = api.CheckObj<GameObject>(lua, 3);
						// Vector2 arguments are copied out of their Lua-side buffers by
						// dereferencing the pointer. Changes made to those buffers after this line
						// do not affect the call.
						var localHoldPoint = *(Vector2*)api.CheckVal(lua, 4);
						var localHoldTiltVector = *(Vector2*)api.CheckVal(lua, 5);
						// The integer is cast straight to HoldType with no check that it names a
						// defined member, so a value such as 99 reaches _Holdable_Hold unchanged.
						var type = (HoldType)lua.CheckInteger(6);
						var dt = (float)lua.CheckNumber(7);
						var ret = self._Holdable_Hold(holder, holdObj, localHoldPoint, localHoldTiltVector, type, dt);
						api.SetObj(lua, 8, ret);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "InitializeForLoad", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						var gameSys = api.CheckObj<GameSystem>(lua, 2);
						(self).InitializeForLoad(gameSys);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "Initialize", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						var gameSys = api.CheckObj<GameSystem>(lua, 2);
						var centerPos = *(Vector2*)api.CheckVal(lua, 3);
						// ToBoolean does no type check and follows Lua truthiness. Nil, false or a
						// missing argument give false; any other value, including 0, gives true.
						var fromSavedState = lua.ToBoolean(4);
						var direction = (float)lua.CheckNumber(5);
						var ret = self.Initialize(gameSys, centerPos, fromSavedState, direction);
						// The object Initialize returns goes into the caller-supplied output slot
						// 6.
						api.SetObj(lua, 6, ret);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "Deploy", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						var mountPosition = *(Vector2*)api.CheckVal(lua, 2);
						var direction = (float)lua.CheckNumber(3);
						// The same truthiness rule applies here, so passing 0 from a script turns
						// fog on.
						var useFog = lua.ToBoolean(4);
						self.Deploy(mountPosition, direction, useFog);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "SetImmuneToWater", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						self.SetImmuneToWater();
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "Follow", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						// The handle is read as a registered object from slot 2, not as a plain
						// number.
						var followObjHandle = api.CheckObj<Handle>(lua, 2);
						self.Follow(followObjHandle);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "TeleportTo", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						var newPos = *(Vector2*)api.CheckVal(lua, 2);
						self.TeleportTo(newPos);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "Update", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						self.Update();
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "Draw", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						BatchManager batchMgr = api.CheckObj<BatchManager>(lua, 2);
						self.Draw(batchMgr);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "_Hurtable_AbsorbsDamage", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						var type = (HurtType)lua.CheckInteger(2);
						var hurtingBody = api.CheckObj<Body>(lua, 3);
						var ret = self._Hurtable_AbsorbsDamage(type, hurtingBody);
						// Unlike the object-returning wrappers, a bool result is pushed onto the
						// stack, so this wrapper reports one result.
						lua.PushBoolean(ret);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 1;
				}},
				new LuaRegister() { name = "_Hurtable_ForceVulnerability", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						self._Hurtable_ForceVulnerability();
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "_Hurtable_Hurt", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						var hurtType = (HurtType)lua.CheckInteger(2);
						var hurter = api.CheckObj<GameObject>(lua, 3);
						var hurtAmount = (float)lua.CheckNumber(4);
						var hurtPosition = *(Vector2*)api.CheckVal(lua, 5);
						var hurtVelocity = *(Vector2*)api.CheckVal(lua, 6);
						// Slot 7 is the body that delivered the hit, separate from the hurter
						// object in slot 3. _Hurtable_Hurt therefore reads seven slots, counting
						// the receiver.
						var hurterBody = api.CheckObj<Body>(lua, 7);
						(self)._Hurtable_Hurt(hurtType, hurter, hurtAmount, hurtPosition, hurtVelocity, hurterBody);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "_Impaleable_GetClosestPart", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						var pos = *(Vector2*)api.CheckVal(lua, 2);
						var ret = self._Impaleable_GetClosestPart(pos);
						// The closest part goes into the caller-supplied slot 3 rather than onto
						// the stack.
						api.SetObj(lua, 3, ret);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "_Impaleable_GetImpalementNormal", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						var impaledPart = api.CheckObj<Body>(lua, 2);
						// The normal is copied into the Vector2 buffer at slot 3 in the same way
						// as the _Followable_Position result.
						var ret = self._Impaleable_GetImpalementNormal(impaledPart);
						*(Vector2*)api.CheckVal(lua, 3) = ret;
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "_Impaleable_GetImpalementPosition", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						var impalementDepth = (float)lua.CheckNumber(2);
						var impaledPart = api.CheckObj<Body>(lua, 3);
						// Depth comes before the part in this call's argument order, which is the
						// reverse of how _Impaleable_GetImpalementNormal takes its part. The
						// resulting position is written to the buffer at slot 4.
						var ret = self._Impaleable_GetImpalementPosition(impalementDepth, impaledPart);
						*(Vector2*)api.CheckVal(lua, 4) = ret;
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "create", function = (nint state) => {
					try {
						// CheckMeta reads slot 1 as a metatable and reports through where the
						// place the new instance is stored. The ScoutDrone is built with its
						// parameterless constructor.
						var meta = api.CheckMeta(lua, 1, out var where);
						meta.SetObj(where, new ScoutDrone());
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "get_Affiliation", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						// The Affiliation enum is pushed as its underlying integer, so scripts
						// compare it against numbers, not names.
						lua.PushInteger((long)self.Affiliation);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 1;
				}},
				new LuaRegister() { name = "get__HasBrain_AI", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						// Getters for object-valued properties follow the output-slot convention:
						// slot 2 receives the value, nothing is pushed, and the count is 0.
						api.SetObj(lua, 2, self._HasBrain_AI);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "get__HasBrain_Brain", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						api.SetObj(lua, 2, self._HasBrain_Brain);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "get__Followable_AABB", function = (nint state) => {
					try {
						// The AABB is copied through the CheckVal pointer into the caller's buffer
						// at slot 2, so that slot must hold AABB-sized storage.
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						*(AABB*)api.CheckVal(lua, 2) = self._Followable_AABB;
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "get__Followable_ChamberPosition", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						*(Vector2*)api.CheckVal(lua, 2) = self._Followable_ChamberPosition;
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "get__Followable_Velocity", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						*(Vector2*)api.CheckVal(lua, 2) = self._Followable_Velocity;
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "get__Holdable_DisablesCloak", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						// Boolean getters push their value and report one result, unlike the
						// object and vector getters above.
						lua.PushBoolean(self._Holdable_DisablesCloak);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 1;
				}},
				new LuaRegister() { name = "get_IsDeployed", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						lua.PushBoolean(self.IsDeployed);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 1;
				}},
				new LuaRegister() { name = "get__Hurtable_IsDead", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						lua.PushBoolean(self._Hurtable_IsDead);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 1;
				}},
				new LuaRegister() { name = "get__Hurtable_IsStunned", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						lua.PushBoolean(self._Hurtable_IsStunned);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 1;
				}},
				new LuaRegister() { name = "get__Impaleable_UsesTheWholeArmor", function = (nint state) => {
					try {
						var self = api.CheckObj<ScoutDrone>(lua, 1);
						lua.PushBoolean(self._Impaleable_UsesTheWholeArmor);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 1;
				}},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
			};
			// AddGenType runs only after the array is complete, and its result fills the metaObj
			// that the reserve closure reads. The free and __close entries share closeFunc, so an
			// explicit free and a to-be-closed variable run the same code. The last argument here
			// is 0.
			metaObj = api.AddGenType(typeof(ScoutDrone), metaName, reg, 0);
			// SetGlobal exposes the metatable under shortName, so the name scripts use is decided
			// by the caller of this method.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		
		/// <summary>
		/// Exposes the SentryDroneStartMode enum. Each of its three members becomes a getter that
		/// pushes the member's integer value, so scripts read IMMEDIATE, BOOT and FROM_SAVED_STATE
		/// as numbers. This type gets no isType or create entry.
		/// </summary>
		LuaMeta Generate_Monster_Gameplay_Objects_SentryDroneStartMode(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			LuaMeta metaObj = null;
			LuaFuncGetMeta createMeta = () => metaObj;
			LuaRegister[] reg = new[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(createMeta) },
				new LuaRegister() { name = "get_IMMEDIATE", function = (nint state) => {
					try {
						// No stack slot is read, so the getter returns the same constant whatever
						// arguments it is called with.
						lua.PushInteger((long)SentryDroneStartMode.IMMEDIATE);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 1;
				}},
				new LuaRegister() { name = "get_BOOT", function = (nint state) => {
					try {
						lua.PushInteger((long)SentryDroneStartMode.BOOT);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 1;
				}},
				new LuaRegister() { name = "get_FROM_SAVED_STATE", function = (nint state) => {
					try {
						lua.PushInteger((long)SentryDroneStartMode.FROM_SAVED_STATE);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 1;
				}},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
			};
			// This registration passes 4 as the last argument, where the two class generators in
			// this document pass 0.
			metaObj = api.AddGenType(typeof(SentryDroneStartMode), metaName, reg, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		
		/// <summary>
		/// Registers SentryDroneSystem with its load, Add, Update and two draw entry points, plus a
		/// getter and setter for its entities list. The wrappers follow the same slot conventions
		/// as ScoutDrone, with type names written fully qualified.
		/// </summary>
		LuaMeta Generate_Monster_Gameplay_Objects_SentryDroneSystem(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			LuaMeta metaObj = null;
			LuaFuncGetMeta createMeta = () => metaObj;
			LuaRegister[] reg = new[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(createMeta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.SentryDroneSystem>() },
				new LuaRegister() { name = "InitializeForLoad", function = (nint state) => {
					try {
						var self = api.CheckObj<Monster.Gameplay.Objects.SentryDroneSystem>(lua, 1);
						var gameSys = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						(self).InitializeForLoad(gameSys);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "Add", function = (nint state) => {
					try {
						var self = api.CheckObj<Monster.Gameplay.Objects.SentryDroneSystem>(lua, 1);
						// Add takes a SentryDrone in slot 2, not the ScoutDrone type registered
						// above.
						var other = api.CheckObj<Monster.Gameplay.Objects.SentryDrone>(lua, 2);
						self.Add(other);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "Update", function = (nint state) => {
					try {
						var self = api.CheckObj<Monster.Gameplay.Objects.SentryDroneSystem>(lua, 1);
						self.Update();
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "DrawEnemies", function = (nint state) => {
					try {
						var self = api.CheckObj<Monster.Gameplay.Objects.SentryDroneSystem>(lua, 1);
						Monster.Graphics.BatchManager batchMgr = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawEnemies(batchMgr);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "DrawAdditive", function = (nint state) => {
					try {
						var self = api.CheckObj<Monster.Gameplay.Objects.SentryDroneSystem>(lua, 1);
						Monster.Graphics.BatchManager batchMgr = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawAdditive(batchMgr);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "create", function = (nint state) => {
					try {
						var meta = api.CheckMeta(lua, 1, out var where);
						// As with ScoutDrone, the system is built with its parameterless
						// constructor and stored where CheckMeta reports.
						meta.SetObj(where, new Monster.Gameplay.Objects.SentryDroneSystem());
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "set_entities", function = (nint state) => {
					try {
						var self = api.CheckObj<Monster.Gameplay.Objects.SentryDroneSystem>(lua, 1);
						var value = api.CheckObj<List<Monster.Gameplay.Objects.SentryDrone>>(lua, 2);
						// Assigning replaces the whole field with the list object from slot 2
						// rather than adding to the existing list.
						self.entities = value;
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "get_entities", function = (nint state) => {
					try {
						var self = api.CheckObj<Monster.Gameplay.Objects.SentryDroneSystem>(lua, 1);
						var retVal = self.entities;
						// The list is handed to the caller's output slot 2, following the
						// object-getter convention, so nothing is pushed.
						api.SetObj(lua, 2, retVal);
					}
					catch (Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
			};
			// Registration follows the array build, so by the time any reserve call runs, metaObj
			// holds this metatable rather than null.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.SentryDroneSystem), metaName, reg, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
