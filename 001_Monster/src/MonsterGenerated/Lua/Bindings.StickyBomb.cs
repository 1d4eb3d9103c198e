/*
 * Exposes five engine types to Lua scripts: StickyBomb, HudMessage, InGameMenuStates,
 * InGameMenuManager and Antenna. For each type, one method builds a table of named native
 * callbacks, registers it with api.AddGenType under the given metatable name, and publishes it as
 * a global under the short name. Every callback reads the target object from stack slot 1 and its
 * other arguments from the slots after it, then calls the matching C# method, constructor,
 * property or field. Any exception goes to HandleError instead of leaving the callback. Object and
 * Vector2 results are not pushed as Lua return values; they are handed to api.SetObj, or written
 * through a CheckVal pointer, at a slot after the arguments. Only boolean getters push a value and
 * return 1.
 */
using KeraLua;
using Monster.Engine;
using System;
namespace MonsterGenerated.Lua
{
	internal partial class Bindings {
		/// <summary>
		/// Builds and registers the Lua metatable for StickyBomb. The method is marked unsafe
		/// because Initialize copies its Vector2 arguments out of raw pointers returned by
		/// api.CheckVal.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_StickyBomb(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable metaObj, not its present null value. That lets
			// CreateReserve reach the metatable that AddGenType assigns after the array is built;
			// passing metaObj itself here would hand over null.
			Func<LuaApi.LuaMeta> MetaGetter = () => metaObj;
			// Each entry pairs the name a script uses with a native callback. Entries named get_
			// or set_ plus a member name wrap properties and fields; the rest wrap methods, the
			// constructor or the shared helpers.
			var regs = new LuaRegister[] {
				new LuaRegister {
					// reserve and isType come from shared factories. reserve receives the getter
					// so it can reach this type's metatable once it exists, and isType is
					// specialized on StickyBomb.
					name = "reserve",
					function = CreateReserve(MetaGetter)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Gameplay.Objects.StickyBomb>()
				},
				// Create function wrapper for Monster.Gameplay.Objects.StickyBomb.CreateParentObjectSystem
				new LuaRegister {
					name = "CreateParentObjectSystem",
					function = new LuaFunction(state => {
						// The try covers the argument checks as well as the call, so an exception
						// thrown while reading slots is handled the same way as one thrown by the
						// method itself.
						try {
							// Slot 1 holds the StickyBomb the call is made on, as Lua's
							// obj:Method(...) syntax places obj first. CheckObj turns it back into
							// the C# instance.
							Monster.Gameplay.Objects.StickyBomb obj = this.api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(this.lua, 1);
							Monster.Engine.GameSystem gameSystem = this.api.CheckObj<Monster.Engine.GameSystem>(this.lua, 2);
							// CheckInteger returns a 64-bit Lua integer, so an explicit narrowing
							// cast is needed. In the default unchecked context a value outside the
							// uint range keeps only its low 32 bits, so -1 arrives as 4294967295.
							uint uniqueObjectID = (uint)this.lua.CheckInteger(3);
							Monster.Scene.ObjectSystem _result = obj.CreateParentObjectSystem(gameSystem, uniqueObjectID);
							// The returned ObjectSystem is not pushed. It goes to api.SetObj at
							// slot 4, right after the three arguments, which is why the callback
							// still returns 0.
							this.api.SetObj(this.lua, 4, _result);
						} catch(Exception e) {
							HandleError(e);
						}
						// Returning 0 tells Lua that no values were pushed, both on success and
						// after HandleError has dealt with an exception.
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.StickyBomb.Initialize
				new LuaRegister {
					name = "Initialize",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.StickyBomb obj = this.api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(this.lua, 1);
							Monster.Engine.GameSystem gameSystem = this.api.CheckObj<Monster.Engine.GameSystem>(this.lua, 2);
							// CheckVal yields a pointer to the Vector2 held in slot 3.
							// Dereferencing it copies the struct into a local, and that copy is
							// what Initialize receives.
							Microsoft.Xna.Framework.Vector2 spawnPosition = *(Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 3);
							Microsoft.Xna.Framework.Vector2 lookPosition = *(Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 4);
							// ToBoolean follows Lua truthiness: only nil and false give false. A
							// number 0 or an empty string gives true, and an omitted fifth
							// argument gives false.
							bool itShouldFaceRight = this.lua.ToBoolean(5);
							Monster.Gameplay.Objects.StickyBomb _result = obj.Initialize(gameSystem, spawnPosition, lookPosition, itShouldFaceRight);
							// Initialize returns a StickyBomb, which is stored through SetObj at
							// slot 6, right after the five arguments.
							this.api.SetObj(this.lua, 6, _result);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.StickyBomb.InitializeForLoad
				new LuaRegister {
					name = "InitializeForLoad",
					function = new LuaFunction(state => {
						try {
							// Reading the object and the game system in slot order means a wrong
							// type in slot 1 is reported before slot 2 is looked at.
							Monster.Gameplay.Objects.StickyBomb obj = this.api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(this.lua, 1);
							Monster.Engine.GameSystem gameSystem = this.api.CheckObj<Monster.Engine.GameSystem>(this.lua, 2);
							obj.InitializeForLoad(gameSystem);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.StickyBomb.Update
				new LuaRegister {
					name = "Update",
					function = new LuaFunction(state => {
						try {
							// The object in slot 1 is the only argument, and nothing is returned
							// to Lua.
							Monster.Gameplay.Objects.StickyBomb obj = this.api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(this.lua, 1);
							obj.Update();
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.StickyBomb.DrawLevelBackground
				new LuaRegister {
					name = "DrawLevelBackground",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.StickyBomb obj = this.api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(this.lua, 1);
							Monster.Graphics.BatchManager batchManager = this.api.CheckObj<Monster.Graphics.BatchManager>(this.lua, 2);
							obj.DrawLevelBackground(batchManager);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.StickyBomb.Draw
				new LuaRegister {
					name = "Draw",
					function = new LuaFunction(state => {
						try {
							// Draw uses the same two slots as DrawLevelBackground (object, then
							// BatchManager) and differs only in which method it calls.
							Monster.Gameplay.Objects.StickyBomb obj = this.api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(this.lua, 1);
							Monster.Graphics.BatchManager batchManager = this.api.CheckObj<Monster.Graphics.BatchManager>(this.lua, 2);
							obj.Draw(batchManager);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.StickyBomb._Interactive_OnStartInteraction
				new LuaRegister {
					name = "_Interactive_OnStartInteraction",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.StickyBomb obj = this.api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(this.lua, 1);
							// The other node and the body that was hit come from slots 2 and 3, in
							// the order of the C# parameters. The stop-interaction wrapper below
							// uses the identical layout.
							Monster.Gameplay.Objects.MonsterNode other = this.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(this.lua, 2);
							Monster.Physics.Bodies.Body impactedBody = this.api.CheckObj<Monster.Physics.Bodies.Body>(this.lua, 3);
							obj._Interactive_OnStartInteraction(other, impactedBody);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.StickyBomb._Interactive_OnStopInteraction
				new LuaRegister {
					name = "_Interactive_OnStopInteraction",
					function = new LuaFunction(state => {
						try {
							// Same slot layout as the start-interaction wrapper; only the method
							// called differs.
							Monster.Gameplay.Objects.StickyBomb obj = this.api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(this.lua, 1);
							Monster.Gameplay.Objects.MonsterNode other = this.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(this.lua, 2);
							Monster.Physics.Bodies.Body impactedBody = this.api.CheckObj<Monster.Physics.Bodies.Body>(this.lua, 3);
							obj._Interactive_OnStopInteraction(other, impactedBody);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							int index;
							// CheckMeta reads slot 1 and returns a metatable plus an index through
							// the out parameter. The new parameterless StickyBomb is then stored
							// with meta.SetObj at that index, and nothing is pushed.
							var meta = this.api.CheckMeta(this.lua, 1, out index);
							meta.SetObj(index, new Monster.Gameplay.Objects.StickyBomb());
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "get__Impaleable_UsesTheWholeArmor",
					function = new LuaFunction(state => {
						// Getter names are get_ plus the member name. Because the member
						// _Impaleable_UsesTheWholeArmor starts with an underscore, the entry name
						// has two of them: get__Impaleable_UsesTheWholeArmor.
						try {
							Monster.Gameplay.Objects.StickyBomb val = api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(lua, 1);
							// A boolean is pushed directly as the single Lua result, matching the
							// return 1 below.
							lua.PushBoolean(val._Impaleable_UsesTheWholeArmor);
						} catch(Exception e) {
							HandleError(e);
						}
						return 1;
					})
				},
				new LuaRegister {
					name = "get__Interactive_DisablesCloak",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.StickyBomb val = api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(lua, 1);
							lua.PushBoolean(val._Interactive_DisablesCloak);
						} catch(Exception e) {
							HandleError(e);
						}
						return 1;
					})
				},
				new LuaRegister {
					name = "get__Interactive_CanInteractWithCobweb",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.StickyBomb val = api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(lua, 1);
							// The three _Interactive_ flags follow the same pattern: read-only
							// getters that push a boolean, with no set_ entries registered for
							// them.
							lua.PushBoolean(val._Interactive_CanInteractWithCobweb);
						} catch(Exception e) {
							HandleError(e);
						}
						return 1;
					})
				},
				new LuaRegister {
					name = "get__Interactive_CanInteract",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.StickyBomb val = api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(lua, 1);
							lua.PushBoolean(val._Interactive_CanInteract);
						} catch(Exception e) {
							HandleError(e);
						}
						return 1;
					})
				},
				new LuaRegister {
					name = "get_CircuitNode",
					function = new LuaFunction(state => {
						try {
							// CircuitNode is an object, so this getter does not push it. It hands
							// the value to api.SetObj at slot 2 and returns 0, like the method
							// wrappers above.
							Monster.Gameplay.Objects.StickyBomb val = api.CheckObj<Monster.Gameplay.Objects.StickyBomb>(lua, 1);
							api.SetObj(lua, 2, val.CircuitNode);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = gcFunc
				},
				new LuaRegister {
					name = "free",
					function = closeFunc
				},
				new LuaRegister()
			};
			// AddGenType runs only after the array is complete, and the empty final entry marks
			// the end of the list, as luaL_Reg arrays require. From this point MetaGetter returns
			// the assigned metatable, and SetGlobal makes it reachable from scripts under
			// shortName.
			metaObj = this.api.AddGenType(typeof(Monster.Gameplay.Objects.StickyBomb), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers HudMessage. This method is not marked unsafe because none of its callbacks
		/// move Vector2 values through pointers.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_InGameMenu_HudMessage(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> MetaGetter = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(MetaGetter)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Gameplay.Objects.InGameMenu.HudMessage>()
				},
				// Create function wrapper for Monster.Gameplay.Objects.InGameMenu.HudMessage.Draw
				new LuaRegister {
					name = "Draw",
					function = new LuaFunction(state => {
						try {
							// Slot 1 must hold a HudMessage and slot 2 a BatchManager; the draw
							// call itself produces nothing for Lua.
							Monster.Gameplay.Objects.InGameMenu.HudMessage obj = this.api.CheckObj<Monster.Gameplay.Objects.InGameMenu.HudMessage>(this.lua, 1);
							Monster.Graphics.BatchManager batchManager = this.api.CheckObj<Monster.Graphics.BatchManager>(this.lua, 2);
							obj.Draw(batchManager);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.InGameMenu.HudMessage.DisplayMessage
				new LuaRegister {
					name = "DisplayMessage",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.InGameMenu.HudMessage obj = this.api.CheckObj<Monster.Gameplay.Objects.InGameMenu.HudMessage>(this.lua, 1);
							// CheckString accepts a string or a number, which Lua converts to
							// text, and rejects other types. So 5 arrives as "5", while nil or a
							// table is rejected before DisplayMessage runs.
							string message = this.lua.CheckString(2);
							obj.DisplayMessage(message);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							int index;
							var meta = this.api.CheckMeta(this.lua, 1, out index);
							// Unlike StickyBomb, this constructor needs a GameSystem, read from
							// slot 2 right after the metatable in slot 1.
							var system = this.api.CheckObj<Monster.Engine.GameSystem>(this.lua, 2);
							meta.SetObj(index, new Monster.Gameplay.Objects.InGameMenu.HudMessage(system));
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = gcFunc
				},
				new LuaRegister {
					name = "free",
					function = closeFunc
				},
				new LuaRegister()
			};
			metaObj = this.api.AddGenType(typeof(Monster.Gameplay.Objects.InGameMenu.HudMessage), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// This table has no create entry, so it cannot construct an InGameMenuStates. It offers
		/// only the three handlers plus the shared entries.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_InGameMenu_InGameMenuStates(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> MetaGetter = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(MetaGetter)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Gameplay.Objects.InGameMenu.InGameMenuStates>()
				},
				// Create function wrapper for Monster.Gameplay.Objects.InGameMenu.InGameMenuStates.OnReturnToGame
				new LuaRegister {
					name = "OnReturnToGame",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.InGameMenu.InGameMenuStates obj = this.api.CheckObj<Monster.Gameplay.Objects.InGameMenu.InGameMenuStates>(this.lua, 1);
							Monster.Engine.UI.UIControl m = this.api.CheckObj<Monster.Engine.UI.UIControl>(this.lua, 2);
							// The local e and the catch variable e sit in separate scopes, so the
							// shared name compiles. Inside the try block, e means the UIEventArgs
							// from slot 3.
							Monster.Engine.UI.UIEventArgs e = this.api.CheckObj<Monster.Engine.UI.UIEventArgs>(this.lua, 3);
							obj.OnReturnToGame(m, e);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.InGameMenu.InGameMenuStates.OnNavigateBack
				new LuaRegister {
					name = "OnNavigateBack",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.InGameMenu.InGameMenuStates obj = this.api.CheckObj<Monster.Gameplay.Objects.InGameMenu.InGameMenuStates>(this.lua, 1);
							Monster.Engine.UI.UIControl d = this.api.CheckObj<Monster.Engine.UI.UIControl>(this.lua, 2);
							// Only the control in slot 2 is passed. OnNavigateBack takes no event
							// args, unlike OnReturnToGame.
							obj.OnNavigateBack(d);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.InGameMenu.InGameMenuStates.OnInitialize
				new LuaRegister {
					name = "OnInitialize",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.InGameMenu.InGameMenuStates obj = this.api.CheckObj<Monster.Gameplay.Objects.InGameMenu.InGameMenuStates>(this.lua, 1);
							obj.OnInitialize();
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = gcFunc
				},
				new LuaRegister {
					name = "free",
					function = closeFunc
				},
				new LuaRegister()
			};
			metaObj = this.api.AddGenType(typeof(Monster.Gameplay.Objects.InGameMenu.InGameMenuStates), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Like InGameMenuStates, InGameMenuManager has no create entry. Its table exposes four
		/// methods and two read-only flags.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_InGameMenu_InGameMenuManager(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> MetaGetter = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(MetaGetter)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Gameplay.Objects.InGameMenu.InGameMenuManager>()
				},
				// Create function wrapper for Monster.Gameplay.Objects.InGameMenu.InGameMenuManager.SetUpgradedSkills
				new LuaRegister {
					name = "SetUpgradedSkills",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.InGameMenu.InGameMenuManager obj = this.api.CheckObj<Monster.Gameplay.Objects.InGameMenu.InGameMenuManager>(this.lua, 1);
							// The Lua integer is narrowed to int and then cast to
							// SkillUpgradeType. Nothing checks that the number names a defined
							// member, so any int reaches SetUpgradedSkills; for example, 99 is
							// passed on as (SkillUpgradeType)99.
							Monster.Gameplay.Objects.SkillUpgradeType upgradeType = (Monster.Gameplay.Objects.SkillUpgradeType)(int)this.lua.CheckInteger(2);
							obj.SetUpgradedSkills(upgradeType);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.InGameMenu.InGameMenuManager.SetEnabled
				new LuaRegister {
					name = "SetEnabled",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.InGameMenu.InGameMenuManager obj = this.api.CheckObj<Monster.Gameplay.Objects.InGameMenu.InGameMenuManager>(this.lua, 1);
							// Lua truthiness decides the value: nil or an omitted argument gives
							// false, while 0 or an empty string gives true.
							bool value = this.lua.ToBoolean(2);
							obj.SetEnabled(value);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.InGameMenu.InGameMenuManager.Update
				new LuaRegister {
					name = "Update",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.InGameMenu.InGameMenuManager obj = this.api.CheckObj<Monster.Gameplay.Objects.InGameMenu.InGameMenuManager>(this.lua, 1);
							obj.Update();
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.InGameMenu.InGameMenuManager.DrawUI
				new LuaRegister {
					name = "DrawUI",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.InGameMenu.InGameMenuManager obj = this.api.CheckObj<Monster.Gameplay.Objects.InGameMenu.InGameMenuManager>(this.lua, 1);
							Monster.Graphics.BatchManager batchManager = this.api.CheckObj<Monster.Graphics.BatchManager>(this.lua, 2);
							obj.DrawUI(batchManager);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "get_IsActive",
					function = new LuaFunction(state => {
						try {
							// IsActive and IsEnabled can only be read from Lua. Neither has a set_
							// entry, so SetEnabled is the only registered way to change the
							// enabled state.
							Monster.Gameplay.Objects.InGameMenu.InGameMenuManager val = api.CheckObj<Monster.Gameplay.Objects.InGameMenu.InGameMenuManager>(lua, 1);
							lua.PushBoolean(val.IsActive);
						} catch(Exception e) {
							HandleError(e);
						}
						return 1;
					})
				},
				new LuaRegister {
					name = "get_IsEnabled",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.InGameMenu.InGameMenuManager val = api.CheckObj<Monster.Gameplay.Objects.InGameMenu.InGameMenuManager>(lua, 1);
							lua.PushBoolean(val.IsEnabled);
						} catch(Exception e) {
							HandleError(e);
						}
						return 1;
					})
				},
				new LuaRegister {
					name = "__close",
					function = closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = gcFunc
				},
				new LuaRegister {
					name = "free",
					function = closeFunc
				},
				new LuaRegister()
			};
			metaObj = this.api.AddGenType(typeof(Monster.Gameplay.Objects.InGameMenu.InGameMenuManager), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the Antenna metatable. The method is unsafe because SetPosition, Update, create
		/// and the Tip and segment accessors all move Vector2 values through pointers from
		/// api.CheckVal.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Components_Antenna(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> MetaGetter = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister {
					name = "reserve",
					function = CreateReserve(MetaGetter)
				},
				new LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Gameplay.Objects.Components.Antenna>()
				},
				// Create function wrapper for Monster.Gameplay.Objects.Components.Antenna.SetSprite
				new LuaRegister {
					name = "SetSprite",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.Components.Antenna obj = this.api.CheckObj<Monster.Gameplay.Objects.Components.Antenna>(this.lua, 1);
							Monster.Graphics.Sprite sprite = this.api.CheckObj<Monster.Graphics.Sprite>(this.lua, 2);
							obj.SetSprite(sprite);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.Components.Antenna.SetPosition
				new LuaRegister {
					name = "SetPosition",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.Components.Antenna obj = this.api.CheckObj<Monster.Gameplay.Objects.Components.Antenna>(this.lua, 1);
							// The Vector2 is copied out of the pointer for slot 2 before
							// SetPosition runs. The antenna receives this copy, not a live
							// reference to the Lua-held value.
							Microsoft.Xna.Framework.Vector2 value = *(Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 2);
							obj.SetPosition(value);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.Components.Antenna.Update
				new LuaRegister {
					name = "Update",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.Components.Antenna obj = this.api.CheckObj<Monster.Gameplay.Objects.Components.Antenna>(this.lua, 1);
							Microsoft.Xna.Framework.Vector2 userInput = *(Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 2);
							// The two vectors come from consecutive slots, user input in slot 2
							// and player position in slot 3, in the order Update declares them.
							Microsoft.Xna.Framework.Vector2 playerPosition = *(Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 3);
							obj.Update(userInput, playerPosition);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				// Create function wrapper for Monster.Gameplay.Objects.Components.Antenna.Draw
				new LuaRegister {
					name = "Draw",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.Components.Antenna obj = this.api.CheckObj<Monster.Gameplay.Objects.Components.Antenna>(this.lua, 1);
							Monster.Graphics.BatchManager batchManager = this.api.CheckObj<Monster.Graphics.BatchManager>(this.lua, 2);
							// The debug flag uses Lua truthiness, so leaving it out draws with
							// debug set to false.
							bool debug = this.lua.ToBoolean(3);
							obj.Draw(batchManager, debug);
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "create",
					function = new LuaFunction(state => {
						try {
							int index;
							var meta = this.api.CheckMeta(this.lua, 1, out index);
							// The constructor arguments follow the metatable: a root Vector2 in
							// slot 2, then an integer in slot 3. That integer is narrowed from the
							// 64-bit Lua integer to int before the Antenna is built.
							Microsoft.Xna.Framework.Vector2 root = *(Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 2);
							int spriteIndex = (int)this.lua.CheckInteger(3);
							meta.SetObj(index, new Monster.Gameplay.Objects.Components.Antenna(root, spriteIndex));
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "get_Tip",
					function = new LuaFunction(state => {
						try {
							// Tip is not pushed. It is written through the pointer CheckVal
							// returns for slot 2, which overwrites the Vector2 held in that slot.
							Monster.Gameplay.Objects.Components.Antenna val = api.CheckObj<Monster.Gameplay.Objects.Components.Antenna>(lua, 1);
							*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = val.Tip;
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "set_segment",
					function = new LuaFunction(state => {
						try {
							Monster.Gameplay.Objects.Components.Antenna val = api.CheckObj<Monster.Gameplay.Objects.Components.Antenna>(lua, 1);
							// The pointer is fetched first, and the struct it points at is then
							// copied into the field. Later changes to the Lua-side Vector2
							// therefore do not alter segment.
							var ptr0 = api.CheckVal(lua, 2);
							val.segment = *(Microsoft.Xna.Framework.Vector2*)ptr0;
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "get_segment",
					function = new LuaFunction(state => {
						try {
							// This is the reverse of set_segment: the field's current value is
							// copied through the slot-2 pointer, and nothing is pushed.
							Monster.Gameplay.Objects.Components.Antenna val = api.CheckObj<Monster.Gameplay.Objects.Components.Antenna>(lua, 1);
							*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = val.segment;
						} catch(Exception e) {
							HandleError(e);
						}
						return 0;
					})
				},
				new LuaRegister {
					name = "__close",
					function = closeFunc
				},
				new LuaRegister {
					name = "__gc",
					function = gcFunc
				},
				new LuaRegister {
					name = "free",
					function = closeFunc
				},
				new LuaRegister()
			};
			// Same final step as the other types: once metaObj is assigned, reserve sees it
			// through MetaGetter, and the table is published under shortName.
			metaObj = this.api.AddGenType(typeof(Monster.Gameplay.Objects.Components.Antenna), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
