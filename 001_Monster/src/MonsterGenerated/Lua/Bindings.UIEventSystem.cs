/*
 * Registers three engine UI types with the Lua runtime: an event system that scripts can
 * construct, raise events on and attach or detach handlers to; a catalogue of static UI strings;
 * and a set of navigation bit flags. Each Generate_ method builds a table of named callbacks and
 * passes it, with the CLR type, to api.AddGenType to get the type's LuaMeta. It then publishes
 * that object as a Lua global under shortName and returns it. Every callback reads its arguments
 * by stack position from the shared lua state, calls into the C# type, pushes any result and
 * returns how many values it pushed.
 */
using System;

using KeraLua;

namespace MonsterGenerated.Lua {
	partial class Bindings {


		/// <summary>
		/// Builds the UIEventSystem binding. From Lua a script gets Raise, AddListener and
		/// RemoveListener as methods on an instance, a create entry that builds one, isType and
		/// reserve helpers, and disposal hooks. The LuaMeta that AddGenType returns is both
		/// installed as a global and handed back to the caller.
		/// </summary>
		Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_UI_UIEventSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null,
				Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			// Declared as null before the array so that the reserve lambda captures the variable
			// itself. The closure reads the value AddGenType assigns further down. Passing metaObj
			// directly while the array is being built would hand over null.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// Each LuaRegister pairs a Lua-visible name with a callback that follows Lua's
			// C-function contract. Arguments sit on the stack starting at index 1, and the int
			// returned is the number of results left on top of the stack for the caller. The empty
			// entry at the end marks the end of the list, following the luaL_Reg convention of a
			// blank final record.
			LuaRegister[] genReg = new LuaRegister[] {
					new LuaRegister() { name = "reserve", function = CreateReserve(() => metaObj) },
					new LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.UI.UIEventSystem>() },
					new LuaRegister() { name = "Raise", function = (state) => {
							// The try covers the argument checks and the call alike. A bad
							// argument from Lua and an exception thrown inside Raise both end in
							// HandleError instead of propagating out of the callback.
							try {
								// Index 1 is the receiver, which is where Lua's colon syntax
								// (obj:Raise(...)) places the object. A dot call must pass the
								// object explicitly as its first argument.
								Monster.Engine.UI.UIEventSystem self = api.CheckObj<Monster.Engine.UI.UIEventSystem>(lua, 1);
								// CheckString accepts a string, or a number that Lua converts to
								// its text form. Any other type raises an argument error.
								string meth = lua.CheckString(2);
								// Named state1 because the lambda's own parameter already uses the
								// name state, and C# forbids redeclaring it in the same scope.
								Monster.Engine.UI.InputState state1 = api.CheckObj<Monster.Engine.UI.InputState>(lua, 3);
								// ToBoolean does not validate its argument. Nil, false or a
								// missing fourth argument all read as false, and any other value,
								// including 0, reads as true. So obj:Raise(code, st) runs with
								// catchEx false.
								bool catchEx = lua.ToBoolean(4);
								// The boolean from Raise is pushed back unchanged. What true or
								// false means is decided by UIEventSystem.
								bool retVal = self.Raise(meth, state1, catchEx);
								lua.PushBoolean(retVal);
							} catch (Exception e2) { HandleError(e2); }
							// Reports one result: the boolean pushed above.
							return 1;
						}
					},
					new LuaRegister() { name = "AddListener", function = (state) => {
							try {
								// Uses the same layout as Raise without the flag: the receiver at
								// index 1, the event code string at index 2, and an object that
								// api.CheckObj is asked to read as a UIEventHandler at index 3.
								Monster.Engine.UI.UIEventSystem self = api.CheckObj<Monster.Engine.UI.UIEventSystem>(lua, 1);
								string eventCode = lua.CheckString(2);
								Monster.Engine.UI.UIEventHandler handler = api.CheckObj<Monster.Engine.UI.UIEventHandler>(lua, 3);
								self.AddListener(eventCode, handler);
							} catch (Exception e2) { HandleError(e2); }
							// Nothing was pushed, so the return value of 0 keeps the Lua call from
							// yielding any stray values.
							return 0;
						}
					},
					new LuaRegister() { name = "RemoveListener", function = (state) => {
							try {
								Monster.Engine.UI.UIEventSystem self = api.CheckObj<Monster.Engine.UI.UIEventSystem>(lua, 1);
								string eventCode = lua.CheckString(2);
								Monster.Engine.UI.UIEventHandler handler = api.CheckObj<Monster.Engine.UI.UIEventHandler>(lua, 3);
								// Takes exactly the same arguments as AddListener, so a script
								// undoing a registration passes the event code and handler it
								// added. How a match is found is up to UIEventSystem.
								self.RemoveListener(eventCode, handler);
							} catch (Exception e2) { HandleError(e2); }
							return 0;
						}
					},
					new LuaRegister() { name = "create", function = (state) => {
							// The constructor runs before SetObj, so if it throws, control jumps
							// to HandleError and argument 1 is never written.
							try {
								int arg1Type;
								// CheckMeta reads argument 1 and reports through arg1Type what
								// kind of target it is. That kind is passed back to SetObj below,
								// so the two calls have to stay paired.
								var arg1 = api.CheckMeta(lua, 1, out arg1Type);
								Monster.Engine.UI.UIManager arg2 = api.CheckObj<Monster.Engine.UI.UIManager>(lua, 2);
								// Arguments 2 and 3 are passed to the constructor in the same
								// order, manager first and control second.
								Monster.Engine.UI.UIControl arg3 = api.CheckObj<Monster.Engine.UI.UIControl>(lua, 3);
								Monster.Engine.UI.UIEventSystem obj = new Monster.Engine.UI.UIEventSystem(arg2, arg3);
								// The new object is stored into argument 1 instead of being
								// pushed. That is why create returns 0, and the caller reaches the
								// object through whatever it passed as argument 1.
								arg1.SetObj(arg1Type, obj);
							} catch (Exception e2) { HandleError(e2); }
							return 0;
						}
					},
					new LuaRegister() { name = "__close", function = closeFunc },
					new LuaRegister() { name = "__gc", function = gcFunc },
					new LuaRegister() { name = "free", function = closeFunc },
					new LuaRegister()
				};
			// Alongside the callbacks, the table maps both __close and free to closeFunc. An
			// explicit free from a script and leaving a Lua 5.4 to-be-closed variable's scope
			// therefore run the same code, while __gc runs gcFunc when Lua collects the value.
			metaObj = api.AddGenType(typeof(Monster.Engine.UI.UIEventSystem), metaName, genReg, 0);
			// Publishing under shortName is how scripts reach create and isType without holding
			// the LuaMeta themselves.
			metaObj.SetGlobal(shortName);
			// Also returned so the caller can keep the LuaMeta for later use.
			return metaObj;
		}

		/// <summary>
		/// Binds UILocalization as a read-only set of strings. The table holds only get_ entries
		/// plus the terminator, with no reserve, create, isType or disposal hooks. Scripts can read
		/// these values through this binding but cannot construct, check or free a UILocalization.
		/// </summary>
		Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_UI_UILocalization(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null,
				Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			// Only a local here: unlike the other two bindings, no callback captures it.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			LuaRegister[] genReg = new LuaRegister[] {
					new LuaRegister() { name = "get_SPLASH_LOADING", function = (state) => {
							// Every getter below has this shape: read one static member, push it,
							// report one result. The try also routes an exception raised while
							// reading the member, such as a failing static initializer, into
							// HandleError.
							try {
								// Read on every call rather than captured when the table is built,
								// so the script sees whatever the member holds at that moment. No
								// formatting or substitution happens here.
								string arg1 = Monster.Engine.UI.UILocalization.SPLASH_LOADING;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SPLASH_LOADING_AUDIO", function = (state) => {
							try {
								// The quoted name and the member read are independent. Renaming
								// the C# member breaks compilation here, while a typo in the
								// quoted string still compiles but registers a different Lua name.
								string arg1 = Monster.Engine.UI.UILocalization.SPLASH_LOADING_AUDIO;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SPLASH_LOADING_AUDIO_PROGRESS", function = (state) => {
							try {
								// Pushed exactly as stored and takes no arguments. Any value a
								// script wants to show next to this text has to be combined by the
								// script itself.
								string arg1 = Monster.Engine.UI.UILocalization.SPLASH_LOADING_AUDIO_PROGRESS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SPLASH_INITIALIZING_SYSTEMS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SPLASH_INITIALIZING_SYSTEMS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SPLASH_LOADING_SPRITE_TEX", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SPLASH_LOADING_SPRITE_TEX;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SPLASH_LOADING_CHARACTER_ANIMS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SPLASH_LOADING_CHARACTER_ANIMS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SPLASH_LOADING_LEVEL_TEX", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SPLASH_LOADING_LEVEL_TEX;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SPLASH_LOADING_LEVEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SPLASH_LOADING_LEVEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SPLASH_FINALIZING", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SPLASH_FINALIZING;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SPLASH_PLATFORM_AUTH", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SPLASH_PLATFORM_AUTH;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SPLASH_PLATFORM_AUTH_FAILED", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SPLASH_PLATFORM_AUTH_FAILED;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SPLASH_FINISHED_LOADING", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SPLASH_FINISHED_LOADING;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_NEW_GAME", function = (state) => {
							// Like every getter in this table it reads nothing from the stack.
							// Extra arguments a script passes are ignored, and the value returned
							// is the same as with no arguments, because only the top value pushed
							// is reported.
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_NEW_GAME;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_CONTINUE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_CONTINUE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_CREDITS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_CREDITS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_DEMO", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_DEMO;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_LOAD_GAME", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_LOAD_GAME;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_EXIT", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_EXIT;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_LABEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_LABEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_CONTROLS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_CONTROLS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_VIDEO", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_VIDEO;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_AUDIO", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_AUDIO;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_GAMEPLAY", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_GAMEPLAY;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_BACK", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_BACK;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_RESTORE_DEFAULTS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_RESTORE_DEFAULTS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_APPLY", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_APPLY;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_UNSAVED_CHANGES", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_UNSAVED_CHANGES;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_KEY_PROMPT", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_KEY_PROMPT;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_GAMEPAD_PROMPT_XBOX", function = (state) => {
							// Each controller family (XBOX, NSWITCH, NINTENDO, NSPRO and PS) has
							// its own getter. Nothing in this binding picks among them, so
							// choosing a prompt is left to the caller.
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_XBOX;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_GAMEPAD_PROMPT_NSWITCH", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_NSWITCH;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_GAMEPAD_PROMPT_NINTENDO", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_NINTENDO;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_GAMEPAD_PROMPT_NSPRO", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_NSPRO;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_GAMEPAD_PROMPT_PS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_PS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_CONTROLS_LABEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_CONTROLS_LABEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_MONSTER_CONTROLS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_MONSTER_CONTROLS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_HUMAN_CONTROLS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_HUMAN_CONTROLS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_KEYBOARD_MOUSE_CONTROLS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_KEYBOARD_MOUSE_CONTROLS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_GAMEPAD_CONTROLS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_GAMEPAD_CONTROLS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_CONTROLS_GENERAL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_CONTROLS_GENERAL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_CONTROLS_GENERAL_LABEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_CONTROLS_GENERAL_LABEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_CONTROLS_COMPATIBILITY", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_CONTROLS_COMPATIBILITY;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_VIBRATION_XBOX", function = (state) => {
							// Vibration labels are split per controller family in the same way,
							// and this table has no shared vibration entry to fall back on.
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_VIBRATION_XBOX;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_VIBRATION_NSWITCH", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_VIBRATION_NSWITCH;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_VIBRATION_PS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_VIBRATION_PS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_MONSTER_KB_LABEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_MONSTER_KB_LABEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_HUMAN_KB_LABEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_HUMAN_KB_LABEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_GAMEPAD_SMOOTHING", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_GAMEPAD_SMOOTHING;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_MONSTER_GAMEPAD_LABEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_MONSTER_GAMEPAD_LABEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_HUMAN_GAMEPAD_LABEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_HUMAN_GAMEPAD_LABEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_MONSTER_MOVE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_MONSTER_MOVE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_MONSTER_LOOK", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_MONSTER_LOOK;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_MONSTER_OFFENSIVE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_MONSTER_OFFENSIVE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_MONSTER_DEFENSIVE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_MONSTER_DEFENSIVE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_MONSTER_INTERACT", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_MONSTER_INTERACT;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_MONSTER_IMPERSONATION", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_MONSTER_IMPERSONATION;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_MONSTER_GRAB", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_MONSTER_GRAB;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_MONSTER_TENTACLE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_MONSTER_TENTACLE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_MONSTER_GRAB_TENTACLE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_MONSTER_GRAB_TENTACLE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_MONSTER_ROAR", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_MONSTER_ROAR;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_HUMAN_MOVE_CLIMB", function = (state) => {
							// The human control labels are not a one-for-one copy of the monster
							// list above. The human list has walk, run, climb and
							// end-impersonation entries with no monster entry of the same name,
							// and the monster list has grab, tentacle and roar entries with no
							// human one.
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_HUMAN_MOVE_CLIMB;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_HUMAN_WALK_LEFT", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_HUMAN_WALK_LEFT;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_HUMAN_WALK_RIGHT", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_HUMAN_WALK_RIGHT;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_HUMAN_RUN", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_HUMAN_RUN;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_HUMAN_CLIMB_UP", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_HUMAN_CLIMB_UP;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_HUMAN_CLIMB_DOWN", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_HUMAN_CLIMB_DOWN;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_HUMAN_OFFENSIVE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_HUMAN_OFFENSIVE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_HUMAN_DEFENSIVE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_HUMAN_DEFENSIVE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_HUMAN_INTERACT", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_HUMAN_INTERACT;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_HUMAN_END_IMPERSONATION", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_HUMAN_END_IMPERSONATION;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTROLS_HUMAN_LOOK", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTROLS_HUMAN_LOOK;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_AUDIO_LABEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_AUDIO_LABEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_AUDIO_SOUND_VOLUME", function = (state) => {
							// Only the label text is exposed here. Volume values themselves are
							// not reachable through this binding.
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_AUDIO_SOUND_VOLUME;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_AUDIO_MUSIC_VOLUME", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_AUDIO_MUSIC_VOLUME;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_AUDIO_DECOMPRESS_ON_LOAD", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_AUDIO_DECOMPRESS_ON_LOAD;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_VIDEO_LABEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_VIDEO_LABEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_VIDEO_RESOLUTION", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_VIDEO_RESOLUTION;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_VIDEO_FULLSCREEN", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_VIDEO_FULLSCREEN;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_VIDEO_FULLSCREEN_HW", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_VIDEO_FULLSCREEN_HW;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_VIDEO_VSYNC", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_VIDEO_VSYNC;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_GAMEPLAY_LABEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_GAMEPLAY_LABEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_GAMEPLAY_HUD_ENABLED", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_GAMEPLAY_HUD_ENABLED;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_GAMEPLAY_LANGUAGE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_GAMEPLAY_LANGUAGE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_OPTIONS_DEBUG_INFO_ENABLED", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_OPTIONS_DEBUG_INFO_ENABLED;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_PAUSE_LABEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_PAUSE_LABEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_PAUSE_RETURN", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_PAUSE_RETURN;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_PAUSE_TOGGLE_DEBUG", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_PAUSE_TOGGLE_DEBUG;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_PAUSE_SAVE_LAST_CHECKPOINT", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_PAUSE_SAVE_LAST_CHECKPOINT;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_PAUSE_LOAD_GAME", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_PAUSE_LOAD_GAME;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_PAUSE_OPTIONS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_PAUSE_OPTIONS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_PAUSE_EXIT_TO_MENU", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_PAUSE_EXIT_TO_MENU;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MODAL_POPUP_OK", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MODAL_POPUP_OK;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MODAL_POPUP_CANCEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MODAL_POPUP_CANCEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MODAL_POPUP_YES", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MODAL_POPUP_YES;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MODAL_POPUP_NO", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MODAL_POPUP_NO;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MODAL_POPUP_APPLY", function = (state) => {
							// MODAL_POPUP_APPLY is a different member from MENU_OPTIONS_APPLY
							// above, and each getter reads only its own member.
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MODAL_POPUP_APPLY;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MODAL_POPUP_DISCARD", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MODAL_POPUP_DISCARD;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_LOAD_LAST_CHECKPOINT", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_LOAD_LAST_CHECKPOINT;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_LOAD_LABEL", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_LOAD_LABEL;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_LOAD_BACK", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_LOAD_BACK;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_POPUP_LOAD_ARE_YOU_SURE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.POPUP_LOAD_ARE_YOU_SURE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_POPUP_NEW_GAME_ARE_YOU_SURE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.POPUP_NEW_GAME_ARE_YOU_SURE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_SAVE_LAST_CHECKPOINT", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_SAVE_LAST_CHECKPOINT;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_SAVE_BACK", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_SAVE_BACK;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_POPUP_SAVE_OVERWRITE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.POPUP_SAVE_OVERWRITE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SAVEFILE_CHECKPOINT", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SAVEFILE_CHECKPOINT;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SAVEFILE_BACKUP", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SAVEFILE_BACKUP;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SAVEFILE_QUICKSAVE", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SAVEFILE_QUICKSAVE;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SAVEFILE_SAVE_SLOTS", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SAVEFILE_SAVE_SLOTS;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SAVEFILE_EMPTY", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SAVEFILE_EMPTY;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SAVEFILE_WORKING", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SAVEFILE_WORKING;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_SAVEFILE_UNKNOWN_TIME", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.SAVEFILE_UNKNOWN_TIME;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_HUD_BUTTON_HOLD", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.HUD_BUTTON_HOLD;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_XBOX_CONTROLLER_DISCONNECTED", function = (state) => {
							// The Xbox-named strings are registered unconditionally. Nothing in
							// this binding depends on the platform, so these getters exist on
							// every build.
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_XBOX_CONTROLLER_DISCONNECTED;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_XBOX_START_GAME", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_XBOX_START_GAME;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_XBOX_IDENTIFIED_USER", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_XBOX_IDENTIFIED_USER;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MENU_XBOX_CHANGE_USER", function = (state) => {
							try {
								string arg1 = Monster.Engine.UI.UILocalization.MENU_XBOX_CHANGE_USER;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_CONTAINMENT_UNITS_COUNT", function = (state) => {
							// This is the last getter. A new string is exposed by adding an entry
							// of the same shape before the empty LuaRegister, because that entry
							// marks the end of the list.
							try {
								string arg1 = Monster.Engine.UI.UILocalization.CONTAINMENT_UNITS_COUNT;
								lua.PushString(arg1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister()
				};
			// typeof(UILocalization) ties the table to that CLR type. The getters themselves never
			// touch an instance, so no Lua object of this type is needed to call them.
			metaObj = api.AddGenType(typeof(Monster.Engine.UI.UILocalization), metaName, genReg, 0);
			// Scripts reach the strings through this global, for example
			// shortName.get_MENU_EXIT().
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binds UINavigation as named integer flags. NONE is 0 and each other entry is a distinct
		/// power of two from 1 to 1024, so the values combine with the bitwise operators of Lua 5.3
		/// and later. For example, LEFT | ACTION is 1 + 256 = 257, and (mask &amp; DOWN) ~= 0 tests
		/// for the DOWN bit, which is 8.
		/// </summary>
		Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_UI_UINavigation(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null,
				Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			// Uses the same deferred capture as the event system binding: reserve reads this
			// variable only after AddGenType has assigned it.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			LuaRegister[] genReg = new LuaRegister[] {
					new LuaRegister() { name = "reserve", function = CreateReserve(() => metaObj) },
					new LuaRegister() { name = "get_NONE", function = (state) => {
							try {
								// NONE has no bits set, so mask & NONE is always 0 and cannot
								// detect it. An empty mask is recognised with mask == NONE.
								lua.PushInteger(0);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_LEFT", function = (state) => {
							try {
								// These numbers are literals written into the binding, not read
								// from UINavigation at run time, so each getter always returns the
								// same value.
								lua.PushInteger(1);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_UP", function = (state) => {
							try {
								// UP is 2, so LEFT | UP is 3, a value with both the LEFT and UP
								// bits set.
								lua.PushInteger(2);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_RIGHT", function = (state) => {
							try {
								// RIGHT is 4 rather than 3, so no single value shares a bit with
								// another direction. A diagonal such as UP | RIGHT is 6.
								lua.PushInteger(4);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_DOWN", function = (state) => {
							try {
								// DOWN completes the four direction bits, whose combined mask is 1
								// + 2 + 4 + 8 = 15, so mask & 15 isolates the direction part of a
								// value.
								lua.PushInteger(8);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_ACTION_DOWN", function = (state) => {
							try {
								// ACTION_DOWN (16) and ACTION_UP (32) are separate bits from
								// ACTION (256). 16 & 256 is 0, so a test against ACTION does not
								// match a value that holds only ACTION_DOWN.
								lua.PushInteger(16);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_ACTION_UP", function = (state) => {
							try {
								lua.PushInteger(32);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_ALT_ACTION", function = (state) => {
							try {
								// ALT_ACTION is 64, distinct from ACTION, so 64 | 256 = 320
								// carries both.
								lua.PushInteger(64);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_BACK", function = (state) => {
							try {
								// BACK is 128, the bit between ALT_ACTION and ACTION.
								lua.PushInteger(128);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_ACTION", function = (state) => {
							try {
								lua.PushInteger(256);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_MOUSE_PRESSED", function = (state) => {
							try {
								// Lua integers are 64-bit, so these small masks combine without
								// overflow. The full set of distinct bits shown sums to 2047.
								lua.PushInteger(512);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "get_ALT_MOUSE_PRESSED", function = (state) => {
							try {
								// MOUSE_PRESSED (512) and ALT_MOUSE_PRESSED (1024) are separate
								// bits, so one value can report both as 1536.
								lua.PushInteger(1024);
							} catch (Exception e2) { HandleError(e2); }
							return 1;
						}
					},
					new LuaRegister() { name = "__close", function = closeFunc },
					new LuaRegister() { name = "__gc", function = gcFunc },
					new LuaRegister() { name = "free", function = closeFunc },
					new LuaRegister()
				};
			// Keeps reserve and the closeFunc/gcFunc hooks but has no create entry. Unlike the
			// other two bindings, it passes 4 rather than 0 as the last argument to AddGenType.
			metaObj = api.AddGenType(typeof(Monster.Engine.UI.UINavigation), metaName, genReg, 4);
			// Scripts read the flags through this global, for example shortName.get_LEFT().
			metaObj.SetGlobal(shortName);
			// Returned so the caller can keep the LuaMeta alongside the other generated bindings.
			return metaObj;
		}
	}
}
