/*
 * Exposes eight engine types to Lua scripts by building, for each one, a table of named native
 * functions and registering it with the script runtime. Each Generate_ method fills a LuaRegister
 * array whose lambdas read arguments by stack position, with position 1 holding the target object,
 * call the matching member, push at most one result and return how many values they pushed. The
 * finished array goes to api.AddGenType together with the CLR type, and the meta that comes back
 * is bound to shortName through SetGlobal and returned. The api and lua fields, HandleError,
 * closeFunc and gcFunc come from the rest of the partial Bindings class and are shared by every
 * table here.
 */
using KeraLua;
using Microsoft.Xna.Framework;
using Monster;
using Monster.Engine;
using Monster.Graphics;
using Monster.Sounds;
using MonsterGenerated;
using System;
namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        /// <summary>
        /// Builds the script table for MusicLayer: construction through "create", playback and
        /// parameter calls, and read access to IsPlaying and index. metaName goes to AddGenType,
        /// shortName to SetGlobal, and the registered meta is returned to the caller.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_MusicLayer(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Declared as null before the array so the reserve closure can capture the variable
            // itself; the closure reads it only when invoked, and by then the assignment from
            // AddGenType at the end of this method has replaced the null.
            LuaApi.LuaMeta metaObj = null; 

            // Lookup is by name, so entry order has no effect on which function a script reaches;
            // the unnamed LuaRegister at the end is the empty entry that marks where a Lua
            // registration list stops, so new entries must go before it. "free" and "__close" both
            // point at closeFunc, and "__gc" at gcFunc.
            LuaRegister[] functions = new LuaRegister[]{
                new LuaRegister
                    {
                        // Every table here starts with this entry. Passing a lambda instead of
                        // metaObj is what lets it see the finished meta, because at this point the
                        // variable still holds null.
                        name = "reserve",
                        function = CreateReserve(() => metaObj)
                    }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "isType",
                function = CreateIsType<Monster.MusicLayer>()
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "PlayMusic",
                function = new LuaFunction ((IntPtr state) =>
                {
                    // Any exception from an argument read or from the managed call is caught here
                    // and passed to HandleError instead of leaving the lambda; what happens after
                    // that depends on HandleError.
                    try
                    {
                        // Position 1 is the receiver, which is where a Lua colon call such as
                        // layer:PlayMusic(desc) places the object, so the layer is read before any
                        // other argument.
                        Monster.MusicLayer gen0 = api.CheckObj<Monster.MusicLayer>(lua, 1);
                        // The sound description is the second stack value, the first explicit
                        // argument in a colon call.
                        Monster.Sounds.SoundDescription gen1 = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
                        // Both arguments are read before this call, so a failed read at position 2
                        // stops the binding before the layer is touched.
                        gen0.PlayMusic(gen1);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    // Lua takes this return value as the count of results pushed; PlayMusic
                    // returns nothing, so zero values go back to the script.
                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "Update",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // Only the receiver is read; any extra arguments a script passes stay on
                        // the stack and are ignored.
                        Monster.MusicLayer gen0 = api.CheckObj<Monster.MusicLayer>(lua, 1);
                        gen0.Update();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    // No value is pushed for Update, so the count is zero.
                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "StopMusic",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.MusicLayer gen0 = api.CheckObj<Monster.MusicLayer>(lua, 1);
                        gen0.StopMusic();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "SetParameter",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // This SetParameter identifies the parameter by a SoundPath object at
                        // position 2; the integer form is registered separately as SetParameter_0.
                        Monster.MusicLayer gen0 = api.CheckObj<Monster.MusicLayer>(lua, 1);
                        Monster.Sounds.SoundPath gen1 = api.CheckObj<Monster.Sounds.SoundPath>(lua, 2);
                        // CheckNumber yields a double, narrowed to float here; 0.1 becomes
                        // 0.100000001490116, and a magnitude beyond the float range becomes
                        // infinity.
                        float gen2 = (float) lua.CheckNumber(3);
                        gen0.SetParameter(gen1, (float) gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "SetParameter_0",
                function = new LuaFunction ((IntPtr state) =>
                {
                    // The _0 suffix keeps this overload apart from SetParameter above, since one
                    // Lua table holds a single function per name; here the parameter is given as
                    // an integer rather than a SoundPath.
                    try
                    {
                        Monster.MusicLayer gen0 = api.CheckObj<Monster.MusicLayer>(lua, 1);
                        // Lua integers are 64-bit, so the value is read as long first.
                        long gen1 = lua.CheckInteger(2);
                        float gen2 = (float) lua.CheckNumber(3);
                        // Narrowing the long to int keeps only the low 32 bits in an unchecked
                        // context, so 4294967297 would arrive as 1 and -1 stays -1.
                        gen0.SetParameter((int) gen1, (float) gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "GetParameterIndex",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // Same receiver and SoundPath layout as SetParameter; here the path is
                        // looked up instead of being set.
                        Monster.MusicLayer gen0 = api.CheckObj<Monster.MusicLayer>(lua, 1);
                        Monster.Sounds.SoundPath gen1 = api.CheckObj<Monster.Sounds.SoundPath>(lua, 2);
                        // The int result is the same type that SetParameter_0 reads at position 2.
                        int gen2 = gen0.GetParameterIndex(gen1);
                        // Widening int to long for PushInteger loses nothing.
                        lua.PushInteger((long) gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    // One integer was pushed, so the count is 1.
                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "create",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // CheckMeta reads position 1 and supplies objIdx1, which SetObj below uses
                        // as the place to store the new layer; the object is stored rather than
                        // pushed, so create returns 0.
                        LuaApi.LuaMeta gen0 = api.CheckMeta(lua, 1, out int objIdx1);
                        // Constructor arguments start at position 2: an EngineSystem, then an
                        // integer, then a flag.
                        Monster.EngineSystem gen1 = api.CheckObj<Monster.EngineSystem>(lua, 2);
                        long gen2 = lua.CheckInteger(3);
                        // ToBoolean follows Lua truthiness: only nil, false or a missing argument
                        // give false, so passing 0 or an empty string gives true.
                        bool gen3 = lua.ToBoolean(4);

                        // The layer is built only after all three reads, so a bad argument means
                        // no object is constructed.
                        Monster.MusicLayer obj = new Monster.MusicLayer(gen1, (int) gen2, gen3);
                        gen0.SetObj(objIdx1, obj);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "get_IsPlaying",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // Names starting with get_ stand for reading a member; here the IsPlaying
                        // property is read and its value pushed.
                        Monster.MusicLayer gen0 = api.CheckObj<Monster.MusicLayer>(lua, 1);
                        lua.PushBoolean(gen0.IsPlaying);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    // One boolean was pushed.
                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "get_index",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.MusicLayer gen0 = api.CheckObj<Monster.MusicLayer>(lua, 1);
                        // The index field is widened to long for PushInteger.
                        lua.PushInteger((long)gen0.index);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__close",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__gc",
                function = gcFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "free",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister()
            }; // End of LuaRegister registry.
            // AddGenType receives the CLR type, the metatable name and the function list; the last
            // argument is 0 in the class tables here and 4 in the two enum tables. Assigning the
            // result to metaObj is what the reserve closure later reads.
            metaObj = api.AddGenType(typeof(Monster.MusicLayer), metaName, functions, 0);
            // SetGlobal runs on the meta returned by registration, so shortName is bound to the
            // completed table.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the table for the MusicLayerType enum: only getters that push each member as an
        /// integer, with no create or isType, because the MusicSystem bindings read layer types
        /// back with CheckInteger and a cast.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_MusicLayerType(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null; 

            LuaRegister[] functions = new LuaRegister[]{
                new LuaRegister
                    {
                        // The enum table also starts with reserve, using the same deferred read of
                        // metaObj.
                        name = "reserve",
                        function = CreateReserve(() => metaObj)
                    }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "get_BACKGROUND",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // The enum member is taken as a constant; no script argument is read, so
                        // these getters work without a receiver.
                        Monster.MusicLayerType gen0 = Monster.MusicLayerType.BACKGROUND;
                        // The member is pushed as its underlying number, which scripts hand back
                        // to Play, Stop or IsPlaying_0 at position 2.
                        lua.PushInteger((long)gen0);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    // One integer was pushed.
                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "get_ACTION",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.MusicLayerType gen0 = Monster.MusicLayerType.ACTION;
                        // Same shape as get_BACKGROUND, pushing the ACTION member's number.
                        lua.PushInteger((long)gen0);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__close",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__gc",
                function = gcFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "free",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister()
            }; // End of LuaRegister registry.
            // The enum table passes 4 as the last AddGenType argument where class tables pass 0.
            metaObj = api.AddGenType(typeof(Monster.MusicLayerType), metaName, functions, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the MusicSystem table, which controls layers by MusicLayerType; overloaded C#
        /// methods appear under plain and _0 names, and layer types always arrive as integers.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_MusicSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null; 

            LuaRegister[] functions = new LuaRegister[]{
                new LuaRegister
                    {
                        name = "reserve",
                        function = CreateReserve(() => metaObj)
                    }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "isType",
                function = CreateIsType<Monster.MusicSystem>()
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "IsPlaying",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // The parameterless IsPlaying overload; IsPlaying_0 below narrows the
                        // question to one layer type.
                        Monster.MusicSystem gen0 = api.CheckObj<Monster.MusicSystem>(lua, 1);
                        bool gen1 = gen0.IsPlaying();
                        // The boolean result is pushed, giving one return value.
                        lua.PushBoolean(gen1);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "IsPlaying_0",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.MusicSystem gen0 = api.CheckObj<Monster.MusicSystem>(lua, 1);
                        // The integer is cast straight to MusicLayerType; the cast accepts any
                        // value, so a number matching no member reaches IsPlaying unchanged.
                        Monster.MusicLayerType gen1 = (Monster.MusicLayerType) lua.CheckInteger(2);
                        bool gen2 = gen0.IsPlaying(gen1);
                        lua.PushBoolean(gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "PlayRandom",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // PlayRandom reads four values: receiver, layer type, random source and
                        // the candidate descriptions.
                        Monster.MusicSystem gen0 = api.CheckObj<Monster.MusicSystem>(lua, 1);
                        Monster.MusicLayerType gen1 = (Monster.MusicLayerType) lua.CheckInteger(2);
                        // The random source is supplied by the script rather than created here, so
                        // repeated calls share whatever state that EngineRandom object holds.
                        Monster.EngineRandom gen2 = api.CheckObj<Monster.EngineRandom>(lua, 3);
                        // The array is read through CheckObj as one SoundDescription[] value at
                        // position 4, the same way single objects are read.
                        Monster.Sounds.SoundDescription[] gen3 = api.CheckObj<Monster.Sounds.SoundDescription[]>(lua, 4);
                        gen0.PlayRandom(gen1, gen2, gen3);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "Play",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // Play takes a SoundDescription object at position 3; Play_0 below takes a
                        // string there instead.
                        Monster.MusicSystem gen0 = api.CheckObj<Monster.MusicSystem>(lua, 1);
                        Monster.MusicLayerType gen1 = (Monster.MusicLayerType) lua.CheckInteger(2);
                        Monster.Sounds.SoundDescription gen2 = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 3);
                        gen0.Play(gen1, gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "Play_0",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.MusicSystem gen0 = api.CheckObj<Monster.MusicSystem>(lua, 1);
                        Monster.MusicLayerType gen1 = (Monster.MusicLayerType) lua.CheckInteger(2);
                        // CheckString reads position 3 as text for the string overload of Play.
                        string gen2 = lua.CheckString(3);
                        gen0.Play(gen1, gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "Stop",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // Stop requires a layer type at position 2; a script that wants the
                        // parameterless overload must call Stop_0.
                        Monster.MusicSystem gen0 = api.CheckObj<Monster.MusicSystem>(lua, 1);
                        Monster.MusicLayerType gen1 = (Monster.MusicLayerType) lua.CheckInteger(2);
                        gen0.Stop(gen1);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "Stop_0",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.MusicSystem gen0 = api.CheckObj<Monster.MusicSystem>(lua, 1);
                        // Stop_0 reads nothing but the receiver and calls the overload without
                        // arguments.
                        gen0.Stop();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "SetParameter",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // The script name matches MusicLayer's SetParameter, but this one takes an
                        // integer at position 2, like MusicLayer's SetParameter_0.
                        Monster.MusicSystem gen0 = api.CheckObj<Monster.MusicSystem>(lua, 1);
                        long gen1 = lua.CheckInteger(2);
                        float gen2 = (float) lua.CheckNumber(3);
                        // As in SetParameter_0, the long is narrowed to int and the double to
                        // float.
                        gen0.SetParameter((int) gen1, (float) gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "Update",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // Update takes only the receiver; arguments beyond position 1 are ignored.
                        Monster.MusicSystem gen0 = api.CheckObj<Monster.MusicSystem>(lua, 1);
                        gen0.Update();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "create",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // create for MusicSystem reads the meta at position 1 and the EngineSystem
                        // at position 2.
                        LuaApi.LuaMeta gen0 = api.CheckMeta(lua, 1, out int objIdx1);
                        Monster.EngineSystem gen1 = api.CheckObj<Monster.EngineSystem>(lua, 2);

                        // MusicSystem is built only from the EngineSystem, whereas MusicLayer's
                        // create also needs an integer and a flag.
                        Monster.MusicSystem obj = new Monster.MusicSystem(gen1);
                        // The new system is stored through SetObj at objIdx1, not pushed, so the
                        // count stays 0.
                        gen0.SetObj(objIdx1, obj);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "get_musicLayers",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // get_musicLayers reads a field of the system rather than calling a
                        // method.
                        Monster.MusicSystem gen0 = api.CheckObj<Monster.MusicSystem>(lua, 1);

                        // The field value is handed to api.SetObj with stack index 2 instead of
                        // being pushed, which is why this getter returns 0 although it produces a
                        // value.
                        api.SetObj(lua, 2, gen0.musicLayers);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__close",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__gc",
                function = gcFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "free",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister()
            }; // End of LuaRegister registry.
            // Registered with 0 like the other class tables.
            metaObj = api.AddGenType(typeof(Monster.MusicSystem), metaName, functions, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the SpritesheetContainer table: spritesheets are added and fetched by string key,
        /// and fetched results are written with api.SetObj at the stack position just after the
        /// last argument instead of being pushed.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_SpritesheetContainer(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null; 

            LuaRegister[] functions = new LuaRegister[]{
                new LuaRegister
                    {
                        name = "reserve",
                        function = CreateReserve(() => metaObj)
                    }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "isType",
                function = CreateIsType<Monster.SpritesheetContainer>()
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "AddSpritesheet",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.SpritesheetContainer gen0 = api.CheckObj<Monster.SpritesheetContainer>(lua, 1);
                        // The key comes first at position 2 and the spritesheet follows at
                        // position 3.
                        string gen1 = lua.CheckString(2);
                        Monster.Graphics.Spritesheet gen2 = api.CheckObj<Monster.Graphics.Spritesheet>(lua, 3);
                        // All three values are read before AddSpritesheet runs, so a bad
                        // spritesheet argument leaves the container unchanged.
                        gen0.AddSpritesheet(gen1, gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "AddSpritesheetWithoutAlias",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // Same argument layout as AddSpritesheet; the two differ only in the
                        // container method they call.
                        Monster.SpritesheetContainer gen0 = api.CheckObj<Monster.SpritesheetContainer>(lua, 1);
                        string gen1 = lua.CheckString(2);
                        Monster.Graphics.Spritesheet gen2 = api.CheckObj<Monster.Graphics.Spritesheet>(lua, 3);
                        gen0.AddSpritesheetWithoutAlias(gen1, gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "GetSpritesheet",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.SpritesheetContainer gen0 = api.CheckObj<Monster.SpritesheetContainer>(lua, 1);
                        string gen1 = lua.CheckString(2);
                        // GetSpritesheet is looked up with the single key read at position 2.
                        Monster.Graphics.Spritesheet gen2 = gen0.GetSpritesheet(gen1);

                        // The result goes to index 3, one past the last argument, so the count
                        // returned is 0.
                        api.SetObj(lua, 3, gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "Get",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // Get reads two strings, at positions 2 and 3, and passes them in that
                        // order.
                        Monster.SpritesheetContainer gen0 = api.CheckObj<Monster.SpritesheetContainer>(lua, 1);
                        string gen1 = lua.CheckString(2);
                        string gen2 = lua.CheckString(3);
                        Monster.Graphics.SpriteCollection gen3 = gen0.Get(gen1, gen2);

                        // With three inputs the output index moves to 4, keeping the
                        // one-past-the-last-argument layout.
                        api.SetObj(lua, 4, gen3);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "create",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // create for the container reads only the meta; the constructor takes no
                        // arguments.
                        LuaApi.LuaMeta gen0 = api.CheckMeta(lua, 1, out int objIdx1);

                        Monster.SpritesheetContainer obj = new Monster.SpritesheetContainer();
                        // The empty container is stored at objIdx1 rather than pushed.
                        gen0.SetObj(objIdx1, obj);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "get_Item",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // get_Item is the name .NET gives an indexer's getter, so this entry
                        // reaches the container's string indexer.
                        Monster.SpritesheetContainer gen0 = api.CheckObj<Monster.SpritesheetContainer>(lua, 1);
                        string gen1 = lua.CheckString(2);
                        // Indexer access with the key from position 2; its result type matches
                        // what Get returns.
                        Monster.Graphics.SpriteCollection gen2 = gen0[gen1];

                        // As with GetSpritesheet, the result is written to index 3 and nothing is
                        // pushed.
                        api.SetObj(lua, 3, gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__close",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__gc",
                function = gcFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "free",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister()
            }; // End of LuaRegister registry.
            // Registered with 0 like the other class tables.
            metaObj = api.AddGenType(typeof(Monster.SpritesheetContainer), metaName, functions, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the AISoundSystem table; the method is unsafe because vector arguments are read
        /// by dereferencing pointers returned from api.CheckVal.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Sounds_AISoundSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null; 

            LuaRegister[] functions = new LuaRegister[]{
                new LuaRegister
                    {
                        name = "reserve",
                        function = CreateReserve(() => metaObj)
                    }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "isType",
                function = CreateIsType<Monster.Sounds.AISoundSystem>()
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "PlayOneShot",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.Sounds.AISoundSystem gen0 = api.CheckObj<Monster.Sounds.AISoundSystem>(lua, 1);
                        // The address from CheckVal is read as a Vector2 and dereferenced, which
                        // copies both floats into the local; later changes at that address do not
                        // affect this call.
                        Microsoft.Xna.Framework.Vector2 gen1 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                        // Two floats follow at positions 3 and 4, each narrowed from double.
                        float gen2 = (float) lua.CheckNumber(3);
                        float gen3 = (float) lua.CheckNumber(4);
                        Monster.Sounds.SoundDescription gen4 = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 5);
                        // The sound type arrives as an integer and is cast without a range check,
                        // like the layer types in MusicSystem.
                        Monster.Sounds.AISoundType gen5 = (Monster.Sounds.AISoundType) lua.CheckInteger(6);
                        // Lua truthiness again: only nil, false or a missing value give false.
                        bool gen6 = lua.ToBoolean(7);
                        // Position 8 holds any object CheckObj accepts as an IAISoundSieve, whose
                        // table is built further down.
                        Monster.Sounds.IAISoundSieve gen7 = api.CheckObj<Monster.Sounds.IAISoundSieve>(lua, 8);
                        gen0.PlayOneShot(gen1, (float) gen2, (float) gen3, gen4, gen5, gen6, gen7);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "PlayOneShot_0",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // PlayOneShot_0 adds a second Vector2 at position 3, which shifts every
                        // later argument by one: the sieve moves from position 8 to position 9.
                        Monster.Sounds.AISoundSystem gen0 = api.CheckObj<Monster.Sounds.AISoundSystem>(lua, 1);
                        Microsoft.Xna.Framework.Vector2 gen1 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                        Microsoft.Xna.Framework.Vector2 gen2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                        float gen3 = (float) lua.CheckNumber(4);
                        float gen4 = (float) lua.CheckNumber(5);
                        Monster.Sounds.SoundDescription gen5 = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 6);
                        Monster.Sounds.AISoundType gen6 = (Monster.Sounds.AISoundType) lua.CheckInteger(7);
                        bool gen7 = lua.ToBoolean(8);
                        Monster.Sounds.IAISoundSieve gen8 = api.CheckObj<Monster.Sounds.IAISoundSieve>(lua, 9);
                        // The two vectors are passed first, ahead of the two floats, the
                        // description, the type, the flag and the sieve.
                        gen0.PlayOneShot(gen1, gen2, (float) gen3, (float) gen4, gen5, gen6, gen7, gen8);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "Update",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // Update reads only the receiver.
                        Monster.Sounds.AISoundSystem gen0 = api.CheckObj<Monster.Sounds.AISoundSystem>(lua, 1);
                        gen0.Update();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "create",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        LuaApi.LuaMeta gen0 = api.CheckMeta(lua, 1, out int objIdx1);
                        // Unlike the music types, which take a Monster.EngineSystem, this
                        // constructor takes a Monster.Engine.GameSystem at position 2.
                        Monster.Engine.GameSystem gen1 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);

                        Monster.Sounds.AISoundSystem obj = new Monster.Sounds.AISoundSystem(gen1);
                        // The new sound system is stored at objIdx1; nothing is pushed.
                        gen0.SetObj(objIdx1, obj);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__close",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__gc",
                function = gcFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "free",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister()
            }; // End of LuaRegister registry.
            // Registered with 0 like the other class tables.
            metaObj = api.AddGenType(typeof(Monster.Sounds.AISoundSystem), metaName, functions, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the AISoundType enum table, which holds five member getters that push integers;
        /// these are the values PlayOneShot and PlayOneShot_0 cast back from their type argument.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Sounds_AISoundType(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null; 

            LuaRegister[] functions = new LuaRegister[]{
                new LuaRegister
                    {
                        name = "reserve",
                        function = CreateReserve(() => metaObj)
                    }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "get_HUMAN_SCREAM",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.Sounds.AISoundType gen0 = Monster.Sounds.AISoundType.HUMAN_SCREAM;
                        // Pushed as the underlying number, so scripts compare and pass it as a
                        // plain integer.
                        lua.PushInteger((long)gen0);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "get_ENVIRONMENT",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.Sounds.AISoundType gen0 = Monster.Sounds.AISoundType.ENVIRONMENT;
                        // Same shape as the other member getters, pushing ENVIRONMENT's number.
                        lua.PushInteger((long)gen0);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "get_TERRIFYING",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.Sounds.AISoundType gen0 = Monster.Sounds.AISoundType.TERRIFYING;
                        // Pushes TERRIFYING's number.
                        lua.PushInteger((long)gen0);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "get_TERRIFYING_TENTACLE",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.Sounds.AISoundType gen0 = Monster.Sounds.AISoundType.TERRIFYING_TENTACLE;
                        // Pushes TERRIFYING_TENTACLE's number.
                        lua.PushInteger((long)gen0);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "get_SCARING_TAUNT",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.Sounds.AISoundType gen0 = Monster.Sounds.AISoundType.SCARING_TAUNT;
                        // Pushes SCARING_TAUNT's number.
                        lua.PushInteger((long)gen0);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__close",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__gc",
                function = gcFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "free",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister()
            }; // End of LuaRegister registry.
            // Passes 4 like the other enum table.
            metaObj = api.AddGenType(typeof(Monster.Sounds.AISoundType), metaName, functions, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the IAISoundSieve table with isType and CanObjectHearSound but no create, since
        /// an interface cannot be constructed; objects reach scripts already built.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Sounds_IAISoundSieve(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null; 

            LuaRegister[] functions = new LuaRegister[]{
                new LuaRegister
                    {
                        name = "reserve",
                        function = CreateReserve(() => metaObj)
                    }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "isType",
                function = CreateIsType<Monster.Sounds.IAISoundSieve>()
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "CanObjectHearSound",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // The receiver is read by the interface type, so any object CheckObj
                        // accepts as an IAISoundSieve works here.
                        Monster.Sounds.IAISoundSieve gen0 = api.CheckObj<Monster.Sounds.IAISoundSieve>(lua, 1);
                        // The GameObject whose hearing is tested comes from position 2.
                        Monster.Engine.GameObject gen1 = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
                        bool gen2 = gen0.CanObjectHearSound(gen1);
                        // The boolean answer is pushed, giving one result.
                        lua.PushBoolean(gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__close",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__gc",
                function = gcFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "free",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister()
            }; // End of LuaRegister registry.
            // Registered with 0 like the class tables.
            metaObj = api.AddGenType(typeof(Monster.Sounds.IAISoundSieve), metaName, functions, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the SoundPath table: construction from a string, equality and hash code calls,
        /// and access to the str field.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Sounds_SoundPath(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null; 

            LuaRegister[] functions = new LuaRegister[]{
                new LuaRegister
                    {
                        name = "reserve",
                        function = CreateReserve(() => metaObj)
                    }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "isType",
                function = CreateIsType<Monster.Sounds.SoundPath>()
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "Equals",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        // Both sides are read as SoundPath, so this compares two paths by
                        // SoundPath's own Equals.
                        Monster.Sounds.SoundPath gen0 = api.CheckObj<Monster.Sounds.SoundPath>(lua, 1);
                        Monster.Sounds.SoundPath gen1 = api.CheckObj<Monster.Sounds.SoundPath>(lua, 2);
                        bool gen2 = gen0.Equals(gen1);
                        // The comparison result is pushed as a boolean.
                        lua.PushBoolean(gen2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "GetHashCode",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.Sounds.SoundPath gen0 = api.CheckObj<Monster.Sounds.SoundPath>(lua, 1);
                        // The hash is computed by SoundPath itself, so two paths that compare
                        // equal through Equals should report the same value here.
                        int gen1 = gen0.GetHashCode();
                        // The int hash widens to a Lua integer without loss.
                        lua.PushInteger((long) gen1);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "create",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        LuaApi.LuaMeta gen0 = api.CheckMeta(lua, 1, out int objIdx1);
                        // The only constructor argument is the path text at position 2.
                        string gen1 = lua.CheckString(2);

                        Monster.Sounds.SoundPath obj = new Monster.Sounds.SoundPath(gen1);
                        // The new path is stored at objIdx1, not pushed.
                        gen0.SetObj(objIdx1, obj);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "get_str",
                function = new LuaFunction ((IntPtr state) =>
                {
                    try
                    {
                        Monster.Sounds.SoundPath gen0 = api.CheckObj<Monster.Sounds.SoundPath>(lua, 1);

                        // The str field goes to api.SetObj at index 2, one past the receiver, so
                        // the count is 0.
                        api.SetObj(lua, 2, gen0.str);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__close",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "__gc",
                function = gcFunc
            }, // End of LuaRegister registry.
            new LuaRegister
            {
                name = "free",
                function = closeFunc
            }, // End of LuaRegister registry.
            new LuaRegister()
            }; // End of LuaRegister registry.
            // Registered with 0, and the returned meta is then bound to shortName.
            metaObj = api.AddGenType(typeof(Monster.Sounds.SoundPath), metaName, functions, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
