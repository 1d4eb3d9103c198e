/*
 * Lets Lua scripts read and write each display setting of a PowerSwitchSettings object through
 * paired set_ and get_ functions registered under one metatable. Sprite names are strings and the
 * grip flags are booleans. Offsets and colours are XNA Vector2 and Color structs that pass through
 * value handles, copied into or out of the memory that CheckVal exposes as a pointer. String and
 * boolean getters push their result and return 1, while struct getters write into a handle the
 * caller passes at index 2 and return 0. Every setter takes the receiver at index 1 and the new
 * value at index 2 and returns nothing.
 */
using System;
using Monster.Scene;
using KeraLua;
using Monster.Engine;
using Monster.Graphics;
using Monster.Gameplay.Objects;
using Monster.Physics.Bodies;
using Microsoft.Xna.Framework;

namespace MonsterGenerated
{
    namespace Lua
    {
        internal partial class Bindings
        {
            /// <summary>
            /// This follows the same sequence as the PowerSwitch bindings: the whole table is
            /// assembled, AddGenType turns it into a metatable, and that metatable is bound to a
            /// global. The method is marked unsafe because the Vector2 and Color members are moved
            /// through raw pointers.
            /// </summary>
            private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PowerSwitchSettings(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
            {
                // Stays null until AddGenType returns near the end of the method.
                LuaApi.LuaMeta metaObj = null;
                // Reads metaObj when invoked rather than when created, which lets the reserve
                // entry be constructed before the metatable exists.
                var objMetaRetriever = new Func<LuaApi.LuaMeta>(() => { return metaObj; });
                // API for type "PowerSwitchSettings"
                var structApi = new LuaRegister[]{
                    new LuaRegister() { name = "reserve", function = CreateReserve(objMetaRetriever) },
                    new LuaRegister() { name = "isType", function = CreateIsType<PowerSwitchSettings>() },
                   new LuaRegister() {
                        name = "set_backgroundSprite",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                // CheckString requires a string at index 2. Under Lua's conversion
                                // rules a number is also accepted and turned into its text form,
                                // so 12 arrives as "12".
                                var val = lua.CheckString( 2);
                                // The checked string is assigned to the settings object's member
                                // as given.
                                obj.backgroundSprite = val;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_backgroundSprite",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                // Pushes the member's current string, and the wrapper returns 1 so
                                // Lua receives it as the call's result.
                                lua.PushString(obj.backgroundSprite);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 1;
                        })
                     },
                   new LuaRegister() {
                        name = "set_lightSpriteOn",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                // The same string check and number-to-text conversion as
                                // set_backgroundSprite apply here.
                                var val = lua.CheckString( 2);
                                obj.lightSpriteOn = val;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_lightSpriteOn",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                lua.PushString(obj.lightSpriteOn);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 1;
                        })
                     },
                   new LuaRegister() {
                        name = "set_lightSpriteOff",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                // The same string rules apply to the light sprite used in the off
                                // state.
                                var val = lua.CheckString( 2);
                                obj.lightSpriteOff = val;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_lightSpriteOff",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                lua.PushString(obj.lightSpriteOff);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 1;
                        })
                     },
                   new LuaRegister() {
                        name = "set_gripSprite",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                // The same string rules apply to the grip sprite.
                                var val = lua.CheckString( 2);
                                obj.gripSprite = val;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_gripSprite",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                lua.PushString(obj.gripSprite);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 1;
                        })
                     },
                   new LuaRegister() {
                        name = "set_isGripRotated",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                // ToBoolean never rejects its argument. Nil, false or a missing
                                // value store false, and anything else, including 0, stores true,
                                // so a mistyped argument changes the flag instead of raising an
                                // error.
                                var val = lua.ToBoolean( 2);
                                obj.isGripRotated = val;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_isGripRotated",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                // The flag is pushed and the wrapper returns 1, the same as the
                                // string getters.
                                lua.PushBoolean(obj.isGripRotated);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 1;
                        })
                     },
                   new LuaRegister() {
                        name = "set_gripInBackground",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                // The same truthiness rule as set_isGripRotated applies.
                                var val = lua.ToBoolean( 2);
                                obj.gripInBackground = val;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_gripInBackground",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                lua.PushBoolean(obj.gripInBackground);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 1;
                        })
                     },
                   new LuaRegister() {
                        name = "set_lightOffsetOn",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                // Index 2 must be a value handle. CheckVal yields a pointer into
                                // its storage, and the cast on the next line treats that memory as
                                // a Vector2.
                                var valRef = api.CheckVal(lua, 2);
                                // Dereferencing copies the vector into the member, so editing the
                                // Lua-side vector afterwards does not change the settings.
                                obj.lightOffsetOn = *(Vector2*)valRef;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_lightOffsetOn",
                        function = new LuaFunction((state) => {
                            try{
                                // This getter has no return value. It overwrites the Vector2 held
                                // by the handle at index 2, so a script passes a vector to be
                                // filled, and the wrapper returns 0.
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                *(Vector2*)api.CheckVal(lua, 2) = obj.lightOffsetOn;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                   new LuaRegister() {
                        name = "set_lightOffsetOff",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                // This is the same pointer copy as set_lightOffsetOn, for the
                                // off-state light offset.
                                var valRef = api.CheckVal(lua, 2);
                                obj.lightOffsetOff = *(Vector2*)valRef;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_lightOffsetOff",
                        function = new LuaFunction((state) => {
                            try{
                                // Fills the caller's Vector2 handle with the off-state light
                                // offset.
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                *(Vector2*)api.CheckVal(lua, 2) = obj.lightOffsetOff;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                   new LuaRegister() {
                        name = "set_gripOffsetOn",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                // The grip offsets use the same pointer copy as the light offsets.
                                var valRef = api.CheckVal(lua, 2);
                                obj.gripOffsetOn = *(Vector2*)valRef;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_gripOffsetOn",
                        function = new LuaFunction((state) => {
                            try{
                                // Fills the caller's Vector2 handle at index 2 with the on-state
                                // grip offset.
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                *(Vector2*)api.CheckVal(lua, 2) = obj.gripOffsetOn;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                   new LuaRegister() {
                        name = "set_gripOffsetOff",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                // This is the same copy-in as set_gripOffsetOn, for the off state.
                                var valRef = api.CheckVal(lua, 2);
                                obj.gripOffsetOff = *(Vector2*)valRef;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_gripOffsetOff",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                *(Vector2*)api.CheckVal(lua, 2) = obj.gripOffsetOff;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                   new LuaRegister() {
                        name = "set_colorOn",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                var valRef = api.CheckVal(lua, 2);
                                // Color goes through the same pointer copy as the offsets. The
                                // memory behind the handle at index 2 is read as a Color and
                                // copied into the member.
                                obj.colorOn = *(Color*)valRef;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_colorOn",
                        function = new LuaFunction((state) => {
                            try{
                                // Fills the caller's Color handle at index 2 with colorOn, and the
                                // wrapper returns 0.
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                *(Color*)api.CheckVal(lua, 2) = obj.colorOn;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                   new LuaRegister() {
                        name = "set_colorOff",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                var valRef = api.CheckVal(lua, 2);
                                // This is the same Color copy-in as set_colorOn, for the off
                                // state.
                                obj.colorOff = *(Color*)valRef;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_colorOff",
                        function = new LuaFunction((state) => {
                            try{
                                // Writes colorOff into the Color held by the caller's handle.
                                var obj = api.CheckObj<PowerSwitchSettings>(lua, 1);
                                *(Color*)api.CheckVal(lua, 2) = obj.colorOff;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister() { name = null, function = null },
                };
                // The table passed here ends with the shared close function under __close and
                // free, the __gc entry, and the null sentinel. After this call, objMetaRetriever
                // stops yielding null.
                metaObj = api.AddGenType(typeof(PowerSwitchSettings), metaName, structApi, 0);
                // Scripts reach the settings type's functions through this global.
                metaObj.SetGlobal(shortName);
                // Returns the same metatable that was bound to the global, so the caller can hold
                // on to it as well.
                return metaObj;
            }
        }
    }
}
