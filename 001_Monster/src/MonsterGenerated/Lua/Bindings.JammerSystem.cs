/*
 * Builds the Lua bindings for three gameplay types: JammerSystem, Jammer and JammerReceiverSystem.
 * Each method fills an array of named native functions, registers it against the .NET type through
 * api.AddGenType, publishes the resulting metatable as a Lua global under shortName, and returns
 * it. Every wrapper reads its receiver from Lua stack index 1 and its arguments from the indices
 * after it, then calls the matching .NET member. Any exception goes to HandleError instead of
 * escaping into the Lua runtime. Object results are written into a caller-supplied slot, while
 * booleans and integers are pushed as real Lua return values.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Engine.UI;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.Scene;
using Monster.Gameplay.Objects;
using static PlatformAPI.Platform;
using KeraLua;
using static Monster.Engine.LuaApi;

namespace MonsterGenerated.Lua {
	partial class Bindings {
		/// <summary>
		/// Registers JammerSystem, whose Lua surface takes Jammer elements through Add and Remove
		/// and drives them through the load, update and background-draw calls.
		/// </summary>
		LuaMeta Generate_Monster_Gameplay_Objects_JammerSystem(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			// Stays null until AddGenType returns at the end of this method, so nothing built
			// inside the array can capture its value directly.
			LuaMeta metaObj = null;
			// The reserve entry is created before metaObj exists, so it gets this closure and
			// reads the finished metatable only when Lua later calls reserve.
			Func<LuaMeta> getMeta = () => metaObj;
			// The order of entries does not matter to callers, but the empty LuaRegister at the
			// end must stay last because it ends the list, as in the Lua C API's function
			// registration arrays.
			LuaRegister[] regs = {
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.JammerSystem>() },
				new LuaRegister { name = "Add", function =  (IntPtr state) => {
					try{
						// Argument 1 must be a JammerSystem; CheckObj validates it against the
						// registered type before the element at index 2 is read.
						Monster.Gameplay.Objects.JammerSystem self = api.CheckObj<Monster.Gameplay.Objects.JammerSystem>(lua, 1);
						Monster.Gameplay.Objects.Jammer element = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 2);
						self.Add(element);
					} catch(System.Exception ex) {
						// Swallowing the exception here keeps a .NET failure from crossing the
						// native Lua boundary; the wrapper then still returns normally.
						HandleError(ex);
					}
					// Add has no result, so the wrapper reports zero values to Lua.
					return 0;
				} },
				new LuaRegister { name = "InitializeForLoad", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.JammerSystem self = api.CheckObj<Monster.Gameplay.Objects.JammerSystem>(lua, 1);
						// The parent GameSystem comes from index 2 and is passed through
						// unchanged.
						Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						self.InitializeForLoad(parent);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "Update", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.JammerSystem self = api.CheckObj<Monster.Gameplay.Objects.JammerSystem>(lua, 1);
						// Takes only the receiver; there are no other stack arguments to read.
						self.Update();
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "DrawBackground1", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.JammerSystem self = api.CheckObj<Monster.Gameplay.Objects.JammerSystem>(lua, 1);
						// The BatchManager at index 2 is the target that the system draws into for
						// its background-1 pass.
						Monster.Graphics.BatchManager bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawBackground1(bm);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "Remove", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.JammerSystem self = api.CheckObj<Monster.Gameplay.Objects.JammerSystem>(lua, 1);
						// Mirrors Add: the same receiver and element positions, but the element is
						// handed to Remove.
						Monster.Gameplay.Objects.Jammer element = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 2);
						self.Remove(element);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "PostLevelLoad", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.JammerSystem self = api.CheckObj<Monster.Gameplay.Objects.JammerSystem>(lua, 1);
						// A plain call with no arguments and no result, exposed so scripts can run
						// the post-load step.
						self.PostLevelLoad();
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "create", function = (IntPtr state) => {
					try{
						int typeId;
						// Index 1 holds a metatable value rather than an instance; CheckMeta
						// returns it along with the type id, and the new JammerSystem is stored
						// into it under that id, so nothing is pushed.
						api.CheckMeta(lua, 1, out typeId).SetObj(typeId, new Monster.Gameplay.Objects.JammerSystem());
					}
					catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			// Runs only after regs is complete; from here on, getMeta returns this metatable.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.JammerSystem), metaName, regs);
			// Makes the type reachable from scripts under its short name, in addition to the full
			// metaName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Marked unsafe because Vector2 arguments and results are passed as raw pointers returned
		/// by api.CheckVal.
		/// </summary>
		unsafe LuaMeta Generate_Monster_Gameplay_Objects_Jammer(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			LuaMeta metaObj = null;
			Func<LuaMeta> getMeta = () => metaObj;
			LuaRegister[] regs = {
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Jammer>() },
				new LuaRegister { name = "CreateParentObjectSystem", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Monster.Engine.GameSystem system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// CheckInteger gives a 64-bit value and the cast to uint is unchecked, so
						// -1 from Lua arrives as 4294967295 rather than raising an error.
						uint order = (uint)lua.CheckInteger(3);
						Monster.Scene.ObjectSystem result = self.CreateParentObjectSystem(system, order);
						// The ObjectSystem is written into the value already at stack index 4,
						// which the caller provides, so the function still reports zero results.
						api.SetObj(lua, 4, result);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "InitializeForLoad", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						self.InitializeForLoad(parent);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "Initialize", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// Dereferencing the pointer copies the Vector2, so later changes to the
						// Lua-side value do not affect what Initialize received.
						Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						// The integer is truncated to 32 bits without a range check before it
						// becomes the mode.
						int mode = (int)lua.CheckInteger(4);
						Monster.Gameplay.Objects.Jammer result = self.Initialize(parent, position, mode);
						// Initialize returns a Jammer, which goes into the caller's slot at index
						// 5, the first index after the three arguments.
						api.SetObj(lua, 5, result);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "Activate", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						// No parameters beyond the receiver; Deactivate below follows the same
						// shape.
						self.Activate();
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "Deactivate", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						self.Deactivate();
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "Update", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						self.Update();
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "_Hurtable_ForceVulnerability", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						// Member names with the _Hurtable_, _Holdable_ and _Droppable_ prefixes
						// are bound under exactly those names, so scripts must use them as
						// written.
						self._Hurtable_ForceVulnerability();
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "_Hurtable_AbsorbsDamage", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						// The enum comes in as a plain integer and is cast through int without
						// checking that it names a defined HurtType value.
						Monster.Engine.HurtType hurtType = (Monster.Engine.HurtType)(int)lua.CheckInteger(2);
						Monster.Physics.Bodies.Body bodyDamager = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
						bool result = self._Hurtable_AbsorbsDamage(hurtType, bodyDamager);
						// This is the one value the wrapper leaves on the stack, which is why it
						// returns 1.
						lua.PushBoolean(result);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					// The count stays 1 even when the catch block ran and no boolean was pushed.
					return 1;
				} },
				new LuaRegister { name = "_Hurtable_Hurt", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Monster.Engine.HurtType hurtType = (Monster.Engine.HurtType)(int)lua.CheckInteger(2);
						Monster.Engine.GameObject hurtFrom = api.CheckObj<Monster.Engine.GameObject>(lua, 3);
						// Lua numbers are doubles; narrowing to float can lose precision in the
						// damage value.
						float damage = (float)lua.CheckNumber(4);
						Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
						// Position and speed are separate Vector2 copies taken from indices 5 and
						// 6, in that order.
						Microsoft.Xna.Framework.Vector2 speed = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6);
						// The attacker body is read last, from index 7, after the two vectors.
						Monster.Physics.Bodies.Body attackerBody = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 7);
						self._Hurtable_Hurt(hurtType, hurtFrom, damage, position, speed, attackerBody);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "_Holdable_Hold", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Monster.Physics.Bodies.Body heroBody = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
						Monster.Engine.GameObject holdFrom = api.CheckObj<Monster.Engine.GameObject>(lua, 3);
						// The argument order here is speed and then position, the reverse of
						// _Hurtable_Hurt, so scripts must follow each wrapper's index list.
						Microsoft.Xna.Framework.Vector2 speed = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
						// HoldType is cast from an integer in the same way as HurtType, with no
						// check that the value is defined.
						Monster.Engine.HoldType holdType = (Monster.Engine.HoldType)(int)lua.CheckInteger(6);
						float animSpeed = (float)lua.CheckNumber(7);
						Monster.Physics.Bodies.Body result = self._Holdable_Hold(heroBody, holdFrom, speed, position, holdType, animSpeed);
						// The Body returned by _Holdable_Hold goes into the slot at index 8, after
						// the seven inputs.
						api.SetObj(lua, 8, result);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "Draw", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Monster.Graphics.BatchManager bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						// A per-instance draw into the given BatchManager, separate from the
						// system-level DrawBackground1.
						self.Draw(bm);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "_Droppable_BeforeDrop", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						// The drop position is a single copied Vector2 at index 2.
						Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						self._Droppable_BeforeDrop(position);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "_Droppable_BeforeStore", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						// Takes no arguments and returns nothing to Lua.
						self._Droppable_BeforeStore();
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "BeEaten", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Monster.Gameplay.Objects.Monster beaterNpc = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
						// The Monster at index 2 is the one eating this Jammer and is passed
						// through unchanged.
						self.BeEaten(beaterNpc);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "BeThrownUp", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Monster.Gameplay.Objects.Monster throwerNpc = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
						Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						Microsoft.Xna.Framework.Vector2 speed = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						// Thrower, position and speed are read from indices 2 to 4 in that order.
						self.BeThrownUp(throwerNpc, position, speed);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "UpdateInMonster", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Monster.Gameplay.Objects.Monster character = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
						// The Monster at index 2 is passed to the per-frame update; DrawInMonster
						// below takes the BatchManager first and the Monster second.
						self.UpdateInMonster(character);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "DrawInMonster", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Monster.Graphics.BatchManager bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						Monster.Gameplay.Objects.Monster character = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
						self.DrawInMonster(bm, character);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "create", function = (IntPtr state) => {
					try{
						int typeId;
						// Same pattern as JammerSystem.create: the new Jammer is stored into the
						// metatable value at index 1 rather than returned.
						api.CheckMeta(lua, 1, out typeId).SetObj(typeId, new Monster.Gameplay.Objects.Jammer());
					}
					catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister { name = "get_Position", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Microsoft.Xna.Framework.Vector2 result = self.Position;
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = result;
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "get__Hurtable_IsDead", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						bool result = self._Hurtable_IsDead;
						// Boolean properties are pushed and returned as one Lua value, unlike
						// object and vector getters, which fill a slot.
						lua.PushBoolean(result);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 1;
				} },
				new LuaRegister { name = "get__Hurtable_IsStunned", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						bool result = self._Hurtable_IsStunned;
						lua.PushBoolean(result);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 1;
				} },
				new LuaRegister { name = "get__Holdable_DisablesCloak", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						bool result = self._Holdable_DisablesCloak;
						lua.PushBoolean(result);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 1;
				} },
				new LuaRegister { name = "get_IsDevourable", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						bool result = self.IsDevourable;
						lua.PushBoolean(result);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 1;
				} },
				new LuaRegister { name = "set_system", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Monster.Gameplay.Objects.JammerSystem val = api.CheckObj<Monster.Gameplay.Objects.JammerSystem>(lua, 2);
						// Sets the Jammer's system field to the JammerSystem given at index 2;
						// get_system below reads the same field.
						self.system = val;
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "get_system", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.Jammer self = api.CheckObj<Monster.Gameplay.Objects.Jammer>(lua, 1);
						Monster.Gameplay.Objects.JammerSystem result = self.system;
						// The current system reference is written into the slot at index 2.
						api.SetObj(lua, 2, result);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "set_modeColors", function =  (IntPtr state) => {
					try{
						// Static member, so there is no receiver: index 1 is the Color array
						// itself.
						Microsoft.Xna.Framework.Color[] arg = api.CheckObj<Microsoft.Xna.Framework.Color[]>(lua, 1);
						// Replaces the static array used by every Jammer, not just one instance.
						Monster.Gameplay.Objects.Jammer.modeColors = arg;
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "get_modeColors", function =  (IntPtr state) => {
					try{
						Microsoft.Xna.Framework.Color[] arg = Monster.Gameplay.Objects.Jammer.modeColors;
						// The static array goes into the slot at index 1, since there is no
						// receiver before it.
						api.SetObj(lua, 1, arg);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "get_totalModes", function =  (IntPtr state) => {
					try{
						int result = Monster.Gameplay.Objects.Jammer.totalModes;
						// Static integer, pushed as a real Lua return value, so the count is 1.
						lua.PushInteger(result);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 1;
				} },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			// Registration happens only after the whole Jammer table is built, which lets reserve
			// resolve through getMeta.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Jammer), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers JammerReceiverSystem, which has the same element, load, update and draw shape
		/// as JammerSystem but adds an additive draw pass and has no PostLevelLoad or Remove.
		/// </summary>
		LuaMeta Generate_Monster_Gameplay_Objects_JammerReceiverSystem(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			LuaMeta metaObj = null;
			Func<LuaMeta> getMeta = () => metaObj;
			LuaRegister[] regs = {
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.JammerReceiverSystem>() },
				new LuaRegister { name = "Add", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.JammerReceiverSystem self = api.CheckObj<Monster.Gameplay.Objects.JammerReceiverSystem>(lua, 1);
						Monster.Gameplay.Objects.JammerReceiver element = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 2);
						// Elements are JammerReceiver objects taken from index 2, not Jammer.
						self.Add(element);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "InitializeForLoad", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.JammerReceiverSystem self = api.CheckObj<Monster.Gameplay.Objects.JammerReceiverSystem>(lua, 1);
						Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						self.InitializeForLoad(parent);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "Update", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.JammerReceiverSystem self = api.CheckObj<Monster.Gameplay.Objects.JammerReceiverSystem>(lua, 1);
						self.Update();
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "DrawBackground1", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.JammerReceiverSystem self = api.CheckObj<Monster.Gameplay.Objects.JammerReceiverSystem>(lua, 1);
						Monster.Graphics.BatchManager bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawBackground1(bm);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "DrawAdditive", function =  (IntPtr state) => {
					try{
						Monster.Gameplay.Objects.JammerReceiverSystem self = api.CheckObj<Monster.Gameplay.Objects.JammerReceiverSystem>(lua, 1);
						Monster.Graphics.BatchManager bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						// The extra additive draw pass uses the same BatchManager convention as
						// DrawBackground1.
						self.DrawAdditive(bm);
					} catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				} },
				new LuaRegister { name = "create", function = (IntPtr state) => {
					try{
						int typeId;
						// Stores a new JammerReceiverSystem into the metatable value at index 1
						// under the type id that CheckMeta reports.
						api.CheckMeta(lua, 1, out typeId).SetObj(typeId, new Monster.Gameplay.Objects.JammerReceiverSystem());
					}
					catch(System.Exception ex) {
						HandleError(ex);
					}
					return 0;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			// The table is registered and published as a global in the same way as the two types
			// above.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.JammerReceiverSystem), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
