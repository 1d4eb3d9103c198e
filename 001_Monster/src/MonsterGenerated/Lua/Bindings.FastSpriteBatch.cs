/*
 * Exposes three graphics types to Lua scripts: the sprite batch, the glyphed string and its
 * translation context. Each Generate_ method builds a table of named native functions, registers
 * it with api.AddGenType under a metatable name and publishes it as a global named shortName.
 * Every wrapper reads its arguments from the shared lua state by stack index, calls the C# member
 * and sends exceptions to HandleError. Reference objects come from CheckObj and structs are copied
 * out through CheckVal pointers. Most results go back into a caller-supplied output slot rather
 * than onto the stack.
 */
using Monster.Engine;
using Monster;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System;

using KeraLua;

namespace MonsterGenerated.Lua
{
    /**
     * Generates metamethod and name bindings that pass to object methods and fields
     */
    partial class Bindings
    {
        

        /// <summary>
        /// Builds and registers the Lua metatable for FastSpriteBatch and returns it, so callers
        /// can keep the handle after the global is set. The drawing entries call static methods, so
        /// their first argument is the sprite sheet. Begin, End, Flush, ValidateFrameEnd and
        /// get_IsActive expect the batch instance at index 1.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Graphics_FastSpriteBatch(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			
        	// Declared before the array so the reserve closure captures the variable rather than
        	// its current value; by the time Lua calls reserve, the variable holds the metatable
        	// assigned after AddGenType.
        	LuaApi.LuaMeta metaObj = null;
            // Needed because every struct argument is read by dereferencing the pointer that
            // CheckVal returns, which C# allows only in an unsafe context.
            unsafe {
                // Lua has no overloading, so each C# overload gets its own entry: the first keeps
                // the plain name and later ones get _0, _1 and so on. Scripts pick the variant by
                // name to match the argument list they pass.
                LuaRegister[] reg = new LuaRegister[] {
                    new LuaRegister { name = "reserve", function = CreateReserve(() => { return metaObj; }) },
                    new LuaRegister { name = "isType", function = CreateIsType<global::Monster.Graphics.FastSpriteBatch>() },
                    new LuaRegister { name = "DrawSprite", function = new LuaFunction((state) => {
                        // Stack indices start at 1 and follow the C# parameter order exactly; a
                        // missing or wrongly typed argument makes the Check call fail before
                        // DrawSprite runs.
                        try {
                            // Five-argument form: sheet, FloatRect, Vector2, Color, Vector2.
                            // Dereferencing each CheckVal pointer copies the struct, so DrawSprite
                            // cannot change the Lua-side values.
                            global::Monster.Graphics.FastSpriteBatch.DrawSprite(api.CheckObj<global::Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1), api.CheckObj<global::Monster.Engine.FloatRect>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5));
                        } catch (Exception ex) {
                            // Every wrapper routes failures here instead of letting a .NET
                            // exception unwind through the native Lua call frame.
                            HandleError(ex);
                        }
                        // No values are pushed, so from Lua's side this call returns nothing.
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "DrawSprite_0", function = new LuaFunction((state) => {
                        try {
                            // Four-argument form: the same list as DrawSprite without the trailing
                            // Vector2.
                            global::Monster.Graphics.FastSpriteBatch.DrawSprite(api.CheckObj<global::Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1), api.CheckObj<global::Monster.Engine.FloatRect>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "DrawSprite_1", function = new LuaFunction((state) => {
                        try {
                            // Six-argument form, with two Vector2 values between the rect and the
                            // Color and one more after it.
                            global::Monster.Graphics.FastSpriteBatch.DrawSprite(api.CheckObj<global::Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1), api.CheckObj<global::Monster.Engine.FloatRect>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4), *(global::Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 5), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "DrawSprite_2", function = new LuaFunction((state) => {
                        try {
                            // Five-argument form like DrawSprite_1 but without the final Vector2;
                            // it has the same count as plain DrawSprite, so the name is what tells
                            // them apart.
                            global::Monster.Graphics.FastSpriteBatch.DrawSprite(api.CheckObj<global::Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1), api.CheckObj<global::Monster.Engine.FloatRect>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4), *(global::Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 5));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "DrawSprite_3", function = new LuaFunction((state) => {
                        try {
                            // Seven-argument form, with three Vector2 values before the Color and
                            // one after; the longest DrawSprite list here.
                            global::Monster.Graphics.FastSpriteBatch.DrawSprite(api.CheckObj<global::Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1), api.CheckObj<global::Monster.Engine.FloatRect>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5), *(global::Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 6), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 7));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "DrawSprite_4", function = new LuaFunction((state) => {
                        try {
                            // Six-argument form: three Vector2 values then the Color, with nothing
                            // after it.
                            global::Monster.Graphics.FastSpriteBatch.DrawSprite(api.CheckObj<global::Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1), api.CheckObj<global::Monster.Engine.FloatRect>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5), *(global::Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 6));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "DrawSpriteDoubleUV", function = new LuaFunction((state) => {
                        try {
                            // Takes four Vector2 values after the rect and no Color.
                            global::Monster.Graphics.FastSpriteBatch.DrawSpriteDoubleUV(api.CheckObj<global::Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1), api.CheckObj<global::Monster.Engine.FloatRect>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "DrawSprite_5", function = new LuaFunction((state) => {
                        try {
                            // Index 5 is a Lua number that CheckNumber returns as a double and the
                            // cast narrows to float, so 0.1 arrives as the nearest float,
                            // 0.100000001. Index 6 is the Color.
                            global::Monster.Graphics.FastSpriteBatch.DrawSprite(api.CheckObj<global::Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1), api.CheckObj<global::Monster.Engine.FloatRect>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4), (float)(lua.CheckNumber(5)), *(global::Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 6));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "DrawSprite_6", function = new LuaFunction((state) => {
                        try {
                            // Same as DrawSprite_5 plus a trailing Vector2 at index 7.
                            global::Monster.Graphics.FastSpriteBatch.DrawSprite(api.CheckObj<global::Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1), api.CheckObj<global::Monster.Engine.FloatRect>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4), (float)(lua.CheckNumber(5)), *(global::Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 6), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 7));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "DrawSpriteClipped", function = new LuaFunction((state) => {
                        try {
                            // Index 5 is a second FloatRect. The flag at index 7 uses ToBoolean,
                            // which never raises: an omitted argument or nil gives false, while
                            // any other value, even 0, gives true under Lua truthiness.
                            global::Monster.Graphics.FastSpriteBatch.DrawSpriteClipped(api.CheckObj<global::Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1), api.CheckObj<global::Monster.Engine.FloatRect>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4), api.CheckObj<global::Monster.Engine.FloatRect>(lua, 5), *(global::Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 6), lua.ToBoolean(7));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "DrawSpriteCore", function = new LuaFunction((state) => {
                        try {
                            // Seven arguments: sheet, rect, four Vector2 values, then the Color
                            // last, unlike the DrawSprite forms where the Color precedes the final
                            // Vector2.
                            global::Monster.Graphics.FastSpriteBatch.DrawSpriteCore(api.CheckObj<global::Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1), api.CheckObj<global::Monster.Engine.FloatRect>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6), *(global::Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 7));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "Begin", function = new LuaFunction((state) => {
                        try {
                            // Instance call: index 1 is the batch and index 2 a Matrix struct
                            // copied out of its Lua value.
                            api.CheckObj<global::Monster.Graphics.FastSpriteBatch>(lua, 1).Begin(*(global::Microsoft.Xna.Framework.Matrix*)api.CheckVal(lua, 2));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "End", function = new LuaFunction((state) => {
                        try {
                            // Takes only the batch instance; any state pairing with Begin is kept
                            // inside FastSpriteBatch, as the binding adds no checks.
                            api.CheckObj<global::Monster.Graphics.FastSpriteBatch>(lua, 1).End();
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "Flush", function = new LuaFunction((state) => {
                        try {
                            // Forwards straight to the instance; the binding adds nothing around
                            // it.
                            api.CheckObj<global::Monster.Graphics.FastSpriteBatch>(lua, 1).Flush();
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "ValidateFrameEnd", function = new LuaFunction((state) => {
                        try {
                            // Forwards straight to the instance; any exception it raises goes to
                            // HandleError like the others.
                            api.CheckObj<global::Monster.Graphics.FastSpriteBatch>(lua, 1).ValidateFrameEnd();
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "get_IsActive", function = new LuaFunction((state) => {
                        try {
                            // Property getters get a get_ prefix; this one pushes the value onto
                            // the stack instead of using an output slot.
                            var obj = api.CheckObj<global::Monster.Graphics.FastSpriteBatch>(lua, 1);
                            lua.PushBoolean(obj.IsActive);
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        // Returns 1 so Lua receives the pushed boolean as the call's result.
                        return 1;
                    } ) }, 
                    new LuaRegister { name = "__close", function = closeFunc },
                    new LuaRegister { name = "__gc", function = gcFunc },
                    new LuaRegister { name = "free", function = closeFunc },
                    new LuaRegister { name = null, function = null }
                };
				
                // AddGenType receives the CLR type, the metatable name and the array, which ends
                // in the null entry as a terminator. Its result becomes what reserve returns.
                metaObj = api.AddGenType(typeof(global::Monster.Graphics.FastSpriteBatch), metaName, reg);
                // Makes the metatable reachable from scripts under the short name, where methods
                // such as create and DrawSprite are called.
                metaObj.SetGlobal(shortName);
            }
            return metaObj;
        }

        /// <summary>
        /// Builds the Lua metatable for GlyphedStringTranslationContext; the create entry builds
        /// instances from a GlyphedString.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Graphics_GlyphedStringTranslationContext(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			
        	LuaApi.LuaMeta metaObj = null;
            unsafe {
                LuaRegister[] reg = new LuaRegister[] {
                    new LuaRegister { name = "reserve", function = CreateReserve(() => { return metaObj; }) },
                    new LuaRegister { name = "isType", function = CreateIsType<global::Monster.Graphics.GlyphedStringTranslationContext>() },
                    new LuaRegister { name = "Clear", function = new LuaFunction((state) => {
                        try {
                            // The returned object is stored into the argument at index 2 via
                            // SetObj, so a script passes a holder there to receive it. The call
                            // itself still yields nothing.
                            api.SetObj(lua, 2, api.CheckObj<global::Monster.Graphics.GlyphedStringTranslationContext>(lua, 1).Clear());
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "AddParameter", function = new LuaFunction((state) => {
                        try {
                            // Index 2 is the KeyCombinationEntryVariants parameter, so the result
                            // holder moves up to index 3.
                            api.SetObj(lua, 3, api.CheckObj<global::Monster.Graphics.GlyphedStringTranslationContext>(lua, 1).AddParameter(api.CheckObj<global::Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 2)));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "BeginTranslation", function = new LuaFunction((state) => {
                        try {
                            // BeginTranslation, AppendString, AppendParameter and
                            // FinalizeTranslation are forwarded one to one. Any order the type
                            // needs between them is enforced, if at all, inside the class, not
                            // here.
                            api.CheckObj<global::Monster.Graphics.GlyphedStringTranslationContext>(lua, 1).BeginTranslation();
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "AppendString", function = new LuaFunction((state) => {
                        try {
                            // CheckString raises through Lua if index 2 is not a string or a
                            // number convertible to one.
                            api.CheckObj<global::Monster.Graphics.GlyphedStringTranslationContext>(lua, 1).AppendString(lua.CheckString(2));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "AppendParameter", function = new LuaFunction((state) => {
                        try {
                            // CheckInteger yields a 64-bit Lua integer and the cast narrows it to
                            // the int parameter.
                            api.CheckObj<global::Monster.Graphics.GlyphedStringTranslationContext>(lua, 1).AppendParameter((int)(lua.CheckInteger(2)));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "FinalizeTranslation", function = new LuaFunction((state) => {
                        try {
                            // Takes only the instance at index 1 and returns nothing to Lua.
                            api.CheckObj<global::Monster.Graphics.GlyphedStringTranslationContext>(lua, 1).FinalizeTranslation();
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "create", function = new LuaFunction((state) => {
                        try {
                            // Receives the slot index reported by CheckMeta.
                            int _luaIndex_;
                            // Index 1 must carry this type's metatable. CheckMeta reports through
                            // the out parameter where the new instance is stored, and constructor
                            // arguments start at index 2, here the GlyphedString.
                            api.CheckMeta(lua, 1, out _luaIndex_).SetObj(_luaIndex_, new global::Monster.Graphics.GlyphedStringTranslationContext(api.CheckObj<global::Monster.Graphics.GlyphedString>(lua, 2)));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "set_isGamepad", function = new LuaFunction((state) => {
                        try {
                            // Public fields get set_ and get_ entries like properties. ToBoolean
                            // means nil or a missing value clears the field.
                            api.CheckObj<global::Monster.Graphics.GlyphedStringTranslationContext>(lua, 1).isGamepad = lua.ToBoolean(2);
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "get_isGamepad", function = new LuaFunction((state) => {
                        try {
                            var obj = api.CheckObj<global::Monster.Graphics.GlyphedStringTranslationContext>(lua, 1);
                            // Pushed as a Lua boolean; the entry returns 1 so it reaches the
                            // caller.
                            lua.PushBoolean(obj.isGamepad);
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 1;
                    } ) }, 
                    new LuaRegister { name = "__close", function = closeFunc },
                    new LuaRegister { name = "__gc", function = gcFunc },
                    new LuaRegister { name = "free", function = closeFunc },
                    new LuaRegister { name = null, function = null }
                };
				
                // Registers the entries under metaName for this type, as for FastSpriteBatch.
                metaObj = api.AddGenType(typeof(global::Monster.Graphics.GlyphedStringTranslationContext), metaName, reg);
                // Publishes the metatable under shortName, so scripts reach create through that
                // global.
                metaObj.SetGlobal(shortName);
            }
            return metaObj;
        }

        /// <summary>
        /// Builds the Lua metatable for GlyphedString. Text is appended through three entries,
        /// drawn through two, and the measured size is read back through an output Vector2.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Graphics_GlyphedString(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			
        	LuaApi.LuaMeta metaObj = null;
            unsafe {
                LuaRegister[] reg = new LuaRegister[] {
                    new LuaRegister { name = "reserve", function = CreateReserve(() => { return metaObj; }) },
                    new LuaRegister { name = "isType", function = CreateIsType<global::Monster.Graphics.GlyphedString>() },
                    new LuaRegister { name = "AppendParseNL", function = new LuaFunction((state) => {
                        try {
                            // The C# return value is written into the holder at index 3, right
                            // after the string argument.
                            api.SetObj(lua, 3, api.CheckObj<global::Monster.Graphics.GlyphedString>(lua, 1).AppendParseNL(lua.CheckString(2)));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "Append", function = new LuaFunction((state) => {
                        try {
                            // Two input arguments (string and flag), so the result holder is index
                            // 4. As elsewhere, a missing flag reads as false.
                            api.SetObj(lua, 4, api.CheckObj<global::Monster.Graphics.GlyphedString>(lua, 1).Append(lua.CheckString(2), lua.ToBoolean(3)));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "Append_0", function = new LuaFunction((state) => {
                        try {
                            // The Lua integer is cast straight to GameKeyCode with no range check
                            // in the binding, so any integer reaches Append as an enum value.
                            api.SetObj(lua, 3, api.CheckObj<global::Monster.Graphics.GlyphedString>(lua, 1).Append(((Monster.Engine.Input.GameKeyCode)(lua.CheckInteger(2)))));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "Draw", function = new LuaFunction((state) => {
                        try {
                            // Index 2 is a BatchManager object and indices 3 and 4 are copied
                            // Vector2 and Color structs.
                            api.CheckObj<global::Monster.Graphics.GlyphedString>(lua, 1).Draw(api.CheckObj<global::Monster.Graphics.BatchManager>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "DrawFrame", function = new LuaFunction((state) => {
                        try {
                            // Like Draw, plus a fifth integer cast to ulong; a negative Lua
                            // integer therefore arrives as a large unsigned value.
                            api.CheckObj<global::Monster.Graphics.GlyphedString>(lua, 1).DrawFrame(api.CheckObj<global::Monster.Graphics.BatchManager>(lua, 2), *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3), *(global::Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4), (ulong)(lua.CheckInteger(5)));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "create", function = new LuaFunction((state) => {
                        try {
                            int _luaIndex_;
                            // Constructor arguments are an EngineSystem at index 2 and an integer
                            // at index 3, narrowed to int.
                            api.CheckMeta(lua, 1, out _luaIndex_).SetObj(_luaIndex_, new global::Monster.Graphics.GlyphedString(api.CheckObj<global::Monster.EngineSystem>(lua, 2), (int)(lua.CheckInteger(3))));
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "get_Measurement", function = new LuaFunction((state) => {
                        // Instead of pushing, the getter assigns through the CheckVal pointer,
                        // overwriting the Vector2 held by the Lua value at index 2 that the script
                        // passed in.
                        try {
                            *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = api.CheckObj<global::Monster.Graphics.GlyphedString>(lua, 1).Measurement;
                        } catch (Exception ex) {
                            HandleError(ex);
                        }
                        return 0;
                    } ) }, 
                    new LuaRegister { name = "__close", function = closeFunc },
                    new LuaRegister { name = "__gc", function = gcFunc },
                    new LuaRegister { name = "free", function = closeFunc },
                    new LuaRegister { name = null, function = null }
                };
				
                // Same registration step as the other two types.
                metaObj = api.AddGenType(typeof(global::Monster.Graphics.GlyphedString), metaName, reg);
                // Exposes the GlyphedString metatable as a global under shortName.
                metaObj.SetGlobal(shortName);
            }
            // Returned so callers can keep the handle, such as to pass it to a related type's
            // generator.
            return metaObj;
        }
    }
}
