/*
 * Exposes seven destructible-prop blueprint types to Lua scripts: the forklift wreck, junkyard
 * crane, crane clamp, lab burner, lab glassware, microscope and tube rack blueprints. Each
 * Generate_ method builds a table of named native functions, registers it as a generated type with
 * the Lua API, and publishes it as a global under the short name it is given. Each wrapper reads
 * its arguments from fixed Lua stack slots, calls the matching C# method on the blueprint, and
 * reports any exception through HandleError. The wrappers then return 0, so Lua sees no return
 * values from any of them. Within each method, metaObj must be assigned by AddGenType before any
 * script calls reserve, because the reserve closure reads that variable when it runs.
 */
using System;
using KeraLua;
using Monster;
using Monster.Engine;
using MonsterGenerated.Lua;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        #region Values
        #endregion
        #region Generated Wrappers
        /// <summary>
        /// Builds and registers the Lua metatable for ForkliftWreckBlueprint. It exposes reserve,
        /// isType, Setup, OnDestroy, SetupObstacle and create, and routes __close, __gc and free to
        /// the shared close and gc handlers. It returns the LuaMeta that AddGenType produced, after
        /// that meta has also been bound to the global named shortName. The genMeta, elementMeta
        /// and elementArrMeta parameters are never read here.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_ForkliftWreckBlueprint(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Starts as null and is filled in only once AddGenType runs at the end of this method.
            // The lambda below captures the variable itself, not its current null value.
            LuaApi.LuaMeta metaObj = null;
            // Defers the lookup of metaObj. CreateReserve receives this function while the
            // register table is still being built, before the meta exists, and it can fetch the
            // finished meta later when a script calls reserve.
            Func<LuaApi.LuaMeta> getMetaFunc = () => { return metaObj; };

            // Lua-style registration list. Each entry pairs a script-visible name with a native
            // function, and the list ends with an entry whose name and function are both null,
            // following the luaL_Reg convention that marks the end of the array.
            LuaRegister[] metaRegister = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMetaFunc) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.ForkliftWreckBlueprint>() },
                new LuaRegister { name = "Setup", function = new LuaFunction((state) => {
                    // Wraps the whole wrapper body so that any exception from argument checking or
                    // from the blueprint call goes to HandleError and does not escape the native
                    // callback into the Lua runtime.
                    try
                    {
                        // Slot 1 is the receiver. A script call written as bp:Setup(prop, spawn,
                        // offset) places bp at 1, prop at 2, spawn at 3 and offset at 4, which is
                        // the order these reads expect.
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.ForkliftWreckBlueprint>(lua, 1);
                        // Slot 2 must hold a DestructibleProp object. CheckObj is asked for that
                        // exact generic type for this argument.
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // CheckVal yields a pointer to the value stored at slot 3. Casting it to
                        // Vector2* and dereferencing copies the struct into a local, so the
                        // blueprint receives a value that is independent of the Lua-side storage.
                        // This copy is why the method is marked unsafe.
                        var chunkSpawn = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                        // Slot 4 is read the same way as slot 3 and gives the second Vector2,
                        // which is passed on as spriteOffset.
                        var spriteOffset = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4));
                        // All four reads finish before this call. If any check throws, Setup is
                        // never reached and control goes straight to the catch.
                        _this.Setup(obj, chunkSpawn, spriteOffset);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    // A Lua C function returns the number of values it pushed. Zero means the
                    // script gets nothing back, whether Setup succeeded or the error path ran.
                    return 0;
                }) },
                new LuaRegister { name = "OnDestroy", function = new LuaFunction((state) => {
                    try
                    {
                        // OnDestroy takes two arguments: the blueprint at slot 1 and the
                        // DestructibleProp at slot 2. No vector arguments are read.
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.ForkliftWreckBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // The result of the call, if any, is not pushed to Lua. The wrapper still
                        // returns 0 after it.
                        _this.OnDestroy(obj);
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    // Reached both after a successful call and after HandleError, so the count of
                    // returned values is always zero.
                    return 0;
                }) },
                new LuaRegister { name = "SetupObstacle", function = new LuaFunction((state) => {
                    try
                    {
                        // SetupObstacle has the same two-slot layout as OnDestroy: the blueprint
                        // at 1 and the DestructibleProp at 2.
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.ForkliftWreckBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // Forwards the prop to the blueprint. Any exception this throws is handled
                        // by the catch below like the others.
                        _this.SetupObstacle(obj);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "create", function = new LuaFunction((state) => {
                    try
                    {
                        // Receives an integer produced by CheckMeta. It is passed straight back
                        // into SetObj and is not inspected here.
                        int metawhatev;
                        // Slot 1 must hold a meta for this call to proceed. The create entry
                        // expects that meta value as its first argument, not a blueprint instance.
                        var meta = api.CheckMeta(lua, 1, out metawhatev);
                        // Constructs a new blueprint with its parameterless constructor and stores
                        // it through the meta using the integer returned by CheckMeta. The new
                        // object is not pushed onto the stack, which matches the return value of 0
                        // below.
                        meta.SetObj(metawhatev, new Monster.Gameplay.Objects.DestructibleProp.ForkliftWreckBlueprint(  ));
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    // Returns zero for create as well, so a script must obtain the new object
                    // through the meta rather than from the call's result.
                    return 0;
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registers the type, meta name and function table together. The last argument is 0.
            // This assignment is the point after which getMetaFunc returns a non-null meta.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.ForkliftWreckBlueprint), metaName, metaRegister, 0);
            // Makes the meta reachable from scripts under shortName. This step must follow
            // AddGenType, since metaObj is null until then.
            metaObj.SetGlobal(shortName);

            // The caller receives the same meta that was just published as a global.
            return metaObj;
        }
        /// <summary>
        /// Registers JunkyardCraneBlueprint the same way as the forklift wreck blueprint. Its table
        /// has Setup, OnDestroy and create but no SetupObstacle entry, so scripts are given only
        /// those members plus reserve, isType and the close and gc handlers.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_JunkyardCraneBlueprint(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Captured by the reserve closure below. It stays null until the AddGenType call at
            // the end of this method assigns it.
            LuaApi.LuaMeta metaObj = null;
            // Lets reserve read metaObj at call time rather than seeing the null value it holds
            // while the table is being built.
            Func<LuaApi.LuaMeta> getMetaFunc = () => { return metaObj; };

            // Terminated by the null-name entry, as in every register list here. Entries placed
            // after that terminator would not be part of the list.
            LuaRegister[] metaRegister = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMetaFunc) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.JunkyardCraneBlueprint>() },
                new LuaRegister { name = "Setup", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.JunkyardCraneBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // Copies the Vector2 stored at slot 3 through a pointer dereference. Slot
                        // 4 is read the same way on the next line.
                        var chunkSpawn = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                        var spriteOffset = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4));
                        // Runs only if all four stack checks succeed. Otherwise the exception goes
                        // to HandleError.
                        _this.Setup(obj, chunkSpawn, spriteOffset);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "OnDestroy", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.JunkyardCraneBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // Same two-argument pattern: the crane blueprint at slot 1 and the
                        // DestructibleProp at slot 2.
                        _this.OnDestroy(obj);
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "create", function = new LuaFunction((state) => {
                    try
                    {
                        int metawhatev;
                        var meta = api.CheckMeta(lua, 1, out metawhatev);
                        // Stores a fresh crane blueprint through the meta taken from slot 1.
                        // Nothing is returned to the script.
                        meta.SetObj(metawhatev, new Monster.Gameplay.Objects.DestructibleProp.JunkyardCraneBlueprint(  ));
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registers the crane blueprint type with its reduced function table, and from this
            // point getMetaFunc returns the new meta.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.JunkyardCraneBlueprint), metaName, metaRegister, 0);
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
        /// <summary>
        /// Registers JunkyardCraneClampBlueprint with the full set of entries: Setup, OnDestroy,
        /// SetupObstacle and create. The argument layouts match the forklift wreck bindings.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_JunkyardCraneClampBlueprint(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMetaFunc = () => { return metaObj; };

            LuaRegister[] metaRegister = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMetaFunc) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.JunkyardCraneClampBlueprint>() },
                new LuaRegister { name = "Setup", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.JunkyardCraneClampBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // Slots 3 and 4 hold the chunk spawn and sprite offset vectors. Both are
                        // copied out by dereferencing the pointers that CheckVal returns.
                        var chunkSpawn = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                        var spriteOffset = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4));
                        _this.Setup(obj, chunkSpawn, spriteOffset);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "OnDestroy", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.JunkyardCraneClampBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        _this.OnDestroy(obj);
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "SetupObstacle", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.JunkyardCraneClampBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // Receiver at slot 1, prop at slot 2. Any exception from the checks or the
                        // call is sent to HandleError.
                        _this.SetupObstacle(obj);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "create", function = new LuaFunction((state) => {
                    try
                    {
                        int metawhatev;
                        var meta = api.CheckMeta(lua, 1, out metawhatev);
                        // Creates a clamp blueprint with no constructor arguments and stores it at
                        // the slot that CheckMeta reported.
                        meta.SetObj(metawhatev, new Monster.Gameplay.Objects.DestructibleProp.JunkyardCraneClampBlueprint(  ));
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registration happens only after the full table exists, because AddGenType receives
            // the completed array in one call.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.JunkyardCraneClampBlueprint), metaName, metaRegister, 0);
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
        /// <summary>
        /// Registers LabBurnerBlueprint with the same entry set and argument layout as the crane
        /// clamp binding.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_LabBurnerBlueprint(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMetaFunc = () => { return metaObj; };

            LuaRegister[] metaRegister = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMetaFunc) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.LabBurnerBlueprint>() },
                new LuaRegister { name = "Setup", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.LabBurnerBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // Reads the two Vector2 arguments from slots 3 and 4 by value, so the
                        // blueprint does not hold a pointer into Lua-managed memory.
                        var chunkSpawn = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                        var spriteOffset = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4));
                        _this.Setup(obj, chunkSpawn, spriteOffset);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "OnDestroy", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.LabBurnerBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // Passes the DestructibleProp from slot 2 to the burner blueprint's
                        // OnDestroy.
                        _this.OnDestroy(obj);
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "SetupObstacle", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.LabBurnerBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        _this.SetupObstacle(obj);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "create", function = new LuaFunction((state) => {
                    try
                    {
                        int metawhatev;
                        var meta = api.CheckMeta(lua, 1, out metawhatev);
                        // Stores a new burner blueprint through the meta found at slot 1.
                        meta.SetObj(metawhatev, new Monster.Gameplay.Objects.DestructibleProp.LabBurnerBlueprint(  ));
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Publishes the burner blueprint type. The global under shortName is set on the next
            // line.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.LabBurnerBlueprint), metaName, metaRegister, 0);
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
        /// <summary>
        /// Registers LabGlasswareBlueprint, mirroring the lab burner binding entry for entry.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_LabGlasswareBlueprint(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMetaFunc = () => { return metaObj; };

            LuaRegister[] metaRegister = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMetaFunc) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.LabGlasswareBlueprint>() },
                new LuaRegister { name = "Setup", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.LabGlasswareBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // Two pointer dereferences copy the spawn and offset vectors from slots 3
                        // and 4.
                        var chunkSpawn = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                        var spriteOffset = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4));
                        _this.Setup(obj, chunkSpawn, spriteOffset);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "OnDestroy", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.LabGlasswareBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        _this.OnDestroy(obj);
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "SetupObstacle", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.LabGlasswareBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // Forwards the prop from slot 2 to SetupObstacle on the glassware
                        // blueprint.
                        _this.SetupObstacle(obj);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "create", function = new LuaFunction((state) => {
                    try
                    {
                        int metawhatev;
                        var meta = api.CheckMeta(lua, 1, out metawhatev);
                        // Constructs the glassware blueprint and stores it through the meta from
                        // slot 1. The Lua call returns no values.
                        meta.SetObj(metawhatev, new Monster.Gameplay.Objects.DestructibleProp.LabGlasswareBlueprint(  ));
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registers the glassware type. After this, reserve can reach the meta through the
            // captured variable.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.LabGlasswareBlueprint), metaName, metaRegister, 0);
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
        /// <summary>
        /// Registers LabMicroscopeBlueprint with the four callable members and the shared close and
        /// gc handlers.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_LabMicroscopeBlueprint(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMetaFunc = () => { return metaObj; };

            LuaRegister[] metaRegister = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMetaFunc) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.LabMicroscopeBlueprint>() },
                new LuaRegister { name = "Setup", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.LabMicroscopeBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // Slot 3 gives the chunk spawn vector and slot 4 gives the sprite offset,
                        // both copied into locals.
                        var chunkSpawn = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                        var spriteOffset = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4));
                        _this.Setup(obj, chunkSpawn, spriteOffset);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "OnDestroy", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.LabMicroscopeBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // The microscope blueprint's OnDestroy takes the DestructibleProp read
                        // from slot 2.
                        _this.OnDestroy(obj);
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "SetupObstacle", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.LabMicroscopeBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        _this.SetupObstacle(obj);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "create", function = new LuaFunction((state) => {
                    try
                    {
                        int metawhatev;
                        var meta = api.CheckMeta(lua, 1, out metawhatev);
                        // Stores a new microscope blueprint through the meta from slot 1, using
                        // the integer that CheckMeta returned.
                        meta.SetObj(metawhatev, new Monster.Gameplay.Objects.DestructibleProp.LabMicroscopeBlueprint(  ));
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registers the microscope type, then binds it to the global shortName on the
            // following line.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.LabMicroscopeBlueprint), metaName, metaRegister, 0);
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
        /// <summary>
        /// Registers LabTubeRackBlueprint, the last of the seven types, with the same entries and
        /// argument layout as the other lab bindings.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_LabTubeRackBlueprint(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMetaFunc = () => { return metaObj; };

            LuaRegister[] metaRegister = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMetaFunc) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.LabTubeRackBlueprint>() },
                new LuaRegister { name = "Setup", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.LabTubeRackBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // Copies the spawn vector from slot 3 and, on the next line, the offset
                        // vector from slot 4 before calling Setup.
                        var chunkSpawn = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                        var spriteOffset = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4));
                        _this.Setup(obj, chunkSpawn, spriteOffset);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "OnDestroy", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.LabTubeRackBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        _this.OnDestroy(obj);
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "SetupObstacle", function = new LuaFunction((state) => {
                    try
                    {
                        var _this = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.LabTubeRackBlueprint>(lua, 1);
                        var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
                        // Receiver at slot 1, prop at slot 2. Errors go to HandleError, and the
                        // wrapper returns 0 either way.
                        _this.SetupObstacle(obj);
                        
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "create", function = new LuaFunction((state) => {
                    try
                    {
                        int metawhatev;
                        var meta = api.CheckMeta(lua, 1, out metawhatev);
                        // Stores a new tube rack blueprint through the meta from slot 1. The
                        // object is not pushed to the stack.
                        meta.SetObj(metawhatev, new Monster.Gameplay.Objects.DestructibleProp.LabTubeRackBlueprint(  ));
                    }
                    catch(Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registers the tube rack type with its completed table, making metaObj non-null for
            // the reserve closure.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.LabTubeRackBlueprint), metaName, metaRegister, 0);
            metaObj.SetGlobal(shortName);

            // Returns the meta that was also published under shortName by SetGlobal.
            return metaObj;
        }
        #endregion
    }
}
