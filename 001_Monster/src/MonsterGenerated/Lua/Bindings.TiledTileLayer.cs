/*
 * Builds the Lua-side method tables for a group of Tiled level-reading types, so Lua scripts can
 * create them, read and write their fields, and call their methods or delegates. Each Generate_
 * method fills a LuaRegister array with named C# callbacks, passes it with the CLR type and
 * metaName to api.AddGenType, publishes the resulting LuaMeta under shortName through SetGlobal,
 * and returns it. Every callback follows one shape: slot 1 holds the target object (or the meta,
 * for create), later slots hold arguments, exceptions go to HandleError, and the return value is
 * how many results were pushed. Structs travel as raw buffers read through pointers, objects
 * through api.CheckObj and api.SetObj, and numbers, strings and booleans through the plain Lua
 * check and push calls.
 */
using KeraLua;
using LuaMeta = Monster.Engine.LuaApi.LuaMeta;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.SaveState;
using Monster.Scene;
using Monster.Scene.Reader;
using System;
using System.Collections.Generic;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        /// <summary>
        /// Only this generator is marked unsafe, because its callbacks cast api.CheckVal buffers to
        /// TiledRect* and Vector2*. C# allows pointers only to unmanaged types, so both TiledRect
        /// and Vector2 are plain value structs whose bytes can be copied directly.
        /// </summary>
        private unsafe LuaMeta Generate_Monster_Scene_Reader_TiledTileLayer(string metaName,
            string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null,
            LuaMeta elementArrMeta = null)
        {
            // metaObj stays null until AddGenType returns below. The lambda captures the variable
            // itself rather than its current value, so getMetaObj yields the finished LuaMeta once
            // registration has run, and null if it is called before that.
            LuaMeta metaObj = null;
            // This getter is the only way CreateReserve can reach the meta, since the array it
            // belongs to must exist before AddGenType can produce metaObj.
            Func<LuaMeta> getMetaObj = delegate() { return metaObj; };

            // Entry names are the names Lua sees. The get_ and set_ prefixes pair with a field,
            // and the entries starting with two underscores are Lua metamethods.
            LuaRegister[] metaFuncs = new LuaRegister[]
            {
                new LuaRegister
                {
                    // CreateReserve is given the getter rather than metaObj, because metaObj is
                    // still null while this array is being built.
                    name = "reserve",
                    function = CreateReserve(getMetaObj)
                },
                 new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<TiledTileLayer>()
                },
                new LuaRegister
                {
                    name = "ProcessChunks",
                    function = delegate(IntPtr state)
                    {
                        // Callbacks read the stack through the class's lua and api members, and
                        // the state argument is not consulted. Anything thrown while checking
                        // arguments or running the call is caught here, and control then reaches
                        // the return count.
                        try
                        {
                            // Slot 1 is the layer the method runs on, checked as a TiledTileLayer
                            // by api.CheckObj.
                            TiledTileLayer __obj = api.CheckObj<TiledTileLayer>(lua, 1);
                            // api.CheckVal gives a byte pointer to the struct's storage in slot 2.
                            // Dereferencing it through TiledRect* copies the whole rectangle into
                            // a local, so ProcessChunks works on that copy and cannot alter the
                            // Lua-held bytes through this argument.
                            TiledRect ownerRect = *((TiledRect*)api.CheckVal(lua, 2));
                            __obj.ProcessChunks(ownerRect);
                        }
                        catch (Exception e)
                        {
                            // The catch stops any exception from leaving a callback that Lua's
                            // native side invoked. How the failure is reported is left to
                            // HandleError.
                            HandleError(e);
                        }
                        // ProcessChunks gives nothing back to Lua, so zero results are reported.
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "ExtendForWorld",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            TiledTileLayer __obj = api.CheckObj<TiledTileLayer>(lua, 1);
                            // Same copy-out as in ProcessChunks: the rectangle's bytes are read
                            // once into ownerRect before the call.
                            TiledRect ownerRect = *((TiledRect*)api.CheckVal(lua, 2));
                            // This binding sets no order between ExtendForWorld and ProcessChunks.
                            // Each is a separate entry that scripts may call independently.
                            __obj.ExtendForWorld(ownerRect);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "create",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            int index;
                            // CheckMeta checks that slot 1 is a meta and returns, through index,
                            // the position that SetObj below writes the new object to. Because the
                            // meta comes first, the constructor arguments start at slot 2.
                            LuaMeta meta = api.CheckMeta(lua, 1, out index);
                            TiledLevel ownerLevel = api.CheckObj<TiledLevel>(lua, 2);
                            RawTiledLayer rawLayer = api.CheckObj<RawTiledLayer>(lua, 3);
                            RawTiledLayer rawSub = api.CheckObj<RawTiledLayer>(lua, 4);
                            // owner is copied out of slot 5's buffer as a Vector2, the same way
                            // rectangles are read. Arguments map to slots 2 through 5 in
                            // constructor order. rawLayer and rawSub share a type, so swapping
                            // them in a script passes every check here.
                            Vector2 owner = *((Vector2*)api.CheckVal(lua, 5));

                            // If the constructor throws, the exception goes to HandleError and
                            // SetObj below never runs, so the slot at index receives no object.
                            var rv = new TiledTileLayer(ownerLevel, rawLayer, rawSub, owner);
                            // The new layer is stored through meta.SetObj at index instead of
                            // being pushed, which is why create reports zero results.
                            meta.SetObj(index, rv);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_subLayerSpan",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<TiledTileLayer>(lua, 1);
                            // Slot 2 must point at storage holding a TiledRect.
                            byte* value = api.CheckVal(lua, 2);
                            // The assignment copies the rectangle's bytes into the field, so later
                            // changes to the Lua buffer do not reach the layer.
                            obj.subLayerSpan = *((TiledRect*)value);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_subLayerSpan",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            // Nothing is pushed here: slot 2 must already hold a TiledRect buffer,
                            // and the field is copied into it. That is why this getter returns 0
                            // while the bool and number getters return 1.
                            var obj = api.CheckObj<TiledTileLayer>(lua, 1);
                            *((TiledRect*)api.CheckVal(lua, 2)) = obj.subLayerSpan;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_isChunked",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<TiledTileLayer>(lua, 1);
                            // ToBoolean follows Lua truthiness rather than type-checking. nil and
                            // false give false and every other value gives true, so calling
                            // set_isChunked with 0 turns chunking on.
                            bool value = lua.ToBoolean(2);
                            obj.isChunked = value;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_isChunked",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<TiledTileLayer>(lua, 1);
                            // The bool is pushed onto the stack, matching the single result that
                            // the return below reports.
                            lua.PushBoolean(obj.isChunked);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_data",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<TiledTileLayer>(lua, 1);
                            // Slot 2 must resolve to a uint[] through api.CheckObj.
                            uint[] value = api.CheckObj<uint[]>(lua, 2);
                            // Assigning replaces the layer's whole array reference rather than
                            // updating it element by element.
                            obj.data = value;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_data",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<TiledTileLayer>(lua, 1);
                            // api.SetObj writes the array into slot 2 instead of pushing it, so
                            // this getter returns 0. Every object-valued getter in this file uses
                            // this slot-2 form.
                            api.SetObj(lua, 2, obj.data);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister()
            };

            // Besides the callbacks, the array holds __close, __gc and free, plus an empty
            // LuaRegister that ends the list the way luaL_Reg arrays are terminated. free and
            // __close share closeFunc, so an explicit free from a script and a to-be-closed
            // variable leaving scope run the same routine, while __gc runs gcFunc when the
            // collector finalizes the value.
            metaObj = api.AddGenType(typeof(TiledTileLayer), metaName, metaFuncs, 0);

            // SetGlobal publishes the meta under shortName. metaName is what AddGenType received,
            // so the two names need not match.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Exposes TiledObjectLayer read-only. With no create entry and no setters, scripts can
        /// test the type and read objects from an existing instance, but cannot construct one or
        /// replace its list through this table.
        /// </summary>
        private LuaMeta Generate_Monster_Scene_Reader_TiledObjectLayer(string metaName,
            string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null,
            LuaMeta elementArrMeta = null)
        {
            // Same late-bound pattern as the tile layer generator: the closure sees metaObj only
            // after AddGenType assigns it.
            LuaMeta metaObj = null;
            Func<LuaMeta> getMetaObj = delegate() { return metaObj; };

            LuaRegister[] metaFuncs = new LuaRegister[]
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(getMetaObj)
                },
                 new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<TiledObjectLayer>()
                },
                new LuaRegister
                {
                    name = "get_objects",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            // Slot 1 must be a TiledObjectLayer. Any other value fails the check
                            // and goes to HandleError.
                            var obj = api.CheckObj<TiledObjectLayer>(lua, 1);
                            // objects is written into slot 2 through api.SetObj, the same slot-2
                            // convention as the other object getters, so zero results are
                            // reported.
                            api.SetObj(lua, 2, obj.objects);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister()
            };

            metaObj = api.AddGenType(typeof(TiledObjectLayer), metaName, metaFuncs, 0);

            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Binds RawTileSets with a no-argument create and accessors for firstgid and source. No
        /// pointer reads occur, so unlike the tile layer generator this method is not unsafe.
        /// </summary>
        private LuaMeta Generate_Monster_Scene_Reader_RawTileSets(string metaName,
            string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null,
            LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> getMetaObj = delegate() { return metaObj; };

            LuaRegister[] metaFuncs = new LuaRegister[]
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(getMetaObj)
                },
                 new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<RawTileSets>()
                },
                new LuaRegister
                {
                    name = "create",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            int index;
                            // Only the meta is read from the stack.
                            LuaMeta meta = api.CheckMeta(lua, 1, out index);

                            // The object starts with whatever its parameterless constructor sets,
                            // and scripts fill it in afterwards through the setters below.
                            var rv = new RawTileSets();
                            meta.SetObj(index, rv);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_firstgid",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTileSets>(lua, 1);
                            // CheckInteger returns a 64-bit Lua integer. The cast to uint keeps
                            // the low 32 bits when compiled unchecked, which is the C# default, so
                            // -1 stores 4294967295 and 4294967296 stores 0.
                            uint value = (uint)lua.CheckInteger(2);
                            obj.firstgid = value;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_firstgid",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTileSets>(lua, 1);
                            // The uint widens to the 64-bit integer that PushInteger takes, so any
                            // stored value reads back unchanged and never negative.
                            lua.PushInteger(obj.firstgid);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_source",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTileSets>(lua, 1);
                            // CheckString accepts a string, or a number that Lua converts to text,
                            // so passing 12 stores "12". Any other type fails the check.
                            string value = lua.CheckString(2);
                            obj.source = value;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_source",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTileSets>(lua, 1);
                            // Pushes the stored string and reports one result.
                            lua.PushString(obj.source);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister()
            };

            metaObj = api.AddGenType(typeof(RawTileSets), metaName, metaFuncs, 0);

            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Binds RawTiledLevel with a no-argument create and paired get_/set_ entries for the
        /// background colour string, four integer sizes and three lists.
        /// </summary>
        private LuaMeta Generate_Monster_Scene_Reader_RawTiledLevel(string metaName,
            string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null,
            LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> getMetaObj = delegate() { return metaObj; };

            LuaRegister[] metaFuncs = new LuaRegister[]
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(getMetaObj)
                },
                 new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<RawTiledLevel>()
                },
                new LuaRegister
                {
                    name = "create",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            int index;
                            // As with RawTileSets, create reads only the meta, and every field is
                            // left to the setters.
                            LuaMeta meta = api.CheckMeta(lua, 1, out index);

                            var rv = new RawTiledLevel();
                            meta.SetObj(index, rv);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_backgroundColor",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            // The colour is stored as the raw string. Nothing here parses it or
                            // checks its format.
                            string value = lua.CheckString(2);
                            obj.backgroundColor = value;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_backgroundColor",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            lua.PushString(obj.backgroundColor);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_width",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            // The 64-bit integer is cast to int, keeping the low 32 bits when
                            // unchecked, so 4294967301 becomes 5. No check here rejects zero or
                            // negative widths.
                            int value = (int)lua.CheckInteger(2);
                            obj.width = value;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_width",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            // An int widens losslessly to the 64-bit integer that Lua receives, so
                            // the getter returns exactly what was stored.
                            lua.PushInteger(obj.width);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_height",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            // Same truncating int conversion as set_width, with no check against
                            // width or the tile sizes.
                            int value = (int)lua.CheckInteger(2);
                            obj.height = value;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_height",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            lua.PushInteger(obj.height);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_tilewidth",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            // Tile sizes are stored as given. Nothing here ties them to width or
                            // height or rules out zero.
                            int value = (int)lua.CheckInteger(2);
                            obj.tilewidth = value;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_tilewidth",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            lua.PushInteger(obj.tilewidth);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_tileheight",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            // Same unchecked int conversion as tilewidth. Values above the int
                            // range wrap rather than fail.
                            int value = (int)lua.CheckInteger(2);
                            obj.tileheight = value;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_tileheight",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            lua.PushInteger(obj.tileheight);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_tilesets",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            // Slot 2 must resolve to a List<RawTileSets>.
                            List<RawTileSets> value = api.CheckObj<List<RawTileSets>>(lua, 2);
                            // Replaces the list reference wholesale; the previous list is neither
                            // cleared nor merged.
                            obj.tilesets = value;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_tilesets",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            // Written into slot 2 with api.SetObj rather than pushed, hence zero
                            // results.
                            api.SetObj(lua, 2, obj.tilesets);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_layers",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            // Like set_tilesets, this replaces the whole list reference rather
                            // than appending layers.
                            List<RawTiledLayer> value = api.CheckObj<List<RawTiledLayer>>(lua, 2);
                            obj.layers = value;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_layers",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            // Same slot-2 object convention as get_tilesets.
                            api.SetObj(lua, 2, obj.layers);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_properties",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            // Slot 2 must resolve to a List<RawTiledObjectProperty>. The whole
                            // list then replaces the level's properties.
                            List<RawTiledObjectProperty> value =
                                api.CheckObj<List<RawTiledObjectProperty>>(lua, 2);
                            obj.properties = value;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_properties",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<RawTiledLevel>(lua, 1);
                            // Slot-2 convention again, returning no results.
                            api.SetObj(lua, 2, obj.properties);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister()
            };

            metaObj = api.AddGenType(typeof(RawTiledLevel), metaName, metaFuncs, 0);

            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// LayerCreator is invoked below with call syntax, which C# permits only on delegates, so
        /// this table wraps a delegate instance and its Invoke entry lets a script call it.
        /// </summary>
        private LuaMeta Generate_Monster_Scene_Reader_LayerCreator(string metaName,
            string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null,
            LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> getMetaObj = delegate() { return metaObj; };

            LuaRegister[] metaFuncs = new LuaRegister[]
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(getMetaObj)
                },
                 new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<LayerCreator>()
                },
                new LuaRegister
                {
                    name = "Invoke",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            // Slot 1 is the delegate; slots 2 and 3 are its two arguments, in
                            // declaration order.
                            var obj = api.CheckObj<LayerCreator>(lua, 1);
                            TiledLevel level = api.CheckObj<TiledLevel>(lua, 2);
                            RawTiledLayer layer = api.CheckObj<RawTiledLayer>(lua, 3);
                            // Any value the delegate returns is not passed back, so Invoke always
                            // reports zero results to Lua.
                            obj(level, layer);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister()
            };

            metaObj = api.AddGenType(typeof(LayerCreator), metaName, metaFuncs, 0);

            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Like LayerCreator, TileLayerProcessor is a delegate type, since it is invoked with call
        /// syntax, and Invoke is the only callable entry besides the shared lifetime ones.
        /// </summary>
        private LuaMeta Generate_Monster_Scene_Reader_TileLayerProcessor(string metaName,
            string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null,
            LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> getMetaObj = delegate() { return metaObj; };

            LuaRegister[] metaFuncs = new LuaRegister[]
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(getMetaObj)
                },
                 new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<TileLayerProcessor>()
                },
                new LuaRegister
                {
                    name = "Invoke",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<TileLayerProcessor>(lua, 1);
                            // This processor takes a Level, not a TiledLevel as the layer
                            // constructor and LayerCreator do.
                            Level level = api.CheckObj<Level>(lua, 2);
                            // Slot 3 must be a List<TiledTileLayer>, despite the rawLayer name,
                            // and the delegate receives the whole list in one call.
                            List<TiledTileLayer> rawLayer = api.CheckObj<List<TiledTileLayer>>(lua, 3);
                            // The delegate runs once per Invoke. Exceptions from inside it reach
                            // HandleError through the catch below.
                            obj(level, rawLayer);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister()
            };

            metaObj = api.AddGenType(typeof(TileLayerProcessor), metaName, metaFuncs, 0);

            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Wraps the ObjectLayerProcessor delegate the same way, with an extra save-mode argument
        /// in slot 4.
        /// </summary>
        private LuaMeta Generate_Monster_Scene_Reader_ObjectLayerProcessor(string metaName,
            string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null,
            LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> getMetaObj = delegate() { return metaObj; };

            LuaRegister[] metaFuncs = new LuaRegister[]
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(getMetaObj)
                },
                 new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<ObjectLayerProcessor>()
                },
                new LuaRegister
                {
                    name = "Invoke",
                    function = delegate(IntPtr state)
                    {
                        try
                        {
                            var obj = api.CheckObj<ObjectLayerProcessor>(lua, 1);
                            // Slot 2 is a Level, matching TileLayerProcessor rather than
                            // LayerCreator.
                            Level level = api.CheckObj<Level>(lua, 2);
                            TiledObjectLayer rawLayer = api.CheckObj<TiledObjectLayer>(lua, 3);
                            // Casting an integer to an enum does not check that it names a defined
                            // member, so any integer, such as 99, is converted and handed to the
                            // delegate.
                            LevelObjectSaveMode mode = (LevelObjectSaveMode)lua.CheckInteger(4);
                            // Arguments are passed in slot order: level, rawLayer, then mode.
                            // Nothing is pushed back, so zero results are reported.
                            obj(level, rawLayer, mode);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister()
            };

            // Registered like the other types, with the same empty closing entry and shared
            // closeFunc and gcFunc lifetime handlers.
            metaObj = api.AddGenType(typeof(ObjectLayerProcessor), metaName, metaFuncs, 0);

            // Published under shortName like every other generated table here.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
