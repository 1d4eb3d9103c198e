/*
 * Builds Lua metatables that let scripts create, inspect and change four scene-reading types: a
 * layer-processor configuration, a tiled level, an integer rectangle and a two-float vector. Each
 * generator method fills a LuaRegister array with closures and registers it through api.AddGenType
 * with a byte size. It then publishes the resulting meta as a Lua global under the short name and
 * returns it. Class instances travel through CheckObj and SetObj, while the two struct types are
 * reached through raw pointers from CheckVal, so their reads and writes go straight into the
 * memory the Lua value holds. Getters push numbers and strings onto the Lua stack, but write
 * objects and structs into a holder the caller passes as the second argument. Each closure written
 * out here catches every exception and hands it to HandleError, so no managed exception propagates
 * out of the callback into the Lua runtime.
 */
using System;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster;
using Monster.Engine;
using Monster.SaveState;
using Monster.Scene;
using Monster.Scene.Reader;


namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Registers LayerProcessorConfig as a class type with size 0, an isType check, a
        /// parameterless create, and one get_/set_ pair for each of its twelve processor fields, so
        /// every field is both readable and writable from Lua. The two tile layers, foreground and
        /// background, take TileLayerProcessor objects; the other ten take ObjectLayerProcessor
        /// objects. No getter pushes a value, so a script reads a field by passing the config first
        /// and a destination holder second.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Scene_Reader_LayerProcessorConfig(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Starts null and is assigned only once AddGenType returns. The selfMeta lambda
            // captures the variable itself, not its current value, so closures built now still see
            // the final meta when they run later.
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> selfMeta = () => metaObj;
            // Each entry's name is the key scripts call. The get_ and set_ entries pair up per
            // field, and the default-constructed entry at the end is the null-named terminator
            // that Lua registration arrays expect.
            LuaRegister[] metaMethods = new LuaRegister[] {
                new LuaRegister() {
                    // reserve receives the deferred selfMeta accessor because metaObj is still
                    // null while this array is being built; handing over metaObj directly would
                    // pass that null.
                    name = "reserve",
                    function = CreateReserve(selfMeta),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<LayerProcessorConfig>(),
                },
                new LuaRegister
                {
                    name = "create",
                    function = (IntPtr state) => {
                        // create takes no constructor arguments. It builds a default
                        // LayerProcessorConfig and calls SetObj on the meta returned by CheckMeta
                        // for index 1, using the registry index CheckMeta reports. Nothing is
                        // pushed, so the script reaches the new object through the value it passed
                        // in, not through a return value.
                        try
                        {
                            int metaRegistry;
                            api.CheckMeta(lua, 1, out metaRegistry).SetObj(metaRegistry, new LayerProcessorConfig());
                        }
                        catch (Exception exception)
                        {
                            // An exception from either the argument check or the constructor lands
                            // here, so it never propagates out of the callback into Lua. Execution
                            // then falls through to the return below.
                            HandleError(exception);
                        }
                        // The result count is 0 on both the success path and the exception path.
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_foreground",
                    function = (IntPtr state) => {
                        try
                        {
                            // Index 1 must be the config and index 2 the new value. Both are
                            // checked before the assignment, so if either check throws, foreground
                            // keeps its previous value.
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            // foreground and background are the only fields checked as
                            // TileLayerProcessor; all ten remaining setters check for
                            // ObjectLayerProcessor instead.
                            var val = api.CheckObj<TileLayerProcessor>(lua, 2);
                            arg.foreground = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_foreground",
                    function = (IntPtr state) => {
                        try
                        {
                            // Getters for object-valued fields take a destination at index 2 and
                            // fill it through SetObj instead of pushing a result, which is why
                            // they return 0.
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var res0 = arg.foreground;
                            // The second argument is the destination, not an extra input, so a
                            // call such as cfg:get_foreground(holder) is the expected shape.
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_background",
                    function = (IntPtr state) => {
                        try
                        {
                            // Same two-step order as the foreground setter: the config and a
                            // TileLayerProcessor are both validated first, and only then is
                            // background overwritten.
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var val = api.CheckObj<TileLayerProcessor>(lua, 2);
                            arg.background = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_background",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var res0 = arg.background;
                            // Copies background into the caller's holder at index 2, just as
                            // get_foreground does for its field.
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_chambers",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            // From chambers onward, every processor field is validated at index 2
                            // as ObjectLayerProcessor.
                            var val = api.CheckObj<ObjectLayerProcessor>(lua, 2);
                            arg.chambers = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_chambers",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var res0 = arg.chambers;
                            // Writes chambers into the holder at index 2; the stack result count
                            // stays 0.
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_decals",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var val = api.CheckObj<ObjectLayerProcessor>(lua, 2);
                            // The assignment is reached only after both CheckObj calls succeed, so
                            // a bad argument leaves decals as it was.
                            arg.decals = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_decals",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var res0 = arg.decals;
                            // Reads decals and hands it out through SetObj at index 2.
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_parallax",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var val = api.CheckObj<ObjectLayerProcessor>(lua, 2);
                            // parallax and parallaxFront are separate fields with separate
                            // setters; writing one leaves the other untouched.
                            arg.parallax = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_parallax",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var res0 = arg.parallax;
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_parallaxFront",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var val = api.CheckObj<ObjectLayerProcessor>(lua, 2);
                            // Stores into parallaxFront only, independent of the parallax slot set
                            // above.
                            arg.parallaxFront = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_parallaxFront",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var res0 = arg.parallaxFront;
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_lights",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var val = api.CheckObj<ObjectLayerProcessor>(lua, 2);
                            // lights takes an ObjectLayerProcessor at index 2, like the other
                            // object layers.
                            arg.lights = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_lights",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var res0 = arg.lights;
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_water",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var val = api.CheckObj<ObjectLayerProcessor>(lua, 2);
                            // water follows the same validate-then-assign order as the other
                            // ObjectLayerProcessor setters.
                            arg.water = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_water",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var res0 = arg.water;
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_verlets",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var val = api.CheckObj<ObjectLayerProcessor>(lua, 2);
                            // verlets is set only after both checks succeed.
                            arg.verlets = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_verlets",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var res0 = arg.verlets;
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_fog",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var val = api.CheckObj<ObjectLayerProcessor>(lua, 2);
                            // fog is assigned after both arguments pass their checks.
                            arg.fog = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_fog",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var res0 = arg.fog;
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_objects",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var val = api.CheckObj<ObjectLayerProcessor>(lua, 2);
                            // objects is a field of the config like the others; the name implies
                            // no special handling here.
                            arg.objects = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_objects",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var res0 = arg.objects;
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_ambientSounds",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var val = api.CheckObj<ObjectLayerProcessor>(lua, 2);
                            // ambientSounds closes the twelve field pairs. Like the other nine
                            // ObjectLayerProcessor setters, it checks the type at index 2.
                            arg.ambientSounds = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_ambientSounds",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<LayerProcessorConfig>(lua, 1);
                            var res0 = arg.ambientSounds;
                            // Like every config getter, this fills the holder at index 2 and
                            // returns 0 results.
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc,
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc,
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc,
                },
                new LuaRegister(),
            };
            // Earlier in the array, __close and free both map to the same closeFunc, so a script
            // can release an object explicitly or through a to-be-closed variable, while __gc uses
            // gcFunc. Size 0 is the value passed for both class types in this file, whose
            // instances go through CheckObj and SetObj; the struct types pass their byte sizes.
            // Assigning metaObj here is what makes selfMeta return a non-null meta from now on.
            metaObj = api.AddGenType(typeof(LayerProcessorConfig), metaName, metaMethods, 0);
            // Publishes the meta as a Lua global named shortName, so scripts reach create, isType
            // and the accessors through that name; metaName is only the name given to AddGenType.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Registers the TiledRect struct with a 16-byte size and no create or isType entry. Every
        /// accessor gets the struct as a pointer from CheckVal, so setters change the Lua-held
        /// rectangle in place rather than a copy. minX, minY, maxX and maxY each have a get/set
        /// pair. Width and Height are exposed only as getters, so scripts cannot assign them
        /// directly.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledRect(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> selfMeta = () => metaObj;
            LuaRegister[] metaMethods = new LuaRegister[] {
                new LuaRegister() {
                    name = "reserve",
                    function = CreateReserve(selfMeta),
                },
                new LuaRegister
                {
                    name = "SetToBlank",
                    function = (IntPtr state) => {
                        try
                        {
                            // SetToBlank runs on the struct through the pointer, so whatever it
                            // changes is visible to later accessor calls on the same Lua value; no
                            // copy is made.
                            var arg = (TiledRect*)api.CheckVal(lua, 1);
                            arg->SetToBlank();
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        // SetToBlank returns nothing to Lua.
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_Width",
                    function = (IntPtr state) => {
                        try
                        {
                            TiledRect* arg = (TiledRect*)api.CheckVal(lua, 1);
                            // Width comes from the struct's own member rather than being computed
                            // here from the corners.
                            var res0 = arg->Width;
                            // Pushed as a Lua integer, so this getter returns one stack result,
                            // unlike the object getters, which return 0.
                            lua.PushInteger(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "get_Height",
                    function = (IntPtr state) => {
                        try
                        {
                            TiledRect* arg = (TiledRect*)api.CheckVal(lua, 1);
                            // Height is read the same way as Width and is likewise read-only from
                            // Lua.
                            var res0 = arg->Height;
                            lua.PushInteger(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "set_minX",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = (TiledRect*)api.CheckVal(lua, 1);
                            // CheckInteger yields a 64-bit Lua integer, and in the default
                            // unchecked context the cast to int keeps only the low 32 bits. For
                            // example, 4294967297 becomes 1 and 2147483648 becomes -2147483648.
                            var val = (int)lua.CheckInteger(2);
                            // The write goes straight into the struct's memory. This setter checks
                            // minX against no other corner, so any value that survives the cast is
                            // stored.
                            arg->minX = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_minX",
                    function = (IntPtr state) => {
                        try
                        {
                            TiledRect* arg = (TiledRect*)api.CheckVal(lua, 1);
                            var res0 = arg->minX;
                            // Returns the stored minX as a Lua integer, including any value
                            // produced by the truncating setter.
                            lua.PushInteger(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "set_minY",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = (TiledRect*)api.CheckVal(lua, 1);
                            // minY goes through the same 64-to-32-bit narrowing as minX.
                            var val = (int)lua.CheckInteger(2);
                            arg->minY = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_minY",
                    function = (IntPtr state) => {
                        try
                        {
                            TiledRect* arg = (TiledRect*)api.CheckVal(lua, 1);
                            var res0 = arg->minY;
                            lua.PushInteger(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "set_maxX",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = (TiledRect*)api.CheckVal(lua, 1);
                            var val = (int)lua.CheckInteger(2);
                            // maxX is written in place with no comparison against minX, so a maxX
                            // below minX is accepted as given.
                            arg->maxX = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_maxX",
                    function = (IntPtr state) => {
                        try
                        {
                            TiledRect* arg = (TiledRect*)api.CheckVal(lua, 1);
                            var res0 = arg->maxX;
                            lua.PushInteger(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "set_maxY",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = (TiledRect*)api.CheckVal(lua, 1);
                            var val = (int)lua.CheckInteger(2);
                            // maxY gets the same 32-bit truncation as the other three corner
                            // setters before it is stored.
                            arg->maxY = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_maxY",
                    function = (IntPtr state) => {
                        try
                        {
                            TiledRect* arg = (TiledRect*)api.CheckVal(lua, 1);
                            var res0 = arg->maxY;
                            // The last corner getter pushes maxY and returns 1.
                            lua.PushInteger(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc,
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc,
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc,
                },
                new LuaRegister(),
            };
            // 16 is the byte size passed for TiledRect, consistent with its four int-valued
            // corners. RawTiledVector2 passes 8, and the class types pass 0.
            metaObj = api.AddGenType(typeof(TiledRect), metaName, metaMethods, 16);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Registers TiledLevel as a class type. Its create takes an engine, a Level, a file name
        /// and a LayerProcessorConfig, so a config built through the binding above is an input
        /// here. Only levelSpan has a setter; every other field is read-only from Lua.
        /// ReadObjectLayers and the static GetLevelFileFullName are the callable operations. The
        /// struct-valued backgroundColor and levelSpan are copied into caller-supplied Color and
        /// TiledRect holders at index 2.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledLevel(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> selfMeta = () => metaObj;
            LuaRegister[] metaMethods = new LuaRegister[] {
                new LuaRegister() {
                    name = "reserve",
                    function = CreateReserve(selfMeta),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<TiledLevel>(),
                },
                new LuaRegister
                {
                    name = "ReadObjectLayers",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<TiledLevel>(lua, 1);
                            // The save mode arrives as a Lua integer, cast first to byte and then
                            // to LevelObjectSaveMode. In the default unchecked context only the
                            // low 8 bits survive, so 257 selects the same mode as 1, and a number
                            // matching no named member still passes the cast.
                            var arg1 = (LevelObjectSaveMode)(byte)lua.CheckInteger(2);
                            arg.ReadObjectLayers(arg1);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "GetLevelFileFullName",
                    function = (IntPtr state) => {
                        try
                        {
                            // GetLevelFileFullName is static, so index 1 is an EngineSystem, not a
                            // TiledLevel, and index 2 is the name string that goes with it.
                            var arg = api.CheckObj<EngineSystem>(lua, 1);
                            var arg1 = lua.CheckString(2);
                            var res0 = TiledLevel.GetLevelFileFullName(arg, arg1);
                            // The resulting string is pushed, and the function returns one result.
                            lua.PushString(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "create",
                    function = (IntPtr state) => {
                        try
                        {
                            int metaRegistry;
                            // Arguments are checked in order from index 1 to 5. A failure at any
                            // of them throws before the TiledLevel constructor runs, so nothing is
                            // stored into the slot from index 1.
                            var meta = api.CheckMeta(lua, 1, out metaRegistry);
                            var engine = api.CheckObj<EngineSystem>(lua, 2);
                            var level = api.CheckObj<Level>(lua, 3);
                            var fileName = lua.CheckString(4);
                            var layerProcessorConfig = api.CheckObj<LayerProcessorConfig>(lua, 5);
                            // The constructor runs only after all four inputs have passed their
                            // checks. The new level is stored through the meta from index 1, and
                            // nothing is pushed onto the stack.
                            meta.SetObj(metaRegistry, new TiledLevel(engine, level, fileName, layerProcessorConfig));
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_width",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<TiledLevel>(lua, 1);
                            var res0 = arg.width;
                            // width is pushed as an integer and returned as one result.
                            lua.PushInteger(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "get_height",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<TiledLevel>(lua, 1);
                            var res0 = arg.height;
                            // height is pushed the same way and cannot be set from Lua.
                            lua.PushInteger(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "get_backgroundColor",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<TiledLevel>(lua, 1);
                            // Color is a struct, so the level's background color is copied into
                            // the Color the caller passes at index 2; later edits to that Color do
                            // not change the level.
                            var res0 = (Color*)api.CheckVal(lua, 2);
                            *res0 = arg.backgroundColor;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_engine",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<TiledLevel>(lua, 1);
                            var res0 = arg.engine;
                            // Returns the engine the level holds through the holder at index 2,
                            // following the SetObj pattern of the other reference getters.
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_objectTypes",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<TiledLevel>(lua, 1);
                            var res0 = arg.objectTypes;
                            // objectTypes can only be read; no setter for it is registered here.
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_templates",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<TiledLevel>(lua, 1);
                            var res0 = arg.templates;
                            // templates is likewise exposed read-only, through the holder at index
                            // 2.
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_levelSpan",
                    function = (IntPtr state) => {
                        try
                        {
                            TiledLevel arg = api.CheckObj<TiledLevel>(lua, 1);
                            var val = (TiledRect*)api.CheckVal(lua, 2);
                            // Dereferencing copies the whole TiledRect into the level's field, so
                            // later edits to the Lua-side rectangle reach levelSpan only if
                            // set_levelSpan is called again.
                            arg.levelSpan = *val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_levelSpan",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<TiledLevel>(lua, 1);
                            // Copies the level's span out into the caller's TiledRect at index 2,
                            // which can then be read with the TiledRect getters registered above.
                            var res0 = (TiledRect*)api.CheckVal(lua, 2);
                            *res0 = arg.levelSpan;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_firstGID",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<TiledLevel>(lua, 1);
                            var res0 = arg.firstGID;
                            // firstGID is pushed as an integer, and one result is returned.
                            lua.PushInteger(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "get_tileSet",
                    function = (IntPtr state) => {
                        try
                        {
                            TiledLevel arg = api.CheckObj<TiledLevel>(lua, 1);
                            var res0 = arg.tileSet;
                            // tileSet is pushed as a Lua string.
                            lua.PushString(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "get_foregroundLayers",
                    function = (IntPtr state) => {
                        try
                        {
                            TiledLevel arg = api.CheckObj<TiledLevel>(lua, 1);
                            var res0 = arg.foregroundLayers;
                            // foregroundLayers is handed out through SetObj at index 2 and has no
                            // setter.
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_backgroundLayers",
                    function = (IntPtr state) => {
                        try
                        {
                            var arg = api.CheckObj<TiledLevel>(lua, 1);
                            // backgroundLayers mirrors get_foregroundLayers: it is read-only and
                            // filled into the holder at index 2.
                            var res0 = arg.backgroundLayers;
                            api.SetObj(lua, 2, res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc,
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc,
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc,
                },
                new LuaRegister(),
            };
            // Size 0 again, matching the other class type, LayerProcessorConfig.
            metaObj = api.AddGenType(typeof(TiledLevel), metaName, metaMethods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Registers the RawTiledVector2 struct with an 8-byte size, x and y accessors and a
        /// ToVector2 conversion. Like TiledRect, it has no create or isType. Every accessor works
        /// on the struct through the pointer CheckVal returns.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledVector2(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> selfMeta = () => metaObj;
            LuaRegister[] metaMethods = new LuaRegister[] {
                new LuaRegister() {
                    name = "reserve",
                    function = CreateReserve(selfMeta),
                },
                new LuaRegister
                {
                    name = "ToVector2",
                    function = (IntPtr state) => {
                        try
                        {
                            RawTiledVector2* arg = (RawTiledVector2*)api.CheckVal(lua, 1);
                            // ToVector2 is evaluated before the destination at index 2 is checked.
                            // Its result is then copied into the Microsoft.Xna.Framework Vector2
                            // the caller supplies, and nothing is pushed.
                            var res0 = arg->ToVector2();
                            var output = (Vector2*)api.CheckVal(lua, 2);
                            *output = res0;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "set_x",
                    function = (IntPtr state) => {
                        try
                        {
                            var _this = (RawTiledVector2*)api.CheckVal(lua, 1);
                            // CheckNumber yields a Lua double that is narrowed to float. For
                            // example, 0.1 is stored as about 0.100000001, and 1e40 is beyond the
                            // float range and becomes infinity.
                            var val = (float)lua.CheckNumber(2);
                            _this->x = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_x",
                    function = (IntPtr state) => {
                        try
                        {
                            RawTiledVector2* _this = (RawTiledVector2*)api.CheckVal(lua, 1);
                            var res0 = _this->x;
                            // The float is widened back to double when pushed, so a script gets
                            // back the rounded single-precision value, not the number it
                            // originally set.
                            lua.PushNumber(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "set_y",
                    function = (IntPtr state) => {
                        try
                        {
                            var _this = (RawTiledVector2*)api.CheckVal(lua, 1);
                            // y gets the same double-to-float narrowing as x before it is stored
                            // in place.
                            var val = (float)lua.CheckNumber(2);
                            _this->y = val;
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 0;
                    },
                },
                new LuaRegister
                {
                    name = "get_y",
                    function = (IntPtr state) => {
                        try
                        {
                            var _this = (RawTiledVector2*)api.CheckVal(lua, 1);
                            var res0 = _this->y;
                            // Pushes the stored float y as a Lua number and returns one result.
                            lua.PushNumber(res0);
                        }
                        catch (Exception exception)
                        {
                            HandleError(exception);
                        }
                        return 1;
                    },
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc,
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc,
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc,
                },
                new LuaRegister(),
            };
            // 8 is the byte size passed for this struct, consistent with its two float components.
            metaObj = api.AddGenType(typeof(RawTiledVector2), metaName, metaMethods, 8);
            // Published under shortName like the other three types.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
