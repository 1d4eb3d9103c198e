/*
 * Exposes five gameplay types to Lua scripts: the lightning bolt, rain splashes and their system,
 * and simple plants and their system, plus the plant sprite class constants. Each generator method
 * builds a table of named native callbacks for one type, registers it with api.AddGenType,
 * publishes it as a Lua global under shortName and returns the resulting metaobject. Each method
 * callback reads its receiver from Lua stack slot 1 and its arguments from the slots after it,
 * calls the matching C# method, and hands any result back through api.SetObj into the next slot
 * instead of pushing it. Every callback catches exceptions and passes them to HandleError rather
 * than letting them leave the callback. The object types offer create, CreateParentObjectSystem,
 * Initialize, InitializeForLoad, Update and Draw, while the two system types offer Add,
 * InitializeForLoad, Update and one named draw-phase method.
 */
using KeraLua;
using Microsoft.Xna.Framework;
using Monster;
using Monster.Engine;
using static Monster.Engine.LuaApi;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Scene;
using System;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Builds the Lua binding for LightningBolt; it is marked unsafe because Initialize copies
        /// Vector2 and Color values out of raw pointers returned by api.CheckVal.
        /// </summary>
        unsafe LuaMeta Generate_Monster_Gameplay_Objects_LightningBolt(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // Stays null while the callback table is built and is only assigned once AddGenType
            // returns, so nothing may read it during construction.
            LuaMeta metaObj = null;
            // The closure reads metaObj at call time rather than capture time, so the reserve
            // callback created below sees the registered metaobject even though it is built before
            // that metaobject exists.
            Func<LuaMeta> getMetaObj = () => { return metaObj; };

            // Entries are looked up by name from Lua; the final entry with a null name and
            // function is the terminator that Lua registration arrays conventionally use.
            LuaRegister[] meta = {
                new LuaRegister {name = "reserve", function = CreateReserve(getMetaObj)},

new LuaRegister{name = "isType", function = CreateIsType<LightningBolt>() },

new LuaRegister
{
    name = "CreateParentObjectSystem",
    function = (IntPtr state) =>
    {
        // Each callback ignores its state argument and works through the class's lua and api
        // fields instead.
        try
        {
            // Slot 1 holds the object the method is called on, so scripts use method-call syntax
            // or pass the instance explicitly.
            var me = api.CheckObj<LightningBolt>(lua, 1);
            GameSystem gamesys = api.CheckObj<GameSystem>(lua, 2);
            // Lua integers are 64-bit; the explicit cast narrows the value to the 32-bit size
            // parameter.
            UInt32 size = (uint)lua.CheckInteger(3);
            ObjectSystem rReturn = me.CreateParentObjectSystem(gamesys, size);
            // The result is not pushed; it goes into slot 4, just past the three arguments, which
            // is why the callback reports 0 return values to Lua.
            api.SetObj(lua, 4, rReturn);
        }
        catch (Exception e)
        {
            // Control returns normally after this, so the 0 below is still returned.
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "InitializeForLoad",
    function = (IntPtr state) =>
    {
        try
        {
            // Stack layout for this call is receiver in slot 1 and the game system in slot 2.
            var me = api.CheckObj<LightningBolt>(lua, 1);

            GameSystem gamesys = api.CheckObj<GameSystem>(lua, 2);
            me.InitializeForLoad(gamesys);
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "Initialize",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<LightningBolt>(lua, 1);

            GameSystem gamesys = api.CheckObj<GameSystem>(lua, 2);
            Chamber chamber = api.CheckObj<Chamber>(lua, 3);
            // Dereferencing the pointer copies the Vector2 into a local, so later changes to the
            // Lua-side value do not affect this call.
            Vector2 start = *(Vector2*)api.CheckVal(lua, 4);
            Vector2 end = *(Vector2*)api.CheckVal(lua, 5);
            // Slots 6 through 9 must be Lua numbers; CheckNumber raises a Lua argument error
            // otherwise, and each double is narrowed to float.
            float texScale = (float)lua.CheckNumber(6);
            float boltMaxJaggedness = (float)lua.CheckNumber(7);
            float boltTimeInTicks = (float)lua.CheckNumber(8);
            float boltAmplitudePercentile = (float)lua.CheckNumber(9);
            Color boltColor = *(Color*)api.CheckVal(lua, 10);
            // Unlike the Check calls, ToBoolean never raises an error: nil, false or a missing
            // eleventh argument all read as false, and any other value reads as true.
            bool turnLightningOnSound = lua.ToBoolean(11);
            // Eleven stack slots feed this call: receiver, game system, chamber, two points, four
            // numbers, a colour and the sound flag, so the returned bolt is written to slot 12.
            LightningBolt rReturn = me.Initialize(gamesys, chamber, start, end, (float)texScale, (float)boltMaxJaggedness, (float)boltTimeInTicks, (float)boltAmplitudePercentile, boltColor, turnLightningOnSound);
            api.SetObj(lua, 12, rReturn);
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "Update",
    function = (IntPtr state) =>
    {
        try
        {
            // Update needs only the receiver, so any extra Lua arguments are ignored.
            var me = api.CheckObj<LightningBolt>(lua, 1);
            me.Update(); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "Draw",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<LightningBolt>(lua, 1);

            // The batch manager in slot 2 is forwarded unchanged to the bolt's own Draw.
            BatchManager batchmanager = api.CheckObj<BatchManager>(lua, 2);
            me.Draw(batchmanager); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},

                new LuaRegister { name = "create", function = (IntPtr state) =>
                {
                    try
                    {
                        int metaIndex;
                        // Slot 1 identifies the metaobject, and metaIndex reports where the new
                        // instance is to be stored.
                        var meta = api.CheckMeta(lua, 1, out metaIndex);
                        // The object is made with the parameterless constructor only; the bolt's
                        // geometry, timing and colour arrive later through Initialize.
                        meta.SetObj(metaIndex, new LightningBolt());
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },

                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registration hands the callback table and the CLR type to AddGenType; only after
            // this returns can reserve's getMetaObj yield a non-null value.
            metaObj = api.AddGenType(typeof(LightningBolt), metaName, meta, 0);
            // Makes the type reachable from scripts under the short name as a global.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the RainSplashesSystem binding; it needs no unsafe context because every argument
        /// it reads is an object or nothing beyond the receiver.
        /// </summary>
        LuaMeta Generate_Monster_Gameplay_Objects_RainSplashesSystem(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> getMetaObj = () => { return metaObj; };

            LuaRegister[] meta = {
                new LuaRegister {name = "reserve", function = CreateReserve(getMetaObj)},

new LuaRegister{name = "isType", function = CreateIsType<RainSplashesSystem>() },

new LuaRegister
{
    name = "Add",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<RainSplashesSystem>(lua, 1);

            // The element to add is fetched as an object from slot 2 and passed straight to the
            // system's Add.
            RainSplashes newObject = api.CheckObj<RainSplashes>(lua, 2);
            me.Add(newObject); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "InitializeForLoad",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<RainSplashesSystem>(lua, 1);

            GameSystem gamesys = api.CheckObj<GameSystem>(lua, 2);
            // Restores the system against the given game system; it takes no other arguments.
            me.InitializeForLoad(gamesys); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "Update",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<RainSplashesSystem>(lua, 1);
            me.Update(); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "DrawBackground2",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<RainSplashesSystem>(lua, 1);

            BatchManager batchmanager = api.CheckObj<BatchManager>(lua, 2);
            // This system exposes a single draw phase named DrawBackground2, taking the batch
            // manager from slot 2.
            me.DrawBackground2(batchmanager); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},

                new LuaRegister { name = "create", function = (IntPtr state) =>
                {
                    try
                    {
                        int metaIndex;
                        var meta = api.CheckMeta(lua, 1, out metaIndex);
                        // A fresh system is built with its parameterless constructor and stored at
                        // the slot CheckMeta reported.
                        meta.SetObj(metaIndex, new RainSplashesSystem());
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },

                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            metaObj = api.AddGenType(typeof(RainSplashesSystem), metaName, meta, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the RainSplashes binding; unsafe is needed because Initialize reads the camera
        /// position through a raw Vector2 pointer.
        /// </summary>
        unsafe LuaMeta Generate_Monster_Gameplay_Objects_RainSplashes(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> getMetaObj = () => { return metaObj; };

            LuaRegister[] meta = {
                new LuaRegister {name = "reserve", function = CreateReserve(getMetaObj)},

new LuaRegister{name = "isType", function = CreateIsType<RainSplashes>() },

new LuaRegister
{
    name = "CreateParentObjectSystem",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<RainSplashes>(lua, 1);
            GameSystem gamesys = api.CheckObj<GameSystem>(lua, 2);
            // As for the lightning bolt, the 64-bit Lua integer is narrowed to the 32-bit size
            // argument.
            UInt32 size = (uint)lua.CheckInteger(3);
            ObjectSystem rReturn = me.CreateParentObjectSystem(gamesys, size);
            // The created object system is written to slot 4 rather than pushed, so the callback
            // still returns 0.
            api.SetObj(lua, 4, rReturn);
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "Initialize",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<RainSplashes>(lua, 1);

            GameSystem gamesys = api.CheckObj<GameSystem>(lua, 2);
            // The camera position is a value type read by pointer and copied, while the vector
            // pool in the next slot is a reference type fetched through CheckObj.
            Vector2 cameraPosition = *(Vector2*)api.CheckVal(lua, 3);
            Vector2[] randomVectorPool = api.CheckObj<Vector2[]>(lua, 4);
            float windDirectionTan = (float)lua.CheckNumber(5);
            // Wind direction comes in slot 5 as a Lua number narrowed to float; the initialized
            // splashes object is then written to slot 6.
            RainSplashes rReturn = me.Initialize(gamesys, cameraPosition, randomVectorPool, (float)windDirectionTan);
            api.SetObj(lua, 6, rReturn);
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "InitializeForLoad",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<RainSplashes>(lua, 1);

            GameSystem gamesys = api.CheckObj<GameSystem>(lua, 2);
            me.InitializeForLoad(gamesys); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "Update",
    function = (IntPtr state) =>
    {
        try
        {
            // Update takes no arguments besides the receiver.
            var me = api.CheckObj<RainSplashes>(lua, 1);
            me.Update(); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "Draw",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<RainSplashes>(lua, 1);

            BatchManager batchmanager = api.CheckObj<BatchManager>(lua, 2);
            // Draw takes the batch manager from slot 2.
            me.Draw(batchmanager); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},

                new LuaRegister { name = "create", function = (IntPtr state) =>
                {
                    try
                    {
                        int metaIndex;
                        var meta = api.CheckMeta(lua, 1, out metaIndex);
                        // Construction takes no arguments; positioning and wind come through
                        // Initialize.
                        meta.SetObj(metaIndex, new RainSplashes());
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },

                new LuaRegister { name = "get_Count", function = (IntPtr state) =>
                {
                    try
                    {
                        // Reads Count from the receiver in slot 1 and pushes it as a Lua integer.
                        var me = api.CheckObj<RainSplashes>(lua, 1);
                        lua.PushInteger(me.Count);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    // Unlike the method callbacks, this getter leaves its value on the stack and
                    // so reports 1 return value.
                    return 1;
                }
                },

                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            metaObj = api.AddGenType(typeof(RainSplashes), metaName, meta, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the SimplePlantSpriteClass binding, which offers only constant getters: it has no
        /// isType or create entry, so scripts read its values but cannot construct it.
        /// </summary>
        LuaMeta Generate_Monster_Gameplay_Objects_SimplePlantSpriteClass(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> getMetaObj = () => { return metaObj; };

            LuaRegister[] meta = {
                new LuaRegister {name = "reserve", function = CreateReserve(getMetaObj)},
new LuaRegister{
    name = "get_GRASS",
    function = (IntPtr state) =>
    {
        try
        {
            // Each getter pushes the named value as a Lua integer; SimplePlant's Initialize
            // converts such an integer back to the type from its slot 8.
            lua.PushInteger((long)SimplePlantSpriteClass.GRASS);
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 1;
    },
},
new LuaRegister{
    name = "get_ROOTS",
    function = (IntPtr state) =>
    {
        try
        {
            // Same pattern for ROOTS: the value is widened to long and pushed, and the getter
            // returns 1.
            lua.PushInteger((long)SimplePlantSpriteClass.ROOTS);
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 1;
    },
},
new LuaRegister{
    name = "get_DRY_PLANTS",
    function = (IntPtr state) =>
    {
        try
        {
            // Same pattern for DRY_PLANTS.
            lua.PushInteger((long)SimplePlantSpriteClass.DRY_PLANTS);
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 1;
    },
},
new LuaRegister{
    name = "get_DRY_GRASS",
    function = (IntPtr state) =>
    {
        try
        {
            // Same pattern for DRY_GRASS.
            lua.PushInteger((long)SimplePlantSpriteClass.DRY_GRASS);
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 1;
    },
},
new LuaRegister{
    name = "get_SPRUCE",
    function = (IntPtr state) =>
    {
        try
        {
            // Same pattern for SPRUCE.
            lua.PushInteger((long)SimplePlantSpriteClass.SPRUCE);
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 1;
    },
},
new LuaRegister{
    name = "get_SPRUCE_SNOW",
    function = (IntPtr state) =>
    {
        try
        {
            // Same pattern for SPRUCE_SNOW.
            lua.PushInteger((long)SimplePlantSpriteClass.SPRUCE_SNOW);
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 1;
    },
},

                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registered like the other types but with 4 as the final AddGenType argument where
            // the others pass 0.
            metaObj = api.AddGenType(typeof(SimplePlantSpriteClass), metaName, meta, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the SimplePlantSystem binding, which follows the same Add, InitializeForLoad,
        /// Update and single draw-phase pattern as the rain splashes system.
        /// </summary>
        LuaMeta Generate_Monster_Gameplay_Objects_SimplePlantSystem(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> getMetaObj = () => { return metaObj; };

            LuaRegister[] meta = {
                new LuaRegister {name = "reserve", function = CreateReserve(getMetaObj)},

new LuaRegister{name = "isType", function = CreateIsType<SimplePlantSystem>() },

new LuaRegister
{
    name = "Add",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<SimplePlantSystem>(lua, 1);

            // The plant to add is taken from slot 2 and handed to the system's Add.
            SimplePlant newObject = api.CheckObj<SimplePlant>(lua, 2);
            me.Add(newObject); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "InitializeForLoad",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<SimplePlantSystem>(lua, 1);

            GameSystem gamesys = api.CheckObj<GameSystem>(lua, 2);
            // Takes the game system from slot 2; nothing else is read.
            me.InitializeForLoad(gamesys); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "Update",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<SimplePlantSystem>(lua, 1);
            // Update needs only the receiver.
            me.Update(); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "DrawForeground1",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<SimplePlantSystem>(lua, 1);

            BatchManager batchmanager = api.CheckObj<BatchManager>(lua, 2);
            // This system's draw phase is DrawForeground1, taking the batch manager from slot 2.
            me.DrawForeground1(batchmanager); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},

                new LuaRegister { name = "create", function = (IntPtr state) =>
                {
                    try
                    {
                        int metaIndex;
                        var meta = api.CheckMeta(lua, 1, out metaIndex);
                        // A new system is created with its parameterless constructor.
                        meta.SetObj(metaIndex, new SimplePlantSystem());
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },

                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            metaObj = api.AddGenType(typeof(SimplePlantSystem), metaName, meta, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the SimplePlant binding; unsafe is needed because Initialize copies the plant
        /// position out of a raw Vector2 pointer.
        /// </summary>
        unsafe LuaMeta Generate_Monster_Gameplay_Objects_SimplePlant(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> getMetaObj = () => { return metaObj; };

            LuaRegister[] meta = {
                new LuaRegister {name = "reserve", function = CreateReserve(getMetaObj)},

new LuaRegister{name = "isType", function = CreateIsType<SimplePlant>() },

new LuaRegister
{
    name = "CreateParentObjectSystem",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<SimplePlant>(lua, 1);
            GameSystem gamesys = api.CheckObj<GameSystem>(lua, 2);
            // The 64-bit Lua integer is narrowed to the 32-bit size argument.
            UInt32 size = (uint)lua.CheckInteger(3);
            ObjectSystem rReturn = me.CreateParentObjectSystem(gamesys, size);
            // The resulting object system is written to slot 4 and nothing is pushed.
            api.SetObj(lua, 4, rReturn);
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "InitializeForLoad",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<SimplePlant>(lua, 1);

            GameSystem gamesys = api.CheckObj<GameSystem>(lua, 2);
            // Takes the game system from slot 2; nothing else is read.
            me.InitializeForLoad(gamesys); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "Initialize",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<SimplePlant>(lua, 1);

            GameSystem gamesys = api.CheckObj<GameSystem>(lua, 2);
            // The position is copied out of the pointer; the random vector pool in slot 4 is
            // fetched as an object like any reference type.
            Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
            Vector2[] randomVectorPool = api.CheckObj<Vector2[]>(lua, 4);
            float windDirectionTan = (float)lua.CheckNumber(5);
            // Slots 6 and 7 must be Lua integers; each is cast from the 64-bit Lua value to int.
            int subType = (int)lua.CheckInteger(6);
            int texVariation = (int)lua.CheckInteger(7);
            // Takes the integer pushed by one of the SimplePlantSpriteClass getters and casts it
            // through int back to that type; for example, the value from get_SPRUCE converts back
            // to SPRUCE, and the cast itself performs no range check.
            SimplePlantSpriteClass spriteClass = (SimplePlantSpriteClass)(int)lua.CheckInteger(8);
            float scale = (float)lua.CheckNumber(9);
            // Eight arguments are read, from slot 2 through slot 9, so the initialized plant is
            // written to slot 10.
            SimplePlant rReturn = me.Initialize(gamesys, position, randomVectorPool, (float)windDirectionTan, subType, texVariation, spriteClass, (float)scale);
            api.SetObj(lua, 10, rReturn);
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "Update",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<SimplePlant>(lua, 1);
            // Update takes no arguments besides the receiver.
            me.Update(); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},
new LuaRegister
{
    name = "Draw",
    function = (IntPtr state) =>
    {
        try
        {
            var me = api.CheckObj<SimplePlant>(lua, 1);

            BatchManager batchmanager = api.CheckObj<BatchManager>(lua, 2);
            // Draw forwards the batch manager from slot 2.
            me.Draw(batchmanager); // no return value
        }
        catch (Exception e)
        {
            HandleError(e);
        }
        return 0;
    },
},

                new LuaRegister { name = "create", function = (IntPtr state) =>
                {
                    try
                    {
                        int metaIndex;
                        var meta = api.CheckMeta(lua, 1, out metaIndex);
                        // The plant is built with its parameterless constructor; position, sprite
                        // class and scale come later through Initialize.
                        meta.SetObj(metaIndex, new SimplePlant());
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },

                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registers SimplePlant's callback table; from here on the reserve closure resolves to
            // this metaobject.
            metaObj = api.AddGenType(typeof(SimplePlant), metaName, meta, 0);
            // Publishes the binding as a Lua global under the short name.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
