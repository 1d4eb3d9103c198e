/*
 * Exposes five engine UI types to Lua: the ModalPopupResult enum, InputState, KeyPromptCloseEvent,
 * ModalCloseEvent and UIManager. Each Generate_ method builds an array of named native functions
 * that close over the class's lua and api members. It registers the array with api.AddGenType
 * under metaName, calls SetGlobal with shortName and returns the meta. Every function reads its
 * arguments from fixed Lua stack positions, with the target object at position 1, and calls the
 * matching .NET member inside a try/catch that passes exceptions to HandleError. Booleans and
 * enums are pushed as Lua values, while object-valued properties go through api.SetObj at position
 * 2 and push nothing.
 */
using System;

using KeraLua;
using Monster;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Engine.UI;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        /// <summary>
        /// Exposes each ModalPopupResult member as a getter that pushes its underlying integer.
        /// Unlike the other generators here, it registers no isType or create entry, so through
        /// this table Lua can only read the constants and use the lifetime hooks.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Engine_UI_ModalPopupResult(
            string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // metaObj starts null and is captured by the reserve closure below. The lambda reads
            // the variable when it runs, not when it is built, so it sees the meta that AddGenType
            // assigns at the end of this method.
            LuaApi.LuaMeta metaObj = null;

            // Entries are name/function pairs in the Lua registration style. The default
            // LuaRegister at the end has no name and marks the end of the list, so it must stay
            // last.
            LuaRegister[] reg = new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister() { name = "get_NONE", function = new LuaFunction((IntPtr state) => {
                    
                    // The same try/catch shape wraps every binding in this file, so a .NET
                    // exception goes to HandleError instead of propagating out of the native
                    // callback.
                    try
                    {
                        // The enum is widened to long because Lua integers are 64-bit. Scripts see
                        // only these numbers, so renumbering ModalPopupResult changes what Lua
                        // compares against.
                        lua.PushInteger((long)ModalPopupResult.NONE);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    // One value was pushed, so one result is reported to Lua.
                    return 1;
                }) },
                new LuaRegister() { name = "get_OK", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        lua.PushInteger((long)ModalPopupResult.OK);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "get_CANCEL", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        lua.PushInteger((long)ModalPopupResult.CANCEL);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "get_YES", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        lua.PushInteger((long)ModalPopupResult.YES);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "get_NO", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        lua.PushInteger((long)ModalPopupResult.NO);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "get_APPLY", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        lua.PushInteger((long)ModalPopupResult.APPLY);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "get_DISCARD", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        lua.PushInteger((long)ModalPopupResult.DISCARD);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // AddGenType ties the table to typeof(ModalPopupResult) under metaName. metaObj stays
            // null until this returns, so a reserve call made before this point would read null.
            metaObj = api.AddGenType(typeof(ModalPopupResult), metaName, reg, 4);
            
            // SetGlobal is called on the meta itself, so it can only run after the assignment
            // above.
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
        /// <summary>
        /// Binds InputState with three update or clear methods, a create entry, read/write Dragging
        /// and IsMouseCaptured, and read-only mouse flags and Navigation.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Engine_UI_InputState(
            string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Declared before the array for the same reason as in the ModalPopupResult generator:
            // the reserve closure captures the variable and reads it later.
            LuaApi.LuaMeta metaObj = null;

            LuaRegister[] reg = new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister() { name = "isType", function = CreateIsType<InputState>() },
                new LuaRegister() { name = "ClearNavigation", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        // Argument 1 is always the InputState itself, so Lua calls these with the
                        // object first, for example through colon syntax.
                        InputState obj = api.CheckObj<InputState>(lua, 1);

                        obj.ClearNavigation( );
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "UpdatePhysicsFrame", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        InputState obj = api.CheckObj<InputState>(lua, 1);
                        // Arguments 1, 2 and 3 are all checked before the call. An exception while
                        // checking any of them is caught below, so UpdatePhysicsFrame never runs
                        // with a partial set.
                        GameInput gameInput = api.CheckObj<GameInput>(lua, 2);
                        Monster.Engine.Input.ControlsLayouts.UIControlsLayout controlsState = api.CheckObj<Monster.Engine.Input.ControlsLayouts.UIControlsLayout>(lua, 3);

                        obj.UpdatePhysicsFrame(gameInput, controlsState);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "UpdateFrame", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        InputState obj = api.CheckObj<InputState>(lua, 1);
                        // UpdateFrame takes only the GameInput, while UpdatePhysicsFrame also
                        // takes a UIControlsLayout. They are separate entries, so Lua picks which
                        // step to run.
                        GameInput gameInput = api.CheckObj<GameInput>(lua, 2);

                        obj.UpdateFrame(gameInput);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "create", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        // CheckMeta reads argument 1 and returns a meta plus an int through ptr.
                        // The new object is stored with meta.SetObj under that int rather than
                        // pushed, so no value is returned to Lua.
                        int ptr; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out ptr);
                        EngineSystem gameState = api.CheckObj<EngineSystem>(lua, 2);

                        // The EngineSystem from argument 2 is passed straight to the constructor,
                        // and a failure in either check means no InputState is built.
                        meta.SetObj(ptr, new InputState(gameState));
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "set_Dragging", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        // C# evaluates the target object before the right-hand side, so the
                        // InputState is checked before the UIControl. If either check throws,
                        // Dragging keeps its old value.
                        api.CheckObj<InputState>(lua, 1).Dragging = api.CheckObj<UIControl>(lua, 2);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "get_Dragging", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<InputState>(lua, 1);
                        // The property value goes to api.SetObj at stack index 2 instead of being
                        // pushed, which is why this getter returns 0. A Lua caller sees the result
                        // only through what it passed as the second argument.
                        api.SetObj(lua, 2, obj.Dragging);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "set_IsMouseCaptured", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        // ToBoolean applies Lua truthiness instead of checking the type. nil,
                        // false or a missing argument give false, and every other value, including
                        // the number 0, gives true.
                        api.CheckObj<InputState>(lua, 1).IsMouseCaptured = lua.ToBoolean(2);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "get_IsMouseCaptured", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<InputState>(lua, 1);
                        // Boolean properties are pushed directly, so these getters report one
                        // result, unlike the object getters that return 0.
                        lua.PushBoolean(obj.IsMouseCaptured);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "get_IsMouseClickUp", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<InputState>(lua, 1);
                        // The click flags, IsMouseUpdated and IsMouseUsed have no set_ entries in
                        // this table, so Lua can read but not change them here.
                        lua.PushBoolean(obj.IsMouseClickUp);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "get_IsMouseClickDown", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<InputState>(lua, 1);
                        lua.PushBoolean(obj.IsMouseClickDown);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "get_IsAltMouseClickUp", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<InputState>(lua, 1);
                        lua.PushBoolean(obj.IsAltMouseClickUp);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "get_IsAltMouseClickDown", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<InputState>(lua, 1);
                        lua.PushBoolean(obj.IsAltMouseClickDown);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "get_IsMouseUpdated", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<InputState>(lua, 1);
                        lua.PushBoolean(obj.IsMouseUpdated);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "get_IsMouseUsed", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<InputState>(lua, 1);
                        lua.PushBoolean(obj.IsMouseUsed);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "get_Navigation", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<InputState>(lua, 1);
                        // Navigation is an enum and reaches Lua as its integer value through the
                        // cast to long.
                        lua.PushInteger((long)obj.Navigation);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // The table maps both __close and free to closeFunc, so an explicit free from Lua and
            // leaving a to-be-closed scope take the same path. Garbage collection goes through
            // gcFunc.
            metaObj = api.AddGenType(typeof(InputState), metaName, reg, 0);
            
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
        /// <summary>
        /// Marked unsafe because Invoke reads a struct argument through the raw pointer returned by
        /// api.CheckVal.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Engine_UI_KeyPromptCloseEvent(
            string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Captured by the reserve closure and filled in by AddGenType at the end, as in the
            // other generators.
            LuaApi.LuaMeta metaObj = null;

            LuaRegister[] reg = new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister() { name = "isType", function = CreateIsType<KeyPromptCloseEvent>() },
                new LuaRegister() { name = "Invoke", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        Monster.Engine.UI.KeyPromptCloseEvent obj = api.CheckObj<Monster.Engine.UI.KeyPromptCloseEvent>(lua, 1);
                        // The Lua integer is narrowed to int and cast to KeyPromptState with no
                        // range check. Any int is accepted, so 99 reaches Invoke unchanged, and
                        // without overflow checking a value such as 4294967297 wraps to 1.
                        Monster.Engine.UI.Popups.KeyPromptState keyState = (Monster.Engine.UI.Popups.KeyPromptState)(int)lua.CheckInteger(2);
                        // The pointer from CheckVal for argument 3 is read as a
                        // KeyCombinationValue. Dereferencing it copies the struct into the local,
                        // so Invoke receives its own copy.
                        Monster.Engine.Input.KeyCombinationValue keyCode = *(KeyCombinationValue*)api.CheckVal(lua, 3);

                        obj.Invoke(keyState, keyCode);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            metaObj = api.AddGenType(typeof(Monster.Engine.UI.KeyPromptCloseEvent), metaName, reg, 0);
                                    
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
        /// <summary>
        /// Lets Lua fire a ModalCloseEvent with a ModalPopupResult given as an integer, such as one
        /// read from the ModalPopupResult getters above.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Engine_UI_ModalCloseEvent(
            string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;

            LuaRegister[] reg = new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister() { name = "isType", function = CreateIsType<ModalCloseEvent>() },
                new LuaRegister() { name = "Invoke", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        ModalCloseEvent obj = api.CheckObj<ModalCloseEvent>(lua, 1);
                        // As with the key prompt state, the value is narrowed to int and cast
                        // without checking it against the defined members, so a number outside the
                        // getters' set still reaches Invoke.
                        ModalPopupResult result = (ModalPopupResult)(int)lua.CheckInteger(2);

                        obj.Invoke(result);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            metaObj = api.AddGenType(typeof(ModalCloseEvent), metaName, reg, 0);
            
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
        /// <summary>
        /// Binds UIManager with popups, key prompts, per-frame Update and Draw, a create entry and
        /// its properties. States, Stylesheet and context are writable here, while IsActive, Input,
        /// Engine and layout are read-only.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Engine_UI_UIManager(
            string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Same capture-then-assign pattern as the other generators, needed by the reserve
            // entry.
            LuaApi.LuaMeta metaObj = null;

            LuaRegister[] reg = new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister() { name = "isType", function = CreateIsType<UIManager>() },
                new LuaRegister() { name = "ReloadLocale", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        // The object is checked and used in one expression, so ReloadLocale runs
                        // only if argument 1 passes CheckObj without throwing.
                        api.CheckObj<UIManager>(lua, 1).ReloadLocale( );
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "ShowModalPopup", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<UIManager>(lua, 1);
                        // Arguments 2 to 5 are all read before the call, so a bad ModalCloseEvent
                        // in argument 5 stops the popup from being shown at all. PopupType and
                        // ButtonsType are narrowed from Lua integers with no check against defined
                        // members.
                        Monster.Engine.UI.Popups.PopupType statusType = (Monster.Engine.UI.Popups.PopupType)(int)lua.CheckInteger(2);
                        string message = lua.CheckString(3);
                        Monster.Engine.UI.Popups.ButtonsType buttonType = (Monster.Engine.UI.Popups.ButtonsType)(int)lua.CheckInteger(4);
                        ModalCloseEvent modalCloseEvent = api.CheckObj<ModalCloseEvent>(lua, 5);

                        obj.ShowModalPopup(statusType, message, buttonType, modalCloseEvent);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "ShowKeyPrompt", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<UIManager>(lua, 1);
                        // Unlike ShowModalPopup, the message here is a LocToken object rather than
                        // a Lua string. The input type and controller vendor arrive as integers
                        // cast to their enums.
                        LocToken message = api.CheckObj<LocToken>(lua, 2);
                        Monster.Engine.Input.InputType inputType = (Monster.Engine.Input.InputType)(int)lua.CheckInteger(3);
                        Monster.Engine.Input.ControllerVendorCode controlVendor = (Monster.Engine.Input.ControllerVendorCode)(int)lua.CheckInteger(4);
                        Monster.Engine.UI.KeyPromptCloseEvent closeEvent = api.CheckObj<Monster.Engine.UI.KeyPromptCloseEvent>(lua, 5);

                        obj.ShowKeyPrompt(message, inputType, controlVendor, closeEvent);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "Update", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        api.CheckObj<UIManager>(lua, 1).Update( );
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "PostponeDraw", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        UIManager obj = api.CheckObj<UIManager>(lua, 1);
                        // The binding only forwards the UIControl from argument 2. What
                        // PostponeDraw does with it, and how that relates to Draw, is decided
                        // inside UIManager.
                        UIControl control = api.CheckObj<UIControl>(lua, 2);

                        obj.PostponeDraw(control);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "Draw", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<UIManager>(lua, 1);
                        // Draw needs a BatchManager from argument 2 on every call, and the binding
                        // keeps no drawing state between calls.
                        Monster.Graphics.BatchManager manager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

                        obj.Draw(manager);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "create", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        int ptr; LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out ptr);
                        EngineSystem engineState = api.CheckObj<EngineSystem>(lua, 2);

                        // Same pattern as the InputState create entry: the UIManager is built from
                        // the EngineSystem in argument 2 and stored under ptr rather than
                        // returned.
                        meta.SetObj(ptr, new UIManager(engineState));
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "set_States", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        api.CheckObj<UIManager>(lua, 1).States = api.CheckObj<UIStates>(lua, 2);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "get_States", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<UIManager>(lua, 1);
                        // Object getters on UIManager follow the InputState pattern: the value is
                        // handed to SetObj at index 2 and nothing is pushed.
                        api.SetObj(lua, 2, obj.States);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "get_IsActive", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<UIManager>(lua, 1);
                        // IsActive is pushed as a boolean and has no setter entry in this table.
                        lua.PushBoolean(obj.IsActive);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "set_Stylesheet", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        api.CheckObj<UIManager>(lua, 1).Stylesheet = api.CheckObj<Monster.Engine.UI.Stylesheet>(lua, 2);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "get_Stylesheet", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<UIManager>(lua, 1);
                        api.SetObj(lua, 2, obj.Stylesheet);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "get_Input", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<UIManager>(lua, 1);
                        api.SetObj(lua, 2, obj.Input);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "get_Engine", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<UIManager>(lua, 1);
                        api.SetObj(lua, 2, obj.Engine);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "get_layout", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<UIManager>(lua, 1);
                        api.SetObj(lua, 2, obj.layout);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "set_context", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        // context is narrowed to byte before the enum cast, so only the low 8 bits
                        // survive. For example, 256 is stored as 0, 300 as 44 and -1 as 255.
                        api.CheckObj<UIManager>(lua, 1).context = (StylesheetContext)(byte)lua.CheckInteger(2);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 0;
                }) },
                new LuaRegister() { name = "get_context", function = new LuaFunction((IntPtr state) => {
                    
                    try
                    {
                        var obj = api.CheckObj<UIManager>(lua, 1);
                        // Reading casts back through byte, so stored values 0 to 255 are pushed
                        // unchanged as non-negative integers.
                        lua.PushInteger((byte)obj.context);
                    }
                    catch (Exception err)
                    {
                        HandleError(err);
                    }

                    return 1;
                }) },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // Registered against typeof(UIManager), the same type that create builds and that
            // CheckObj<UIManager> expects in argument 1 of every entry above.
            metaObj = api.AddGenType(typeof(UIManager), metaName, reg, 0);
            
            metaObj.SetGlobal(shortName);

            // The caller receives the finished meta, and both metaName and shortName come from the
            // caller rather than from this method.
            return metaObj;
        }
    }
}
