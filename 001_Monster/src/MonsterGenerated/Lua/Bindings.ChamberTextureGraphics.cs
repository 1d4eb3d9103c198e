/*
 * Registers three scene types with the Lua runtime, one generator method per type. Each method
 * builds a name-to-function table and hands it to api.AddGenType, then publishes the returned
 * metatable as a global under shortName. Every table holds reserve and isType helpers, a create
 * entry, accessor entries and the shared close, gc and free handlers. Each callback ignores its
 * state argument and works through the class's lua and api fields. Each one catches any exception
 * into HandleError and returns how many values it pushed: 1 when a getter pushes a result,
 * otherwise 0.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using System;
namespace MonsterGenerated.Lua
{
    using State = KeraLua.Lua;
    using Meta = Monster.Engine.LuaApi.LuaMeta;
    using NL = KeraLua.LuaRegister[];
    using NL_ENTRY = KeraLua.LuaRegister;
    using Api = Monster.Engine.LuaApi;

    internal partial class Bindings
    {
        /// <summary>
        /// Builds the Lua binding table for ChamberTextureGraphics. Lua passes the receiver at
        /// stack index 1, and create fills a slot that the caller supplies instead of returning a
        /// new object.
        /// </summary>
        Meta Generate_Monster_Scene_ChamberTextureGraphics(string metaName, string shortName, Meta genMeta = null, Meta elementMeta = null, Meta elementArrMeta = null) {
            Meta metaObj = null;
            // The lambda reads metaObj when it is called, not when it is built. CreateReserve
            // therefore sees the metatable assigned after AddGenType, even though metaObj is still
            // null while the table is being built.
            Func<Api.LuaMeta> GetMeta = ()=>metaObj;
            // Names in this table are the keys Lua uses to call each function. The trailing
            // default NL_ENTRY is the empty sentinel that ends a Lua register list, so new entries
            // must go before it.
            var nl = new NL_ENTRY[] { 
                new NL_ENTRY { name = "reserve", function = CreateReserve(GetMeta) },
                new NL_ENTRY { name = "isType", function = CreateIsType<Monster.Scene.ChamberTextureGraphics>() },
                new NL_ENTRY { name = "Allocate", function = (IntPtr state) => {
                    try {
                        // CheckObj on index 1 makes sure the receiver is a ChamberTextureGraphics
                        // before Allocate runs. Allocate itself takes no further arguments.
                        var obj=api.CheckObj<Monster.Scene.ChamberTextureGraphics>(lua, 1);
                        obj.Allocate();
                    }catch(Exception e) {HandleError(e);}
                    // Zero results are reported whether Allocate succeeded or HandleError ran, so
                    // Lua gets no return value either way.
                    return 0;
                }},
                new NL_ENTRY { name = "Free", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberTextureGraphics>(lua, 1);
                        // Free mirrors Allocate. The receiver is checked the same way, and nothing
                        // is pushed.
                        obj.Free();
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "create", function = (IntPtr state) => {
                    try {
                        int obj_i;
                        // Stack layout is slot, es, width, height. CheckMeta reads index 1 and
                        // yields both the metatable and the index obj_i into which SetObj stores
                        // the new instance. For example, create(slot, es, 256, 128) puts the
                        // object into that slot, which is why nothing is pushed.
                        Api.LuaMeta obj_meta = api.CheckMeta(lua, 1, out obj_i);
                        Monster.EngineSystem es=api.CheckObj<Monster.EngineSystem>(lua, 2);
                        // CheckInteger yields a 64-bit Lua integer, and the explicit cast narrows
                        // it to the int the constructor takes. Height at index 4 is read the same
                        // way.
                        int width=(int)lua.CheckInteger(3);
                        int height=(int)lua.CheckInteger(4);
                        obj_meta.SetObj(obj_i,
                            new Monster.Scene.ChamberTextureGraphics(es, width, height));
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "get_IsAllocated", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberTextureGraphics>(lua, 1);
                        // The getter pushes one boolean, matching the return of 1 below.
                        lua.PushBoolean(obj.IsAllocated);
                    }catch(Exception e) {HandleError(e);}
                    return 1;
                }},
                new NL_ENTRY { name = "get_textureCols", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberTextureGraphics>(lua, 1);
                        // textureCols is an int that widens to the 64-bit value PushInteger takes.
                        // The row and count getters that follow work the same way.
                        lua.PushInteger(obj.textureCols);
                    }catch(Exception e) {HandleError(e);}
                    return 1;
                }},
                new NL_ENTRY { name = "get_textureRows", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberTextureGraphics>(lua, 1);
                        lua.PushInteger(obj.textureRows);
                    }catch(Exception e) {HandleError(e);}
                    return 1;
                }},
                new NL_ENTRY { name = "get_textureCount", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberTextureGraphics>(lua, 1);
                        lua.PushInteger(obj.textureCount);
                    }catch(Exception e) {HandleError(e);}
                    return 1;
                }},
                new NL_ENTRY { name = "set_generator", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberTextureGraphics>(lua, 1);
                        // Index 2 must hold a LookGenerator object, or CheckObj rejects it before
                        // the field is assigned.
                        obj.generator = api.CheckObj<Monster.Scene.LookGenerator>(lua, 2);
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "get_generator", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberTextureGraphics>(lua, 1);
                        // Instead of pushing, this getter writes the generator into the slot the
                        // caller passed at index 2, so it returns 0. The caller reads the result
                        // from that argument.
                        api.SetObj(lua, 2, obj.generator);
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "__close", function = closeFunc },
                new NL_ENTRY { name = "__gc", function = gcFunc },
                new NL_ENTRY { name = "free", function = closeFunc },
                new NL_ENTRY(),
            };

            // AddGenType registers the table for the C# type under metaName. Only after this
            // assignment does the GetMeta closure return a non-null metatable.
            metaObj = api.AddGenType(typeof(Monster.Scene.ChamberTextureGraphics), metaName, nl);
            // Makes the type reachable from Lua scripts by shortName.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the ChamberCollision binding, following the same slot-based create and
        /// receiver-at-index-1 pattern. The table has only readers for mask, width and height, with
        /// no setters.
        /// </summary>
        Meta Generate_Monster_Scene_ChamberCollision(string metaName, string shortName, Meta genMeta = null, Meta elementMeta = null, Meta elementArrMeta = null) {
            Meta metaObj = null;
            Func<Api.LuaMeta> GetMeta = ()=>metaObj;
            var nl = new NL_ENTRY[] { 
                new NL_ENTRY { name = "reserve", function = CreateReserve(GetMeta) },
                new NL_ENTRY { name = "isType", function = CreateIsType<Monster.Scene.ChamberCollision>() },
                new NL_ENTRY { name = "create", function = (IntPtr state) => {
                    try {
                        int obj_i;
                        Api.LuaMeta obj_meta = api.CheckMeta(lua, 1, out obj_i);
                        // The constructor's two ints come from Lua indexes 2 and 3 and are
                        // narrowed from 64-bit integers the same way as in the texture graphics
                        // create.
                        int x=(int)lua.CheckInteger(2);
                        int y=(int)lua.CheckInteger(3);
                        obj_meta.SetObj(obj_i,
                            new Monster.Scene.ChamberCollision(x, y));
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "get_mask", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberCollision>(lua, 1);
                        // mask is an object, so it is written into the caller's slot at index 2
                        // rather than pushed, and the function returns 0.
                        api.SetObj(lua, 2, obj.mask);
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "get_width", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberCollision>(lua, 1);
                        // width and height are pushed directly as integers, so these getters
                        // return 1.
                        lua.PushInteger(obj.width);
                    }catch(Exception e) {HandleError(e);}
                    return 1;
                }},
                new NL_ENTRY { name = "get_height", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberCollision>(lua, 1);
                        lua.PushInteger(obj.height);
                    }catch(Exception e) {HandleError(e);}
                    return 1;
                }},
                new NL_ENTRY { name = "__close", function = closeFunc },
                new NL_ENTRY { name = "__gc", function = gcFunc },
                new NL_ENTRY { name = "free", function = closeFunc },
                new NL_ENTRY(),
            };

            metaObj = api.AddGenType(typeof(Monster.Scene.ChamberCollision), metaName, nl);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Marked unsafe because Color, Vector2 and AABB values travel through raw pointers from
        /// CheckVal. Each getter writes through such a pointer, and each setter or constructor
        /// argument reads one.
        /// </summary>
        unsafe Meta Generate_Monster_Scene_ChamberDecal(string metaName, string shortName, Meta genMeta = null, Meta elementMeta = null, Meta elementArrMeta = null) {
            Meta metaObj = null;
            Func<Api.LuaMeta> GetMeta = ()=>metaObj;
            var nl = new NL_ENTRY[] { 
                new NL_ENTRY { name = "reserve", function = CreateReserve(GetMeta) },
                new NL_ENTRY { name = "isType", function = CreateIsType<Monster.Scene.ChamberDecal>() },
                new NL_ENTRY { name = "LoadSprite", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        // LoadSprite takes a GameSystem at index 2, a different type from the
                        // EngineSystem used by the texture graphics create.
                        Monster.Engine.GameSystem es=api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        obj.LoadSprite(es);
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "create", function = (IntPtr state) => {
                    try {
                        int obj_i;
                        Api.LuaMeta obj_meta = api.CheckMeta(lua, 1, out obj_i);
                        Monster.Engine.GameSystem es=api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // Stack layout for create is slot, GameSystem, path, color, local_aabb,
                        // scale, preload. path at index 3 must be a string, or a number that Lua
                        // converts.
                        string path=lua.CheckString(3);
                        // Dereferencing the CheckVal pointer copies the Color struct out of
                        // Lua-held memory into a local. The constructor therefore receives a copy,
                        // not a reference.
                        Microsoft.Xna.Framework.Color col=*(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
                        // Unlike the struct arguments, the FloatRect is fetched as a checked
                        // object, so index 5 must hold a bound FloatRect rather than a raw value.
                        Monster.Engine.FloatRect local_aabb=api.CheckObj<Monster.Engine.FloatRect>(lua, 5);
                        Microsoft.Xna.Framework.Vector2 scale=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6);
                        // ToBoolean does no type check. A missing or nil argument gives false, and
                        // any other value, including 0, gives true.
                        bool preload=lua.ToBoolean(7);
                        obj_meta.SetObj(obj_i,
                            new Monster.Scene.ChamberDecal(es, path, col, local_aabb, scale, preload));
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "set_sprite", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        // Only the sprite string changes here. This setter does not call
                        // LoadSprite or touch loadedSprite.
                        obj.sprite = lua.CheckString(2);
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "get_sprite", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        // Pushes the string and returns 1, unlike the struct getters, which write
                        // into an argument.
                        lua.PushString(obj.sprite);
                    }catch(Exception e) {HandleError(e);}
                    return 1;
                }},
                new NL_ENTRY { name = "set_color", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        var argptr_color=api.CheckVal(lua, 2);
                        // Copies the Color from the value at index 2 into the field, so later
                        // changes to the Lua value do not affect the decal.
                        obj.color = *(Microsoft.Xna.Framework.Color*)argptr_color;
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "get_color", function = (IntPtr state) => {
                    try {
                        // The caller must pass a Color value at index 2 as the destination. The
                        // field is copied into that memory, and the function returns 0 because
                        // nothing is pushed.
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2) = obj.color;
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "set_a", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        var argptr_a=api.CheckVal(lua, 2);
                        // Vector2 fields a, b, c and d each use this same copy-in and copy-out
                        // pattern through CheckVal pointers.
                        obj.a = *(Microsoft.Xna.Framework.Vector2*)argptr_a;
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "get_a", function = (IntPtr state) => {
                    try {
                        // Writes obj.a into the caller-supplied Vector2 at index 2 instead of
                        // pushing a result.
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.a;
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "set_b", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        var argptr_b=api.CheckVal(lua, 2);
                        obj.b = *(Microsoft.Xna.Framework.Vector2*)argptr_b;
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "get_b", function = (IntPtr state) => {
                    try {
                        // Same destination-argument pattern for b. Index 2 must hold a Vector2
                        // value.
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.b;
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "set_c", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        var argptr_c=api.CheckVal(lua, 2);
                        obj.c = *(Microsoft.Xna.Framework.Vector2*)argptr_c;
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "get_c", function = (IntPtr state) => {
                    try {
                        // Same destination-argument pattern for c.
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.c;
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "set_d", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        var argptr_d=api.CheckVal(lua, 2);
                        obj.d = *(Microsoft.Xna.Framework.Vector2*)argptr_d;
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "get_d", function = (IntPtr state) => {
                    try {
                        // Same destination-argument pattern for d.
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.d;
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "set_aabb", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        var argptr_AABB=api.CheckVal(lua, 2);
                        // AABB travels as a raw value through CheckVal, unlike the FloatRect
                        // constructor argument, which is a checked object.
                        obj.aabb = *(Monster.Engine.AABB*)argptr_AABB;
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "get_aabb", function = (IntPtr state) => {
                    try {
                        // Copies the aabb struct into the caller's AABB value at index 2.
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        *(Monster.Engine.AABB*)api.CheckVal(lua, 2) = obj.aabb;
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "set_loadedSprite", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        // Index 2 must hold a Sprite object. This setter assigns the field
                        // directly and does not go through LoadSprite.
                        obj.loadedSprite = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "get_loadedSprite", function = (IntPtr state) => {
                    try {
                        var obj=api.CheckObj<Monster.Scene.ChamberDecal>(lua, 1);
                        // Places the sprite object into the caller's slot at index 2 and returns
                        // 0.
                        api.SetObj(lua, 2, obj.loadedSprite);
                    }catch(Exception e) {HandleError(e);}
                    return 0;
                }},
                new NL_ENTRY { name = "__close", function = closeFunc },
                new NL_ENTRY { name = "__gc", function = gcFunc },
                new NL_ENTRY { name = "free", function = closeFunc },
                new NL_ENTRY(),
            };

            // Registers the decal table. After this the reserve closure can resolve the decal
            // metatable.
            metaObj = api.AddGenType(typeof(Monster.Scene.ChamberDecal), metaName, nl);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
