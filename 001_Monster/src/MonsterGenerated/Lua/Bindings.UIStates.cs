/*
 * Exposes a set of UI state and popup types to Lua scripts, one generator method per type, each
 * building a table of named native functions and registering it through api.AddGenType before
 * publishing it as a global under shortName. Class tables hold instance methods that read the
 * target object from Lua argument 1, a "create" constructor, property getters named "get_X", and
 * the shared reserve, isType, __close, __gc and free entries. Enum tables hold only reserve, one
 * integer getter per member, and the lifetime entries. Every native function routes exceptions to
 * HandleError rather than letting them escape into the Lua call. Functions that produce objects do
 * not push them; they write them through api.SetObj into an argument slot the caller supplies and
 * report zero results.
 */
using KeraLua;
using Monster.Engine;
using Monster.Engine.Configuration;
using Monster.Engine.Input;
using static Monster.Engine.LuaApi;
using Monster.Engine.UI;
using Monster.Engine.UI.Popups;
using Monster.Graphics;
using System;

namespace MonsterGenerated.Lua
{
	partial class Bindings
	{

		/// <summary>
		/// Builds the Lua table for UIStates, covering navigation, state registration, stylesheet,
		/// lifecycle, update and draw calls, and a State getter.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_UI_UIStates(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Stays null until AddGenType returns below, so nothing registered in this table may
			// read it through GetMeta before registration has completed.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			// A local function captures the variable itself rather than its current value, so
			// CreateReserve can be handed this delegate now and will see the metaObj assigned
			// after the table is registered.
			LuaMeta GetMeta() { return metaObj; }

