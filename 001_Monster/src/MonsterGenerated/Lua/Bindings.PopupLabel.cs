/*
 * Exposes five engine classes (three UI controls, the material system and game input) to Lua
 * scripts. For each class, a Generate_ method builds a table of native callbacks and registers it
 * under a metatable name and a global short name. Every Generate_ method follows the same path:
 * list the callbacks, hand them with the CLR type to api.AddGenType, publish the resulting meta as
 * a global, and return it. Each callback reads its receiver and arguments from fixed Lua stack
 * slots, converts them, calls the engine member, and then either pushes one result or writes it
 * into storage the caller supplies. Exceptions raised inside a callback are caught and passed to
 * HandleError. MGDESKTOPGL is defined for this file only, and it has to come before the using
 * directives because C# accepts #define only ahead of all other tokens.
 */
#define MGDESKTOPGL
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using KeraLua;

using LuaApi = Monster.Engine.LuaApi;
using IRectEnumerable = System.Collections.Generic.IEnumerable<Microsoft.Xna.Framework.Rectangle>;
using IVecEnumerable = System.Collections.Generic.IEnumerable<Microsoft.Xna.Framework.Vector2>;

namespace MonsterGenerated.Lua {
    partial class Bindings {

        /// <summary>
        /// Registers PopupLabel with a constructor entry and one style setter, alongside the
        /// reserve, isType and release entries that every binding here shares; free and __close map
        /// to the same closeFunc, while __gc uses gcFunc.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Engine_UI_Popups_PopupLabel(string metaName, string shortName,
                LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
            // Stays null while reg is being built and is assigned only once AddGenType returns, so
            // no entry may read it directly during construction.
            LuaApi.LuaMeta metaObj = null;
            // The closure reads metaObj when it is invoked, not when it is created, so
            // CreateReserve can be given access to a meta that does not exist yet.
            Func<LuaApi.LuaMeta> getMeta = delegate { return metaObj; };
            // The final entry, with a null name and null function, ends the list in the style of
            // Lua's luaL_Reg registration arrays; entries added later must go above it.
            LuaRegister[] reg = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.UI.Popups.PopupLabel>() },
                new LuaRegister { name = "SetStyleType", function = delegate(System.IntPtr state) {
                    // If argument checking or the call itself throws, the exception goes to
                    // HandleError and the callback still reports 0 results.
                    try {
                        var self = api.CheckObj<Monster.Engine.UI.Popups.PopupLabel>(lua, 1);
                        // CheckInteger yields a 64-bit integer, which is narrowed to int before
                        // the enum cast; in an unchecked context, 4294967297 wraps to 1 and
                        // selects PopupType value 1.
                        var st = (Monster.Engine.UI.Popups.PopupType)(int)lua.CheckInteger(2);
                        self.SetStyleType(st);
                    } catch(Exception e) { HandleError(e); }
                    // Zero tells Lua that nothing was pushed, so a Lua call to SetStyleType yields
                    // no values.
                    return 0;
                } },
                new LuaRegister { name = "create", function = delegate(System.IntPtr state) {
                    try {
                        int handle;
                        // Slot 1 supplies both the meta for this type and an integer handle; the
                        // new object is stored under that handle rather than pushed, so the Lua
                        // side must already hold the handle it wants filled.
                        var m = api.CheckMeta(lua, 1, out handle);
                        // Constructor arguments follow the meta in slots 2 and 3, in the same
                        // order as the PopupLabel constructor parameters.
                        var arg1 = api.CheckObj<Monster.Engine.UI.UIManager>(lua, 2);
                        var arg2 = api.CheckObj<Monster.Engine.LocToken>(lua, 3);
                        m.SetObj(handle, new Monster.Engine.UI.Popups.PopupLabel(arg1, arg2));
                    } catch(Exception e) { HandleError(e); }
                    // Returning 0 means the created object reaches Lua only through the handle,
                    // not as a return value.
                    return 0;
                } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            }; metaObj = api.AddGenType(typeof(Monster.Engine.UI.Popups.PopupLabel), metaName, reg); metaObj.SetGlobal(shortName);
            // The returned meta is the same object that getMeta now yields, so reserve and the
            // caller of this method share it.
            return metaObj;
        }
        /// <summary>
        /// Binds Button's locale, stylesheet and drawing methods, plus three properties, each
        /// exposed as a get_/set_ pair of callbacks; there is no create entry, so Lua cannot
        /// construct a Button through this table.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Engine_UI_BasicControls_Button(string metaName, string shortName,
                LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = delegate { return metaObj; };
            LuaRegister[] reg = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.UI.BasicControls.Button>() },
                new LuaRegister { name = "ReloadLocale", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.UI.BasicControls.Button>(lua, 1);
                        // ToBoolean follows Lua truthiness: only nil and false give false, so a
                        // missing argument means false, while 0 or an empty string means true.
                        var unloadCache = lua.ToBoolean(2);
                        self.ReloadLocale(unloadCache);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "SetStylesheet", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.UI.BasicControls.Button>(lua, 1);
                        var style = api.CheckObj<Monster.Engine.UI.Stylesheet>(lua, 2);
                        self.SetStylesheet(style);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "OnDraw", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.UI.BasicControls.Button>(lua, 1);
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        // Lua drives the button's drawing with a BatchManager it already holds,
                        // passed in slot 2.
                        self.OnDraw(batch);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "set_CaptionID", function = delegate(System.IntPtr state) {
                    try {
                        // Setters take the object in slot 1 and the new value in slot 2, which
                        // matches the colon-call form obj:set_CaptionID(v).
                        var arg0 = api.CheckObj<Monster.Engine.UI.BasicControls.Button>(lua, 1);
                        var value = api.CheckObj<Monster.Engine.LocToken>(lua, 2);
                        arg0.CaptionID = value;
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "get_CaptionID", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.UI.BasicControls.Button>(lua, 1);
                        // The token is not pushed; it is handed to api.SetObj for stack slot 2,
                        // which the caller must supply, and 0 is returned, so nothing comes back
                        // as a Lua result.
                        api.SetObj(lua, 2, arg0.CaptionID);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "set_DisplayedCaption", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.UI.BasicControls.Button>(lua, 1);
                        // CheckString also accepts a number and converts it, following Lua's
                        // checkstring rule, so set_DisplayedCaption(5) stores the text "5".
                        var value = lua.CheckString(2);
                        arg0.DisplayedCaption = value;
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "get_DisplayedCaption", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.UI.BasicControls.Button>(lua, 1);
                        // Unlike get_CaptionID, the string is pushed directly and the callback
                        // reports one result.
                        lua.PushString(arg0.DisplayedCaption);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "set_isSelected", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.UI.BasicControls.Button>(lua, 1);
                        // Any Lua value is accepted here: nil or false clears the flag, and every
                        // other value, including 0, sets it.
                        var value = lua.ToBoolean(2);
                        arg0.isSelected = value;
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "get_isSelected", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.UI.BasicControls.Button>(lua, 1);
                        lua.PushBoolean(arg0.isSelected);
                    } catch(Exception e) { HandleError(e); }
                    // One result: the boolean pushed just above.
                    return 1;
                } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            }; metaObj = api.AddGenType(typeof(Monster.Engine.UI.BasicControls.Button), metaName, reg); metaObj.SetGlobal(shortName);
            // AddGenType runs only after reg is complete, which is why CreateReserve received
            // getMeta instead of metaObj.
            return metaObj;
        }
        /// <summary>
        /// Label uses the same slot layout as Button for its locale, drawing, stylesheet and
        /// caption members, but it has no selection flag and no create entry.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Engine_UI_BasicControls_Label(string metaName, string shortName,
                LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = delegate { return metaObj; };
            LuaRegister[] reg = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.UI.BasicControls.Label>() },
                new LuaRegister { name = "ReloadLocale", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.UI.BasicControls.Label>(lua, 1);
                        var unloadCache = lua.ToBoolean(2);
                        // unloadCache is forwarded exactly as read, so calling ReloadLocale with
                        // no second argument behaves like passing false.
                        self.ReloadLocale(unloadCache);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "OnDraw", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.UI.BasicControls.Label>(lua, 1);
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        self.OnDraw(batch);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "SetStylesheet", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.UI.BasicControls.Label>(lua, 1);
                        var style = api.CheckObj<Monster.Engine.UI.Stylesheet>(lua, 2);
                        self.SetStylesheet(style);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "set_CaptionID", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.UI.BasicControls.Label>(lua, 1);
                        var value = api.CheckObj<Monster.Engine.LocToken>(lua, 2);
                        arg0.CaptionID = value;
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "get_CaptionID", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.UI.BasicControls.Label>(lua, 1);
                        // Same out-slot pattern as Button's get_CaptionID: slot 2 receives the
                        // token and no Lua values are returned.
                        api.SetObj(lua, 2, arg0.CaptionID);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "set_DisplayedCaption", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.UI.BasicControls.Label>(lua, 1);
                        var value = lua.CheckString(2);
                        arg0.DisplayedCaption = value;
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "get_DisplayedCaption", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.UI.BasicControls.Label>(lua, 1);
                        // Pushes the current caption text and reports one result.
                        lua.PushString(arg0.DisplayedCaption);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            }; metaObj = api.AddGenType(typeof(Monster.Engine.UI.BasicControls.Label), metaName, reg); metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Marked unsafe because Vector2 arguments arrive as raw pointers from api.CheckVal and are
        /// dereferenced. The four methods route a material kind, a position and, depending on the
        /// method, a normal, an angle or a gain to footstep, contact and bullet-impact effects.
        /// </summary>
        unsafe LuaApi.LuaMeta Generate_Monster_Engine_Materials_MaterialSystem(string metaName, string shortName,
                LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = delegate { return metaObj; };
            LuaRegister[] reg = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.Materials.MaterialSystem>() },
                new LuaRegister { name = "PlayFootstep", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Materials.MaterialSystem>(lua, 1);
                        // MaterialType is narrowed through byte, so only the low eight bits count
                        // in an unchecked context: 258 selects value 2, and -1 selects 255.
                        var moveType = (Monster.Engine.Materials.MaterialType)(byte)lua.CheckInteger(2);
                        // CheckVal returns a pointer to the Vector2 storage at slot 3;
                        // dereferencing it copies the struct, so later changes to the Lua-side
                        // value do not reach this call.
                        var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                        // CheckNumber returns a double that is narrowed to float, so precision
                        // beyond float is dropped; 0.1, for example, becomes the nearest float
                        // value.
                        var gain = (float)lua.CheckNumber(4);
                        self.PlayFootstep(moveType, position, (float)gain);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "SpawnContactParticles", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Materials.MaterialSystem>(lua, 1);
                        // The material comes first here, followed by position, normal and angle in
                        // slots 3 to 5.
                        var moveType = (Monster.Engine.Materials.MaterialType)(byte)lua.CheckInteger(2);
                        var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                        var normal = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                        var angle = (float)lua.CheckNumber(5);
                        self.SpawnContactParticles(moveType, position, normal, (float)angle);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "PlayBulletImpactSound", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Materials.MaterialSystem>(lua, 1);
                        var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                        // Position comes before material here, the reverse of PlayFootstep, so
                        // scripts must follow each method's own argument order.
                        var material = (Monster.Engine.Materials.MaterialType)(byte)lua.CheckInteger(3);
                        self.PlayBulletImpactSound(position, material);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "SpawnBulletImpactParticles", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Materials.MaterialSystem>(lua, 1);
                        var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                        // Both vectors are copied out of their slots before the call, in the order
                        // position, then normal.
                        var normal = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                        var material = (Monster.Engine.Materials.MaterialType)(byte)lua.CheckInteger(4);
                        self.SpawnBulletImpactParticles(position, normal, material);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "create", function = delegate(System.IntPtr state) {
                    try {
                        int handle;
                        var m = api.CheckMeta(lua, 1, out handle);
                        // The only constructor argument is the EngineSystem object in slot 2, read
                        // after the meta and handle in slot 1.
                        var arg1 = api.CheckObj<Monster.EngineSystem>(lua, 2);
                        m.SetObj(handle, new Monster.Engine.Materials.MaterialSystem(arg1));
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            }; metaObj = api.AddGenType(typeof(Monster.Engine.Materials.MaterialSystem), metaName, reg); metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Binds GameInput instance methods, static members that read no receiver, and properties.
        /// Vector2 results are written into storage the caller supplies rather than pushed, and
        /// that pointer access is why the method is unsafe.
        /// </summary>
        unsafe LuaApi.LuaMeta Generate_Monster_Engine_Input_GameInput(string metaName, string shortName,
                LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = delegate { return metaObj; };
            LuaRegister[] reg = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.Input.GameInput>() },
                new LuaRegister { name = "SetTypeUsed", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        // The InputType number is narrowed to int before the enum cast, the same
                        // way SetStyleType handles its argument.
                        var input = (Monster.Engine.Input.InputType)(int)lua.CheckInteger(2);
                        self.SetTypeUsed(input);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "IsInputType", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        var type = (Monster.Engine.Input.InputType)(int)lua.CheckInteger(2);
                        // IsInputType's boolean is pushed, and the callback reports one result.
                        var result = self.IsInputType(type);
                        lua.PushBoolean(result);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "GetWorldMousePosition", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        var cam = api.CheckObj<Monster.Engine.Camera>(lua, 2);
                        // The world position is computed from the Camera in slot 2 and then
                        // written through the pointer at slot 3, so the caller passes a Vector2 to
                        // receive it and gets no return values.
                        var result = self.GetWorldMousePosition(cam);
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = result;
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "ProbePlayerGamepad", function = delegate(System.IntPtr state) {
                    try {
                        // Static member, so there is no receiver and the key code sits in slot 1;
                        // the uint cast turns a negative Lua integer into a large code, for
                        // example -1 into 4294967295.
                        var code = (Monster.Engine.Input.GameKeyCode)(uint)lua.CheckInteger(1);
                        var result = Monster.Engine.Input.GameInput.ProbePlayerGamepad(code);
                        // The probe result goes back as a Lua integer, and the callback reports
                        // one value.
                        lua.PushInteger(result);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "InitMouse", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        // Slot 1 is the only argument; InitMouse, RemoveListeners and
                        // ResetMousePosition take no further input and return nothing to Lua.
                        self.InitMouse();
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "RemoveListeners", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        self.RemoveListeners();
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "ResetMousePosition", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        self.ResetMousePosition();
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "GetKeyCodeInputType", function = delegate(System.IntPtr state) {
                    try {
                        var code = (Monster.Engine.Input.GameKeyCode)(uint)lua.CheckInteger(1);
                        // Static like ProbePlayerGamepad, reading its key code from slot 1.
                        var result = Monster.Engine.Input.GameInput.GetKeyCodeInputType(code);
                        // The enum result is converted to int before pushing, so Lua sees its
                        // numeric value.
                        lua.PushInteger((int)result);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "IsCombinationPressed", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        // All four key codes are required, because each slot goes through
                        // CheckInteger; any meaning for a placeholder code is left to
                        // IsCombinationPressed.
                        var first = (Monster.Engine.Input.GameKeyCode)(uint)lua.CheckInteger(2);
                        var second = (Monster.Engine.Input.GameKeyCode)(uint)lua.CheckInteger(3);
                        var third = (Monster.Engine.Input.GameKeyCode)(uint)lua.CheckInteger(4);
                        var fourth = (Monster.Engine.Input.GameKeyCode)(uint)lua.CheckInteger(5);
                        var result = self.IsCombinationPressed(first, second, third, fourth);
                        lua.PushBoolean(result);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "PlayVibration", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        var set = api.CheckObj<Monster.Engine.Input.VibrationSetting>(lua, 2);
                        // The three scale factors are read from slots 3 to 5, narrowed from double
                        // to float, and forwarded in the same order.
                        var gainScale = (float)lua.CheckNumber(3);
                        var lightnessScale = (float)lua.CheckNumber(4);
                        var strengthScale = (float)lua.CheckNumber(5);
                        self.PlayVibration(set, (float)gainScale, (float)lightnessScale, (float)strengthScale);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "UpdateInPhysicsFrame", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        // The dead-zone mode is given as the numeric value of the XNA-style
                        // GamePadDeadZone enum, narrowed to int first.
                        var gpDeadZoneMode = (Microsoft.Xna.Framework.Input.GamePadDeadZone)(int)lua.CheckInteger(2);
                        // Uses Lua truthiness, so leaving this argument out is the same as passing
                        // false.
                        var flushPressedKeyBuffer = lua.ToBoolean(3);
                        self.UpdateInPhysicsFrame(gpDeadZoneMode, flushPressedKeyBuffer);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "UpdateInFrame", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        var mousePressed = lua.ToBoolean(2);
                        // mousePressed is read with ToBoolean, so nil or a missing argument counts
                        // as not pressed.
                        self.UpdateInFrame(mousePressed);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "DrawDebug", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        self.DrawDebug(batch);
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "create", function = delegate(System.IntPtr state) {
                    try {
                        int handle;
                        var m = api.CheckMeta(lua, 1, out handle);
                        var system = api.CheckObj<Monster.EngineSystem>(lua, 2);
                        // The new GameInput is built from the EngineSystem in slot 2 and stored
                        // under the handle from slot 1, following the same pattern as the other
                        // create entries.
                        m.SetObj(handle, new Monster.Engine.Input.GameInput(system));
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "get_ConnectedGamepads", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        // Only a get_ entry is registered for ConnectedGamepads, so Lua cannot
                        // assign it through this table.
                        lua.PushInteger(self.ConnectedGamepads);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "get_UsedInputType", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        // UsedInputType is pushed as its int value, the same numeric form that
                        // SetTypeUsed and IsInputType read.
                        lua.PushInteger((int)self.UsedInputType);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "get_NormalizedMousePosition", function = delegate(System.IntPtr state) {
                    try {
                        // Vector2 properties use the out-slot pattern: the value is copied into
                        // the Vector2 at slot 2, and 0 results are reported.
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.NormalizedMousePosition;
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "get_ScreenMousePosition", function = delegate(System.IntPtr state) {
                    try {
                        // Same as get_NormalizedMousePosition, but copies ScreenMousePosition into
                        // the Vector2 at slot 2.
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.ScreenMousePosition;
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "get_GamepadVendor", function = delegate(System.IntPtr state) {
                    try {
                        var self = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        // The vendor enum is converted to int, so Lua receives a plain number.
                        lua.PushInteger((int)self.GamepadVendor);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "set_mouseCaptureMode", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        // The capture mode is narrowed to int before the enum cast, and
                        // get_mouseCaptureMode returns the same numeric form.
                        var value = (Monster.Engine.Input.MouseCaptureMode)(int)lua.CheckInteger(2);
                        arg0.mouseCaptureMode = value;
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "get_mouseCaptureMode", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        lua.PushInteger((int)arg0.mouseCaptureMode);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "set_isMouseCaptured", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        // Any Lua value is accepted: nil or false clears capture, and every other
                        // value sets it.
                        var value = lua.ToBoolean(2);
                        arg0.isMouseCaptured = value;
                    } catch(Exception e) { HandleError(e); }
                    return 0;
                } },
                new LuaRegister { name = "get_isMouseCaptured", function = delegate(System.IntPtr state) {
                    try {
                        var arg0 = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 1);
                        lua.PushBoolean(arg0.isMouseCaptured);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "get_maxGamepads", function = delegate(System.IntPtr state) {
                    try {
                        // Reads a static member, so no receiver is checked and the call works with
                        // no arguments.
                        lua.PushInteger(Monster.Engine.Input.GameInput.maxGamepads);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "get_platformGamepadExecute", function = delegate(System.IntPtr state) {
                    try {
                        // The key code is converted to uint before pushing, so Lua receives a
                        // non-negative integer.
                        lua.PushInteger((uint)Monster.Engine.Input.GameInput.platformGamepadExecute);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "get_platformGamepadBack", function = delegate(System.IntPtr state) {
                    try {
                        lua.PushInteger((uint)Monster.Engine.Input.GameInput.platformGamepadBack);
                    } catch(Exception e) { HandleError(e); }
                    return 1;
                } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            }; metaObj = api.AddGenType(typeof(Monster.Engine.Input.GameInput), metaName, reg); metaObj.SetGlobal(shortName);
            // The GameInput meta can now also be reached as the Lua global named by shortName.
            return metaObj;
        }
    }
}
