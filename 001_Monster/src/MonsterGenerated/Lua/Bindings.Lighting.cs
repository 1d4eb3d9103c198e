/*
 * Makes five scene types usable from Lua scripts. For each type, it builds a table of named native
 * functions, registers the table through api.AddGenType under a metatable name, and publishes it
 * as a global under a short name. Class types get a reserve entry, an isType check, method
 * wrappers, a constructor or factory and field get_/set_ pairs. The two enum types get only
 * read-only get_ functions that push members as integers. Every wrapper reads its arguments from
 * fixed stack slots and hands any caught exception to HandleError. Object and struct results are
 * written into a slot the caller passes last, rather than pushed.
 */
using System;
using Monster.Engine;
using Monster.Scene;
using KeraLua;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
#nullable enable

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Builds and registers the Lighting function table. The method is unsafe because several
        /// wrappers dereference the raw pointers that CheckVal returns in order to read and write
        /// Vector2 and Color values in place.
        /// </summary>
        unsafe LuaApi.LuaMeta Generate_Monster_Scene_Lighting(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
        {
            LuaApi.LuaMeta? metaObj = null;
            // The lambda captures the metaObj variable itself, not its current null value. Calls
            // to getMeta made after AddGenType assigns metaObj below yield the registered meta. A
            // call made before that would yield null.
            Func<LuaApi.LuaMeta?> getMeta = () => metaObj;
            // Every method wrapper takes the Lighting instance from slot 1, which is where a Lua
            // colon call such as obj:Method(x) puts the receiver. Real arguments therefore start
            // at slot 2.
            var registers = new KeraLua.LuaRegister[]{
                new KeraLua.LuaRegister(){name="reserve", function=CreateReserve(getMeta)},
                new KeraLua.LuaRegister(){name="isType", function=CreateIsType<Monster.Scene.Lighting>()},
                new KeraLua.LuaRegister(){name="UpdateMesh", function=(nint state) => {
                    // All wrappers share this shape. Failures from argument checks or from the
                    // called member are caught here. The value returned afterwards is the count of
                    // results the wrapper pushed onto the Lua stack.
                    try
                    {
                        // Slot 2 must hold a bound Light object. UpdateMesh and DrawLight read the
                        // same (Lighting, Light) pair.
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        var b = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 2);
                        a.UpdateMesh(b);
                    }
                    catch (Exception e)
                    {
                        // The wrapper still reaches its normal return after this call, so
                        // HandleError alone decides how a caught exception is reported to the
                        // script.
                        HandleError(e);
                    }
                    // Returns 0 because nothing is pushed; UpdateMesh yields no value to Lua.
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="SetPixelResolution", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        // CheckInteger yields a 64-bit Lua integer. In the default unchecked
                        // context, the int cast keeps only the low 32 bits, so 4294967297 arrives
                        // as 1 rather than failing.
                        var b = (int)lua.CheckInteger(2);
                        var c = (int)lua.CheckInteger(3);
                        a.SetPixelResolution(b, c);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="CreateLight", function=(nint state) => {
                    try
                    {
                        // Lua has no overloading, so the three CreateLight overloads are exposed
                        // as CreateLight, CreateLight_0 and CreateLight_1, told apart only by
                        // name. This one reads slots 2 to 5 after the instance.
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        // Dereferencing the CheckVal pointer copies the Vector2 into b. Later
                        // changes to the script's value do not affect what CreateLight received.
                        var b = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                        var c = (float)lua.CheckNumber(3);
                        var d = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
                        var e = (int)lua.CheckInteger(5);
                        var ret = a.CreateLight(b, (float)c, d, e);
                        // The new Light is not pushed. SetObj stores it into whatever the caller
                        // placed in slot 6, so scripts pass a holder as the sixth argument, and
                        // the wrapper still returns 0.
                        api.SetObj(lua, 6, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="CreateLight_0", function=(nint state) => {
                    try
                    {
                        // This overload reads two numbers in slots 3 and 4, a Color in slot 5 and
                        // another number in slot 6. That is seven slots in all, so the result goes
                        // to slot 8.
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        var b = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                        var c = (float)lua.CheckNumber(3);
                        var d = (float)lua.CheckNumber(4);
                        var e = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 5);
                        var f = (float)lua.CheckNumber(6);
                        var g = (int)lua.CheckInteger(7);
                        var ret = a.CreateLight(b, (float)c, (float)d, e, (float)f, g);
                        api.SetObj(lua, 8, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="CreateLight_1", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        var b = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                        var c = (float)lua.CheckNumber(3);
                        var d = (float)lua.CheckNumber(4);
                        var e = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 5);
                        // ToBoolean does not type-check. A nil, false or missing slot gives false,
                        // and any other value gives true, including 0. A script passing 0 here
                        // therefore sets the flag to true.
                        var f = lua.ToBoolean(6);
                        var g = (float)lua.CheckNumber(7);
                        var h = (int)lua.CheckInteger(8);
                        var ret = a.CreateLight(b, (float)c, (float)d, e, f, (float)g, h);
                        // The output slot moves to 9 because this overload reads eight argument
                        // slots.
                        api.SetObj(lua, 9, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="DrawLight", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        var b = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 2);
                        // DrawLight takes the same arguments as UpdateMesh and also returns
                        // nothing to Lua.
                        a.DrawLight(b);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="UpdateMeshes", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        // Only slot 1 is checked. Extra arguments a script passes are left on the
                        // stack unread.
                        a.UpdateMeshes();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="GetFinalAmbientColor", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        var b = api.CheckObj<Monster.Scene.Chamber>(lua, 2);
                        // The result is not pushed. The Color is copied by value into the memory
                        // of the value in slot 3, so the caller must pass a Color there to receive
                        // it, and the wrapper returns 0.
                        var ret = a.GetFinalAmbientColor(b);
                        *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3) = ret;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="ApplyLight", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        var b = api.CheckObj<Monster.Engine.Camera>(lua, 2);
                        // ApplyLight and DrawPostChamberShadow both take a bound Camera in slot 2
                        // and push nothing.
                        a.ApplyLight(b);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="DrawPostChamberShadow", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        var b = api.CheckObj<Monster.Engine.Camera>(lua, 2);
                        a.DrawPostChamberShadow(b);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="create", function=(nint state) => {
                    try
                    {
                        // Unlike the method wrappers, create receives a meta in slot 1 instead of
                        // an instance. The ptrSize_a that CheckMeta reports is handed to that
                        // meta's SetObj, which determines where the new object is stored.
                        var a = api.CheckMeta(lua, 1, out var ptrSize_a);
                        var b = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        var c = (int)lua.CheckInteger(3);
                        var d = (int)lua.CheckInteger(4);
                        // The constructor runs inside the try. If it throws, SetObj is not reached
                        // and nothing is stored for this call.
                        a.SetObj(ptrSize_a, new Monster.Scene.Lighting(b, c, d));
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="set_skyColor", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        var arg_b = api.CheckVal(lua, 2);
                        // The whole Color is copied from the pointer into the field, so skyColor
                        // keeps its own copy regardless of what later happens to the script's
                        // value.
                        a.skyColor = *(Microsoft.Xna.Framework.Color*)arg_b;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="get_skyColor", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        // The field is copied out through the pointer of slot 2, overwriting the
                        // caller's Color in place. The wrapper returns 0, unlike the string,
                        // number and boolean getters, which push and return 1.
                        var arg_b = a.skyColor;
                        *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2) = arg_b;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="set_ambientColor", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        var arg_b = api.CheckVal(lua, 2);
                        // ambientColor uses the same copy-in through slot 2 as skyColor.
                        a.ambientColor = *(Microsoft.Xna.Framework.Color*)arg_b;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="get_ambientColor", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.Lighting>(lua, 1);
                        // The getter mirrors get_skyColor: the caller supplies a Color in slot 2
                        // to receive the field.
                        var arg_b = a.ambientColor;
                        *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2) = arg_b;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="__close", function=closeFunc},
                new KeraLua.LuaRegister(){name="__gc", function=gcFunc},
                new KeraLua.LuaRegister(){name="free", function=closeFunc},
                new KeraLua.LuaRegister(),
            };
            // The table passed here ends with a default LuaRegister, the empty end entry that Lua
            // function lists use as a terminator. Class registrations in this file pass 0 as the
            // last argument, while both enum registrations pass 4.
            metaObj = api.AddGenType(typeof(Monster.Scene.Lighting), metaName, registers, 0);
            // Scripts reach the table through the global named shortName, while metaName is the
            // name registered with AddGenType.
            metaObj.SetGlobal(shortName);
            // From here on, getMeta and the returned value refer to the same meta.
            return metaObj;
        }
        /// <summary>
        /// The GeneratorConfig table has no create entry. Inside this table, new instances come
        /// only from the static CreateDefault. LookGenerator's get_Config is another way a script
        /// can obtain one.
        /// </summary>
        unsafe LuaApi.LuaMeta Generate_Monster_Scene_GeneratorConfig(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
        {
            LuaApi.LuaMeta? metaObj = null;
            Func<LuaApi.LuaMeta?> getMeta = () => metaObj;
            var registers = new KeraLua.LuaRegister[]{
                new KeraLua.LuaRegister(){name="reserve", function=CreateReserve(getMeta)},
                new KeraLua.LuaRegister(){name="isType", function=CreateIsType<Monster.Scene.GeneratorConfig>()},
                new KeraLua.LuaRegister(){name="CreateDefault", function=(nint state) => {
                    try
                    {
                        // This is a static call, so no instance is read and slot 1 is free to
                        // serve as the output holder.
                        var ret = Monster.Scene.GeneratorConfig.CreateDefault();
                        // The default config is stored into the holder in slot 1 rather than
                        // pushed, so CreateDefault returns 0 results to Lua.
                        api.SetObj(lua, 1, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="set_texture", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        // CheckString follows Lua's string check, which also accepts numbers by
                        // converting them. Passing 5 therefore stores the text "5" rather than
                        // failing.
                        a.texture = lua.CheckString(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="get_texture", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        var arg_b = a.texture;
                        // Strings are pushed directly and the wrapper returns 1, so get_texture,
                        // unlike the struct getters, needs no holder argument.
                        lua.PushString(arg_b);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="set_seed", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        // CheckInteger returns a long, and the uint cast wraps in an unchecked
                        // context. Passing -1 stores 4294967295, and get_seed then reads back
                        // 4294967295, not -1.
                        a.seed = (uint)lua.CheckInteger(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="get_seed", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        var arg_b = a.seed;
                        // The uint widens to a long without loss, so any stored seed reads back as
                        // a non-negative integer.
                        lua.PushInteger(arg_b);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="set_noiseScale", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        var arg_b = api.CheckVal(lua, 2);
                        // Vector3 fields use the pointer scheme of the Color fields. The setter
                        // copies in from slot 2, and the getter copies out into a Vector3 the
                        // caller supplies in slot 2.
                        a.noiseScale = *(Microsoft.Xna.Framework.Vector3*)arg_b;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="get_noiseScale", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        var arg_b = a.noiseScale;
                        *(Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 2) = arg_b;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="set_noiseBias", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        var arg_b = api.CheckVal(lua, 2);
                        // noiseBias follows the same copy-in rule as noiseScale.
                        a.noiseBias = *(Microsoft.Xna.Framework.Vector3*)arg_b;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="get_noiseBias", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        var arg_b = a.noiseBias;
                        *(Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 2) = arg_b;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="set_stirTextures", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        // The same ToBoolean rule applies here. Any argument other than nil or
                        // false, even 0, sets stirTextures to true.
                        a.stirTextures = lua.ToBoolean(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="get_stirTextures", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        var arg_b = a.stirTextures;
                        lua.PushBoolean(arg_b);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="set_hue", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        // Lua numbers are doubles, and the float cast rounds them. After setting
                        // 0.1, get_hue returns the nearest float widened back, about 0.100000001,
                        // not exactly 0.1.
                        a.hue = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="get_hue", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        var arg_b = a.hue;
                        lua.PushNumber(arg_b);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="set_saturation", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        // saturation and value go through the same double-to-float rounding as
                        // hue.
                        a.saturation = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="get_saturation", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        var arg_b = a.saturation;
                        lua.PushNumber(arg_b);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="set_value", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        a.value = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="get_value", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 1);
                        var arg_b = a.value;
                        lua.PushNumber(arg_b);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="__close", function=closeFunc},
                new KeraLua.LuaRegister(){name="__gc", function=gcFunc},
                new KeraLua.LuaRegister(){name="free", function=closeFunc},
                new KeraLua.LuaRegister(),
            };
            // Registration mirrors Lighting: the same end entry, 0 as the last argument, and a
            // global under shortName.
            metaObj = api.AddGenType(typeof(Monster.Scene.GeneratorConfig), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// This enum binding needs no unsafe context because no pointers are touched. It has no
        /// isType, create or setters, so scripts can only read members. Each getter reads no slots
        /// and pushes exactly one integer.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Scene_GeneratorTileSelectMethod(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
        {
            LuaApi.LuaMeta? metaObj = null;
            Func<LuaApi.LuaMeta?> getMeta = () => metaObj;
            var registers = new KeraLua.LuaRegister[]{
                new KeraLua.LuaRegister(){name="reserve", function=CreateReserve(getMeta)},
                new KeraLua.LuaRegister(){name="get_NO_TILE", function=(nint state) => {
                    try
                    {
                        // The member is cast to int before it is pushed. Scripts see only the
                        // number and compare members by numeric value.
                        var ret = (int)Monster.Scene.GeneratorTileSelectMethod.NO_TILE;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    // Returns 1 for the single pushed integer. This matches the shape of all the
                    // enum getters here.
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_PRESELECT", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.GeneratorTileSelectMethod.PRESELECT;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_SIMPLEX_NOISE", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.GeneratorTileSelectMethod.SIMPLEX_NOISE;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="__close", function=closeFunc},
                new KeraLua.LuaRegister(){name="__gc", function=gcFunc},
                new KeraLua.LuaRegister(){name="free", function=closeFunc},
                new KeraLua.LuaRegister(),
            };
            // As with ObjectLayers, the enum is registered with 4 as the last argument, where the
            // class types use 0.
            metaObj = api.AddGenType(typeof(Monster.Scene.GeneratorTileSelectMethod), metaName, registers, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// The LookGenerator table exposes a constructor and a Config getter but no Config setter,
        /// so scripts cannot replace the config through this table.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Scene_LookGenerator(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
        {
            LuaApi.LuaMeta? metaObj = null;
            Func<LuaApi.LuaMeta?> getMeta = () => metaObj;
            var registers = new KeraLua.LuaRegister[]{
                new KeraLua.LuaRegister(){name="reserve", function=CreateReserve(getMeta)},
                new KeraLua.LuaRegister(){name="isType", function=CreateIsType<Monster.Scene.LookGenerator>()},
                new KeraLua.LuaRegister(){name="create", function=(nint state) => {
                    try
                    {
                        // This follows the create pattern of Lighting: slot 1 is a meta, and
                        // ptrSize_a is passed to its SetObj to store the new generator.
                        var a = api.CheckMeta(lua, 1, out var ptrSize_a);
                        var b = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        var c = api.CheckObj<Monster.Scene.Layer>(lua, 3);
                        var d = api.CheckObj<Monster.Scene.GeneratorConfig>(lua, 4);
                        // The list is fetched with CheckObj like any other bound object. Slot 5
                        // must therefore hold a value bound as List<LevelGeneratorConfig>, and the
                        // wrapper passes that reference on without copying it.
                        var e = api.CheckObj<List<Monster.Scene.LevelGeneratorConfig>>(lua, 5);
                        a.SetObj(ptrSize_a, new Monster.Scene.LookGenerator(b, c, d, e));
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="get_Config", function=(nint state) => {
                    try
                    {
                        var a = api.CheckObj<Monster.Scene.LookGenerator>(lua, 1);
                        // Config leaves through the holder in slot 2 via SetObj, the same output
                        // pattern CreateLight uses, so the wrapper returns 0.
                        api.SetObj(lua, 2, a.Config);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }},
                new KeraLua.LuaRegister(){name="__close", function=closeFunc},
                new KeraLua.LuaRegister(){name="__gc", function=gcFunc},
                new KeraLua.LuaRegister(){name="free", function=closeFunc},
                new KeraLua.LuaRegister(),
            };
            metaObj = api.AddGenType(typeof(Monster.Scene.LookGenerator), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// ObjectLayers is bound like GeneratorTileSelectMethod, with one argument-free get_
        /// function per member, each pushing the member's int value.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Scene_ObjectLayers(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
        {
            LuaApi.LuaMeta? metaObj = null;
            Func<LuaApi.LuaMeta?> getMeta = () => metaObj;
            var registers = new KeraLua.LuaRegister[]{
                new KeraLua.LuaRegister(){name="reserve", function=CreateReserve(getMeta)},
                new KeraLua.LuaRegister(){name="get_UPDATE", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.UPDATE;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_CUSTOM_LEVEL_BG", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.CUSTOM_LEVEL_BG;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_LEVEL_BG", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.LEVEL_BG;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_CUSTOM", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.CUSTOM;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_BG1", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.BG1;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_CUSTOM_BG1", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.CUSTOM_BG1;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_BG2", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.BG2;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_CUSTOM_BG2", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.CUSTOM_BG2;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_ENEMIES", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.ENEMIES;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_CUSTOM_ENEMIES", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.CUSTOM_ENEMIES;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_FG1", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.FG1;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_CUSTOM_FG1", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.CUSTOM_FG1;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_FG2", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.FG2;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_CUSTOM_FG2", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.CUSTOM_FG2;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_LIGHT_MASK", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.LIGHT_MASK;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_ADDITIVE", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.ADDITIVE;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_TRANSLUCENT", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.TRANSLUCENT;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_UI", function=(nint state) => {
                    try
                    {
                        var ret = (int)Monster.Scene.ObjectLayers.UI;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="get_COUNT", function=(nint state) => {
                    try
                    {
                        // COUNT is exposed through the same kind of getter as the real members,
                        // with no separate handling, so scripts read it as just another integer.
                        var ret = (int)Monster.Scene.ObjectLayers.COUNT;
                        lua.PushInteger(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }},
                new KeraLua.LuaRegister(){name="__close", function=closeFunc},
                new KeraLua.LuaRegister(){name="__gc", function=gcFunc},
                new KeraLua.LuaRegister(){name="free", function=closeFunc},
                new KeraLua.LuaRegister(),
            };
            // Registration and global publication match GeneratorTileSelectMethod, including the
            // last argument of 4.
            metaObj = api.AddGenType(typeof(Monster.Scene.ObjectLayers), metaName, registers, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