			// Each entry pairs the name visible to Lua with a native function; the array ends with
			// a null name and null function, the sentinel that Lua registration tables use to mark
			// their end.
			LuaRegister[] methods = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(GetMeta) },
				new LuaRegister{ name = "isType", function = CreateIsType<UIStates>() },
				new LuaRegister{
					name = "OnNavigateBack",
					function = (state) =>
					{
						// Any failure, whether from an argument check or from the wrapped call,
						// goes to HandleError, and the function still returns its fixed result
						// count.
						try
						{
							// Argument 1 is always the UIStates instance the method is called on;
							// later arguments follow in the C# parameter order.
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							UIControl ctrl = api.CheckObj<UIControl>(lua, 2);
							p.OnNavigateBack(ctrl);
						}
						catch (Exception e) { HandleError(e); }

						// Nothing is pushed onto the Lua stack, so Lua sees no return values from
						// this call.
						return 0;
					}
				},
				new LuaRegister{
					name = "OnInitialize",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							p.OnInitialize();
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "SetState",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							UIContainer container = api.CheckObj<UIContainer>(lua, 2);
							// Uses Lua truthiness instead of a checked argument: only nil, false
							// or an omitted third argument give false, so passing 0 or an empty
							// string still unsets the other states.
							bool unsetOtherStates = lua.ToBoolean(3);
							p.SetState(container, unsetOtherStates);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "AddState",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							// The name is a required string argument; under Lua's string check a
							// number is also accepted and converted to its text form.
							string name = lua.CheckString(2);
							UIContainer container = api.CheckObj<UIContainer>(lua, 3);
							p.AddState(name, container);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "Navigate",
					function = (state) =>
					{
						try
						{
							// Argument 1 is the UIStates, argument 2 the navigate type string, and
							// argument 3 a receiver that the container returned by Navigate is
							// written into.
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							string navigateType = lua.CheckString(2);
							UIContainer r = p.Navigate(navigateType);
							// The result goes into the slot at index 3 rather than being pushed,
							// so the caller must supply that third argument to obtain the
							// container.
							api.SetObj(lua, 3, r);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "CreateBack",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							// CreateBack takes no extra arguments, so its handler is written into
							// slot 2, the first slot after the instance.
							UIEventHandler r = p.CreateBack();
							api.SetObj(lua, 2, r);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "CreateBackSaveSettings",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							ConfigurationFile configFile = api.CheckObj<ConfigurationFile>(lua, 2);
							// The configuration file comes from argument 2, which pushes the
							// receiver for the returned handler to slot 3.
							UIEventHandler r = p.CreateBackSaveSettings(configFile);
							api.SetObj(lua, 3, r);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "CreateNavigate",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							string navigateType = lua.CheckString(2);
							// Like Navigate, but yields a handler built for the given navigate
							// type rather than navigating right away; the handler goes into slot
							// 3.
							UIEventHandler r = p.CreateNavigate(navigateType);
							api.SetObj(lua, 3, r);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "NavigateBack",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							// The container NavigateBack returns is written into slot 2, the same
							// receiver pattern Navigate uses.
							UIContainer r = p.NavigateBack();
							api.SetObj(lua, 2, r);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "SetStylesheet",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							Stylesheet stylesheet = api.CheckObj<Stylesheet>(lua, 2);
							p.SetStylesheet(stylesheet);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "UIInitialize",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							p.UIInitialize();
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "UIFinalize",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							p.UIFinalize();
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "Update",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							InputState inputState = api.CheckObj<InputState>(lua, 2);
							p.Update(inputState);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "Draw",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							p.Draw();
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "OnLayoutDirty",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							p.OnLayoutDirty();
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "get_State",
					function = (state) =>
					{
						try
						{
							UIStates p = api.CheckObj<UIStates>(lua, 1);
							// State is handed over as an object through SetObj into slot 2,
							// whereas KeyPromptContainer's State below is pushed as an integer.
							api.SetObj(lua, 2, p.State);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister{name = "free", function = closeFunc },
				new LuaRegister{ name = null, function = null },
					};

			// Registration happens only after the methods array exists; assigning metaObj here is
			// what makes GetMeta return a non-null value from this point on.
			metaObj = api.AddGenType(typeof(UIStates), metaName, methods);
			// Publishes the table as a Lua global under shortName, which can differ from metaName,
			// the name the type is registered under.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// KeyPopupLabel is exposed with no instance methods, so Lua can only construct it, test
		/// its type and release it.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_UI_Popups_KeyPopupLabel(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			LuaMeta GetMeta() { return metaObj; }

			LuaRegister[] methods = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(GetMeta) },
				new LuaRegister{ name = "isType", function = CreateIsType<KeyPopupLabel>() },
				new LuaRegister{
					name = "create",
					function = (state) =>
					{
						try
						{
							// Argument 1 yields the target metatable and an output handle; the new
							// object is stored under that handle instead of being pushed, which is
							// why the constructor also returns 0.
							LuaMeta meta = api.CheckMeta(lua, 1, out int handle);
							UIManager uiManager = api.CheckObj<UIManager>(lua, 2);
							LocToken label = api.CheckObj<LocToken>(lua, 3);
							// The integer is cast straight to the enum, and a C# enum cast accepts
							// values that match no named member, so scripts should pass values
							// obtained from the KeyPopupLabelType getters.
							KeyPopupLabelType type = (KeyPopupLabelType)lua.CheckInteger(4);
							// The constructor receives the UI manager, the localized label and the
							// label type in that order.
							meta.SetObj(handle, new KeyPopupLabel(uiManager, label, type));
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister{name = "free", function = closeFunc },
				new LuaRegister{ name = null, function = null },
					};

			metaObj = api.AddGenType(typeof(KeyPopupLabel), metaName, methods);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Exposes the KeyPopupLabelType members to Lua as integer getters; the table has no isType
		/// or create entry.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_UI_Popups_KeyPopupLabelType(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			LuaMeta GetMeta() { return metaObj; }

			LuaRegister[] methods = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(GetMeta) },
				new LuaRegister{
					name = "get_MAIN_LABEL",
					function = (state) =>
					{
						try
						{
							// Pushes the member's numeric value as a Lua integer, which is why
							// this getter returns 1 where the object methods return 0.
							lua.PushInteger((long)KeyPopupLabelType.MAIN_LABEL);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{
					name = "get_ACTION_LABEL",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)KeyPopupLabelType.ACTION_LABEL);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{
					name = "get_KEY_LABEL",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)KeyPopupLabelType.KEY_LABEL);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister{name = "free", function = closeFunc },
				new LuaRegister{ name = null, function = null },
					};

			// Every enum table in this file passes an extra 4 to AddGenType, which no class table
			// here does.
			metaObj = api.AddGenType(typeof(KeyPopupLabelType), metaName, methods, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Exposes the KeyPromptState members as integer getters; KeyPromptContainer's State getter
		/// returns these same numeric values.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_UI_Popups_KeyPromptState(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			LuaMeta GetMeta() { return metaObj; }

			LuaRegister[] methods = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(GetMeta) },
				new LuaRegister{
					name = "get_INIT",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)KeyPromptState.INIT);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{
					name = "get_WAITING_FOR_INPUT",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)KeyPromptState.WAITING_FOR_INPUT);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{
					name = "get_CAPTURING",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)KeyPromptState.CAPTURING);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{
					name = "get_INTERRUPTED",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)KeyPromptState.INTERRUPTED);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{
					name = "get_FINISHED",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)KeyPromptState.FINISHED);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister{name = "free", function = closeFunc },
				new LuaRegister{ name = null, function = null },
					};

			metaObj = api.AddGenType(typeof(KeyPromptState), metaName, methods, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Marked unsafe because the KeyCombination getter writes a struct through a raw pointer.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Engine_UI_Popups_KeyPromptContainer(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			LuaMeta GetMeta() { return metaObj; }

			LuaRegister[] methods = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(GetMeta) },
				new LuaRegister{ name = "isType", function = CreateIsType<KeyPromptContainer>() },
				new LuaRegister{
					name = "SetPopup",
					function = (state) =>
					{
						try
						{
							// KeyPromptContainer is called on through argument 1, the same
							// convention the UIStates methods follow.
							KeyPromptContainer p = api.CheckObj<KeyPromptContainer>(lua, 1);
							LocToken description = api.CheckObj<LocToken>(lua, 2);
							// Input type and controller vendor code arrive as plain integers and
							// are cast without range checks, so each must already be a valid
							// member value.
							InputType inputType = (InputType)lua.CheckInteger(3);
							ControllerVendorCode controllerVendorCode = (ControllerVendorCode)lua.CheckInteger(4);
							p.SetPopup(description, inputType, controllerVendorCode);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "SetStylesheet",
					function = (state) =>
					{
						try
						{
							KeyPromptContainer p = api.CheckObj<KeyPromptContainer>(lua, 1);
							Stylesheet stylesheet = api.CheckObj<Stylesheet>(lua, 2);
							p.SetStylesheet(stylesheet);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "Update",
					function = (state) =>
					{
						try
						{
							KeyPromptContainer p = api.CheckObj<KeyPromptContainer>(lua, 1);
							InputState inputState = api.CheckObj<InputState>(lua, 2);
							p.Update(inputState);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "OnDraw",
					function = (state) =>
					{
						try
						{
							KeyPromptContainer p = api.CheckObj<KeyPromptContainer>(lua, 1);
							// The batch manager comes from Lua argument 2 and is passed to the
							// container's own draw step.
							BatchManager batchMan = api.CheckObj<BatchManager>(lua, 2);
							p.OnDraw(batchMan);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "create",
					function = (state) =>
					{
						try
						{
							// Same handle-based construction as KeyPopupLabel; only the UI manager
							// is required.
							LuaMeta meta = api.CheckMeta(lua, 1, out int handle);
							UIManager uiManager = api.CheckObj<UIManager>(lua, 2);
							meta.SetObj(handle, new KeyPromptContainer(uiManager));
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "get_State",
					function = (state) =>
					{
						try
						{
							KeyPromptContainer p = api.CheckObj<KeyPromptContainer>(lua, 1);
							// State is converted to its numeric value, so Lua compares it against
							// the integers the KeyPromptState getters return.
							lua.PushInteger((long)p.State);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{
					name = "get_KeyCombination",
					function = (state) =>
					{
						try
						{
							// The value is copied straight into the storage that api.CheckVal
							// returns for argument 2, so the caller supplies a value slot to be
							// filled, and the function reports no results.
							KeyPromptContainer p = api.CheckObj<KeyPromptContainer>(lua, 1);
							*(KeyCombinationValue*)api.CheckVal(lua, 2) = p.KeyCombination;
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister{name = "free", function = closeFunc },
				new LuaRegister{ name = null, function = null },
					};

			metaObj = api.AddGenType(typeof(KeyPromptContainer), metaName, methods);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// PopupButton is exposed only for construction; it binds a localized label to an event
		/// handler.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_UI_Popups_PopupButton(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			LuaMeta GetMeta() { return metaObj; }

			LuaRegister[] methods = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(GetMeta) },
				new LuaRegister{ name = "isType", function = CreateIsType<PopupButton>() },
				new LuaRegister{
					name = "create",
					function = (state) =>
					{
						try
						{
							LuaMeta meta = api.CheckMeta(lua, 1, out int handle);
							UIManager uiManager = api.CheckObj<UIManager>(lua, 2);
							LocToken label = api.CheckObj<LocToken>(lua, 3);
							// Any UIEventHandler fits here, including the handlers returned by
							// UIStates.CreateBack, CreateBackSaveSettings and CreateNavigate.
							UIEventHandler ev = api.CheckObj<UIEventHandler>(lua, 4);
							meta.SetObj(handle, new PopupButton(uiManager, label, ev));
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister{name = "free", function = closeFunc },
				new LuaRegister{ name = null, function = null },
					};

			metaObj = api.AddGenType(typeof(PopupButton), metaName, methods);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Exposes the PopupType members as integer getters for PopupContainer.SetPopup's second
		/// argument.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_UI_Popups_PopupType(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			LuaMeta GetMeta() { return metaObj; }

			LuaRegister[] methods = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(GetMeta) },
				new LuaRegister{
					name = "get_INFORMATION",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)PopupType.INFORMATION);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{
					name = "get_QUESTION",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)PopupType.QUESTION);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{
					name = "get_ERROR",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)PopupType.ERROR);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister{name = "free", function = closeFunc },
				new LuaRegister{ name = null, function = null },
					};

			metaObj = api.AddGenType(typeof(PopupType), metaName, methods, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Exposes the ButtonsType members as integer getters for PopupContainer.SetPopup's fourth
		/// argument.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_UI_Popups_ButtonsType(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			LuaMeta GetMeta() { return metaObj; }

			LuaRegister[] methods = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(GetMeta) },
				new LuaRegister{
					name = "get_YES_NO",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)ButtonsType.YES_NO);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{
					name = "get_OK_CANCEL",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)ButtonsType.OK_CANCEL);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{
					name = "get_APPLY_DISCARD",
					function = (state) =>
					{
						try
						{
							lua.PushInteger((long)ButtonsType.APPLY_DISCARD);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister{name = "free", function = closeFunc },
				new LuaRegister{ name = null, function = null },
					};

			metaObj = api.AddGenType(typeof(ButtonsType), metaName, methods, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the Lua table for PopupContainer: setting up a popup, applying a stylesheet,
		/// constructing it, and reading its Result.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_UI_Popups_PopupContainer(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			LuaMeta GetMeta() { return metaObj; }

			LuaRegister[] methods = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(GetMeta) },
				new LuaRegister{ name = "isType", function = CreateIsType<PopupContainer>() },
				new LuaRegister{
					name = "SetPopup",
					function = (state) =>
					{
						try
						{
							// Argument order is the container, the popup type, the description,
							// then the buttons type.
							PopupContainer p = api.CheckObj<PopupContainer>(lua, 1);
							PopupType popupType = (PopupType)lua.CheckInteger(2);
							// Unlike KeyPromptContainer.SetPopup, which takes a LocToken, the
							// description here is a plain Lua string.
							string description = lua.CheckString(3);
							// As with the popup type, the buttons value is cast without
							// validation, so it should come from a ButtonsType getter.
							ButtonsType buttons = (ButtonsType)lua.CheckInteger(4);
							p.SetPopup(popupType, description, buttons);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "SetStylesheet",
					function = (state) =>
					{
						try
						{
							PopupContainer p = api.CheckObj<PopupContainer>(lua, 1);
							Stylesheet stylesheet = api.CheckObj<Stylesheet>(lua, 2);
							p.SetStylesheet(stylesheet);
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "create",
					function = (state) =>
					{
						try
						{
							LuaMeta meta = api.CheckMeta(lua, 1, out int handle);
							UIManager uiManager = api.CheckObj<UIManager>(lua, 2);
							meta.SetObj(handle, new PopupContainer(uiManager));
						}
						catch (Exception e) { HandleError(e); }

						return 0;
					}
				},
				new LuaRegister{
					name = "get_Result",
					function = (state) =>
					{
						try
						{
							PopupContainer p = api.CheckObj<PopupContainer>(lua, 1);
							// Result is pushed as its numeric value and returned as the single Lua
							// result.
							lua.PushInteger((long)p.Result);
						}
						catch (Exception e) { HandleError(e); }

						return 1;
					}
				},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister{name = "free", function = closeFunc },
				new LuaRegister{ name = null, function = null },
					};

			// Registered without the extra argument the enum tables pass, matching the other class
			// tables in this file.
			metaObj = api.AddGenType(typeof(PopupContainer), metaName, methods);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
