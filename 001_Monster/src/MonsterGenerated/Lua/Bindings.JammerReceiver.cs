/*
 * Exposes four gameplay types to Lua scripts by building, for each type, a table of named native
 * functions, passing it to api.AddGenType and publishing the returned metatable as a global under
 * the caller's short name. Instance wrappers read the receiver from stack slot 1 and their
 * arguments from the following slots, in order, then call the managed member. Most results are not
 * pushed: they are written into a holder the script passes in the slot after the last input, so
 * most wrappers report zero return values. Vector2 and AABB values cross as raw memory behind
 * api.CheckVal pointers, which is why the builders that touch them are marked unsafe. Exceptions
 * raised inside a wrapper lambda go to HandleError instead of leaving the native callback.
 */
using System;
using KeraLua;
using LuaMeta = Monster.Engine.LuaApi.LuaMeta;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        /// <summary>
        /// Builds and publishes the JammerReceiver metatable. It is marked unsafe because several
        /// wrappers copy Vector2 and AABB structs through pointers that api.CheckVal returns. The
        /// value returned is the same LuaMeta that ends up in metaObj and under the global
        /// shortName.
        /// </summary>
        unsafe LuaMeta Generate_Monster_Gameplay_Objects_JammerReceiver(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // Declared before the table and filled only at the end, so the reserve lambda captures
            // the variable, not its current null value. By the time a script calls reserve,
            // AddGenType has assigned it.
            LuaMeta metaObj = null;
            // Each entry pairs the name a script calls with a native function over the Lua state;
            // the names here are the keys scripts use on this type.
            var regs = new[] {
                new LuaRegister()
                {
                    // reserve and isType come from shared helpers. reserve is given a deferred
                    // getter for metaObj because the metatable does not exist yet while this array
                    // is being built.
                    name = "reserve", 
                    function = CreateReserve(() => metaObj), 
                },
                new LuaRegister()
                {
                    name = "isType",
                    function = CreateIsType<Monster.Gameplay.Objects.JammerReceiver>(),
                },
                new LuaRegister()
                {
                    name = "CreateParentObjectSystem", 
                    function = state => 
                    {
                        // The try block covers argument checks as well as the call, so a failure
                        // while reading a slot is handled the same way as a failure inside the
                        // game method.
                        try
                        {
                            // Slot 1 is read first, so if this check throws for a
                            // non-JammerReceiver value, no later slot is read and no member runs.
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            var systemVal = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            // CheckInteger yields a 64-bit value, and the cast to uint keeps only
                            // the low 32 bits in C#'s default unchecked context. For example, -1
                            // arrives as 4294967295.
                            var parentIDVal = (uint)lua.CheckInteger(3);
                            // The result is stored into the holder the script passed in slot 4,
                            // after the three inputs, rather than pushed. Because the store
                            // follows the call, a throw from CreateParentObjectSystem leaves that
                            // holder as it was.
                            var result = selfVal.CreateParentObjectSystem(systemVal, parentIDVal);
                            api.SetObj(lua, 4, result);
                        }
                        catch (System.Exception ex)
                        {
                            // The exception stops here instead of crossing back into the Lua
                            // runtime; afterwards the wrapper returns normally with its usual
                            // count.
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "_Followable_Position", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            // CheckNumber gives a double and the cast rounds it to the nearest
                            // float, so 0.1 arrives as about 0.100000001.
                            var offsetYVal = (float)lua.CheckNumber(2);
                            // The Vector2 result is copied into the memory behind slot 3's
                            // pointer, so the script must pass a Vector2 holder there and reads
                            // the answer from it in place.
                            var result = selfVal._Followable_Position(offsetYVal);
                            *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3)) = result;
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "InitializeForLoad", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            var systemVal = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            // InitializeForLoad returns nothing, so only slots 1 and 2 are read
                            // and no output slot is involved.
                            selfVal.InitializeForLoad(systemVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "Initialize", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            var systemVal = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            // Dereferencing copies the struct now. Later changes to the script's
                            // Vector2 holder do not reach the position the receiver was given.
                            var positionVal = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                            // The 64-bit integer is cut to its low 32 bits by the int cast, so
                            // 4294967297 would arrive as 1.
                            var defaultSignalIDVal = (int)lua.CheckInteger(4);
                            // ToBoolean applies Lua truthiness instead of a type check: nil, false
                            // or an absent slot 5 give false, and any other value, including the
                            // number 0, gives true.
                            var useAABBVal = lua.ToBoolean(5);
                            var result = selfVal.Initialize(systemVal, positionVal, defaultSignalIDVal, useAABBVal);
                            // Four inputs follow the receiver, so the output holder sits at slot
                            // 6. Moving or adding an input would shift this index.
                            api.SetObj(lua, 6, result);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "Observe", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            var objVal = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
                            // Observe takes a second object from slot 2 and returns nothing, so
                            // neither slot is written back.
                            selfVal.Observe(objVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "BypassJammer", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            // Only the receiver is read. Any extra arguments a script passes are
                            // ignored because no further slot is inspected.
                            selfVal.BypassJammer();
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "Update", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            // Update has the same receiver-only shape, and its effect is visible
                            // only through the object's own state afterwards.
                            selfVal.Update();
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "Draw", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            var bmVal = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            // The draw entries share one shape: receiver in slot 1 and
                            // BatchManager in slot 2, with nothing written back. Draw and
                            // DrawAdditive differ only in the member they call.
                            selfVal.Draw(bmVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "DrawAdditive", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            var bmVal = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            selfVal.DrawAdditive(bmVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "create", 
                    function = state => 
                    {
                        try
                        {
                            int refIndex;
                            // Slot 1 is resolved by CheckMeta rather than CheckObj, because create
                            // has no receiver yet. CheckMeta also reports the reference index that
                            // the new object is bound to.
                            var meta = api.CheckMeta(lua, 1, out refIndex);
                            // The parameterless constructor runs here. Setup values such as
                            // position or signal ID reach the object only through the Initialize
                            // wrappers.
                            meta.SetObj(refIndex, new Monster.Gameplay.Objects.JammerReceiver());
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "get_IsActive", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            var v = selfVal.IsActive;
                            // This getter pushes its boolean and returns 1, so unlike the
                            // holder-based getters, the script gets the value as a normal return
                            // value.
                            lua.PushBoolean(v);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    }
                },
                new LuaRegister()
                {
                    name = "get_Position", 
                    function = state => 
                    {
                        try
                        {
                            // Struct properties are copied into the caller's Vector2 holder at
                            // slot 2. The script reuses its holder instead of receiving a new
                            // value.
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = selfVal.Position;
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "get__Followable_AABB", 
                    function = state => 
                    {
                        try
                        {
                            // Same holder pattern, but the pointer is treated as an AABB, so slot
                            // 2 must hold an AABB value rather than a Vector2.
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            *((Monster.Engine.AABB*)api.CheckVal(lua, 2)) = selfVal._Followable_AABB;
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "get__Followable_ChamberPosition", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = selfVal._Followable_ChamberPosition;
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "get__Followable_Velocity", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = selfVal._Followable_Velocity;
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "get_CircuitNode", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 1);
                            // Object-valued properties go through SetObj into slot 2, the same
                            // path as method results, instead of a raw pointer copy.
                            api.SetObj(lua, 2, selfVal.CircuitNode);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // The table handed over here ends with shared lifetime hooks. __close and free both
            // map to closeFunc, so an explicit free call and a to-be-closed variable run the same
            // release code, while __gc runs gcFunc. The nameless final entry terminates the list,
            // as Lua register arrays require.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.JammerReceiver), metaName, regs, 0);
            // Publishing the metatable under shortName lets scripts reach the type through that
            // global, while metaName is the name it is registered under.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the LaserBeamSystem metatable. It is not marked unsafe because none of its
        /// wrappers copy structs through pointers; every value crosses as an object or not at all.
        /// </summary>
        LuaMeta Generate_Monster_Gameplay_Objects_LaserBeamSystem(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // Captured by the reserve lambda below for the same deferred read as in the
            // JammerReceiver builder.
            LuaMeta metaObj = null;
            var regs = new[] {
                new LuaRegister()
                {
                    name = "reserve", 
                    function = CreateReserve(() => metaObj), 
                },
                new LuaRegister()
                {
                    name = "isType",
                    function = CreateIsType<Monster.Gameplay.Objects.LaserBeamSystem>(),
                },
                new LuaRegister()
                {
                    name = "Add", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeamSystem>(lua, 1);
                            // The beam in slot 2 must be a LaserBeam, the type whose wrappers
                            // Generate_Monster_Gameplay_Objects_LaserBeam builds further down.
                            var beamVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeam>(lua, 2);
                            selfVal.Add(beamVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "Initialize", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeamSystem>(lua, 1);
                            var systemVal = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            // Initialize here takes only the GameSystem, so its result goes to
                            // slot 3. In every wrapper in these builders, the output slot is the
                            // one after the last input.
                            var result = selfVal.Initialize(systemVal);
                            api.SetObj(lua, 3, result);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "InitializeForLoad", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeamSystem>(lua, 1);
                            var systemVal = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            selfVal.InitializeForLoad(systemVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "Update", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeamSystem>(lua, 1);
                            selfVal.Update();
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "DrawForeground1", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeamSystem>(lua, 1);
                            var bmVal = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            // DrawForeground1 and DrawAdditive both take the BatchManager from
                            // slot 2 and write nothing back.
                            selfVal.DrawForeground1(bmVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "DrawAdditive", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeamSystem>(lua, 1);
                            var bmVal = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            selfVal.DrawAdditive(bmVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "OnChamberDeactivate", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeamSystem>(lua, 1);
                            // The same entry name exists on LaserBeam, with the same receiver-only
                            // form, so scripts can call it on either object.
                            selfVal.OnChamberDeactivate();
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "create", 
                    function = state => 
                    {
                        try
                        {
                            int refIndex;
                            var meta = api.CheckMeta(lua, 1, out refIndex);
                            // A fresh LaserBeamSystem is bound to the reference index CheckMeta
                            // reported; create itself writes no result slot.
                            meta.SetObj(refIndex, new Monster.Gameplay.Objects.LaserBeamSystem());
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // Registration matches the JammerReceiver builder, with LaserBeamSystem as the managed
            // type and the same lifetime hooks.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.LaserBeamSystem), metaName, regs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the LaserBeam metatable. It is marked unsafe only because Initialize reads its
        /// location through a Vector2 pointer; the getters use objects and booleans.
        /// </summary>
        unsafe LuaMeta Generate_Monster_Gameplay_Objects_LaserBeam(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            var regs = new[] {
                new LuaRegister()
                {
                    name = "reserve", 
                    function = CreateReserve(() => metaObj), 
                },
                new LuaRegister()
                {
                    name = "isType",
                    function = CreateIsType<Monster.Gameplay.Objects.LaserBeam>(),
                },
                new LuaRegister()
                {
                    name = "CreateParentObjectSystem", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeam>(lua, 1);
                            var systemVal = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            var parentIDVal = (uint)lua.CheckInteger(3);
                            // As on JammerReceiver, the parent ID in slot 3 is truncated to 32
                            // bits, and the result is stored in the holder at slot 4.
                            var result = selfVal.CreateParentObjectSystem(systemVal, parentIDVal);
                            api.SetObj(lua, 4, result);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "InitializeForLoad", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeam>(lua, 1);
                            var systemVal = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            selfVal.InitializeForLoad(systemVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "Initialize", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeam>(lua, 1);
                            var systemVal = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            // The chamber is a second required object after the system, so the
                            // argument order is system, chamber, location, direction and
                            // prediction flag. Swapping any two changes how every later slot is
                            // read.
                            var chamberVal = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
                            // The location is copied out of the script's Vector2 at this point, so
                            // later edits to that holder do not move the beam.
                            var locationVal = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4));
                            // The direction is truncated from a 64-bit Lua integer to int with the
                            // same low-32-bit rule as the other integer arguments.
                            var directionVal = (int)lua.CheckInteger(5);
                            // Through Lua truthiness, omitting slot 6 passes false, so a script
                            // can leave the flag off instead of passing false.
                            var isPredictionVal = lua.ToBoolean(6);
                            var result = selfVal.Initialize(systemVal, chamberVal, locationVal, directionVal, isPredictionVal);
                            // Six inputs precede the output, so the result holder is at slot 7,
                            // the highest index any wrapper in these builders uses.
                            api.SetObj(lua, 7, result);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "OnChamberDeactivate", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeam>(lua, 1);
                            selfVal.OnChamberDeactivate();
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "Update", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeam>(lua, 1);
                            selfVal.Update();
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "Draw", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeam>(lua, 1);
                            var bmVal = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            selfVal.Draw(bmVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "DrawAdditive", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeam>(lua, 1);
                            var bmVal = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            selfVal.DrawAdditive(bmVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "create", 
                    function = state => 
                    {
                        try
                        {
                            int refIndex;
                            var meta = api.CheckMeta(lua, 1, out refIndex);
                            meta.SetObj(refIndex, new Monster.Gameplay.Objects.LaserBeam());
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "get_CircuitNode", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeam>(lua, 1);
                            // CircuitNode is handed back through SetObj into slot 2, matching the
                            // JammerReceiver getter of the same name.
                            api.SetObj(lua, 2, selfVal.CircuitNode);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "get_BeamCrossed", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeam>(lua, 1);
                            // BeamCrossed uses the same holder path as CircuitNode, with the
                            // script supplying the destination in slot 2.
                            api.SetObj(lua, 2, selfVal.BeamCrossed);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "get_IsVisible", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LaserBeam>(lua, 1);
                            var v = selfVal.IsVisible;
                            // Like IsActive on JammerReceiver, this boolean is pushed, and the
                            // wrapper reports one return value.
                            lua.PushBoolean(v);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    }
                },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // Registers LaserBeam with its own metaName and publishes it under shortName, as the
            // other builders do.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.LaserBeam), metaName, regs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the LevelSummarySystem metatable. It has no property getters and no pointer use,
        /// so the table holds only method wrappers, create and the lifetime hooks.
        /// </summary>
        LuaMeta Generate_Monster_Gameplay_Objects_LevelSummarySystem(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            var regs = new[] {
                new LuaRegister()
                {
                    name = "reserve", 
                    function = CreateReserve(() => metaObj), 
                },
                new LuaRegister()
                {
                    name = "isType",
                    function = CreateIsType<Monster.Gameplay.Objects.LevelSummarySystem>(),
                },
                new LuaRegister()
                {
                    name = "Add", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LevelSummarySystem>(lua, 1);
                            // Add takes a LevelSummary object from slot 2 and returns nothing to
                            // the script.
                            var levelSummaryVal = api.CheckObj<Monster.Gameplay.Objects.LevelSummary>(lua, 2);
                            selfVal.Add(levelSummaryVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "InitializeForLoad", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LevelSummarySystem>(lua, 1);
                            var systemVal = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            selfVal.InitializeForLoad(systemVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "PostLevelLoad", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LevelSummarySystem>(lua, 1);
                            // PostLevelLoad is a separate entry from InitializeForLoad, and takes
                            // only the receiver.
                            selfVal.PostLevelLoad();
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "Update", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LevelSummarySystem>(lua, 1);
                            selfVal.Update();
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "DrawCustomEffectLevelBackground", 
                    function = state => 
                    {
                        try
                        {
                            var selfVal = api.CheckObj<Monster.Gameplay.Objects.LevelSummarySystem>(lua, 1);
                            var bmVal = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            // This draw entry reads the BatchManager from slot 2 like the other
                            // draw wrappers and writes nothing back.
                            selfVal.DrawCustomEffectLevelBackground(bmVal);
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister()
                {
                    name = "create", 
                    function = state => 
                    {
                        try
                        {
                            int refIndex;
                            var meta = api.CheckMeta(lua, 1, out refIndex);
                            // As with the other types, the parameterless constructor runs and the
                            // object is bound to the reference index from slot 1's metatable.
                            meta.SetObj(refIndex, new Monster.Gameplay.Objects.LevelSummarySystem());
                        }
                        catch (System.Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    }
                },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // The same AddGenType call and trailing arguments as the other builders register this
            // type.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.LevelSummarySystem), metaName, regs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

    }
}
