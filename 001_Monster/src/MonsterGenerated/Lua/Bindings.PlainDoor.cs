/*
 * Builds Lua method tables for PlainDoor, PortalSystem, Portal, PowerNodeSystem and PowerNode,
 * with one Generate_ method per type that registers its table through api.AddGenType and publishes
 * it as a global under shortName. In each callback the receiver comes from Lua stack slot 1, and
 * later slots are converted to C# values through KeraLua checks, numeric casts or CheckVal pointer
 * reads before the matching member is called. Scalars are pushed and counted in the return value,
 * while object and Vector2 results go into a later stack slot. Exceptions are passed to
 * HandleError. The reserve entry reaches the finished meta through a closure over metaObj.
 */
using System;
using System.Collections.Generic;
using KeraLua;
using Monster;
using Monster.Scene;
using Monster.Graphics;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Extensions;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Particles;
using Monster.Physics.Constraints;
using Monster.Engine.Configuration;
using System.Linq.Expressions;
using static Monster.Engine.Lévi.Game;
using static Monster.Engine.SaveData;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace MonsterGenerated.Lua
{
	partial class Bindings
	{
		// Generated functions
		
		unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PlainDoor(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj stays null while the register table below is built, and is assigned only
			// once AddGenType returns near the end of this method.
			LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable metaObj rather than its current null value, so a
			// call made after registration returns the meta from AddGenType. Passing metaObj
			// directly to CreateReserve here would hand it null.
			Func<LuaApi.LuaMeta> getMetaObjFunc = () => { return metaObj; };
			// Each entry pairs a Lua-visible name with a callback. Members keep their C# names,
			// properties and fields get get_ or set_ prefixes, and the list ends with an entry
			// whose name and function are both null, following the Lua convention for terminating
			// registration arrays.
			LuaRegister[] lFuncPlainDoor = {
				new LuaRegister { name = "reserve", function = CreateReserve(getMetaObjFunc) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PlainDoor>() },
				new LuaRegister { name = "CreateParentObjectSystem", function = (state) => {
					// Every callback body runs inside try so that a managed exception goes to
					// HandleError instead of unwinding through the Lua runtime's native call into
					// this delegate.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						// Slot 2 must hold a GameSystem and slot 3 an integer layer index. The
						// PlainDoor receiver in slot 1 is checked first, so a wrong receiver is
						// reported before these.
						var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// CheckInteger yields a 64-bit Lua integer, and the cast keeps only its
						// low 32 bits under C#'s default unchecked conversion. A script passing -1
						// therefore arrives here as 4294967295, and 4294967296 arrives as 0.
						uint layerIndex = (uint)lua.CheckInteger(3);

						// Call API function
						var result = thisObj.CreateParentObjectSystem(gameSystem, layerIndex);

						// Results
						api.SetObj(lua, 4, result);
					} catch (Exception e) {
						// After HandleError returns, control falls through to the same return
						// count that a successful call uses.
						HandleError(e);
					}
					// The count is 0 because the created system was written into slot 4 by SetObj
					// rather than pushed onto the stack.
					return 0;
				}},
				new LuaRegister { name = "CanAIInteract", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						// CanAIInteract is asked about the MonsterNode in slot 2. Its boolean
						// answer is pushed, unlike the object results of the neighbouring
						// callbacks.
						var node = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);

						// Call API function
						var result = thisObj.CanAIInteract(node);

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					// One result is reported: the boolean pushed above, which Lua receives as true
					// or false.
					return 1;
				}},
				new LuaRegister { name = "GetSideDistance", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						var node = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						// CheckVal returns an address for the value in slot 3, and the cast
						// reinterprets that address as a Vector2 with no type check of its own.
						// Dereferencing it copies the struct into the local.
						Microsoft.Xna.Framework.Vector2 max_S = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						Microsoft.Xna.Framework.Vector2 min_S = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						// section_S and nodePos arrive as Lua doubles and are narrowed to float.
						// For example, 0.1 becomes about 0.100000001, and values beyond float
						// range become infinity.
						float section_S = (float)lua.CheckNumber(5);
						// Slots 7 and 8 are read again after the call so the out vectors max_S and
						// min_S can be written into those Lua-held values in place, next to the
						// number that is pushed.
						float nodePos = (float)lua.CheckNumber(6);

						// Call API function
						var result = thisObj.GetSideDistance(node, out max_S, out min_S, section_S, nodePos);

						// Results
						lua.PushNumber(result);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 7) = max_S;
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 8) = min_S;
					} catch (Exception e) {
						HandleError(e);
					}
					return 3;
				}},
				new LuaRegister { name = "InitializeForLoad", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						// InitializeForLoad needs only the GameSystem, while Initialize below also
						// takes geometry. Nothing is returned to Lua from this entry.
						var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);

						// Call API function
						thisObj.InitializeForLoad(gameSystem);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Initialize", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// a and b are copied out of the Lua-held Vector2 values in slots 3 and 4.
						// Because Vector2 is a struct, later changes to those Lua values do not
						// reach what Initialize received.
						Microsoft.Xna.Framework.Vector2 a = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						Microsoft.Xna.Framework.Vector2 b = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						// depth and radius are narrowed from double to float in the same way as
						// the other numeric arguments.
						float depth = (float)lua.CheckNumber(5);
						float radius = (float)lua.CheckNumber(6);

						// Call API function
						var result = thisObj.Initialize(gameSystem, a, b, depth, radius);

						// Results
						api.SetObj(lua, 7, result);
					} catch (Exception e) {
						HandleError(e);
					}
					// The count is 0 even though Initialize returns a value, because that value is
					// stored into slot 7 by SetObj rather than pushed.
					return 0;
				}},
				new LuaRegister { name = "UnattachByTentacleVortex", function = (state) => {
					// Only slot 1 is read, so any extra arguments a script passes are ignored. The
					// same holds for Close, Open, Update, Destroy and _Hurtable_ForceVulnerability
					// below.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						thisObj.UnattachByTentacleVortex();

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Close", function = (state) => {
					// Close and Open act through the door's own methods. The set_isOpened entry
					// further down writes the isOpened field directly instead of calling either of
					// them.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						thisObj.Close();

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Open", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						thisObj.Open();

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Update", function = (state) => {
					// Update takes no elapsed-time argument from Lua. Each call from a script runs
					// the door's Update once.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						thisObj.Update();

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Draw", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						// Draw and DrawForeground both expect a BatchManager in slot 2, whatever
						// the local is called.
						var spriteBatch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

						// Call API function
						thisObj.Draw(spriteBatch);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawForeground", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						var spriteBatch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

						// Call API function
						thisObj.DrawForeground(spriteBatch);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "_Interactive_OnStartInteraction", function = (state) => {
					// The interaction start and stop callbacks share one argument layout: a
					// MonsterNode in slot 2 and a physics Body in slot 3.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						var monsterNode = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);

						// Call API function
						thisObj._Interactive_OnStartInteraction(monsterNode, body);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "_Interactive_OnStopInteraction", function = (state) => {
					// Stop mirrors start with the same three slots. The binding does not check
					// that a matching start call came first.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						var monsterNode = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);

						// Call API function
						thisObj._Interactive_OnStopInteraction(monsterNode, body);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Destroy", function = (state) => {
					// Destroy is forwarded as is. The Lua-side object remains reachable until
					// __close, free or __gc runs closeFunc or gcFunc.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						thisObj.Destroy();

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "_Hurtable_ForceVulnerability", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						thisObj._Hurtable_ForceVulnerability();

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "_Hurtable_AbsorbsDamage", function = (state) => {
					// _Hurtable_AbsorbsDamage pushes a boolean and reports one result, matching
					// the boolean getters below.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj._Hurtable_AbsorbsDamage();

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "_Hurtable_Hurt", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						// damage is narrowed from a 64-bit Lua integer to int by keeping the low
						// 32 bits. For example, 4294967297 arrives as 1 and 2147483648 as
						// -2147483648.
						var damage = (int)lua.CheckInteger(2);
						// The damage source is a MonsterNode checked from slot 3.
						var source = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 3);

						// Call API function
						thisObj._Hurtable_Hurt(damage, source);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "create", function = (state) => {
					try {
						// Arguments
						int _1;
						// create has no receiver. CheckMeta validates slot 1 and reports an index
						// through _1, and a PlainDoor made with the parameterless constructor is
						// stored there through SetObj. Nothing is pushed.
						api.CheckMeta(lua, 1, out _1).SetObj(_1, new Monster.Gameplay.Objects.PlainDoor());
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "get__Material_GetMaterial", function = (state) => {
					// A getter name is the member name prefixed with get_, so a member that
					// already starts with an underscore produces the double underscore seen here.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj._Material_GetMaterial;

						// Results
						api.SetObj(lua, 2, result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "get_Strength", function = (state) => {
					// Strength is pushed as a Lua integer.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj.Strength;

						// Results
						lua.PushInteger(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "get__Interactive_DisablesCloak", function = (state) => {
					// Each boolean getter from here on pushes one value and reports a count of 1.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj._Interactive_DisablesCloak;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "get_CanInteract", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj.CanInteract;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "get__Interactive_CanInteractWithCobweb", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj._Interactive_CanInteractWithCobweb;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "get__Interactive_CanInteract", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj._Interactive_CanInteract;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "get_CanBeLocked", function = (state) => {
					// get_CanBeLocked reads the CanBeLocked property. The set_canBeLocked and
					// get_canBeLocked pair below uses the lower-case canBeLocked field, and Lua
					// keys differ by case.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj.CanBeLocked;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "get_Position", function = (state) => {
					// Position is written into the Vector2 value the script supplies in slot 2,
					// which is why the count is 0.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj.Position;

						// Results
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = result;
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "get__Hurtable_IsDead", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj._Hurtable_IsDead;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "get__Hurtable_IsStunned", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj._Hurtable_IsStunned;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "set_isOpened", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						// ToBoolean follows Lua truth rules: only nil and false give false. A
						// script passing 0 therefore sets isOpened to true, and an omitted
						// argument reads as nil and sets false.
						var value = lua.ToBoolean(2);

						// Call API function
						thisObj.isOpened = value;

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					// Setters report no results.
					return 0;
				}},
				new LuaRegister { name = "get_isOpened", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj.isOpened;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "set_isLocked", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						// isLocked is assigned directly with the same truth rules, so 0 locks the
						// door and a missing argument unlocks it.
						var value = lua.ToBoolean(2);

						// Call API function
						thisObj.isLocked = value;

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "get_isLocked", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj.isLocked;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "set_isLockedForAI", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						// isLockedForAI is a separate field from isLocked. The binding keeps no
						// link between them.
						var value = lua.ToBoolean(2);

						// Call API function
						thisObj.isLockedForAI = value;

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "get_isLockedForAI", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj.isLockedForAI;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "set_canBeLocked", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);
						// This assigns the canBeLocked field, not the CanBeLocked property read by
						// get_CanBeLocked.
						var value = lua.ToBoolean(2);

						// Call API function
						thisObj.canBeLocked = value;

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "get_canBeLocked", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 1);

						// Call API function
						var result = thisObj.canBeLocked;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// AddGenType binds the PlainDoor type to metaName with this table. Only after this
			// line does getMetaObjFunc return a non-null meta.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PlainDoor), metaName, lFuncPlainDoor, 0);
			// SetGlobal exposes the meta as a Lua global named shortName.
			metaObj.SetGlobal(shortName);
			// The caller receives the same meta that the reserve closure reads.
			return metaObj;
		}
		/// <summary>
		/// Unlike its neighbours, this generator is not marked unsafe, because none of its
		/// callbacks casts a CheckVal pointer.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PortalSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Same deferred assignment as above: metaObj is null until AddGenType returns.
			LuaApi.LuaMeta metaObj = null;
			// The closure lets reserve read metaObj after registration instead of the null it
			// holds now.
			Func<LuaApi.LuaMeta> getMetaObjFunc = () => { return metaObj; };
			LuaRegister[] lFuncPortalSystem = {
				new LuaRegister { name = "reserve", function = CreateReserve(getMetaObjFunc) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PortalSystem>() },
				new LuaRegister { name = "Add", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PortalSystem>(lua, 1);
						// Add takes a Portal from slot 2, the type whose bindings are generated
						// next.
						var portalEntity = api.CheckObj<Monster.Gameplay.Objects.Portal>(lua, 2);

						// Call API function
						thisObj.Add(portalEntity);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "InitializeForLoad", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PortalSystem>(lua, 1);
						// InitializeForLoad receives only the GameSystem from slot 2.
						var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);

						// Call API function
						thisObj.InitializeForLoad(gameSystem);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Update", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PortalSystem>(lua, 1);

						// Call API function
						thisObj.Update();

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawLevelBackground", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PortalSystem>(lua, 1);
						// DrawLevelBackground, DrawCustomEffectForeground2 and DrawAdditive each
						// take only a BatchManager in slot 2. The order in which they run is left
						// to their callers.
						var spriteBatch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

						// Call API function
						thisObj.DrawLevelBackground(spriteBatch);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawCustomEffectForeground2", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PortalSystem>(lua, 1);
						var spriteBatch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

						// Call API function
						thisObj.DrawCustomEffectForeground2(spriteBatch);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawAdditive", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PortalSystem>(lua, 1);
						var spriteBatch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

						// Call API function
						thisObj.DrawAdditive(spriteBatch);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "create", function = (state) => {
					try {
						// Arguments
						int _1;
						// create stores a new PortalSystem at the index CheckMeta reports for slot
						// 1, and pushes nothing.
						api.CheckMeta(lua, 1, out _1).SetObj(_1, new Monster.Gameplay.Objects.PortalSystem());
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// This registers the PortalSystem type under metaName. After this line the reserve
			// closure sees a non-null meta.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PortalSystem), metaName, lFuncPortalSystem, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Marked unsafe because Initialize reads Vector2 and Color values, and get_PortalDirection
		/// writes a Vector2, through CheckVal pointers.
		/// </summary>
		unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Portal(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMetaObjFunc = () => { return metaObj; };
			LuaRegister[] lFuncPortal = {
				new LuaRegister { name = "reserve", function = CreateReserve(getMetaObjFunc) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Portal>() },
				new LuaRegister { name = "CreateParentObjectSystem", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.Portal>(lua, 1);
						var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// The same unchecked narrowing applies: a negative Lua integer becomes a
						// large uint layer index.
						uint layerIndex = (uint)lua.CheckInteger(3);

						// Call API function
						var result = thisObj.CreateParentObjectSystem(gameSystem, layerIndex);

						// Results
						api.SetObj(lua, 4, result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Initialize", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.Portal>(lua, 1);
						var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// position and size are struct copies of the Lua-held Vector2 values in
						// slots 3 and 4.
						Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						Microsoft.Xna.Framework.Vector2 size = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						// enabled uses ToBoolean, so an omitted slot 5 reads as nil and yields
						// false instead of raising an error.
						bool enabled = lua.ToBoolean(5);
						// tint is reinterpreted as an XNA Color, a packed 4-byte RGBA struct,
						// through the same unchecked pointer cast.
						Microsoft.Xna.Framework.Color tint = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 6);

						// Call API function
						var result = thisObj.Initialize(gameSystem, position, size, enabled, tint);

						// Results
						api.SetObj(lua, 7, result);
					} catch (Exception e) {
						HandleError(e);
					}
					// The Initialize result goes to slot 7 through SetObj, so no results are
					// counted.
					return 0;
				}},
				new LuaRegister { name = "InitializeForLoad", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.Portal>(lua, 1);
						var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);

						// Call API function
						thisObj.InitializeForLoad(gameSystem);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "ConnectTo", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.Portal>(lua, 1);
						// CheckString accepts a string or a number in slot 2; Lua converts a
						// number such as 3 into the string "3". Any other type raises a Lua error.
						var otherPortalId = lua.CheckString(2);

						// Call API function
						thisObj.ConnectTo(otherPortalId);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Update", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.Portal>(lua, 1);

						// Call API function
						thisObj.Update();

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Draw", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.Portal>(lua, 1);
						// The Draw, DrawForeground and DrawAdditive callbacks for Portal each
						// expect a BatchManager in slot 2.
						var batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

						// Call API function
						thisObj.Draw(batchManager);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawForeground", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.Portal>(lua, 1);
						var batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

						// Call API function
						thisObj.DrawForeground(batchManager);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawAdditive", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.Portal>(lua, 1);
						var batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

						// Call API function
						thisObj.DrawAdditive(batchManager);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "create", function = (state) => {
					try {
						// Arguments
						int _1;
						// create stores a new Portal at the index CheckMeta reports for slot 1.
						api.CheckMeta(lua, 1, out _1).SetObj(_1, new Monster.Gameplay.Objects.Portal());
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "get_PortalDirection", function = (state) => {
					// PortalDirection is copied into the Vector2 value in slot 2 rather than
					// pushed, so the count is 0.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.Portal>(lua, 1);

						// Call API function
						var result = thisObj.PortalDirection;

						// Results
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = result;
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "get_DisplayHint", function = (state) => {
					// DisplayHint is pushed as a boolean, giving one result.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.Portal>(lua, 1);

						// Call API function
						var result = thisObj.DisplayHint;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// This registers Portal with its table; before this line reserve's closure would still
			// yield null.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Portal), metaName, lFuncPortal, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Not marked unsafe, because no callback here reads or writes through a CheckVal pointer.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PowerNodeSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj is assigned at the end of the method and read later through the closure
			// below.
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMetaObjFunc = () => { return metaObj; };
			LuaRegister[] lFuncPowerNodeSystem = {
				new LuaRegister { name = "reserve", function = CreateReserve(getMetaObjFunc) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PowerNodeSystem>() },
				new LuaRegister { name = "InitializeForLoad", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNodeSystem>(lua, 1);
						var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);

						// Call API function
						thisObj.InitializeForLoad(gameSystem);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Add", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNodeSystem>(lua, 1);
						// Slot 2 must hold a PowerNode, whatever the local is called.
						var generator = api.CheckObj<Monster.Gameplay.Objects.PowerNode>(lua, 2);

						// Call API function
						thisObj.Add(generator);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Update", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNodeSystem>(lua, 1);

						// Call API function
						thisObj.Update();

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "DrawLevelBackground", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNodeSystem>(lua, 1);
						// DrawLevelBackground is the only draw pass bound for this system.
						var spriteBatch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

						// Call API function
						thisObj.DrawLevelBackground(spriteBatch);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "create", function = (state) => {
					try {
						// Arguments
						int _1;
						// create stores a new PowerNodeSystem at the index CheckMeta reports for
						// slot 1.
						api.CheckMeta(lua, 1, out _1).SetObj(_1, new Monster.Gameplay.Objects.PowerNodeSystem());
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "set_entities", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNodeSystem>(lua, 1);
						// set_entities replaces the system's entities field with the
						// List<PowerNode> object checked from slot 2. Nodes added before that go
						// with the old list.
						var value = api.CheckObj<List<Monster.Gameplay.Objects.PowerNode>>(lua, 2);

						// Call API function
						thisObj.entities = value;

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "get_entities", function = (state) => {
					// get_entities hands the list to slot 2 through SetObj and reports 0 results.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNodeSystem>(lua, 1);

						// Call API function
						var result = thisObj.entities;

						// Results
						api.SetObj(lua, 2, result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// This registers PowerNodeSystem and makes its meta visible to the reserve closure.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PowerNodeSystem), metaName, lFuncPowerNodeSystem, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Marked unsafe for the Vector2 pointer read in Initialize.
		/// </summary>
		unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PowerNode(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMetaObjFunc = () => { return metaObj; };
			LuaRegister[] lFuncPowerNode = {
				new LuaRegister { name = "reserve", function = CreateReserve(getMetaObjFunc) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PowerNode>() },
				new LuaRegister { name = "CreateParentObjectSystem", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNode>(lua, 1);
						var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// The same unchecked narrowing applies as in the other
						// CreateParentObjectSystem entries.
						uint layerIndex = (uint)lua.CheckInteger(3);

						// Call API function
						var result = thisObj.CreateParentObjectSystem(gameSystem, layerIndex);

						// Results
						api.SetObj(lua, 4, result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "InitializeForLoad", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNode>(lua, 1);
						var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);

						// Call API function
						thisObj.InitializeForLoad(gameSystem);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Initialize", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNode>(lua, 1);
						var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// Slot 3 must hold a Chamber, so the numeric arguments shift one slot
						// later than in Portal's Initialize.
						var chamber = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
						// position is copied out of the Lua-held Vector2 in slot 4.
						Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						// Slots 5 to 7 are read as numbers and narrowed to float before the call.
						var circuitSprite = (float)lua.CheckNumber(5);
						var activeRadius = (float)lua.CheckNumber(6);
						var activeAlpha = (float)lua.CheckNumber(7);
						// enabled from slot 8 follows Lua truth rules: omitted or nil gives false,
						// and 0 gives true.
						bool enabled = lua.ToBoolean(8);

						// Call API function
						var result = thisObj.Initialize(gameSystem, chamber, position, circuitSprite, activeRadius, activeAlpha, enabled);

						// Results
						api.SetObj(lua, 9, result);
					} catch (Exception e) {
						HandleError(e);
					}
					// Initialize's result is placed in slot 9 by SetObj, so nothing is counted.
					return 0;
				}},
				new LuaRegister { name = "_Interactive_OnStartInteraction", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNode>(lua, 1);
						// This uses the same MonsterNode and Body layout as PlainDoor's
						// interaction callbacks.
						var monsterNode = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);

						// Call API function
						thisObj._Interactive_OnStartInteraction(monsterNode, body);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "_Interactive_OnStopInteraction", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNode>(lua, 1);
						var monsterNode = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);

						// Call API function
						thisObj._Interactive_OnStopInteraction(monsterNode, body);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Update", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNode>(lua, 1);

						// Call API function
						thisObj.Update();

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "Draw", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNode>(lua, 1);
						var batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

						// Call API function
						thisObj.Draw(batchManager);

						// Results
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "create", function = (state) => {
					try {
						// Arguments
						int _1;
						// create stores a new PowerNode at the index CheckMeta reports for slot 1.
						api.CheckMeta(lua, 1, out _1).SetObj(_1, new Monster.Gameplay.Objects.PowerNode());
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "get_CircuitNode", function = (state) => {
					// CircuitNode is written into slot 2 through SetObj and is not counted as a
					// result.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNode>(lua, 1);

						// Call API function
						var result = thisObj.CircuitNode;

						// Results
						api.SetObj(lua, 2, result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				}},
				new LuaRegister { name = "get__Interactive_DisablesCloak", function = (state) => {
					// The three interaction getters below each push one boolean.
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNode>(lua, 1);

						// Call API function
						var result = thisObj._Interactive_DisablesCloak;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "get__Interactive_CanInteractWithCobweb", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNode>(lua, 1);

						// Call API function
						var result = thisObj._Interactive_CanInteractWithCobweb;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "get__Interactive_CanInteract", function = (state) => {
					try {
						// Arguments
						var thisObj = api.CheckObj<Monster.Gameplay.Objects.PowerNode>(lua, 1);

						// Call API function
						var result = thisObj._Interactive_CanInteract;

						// Results
						lua.PushBoolean(result);
					} catch (Exception e) {
						HandleError(e);
					}
					return 1;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// This registers PowerNode with its table. The reserve closure reads this assignment.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PowerNode), metaName, lFuncPowerNode, 0);
			// The meta becomes a Lua global named shortName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
