/*
 * Makes GenericInteractionSettings editable from Lua through a table of get_ and set_ pairs, one
 * pair for each exposed field, plus reserve, isType and the release entries. Each setter reads the
 * settings object from slot 1 and the new value from slot 2, converts it to the field's C# type
 * and assigns it. Each getter pushes the field and returns 1. The conversions differ by field:
 * strings go through CheckString, booleans follow Lua truthiness via ToBoolean, integers are
 * narrowed from long, and decimals from double. An object set up here is what both the
 * GenericInteraction and GlassWall Initialize wrappers read from slot 4.
 */
using System;
using KeraLua;
using Monster;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Microsoft.Xna.Framework;

namespace MonsterGenerated.Lua
{
    unsafe partial class Bindings
    {
        /// <summary>
        /// Registers the settings accessors in the same shape as the other Generate_ methods. Every
        /// member entry here reads or writes exactly one field, and no entry calls a method on the
        /// settings object.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GenericInteractionSettings(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // reserve is built before metaObj has a value, so it receives this closure. Through
            // it, reserve sees the metatable that AddGenType returns below.
            Func<LuaApi.LuaMeta> getMetaObj = () => { return metaObj; };

            // Setters return 0 and getters return 1. Setters and getters for the same field use
            // matching conversions, so a value set from Lua reads back in the same Lua type.
            LuaRegister[] lib = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMetaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<GenericInteractionSettings>() },
                new LuaRegister { name = "set_animationType", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // The Lua integer is cast straight to InteractionAnimationType with no
                            // range test. C# stores any number, for example 99, even if no enum
                            // member has that value. In an unchecked context the long is truncated
                            // to the enum's underlying width first.
                            self.animationType = (InteractionAnimationType)lua.CheckInteger(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_animationType", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // The enum is read back as its number, so the value given to
                            // set_animationType returns as the same integer.
                            lua.PushInteger((int)self.animationType);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_interaction", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // CheckString requires a string at slot 2. Like luaL_checklstring, it
                            // also accepts a number and converts it, so set_interaction(5) stores
                            // the text "5".
                            self.interaction = lua.CheckString(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_interaction", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // The stored text is returned as-is, including any number that the
                            // setter converted to a string.
                            lua.PushString(self.interaction);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_description", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // description uses the same string conversion as interaction. It is
                            // independent of every other field.
                            self.description = lua.CheckString(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_description", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            lua.PushString(self.description);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_spriteBefore", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // The wrapper only stores the name given for spriteBefore. No lookup
                            // or validation of that name happens in this setter.
                            self.spriteBefore = lua.CheckString(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_spriteBefore", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // The name is returned exactly as stored, with no resolution to a
                            // sprite object.
                            lua.PushString(self.spriteBefore);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_spriteAfter", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // spriteAfter is a separate field from spriteBefore. Setting one never
                            // changes the other.
                            self.spriteAfter = lua.CheckString(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_spriteAfter", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            lua.PushString(self.spriteAfter);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_activationSound", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // activationSound is likewise kept as text. get_activationSound
                            // returns it exactly as set.
                            self.activationSound = lua.CheckString(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_activationSound", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            lua.PushString(self.activationSound);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_isForeground", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // ToBoolean applies Lua truthiness rather than checking the type. Only
                            // nil and false give false, so set_isForeground(0) stores true, and a
                            // call with no second argument stores false.
                            self.isForeground = lua.ToBoolean(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_isForeground", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // The field is pushed back as a real Lua boolean, so a value set from
                            // 0 reads back as true, not as 0.
                            lua.PushBoolean(self.isForeground);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_initEnabled", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // initEnabled uses the same truthiness rule, so even the string
                            // "false" counts as true here.
                            self.initEnabled = lua.ToBoolean(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_initEnabled", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            lua.PushBoolean(self.initEnabled);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_initState", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // initState follows the same rule and is stored separately from
                            // initEnabled. Each setter touches only its own field.
                            self.initState = lua.ToBoolean(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_initState", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            lua.PushBoolean(self.initState);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_frameDuration", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // CheckInteger accepts 2 or 2.0 but rejects a fractional number such
                            // as 2.5. The long it returns is then narrowed to int, which wraps
                            // values beyond the int range in an unchecked context.
                            self.frameDuration = (int)lua.CheckInteger(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_frameDuration", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // The stored int is pushed back unchanged as a Lua integer.
                            lua.PushInteger((int)self.frameDuration);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_radius", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // CheckNumber returns a double, which is narrowed to float, so
                            // precision is lost: 0.1 is stored as roughly 0.100000001.
                            self.radius = (float)lua.CheckNumber(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_radius", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // The float widens back to double for Lua, so get_radius after
                            // set_radius(0.1) yields 0.100000001490116 rather than 0.1.
                            lua.PushNumber(self.radius);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_scaleX", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // scaleX goes through the same double-to-float narrowing as radius.
                            self.scaleX = (float)lua.CheckNumber(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_scaleX", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            lua.PushNumber(self.scaleX);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_scaleY", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // scaleY is set independently of scaleX. Giving both the same value
                            // therefore takes two calls.
                            self.scaleY = (float)lua.CheckNumber(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_scaleY", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            lua.PushNumber(self.scaleY);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "set_angle", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // angle is an integer field, so unlike radius, a fractional value such
                            // as 45.5 is rejected by CheckInteger rather than rounded.
                            self.angle = (int)lua.CheckInteger(2);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_angle", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteractionSettings>(lua, 1);
                            // Pushed as an integer, matching the conversion used by set_angle.
                            lua.PushInteger((int)self.angle);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registers lib under metaName for GenericInteractionSettings and produces the
            // metatable that reserve reads through getMetaObj.
            metaObj = api.AddGenType(typeof(GenericInteractionSettings), metaName, lib);
            // The global shortName makes this accessor table reachable by name from Lua.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
