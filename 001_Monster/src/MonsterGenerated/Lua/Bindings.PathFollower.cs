/*
 * Registers scene and map-reader types with a Lua state so scripts can construct them, call their
 * methods and read or write their fields. Each generator builds a table mapping Lua names to
 * handler functions and passes it, with the CLR type, to api.AddGenType. It then publishes the
 * result as a global under shortName and returns it. Every bound handler takes its receiver from
 * stack slot 1 and its arguments from the following slots, then calls the C# member. It either
 * pushes a result and returns 1, or writes the result into a caller-supplied value at a later slot
 * and returns 0. Exceptions are caught inside each handler and passed to HandleError, so they do
 * not propagate out of the binding.
 */
using System;
using System.Collections.Generic;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        
        /// <summary>
        /// Builds the PathFollower binding. The unsafe modifier is required because Vector2
        /// arguments are read, and the Update result written, through raw pointers obtained from
        /// api.CheckVal. Local functions declared after the return are still usable in the table
        /// above, because C# lets a block reference its local functions before their declaration.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Scene_PathFollower(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Starts as null and is assigned only after AddGenType returns. Anything placed in the
            // table that needs the final metatable object must therefore read it later rather than
            // now.
            LuaApi.LuaMeta metaObj = null;
            
            // This local function closes over the variable metaObj, not its current value.
            // CreateReserve can therefore reach the finished metatable object even though the
            // table is built before that object exists. Passing metaObj itself at this point would
            // pass null.
            LuaApi.LuaMeta GetMetaObj() => metaObj;
            
            // Methods keep their C# names, fields appear as get_/set_ pairs, and the constructor
            // is exposed as create. free and __close share closeFunc, so an explicit free and
            // leaving a to-be-closed scope run the same handler, and __gc uses gcFunc. The
            // trailing default LuaRegister is the empty entry that ends the list, as Lua
            // registration arrays require.
            var tile_set_glued_cache_methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.PathFollower>() },
                new LuaRegister { name = "GetTotalLength", function = IntPathFollowerGetTotalLength },
                new LuaRegister { name = "CalculatePathIteration", function = IntPathFollowerCalculatePathIteration },
                new LuaRegister { name = "ClearPath", function = IntPathFollowerClearPath },
                new LuaRegister { name = "BeginAddingObstacles", function = IntPathFollowerBeginAddingObstacles },
                new LuaRegister { name = "DoneAddingObstacles", function = IntPathFollowerDoneAddingObstacles },
                new LuaRegister { name = "ClearObstacles", function = IntPathFollowerClearObstacles },
                new LuaRegister { name = "Update", function = IntPathFollowerUpdate },
                new LuaRegister { name = "DrawDebug", function = IntPathFollowerDrawDebug },
                new LuaRegister { name = "create", function = IntPathFollowerNew },
                new LuaRegister { name = "get_IsScheduled", function = Int_get_IsScheduled },
                new LuaRegister { name = "get_NodeCount", function = Int_get_NodeCount },
                new LuaRegister { name = "get_neighborsRequest", function = Int_get_neighborsRequest },
                new LuaRegister { name = "set_isComplete", function = Int_set_isComplete },
                new LuaRegister { name = "get_isComplete", function = Int_get_isComplete },
                new LuaRegister { name = "set_maxIterations", function = Int_set_maxIterations },
                new LuaRegister { name = "get_maxIterations", function = Int_get_maxIterations },
                new LuaRegister { name = "set_pathCrawlerSpeed", function = Int_set_pathCrawlerSpeed },
                new LuaRegister { name = "get_pathCrawlerSpeed", function = Int_get_pathCrawlerSpeed },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };
            
            // The metatable object returned by AddGenType is stored here. From this point,
            // GetMetaObj returns it to CreateReserve.
            metaObj = api.AddGenType(typeof(Monster.Scene.PathFollower), metaName, tile_set_glued_cache_methods, 0);
            // metaName is what AddGenType received. shortName is only the global name scripts use
            // to reach the type.
            metaObj.SetGlobal(shortName);
            return metaObj;

            // The IntPtr parameter is not read. Every handler in this file works on the stack
            // through the class's lua member.
            int IntPathFollowerGetTotalLength(IntPtr state)
            {
                try
                {
                    // Slot 1 must hold a PathFollower, which CheckObj converts to the C# instance.
                    // Any argument count or type mismatch surfaces from these Check calls.
                    var object_to_get = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    var return_value = object_to_get.GetTotalLength();
                    // PushNumber carries the length as a Lua float, and the return value of 1
                    // tells Lua that one value is on the stack.
                    lua.PushNumber(return_value);
                    return 1;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int IntPathFollowerCalculatePathIteration(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    var return_value = object_to_get.CalculatePathIteration();
                    // The bool from a single CalculatePathIteration call becomes one Lua boolean
                    // result. Any repetition of calls is up to the script.
                    lua.PushBoolean(return_value);
                    return 1;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int IntPathFollowerClearPath(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    // Dereferencing the Vector2 pointer from CheckVal copies the struct into a
                    // local. ClearPath therefore receives a value, and the Lua-side vector is not
                    // touched.
                    var newCrawlee = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                    object_to_get.ClearPath(newCrawlee);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                // ClearPath returns nothing, so Lua sees zero results.
                return 0;
            }

            int IntPathFollowerBeginAddingObstacles(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    // BeginAddingObstacles and DoneAddingObstacles are bound as separate calls.
                    // This layer adds no check that they are paired or ordered; the script decides
                    // when each runs.
                    object_to_get.BeginAddingObstacles();
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int IntPathFollowerDoneAddingObstacles(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    object_to_get.DoneAddingObstacles();
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int IntPathFollowerClearObstacles(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    // ClearObstacles takes only the receiver and returns nothing to Lua.
                    object_to_get.ClearObstacles();
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            // Expected Lua arguments are self, crawlee, pathfindEnd, gridSize,
            // movePointDistanceThresh, and then a Vector2 that receives the answer. The result
            // comes back through that sixth argument, not as a return value.
            int IntPathFollowerUpdate(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    // Both vectors are copied out of their Lua-held storage, so Update cannot
                    // change the script's crawlee or pathfindEnd through these locals.
                    var crawlee = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                    var pathfindEnd = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                    // Lua numbers arrive as doubles and are narrowed to float at the call. A
                    // gridSize of 16 passes as 16f exactly, while values needing more than float
                    // precision are rounded.
                    var gridSize = lua.CheckNumber(4);
                    var movePointDistanceThresh = lua.CheckNumber(5);
                    // The next statement writes the result through the pointer for slot 6 instead
                    // of pushing it. This overwrites the caller's Vector2 in place, so the handler
                    // returns 0 and the script reads the answer from the vector it passed.
                    var retVal = object_to_get.Update(crawlee, pathfindEnd, (float)gridSize, (float)movePointDistanceThresh);
                    *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6)) = retVal;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int IntPathFollowerDrawDebug(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    // Slot 2 must resolve to a BatchManager, which is handed to DrawDebug
                    // unchanged.
                    var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                    object_to_get.DrawDebug(batch);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            // Constructor binding. Slot 1 is read by CheckMeta, which yields the metatable object
            // and a handle, so constructor arguments start at slot 2.
            int IntPathFollowerNew(IntPtr state)
            {
                try
                {
                    int new_object_handle;
                    var new_object_meta = api.CheckMeta(lua, 1, out new_object_handle);
                    var game = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    var pps = api.CheckObj<Monster.Scene.Pathfinder>(lua, 3);
                    // neighborsRequest must resolve through CheckObj as a
                    // Pathfinder.OnNeighborsRequest.
                    var neighborsRequest = api.CheckObj<Monster.Scene.Pathfinder.OnNeighborsRequest>(lua, 4);
                    // The cast truncates the long from CheckInteger. Values outside int range
                    // wrap; for example, 4294967297 becomes 1.
                    var neighborAmount = (int)lua.CheckInteger(5);
                    var pathCrawlerSpeed = lua.CheckNumber(6);
                    // The new instance is attached to the handle with SetObj, and nothing is
                    // pushed. The handler returns 0 and the script reaches the object through what
                    // it supplied in slot 1.
                    new_object_meta.SetObj(new_object_handle, new Monster.Scene.PathFollower(game, pps, neighborsRequest, neighborAmount, (float)pathCrawlerSpeed));
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_IsScheduled(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    // IsScheduled is exposed only as a getter; no set_IsScheduled is registered.
                    var return_val = object_to_access.IsScheduled;
                    lua.PushBoolean(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_get_NodeCount(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    var return_val = object_to_access.NodeCount;
                    // PushInteger takes a long, so the count widens without loss.
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_get_neighborsRequest(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    // The delegate is written into the destination the caller provides at slot 2
                    // instead of being pushed, hence the return of 0. No setter is registered, so
                    // scripts can read this field but cannot replace it.
                    api.SetObj(lua, 2, object_to_access.neighborsRequest);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_set_isComplete(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    // ToBoolean uses Lua truthiness: only nil and false give false, so passing 0
                    // sets isComplete to true. A missing second argument reads as false instead of
                    // raising an error, unlike the Check-based setters.
                    object_to_access.isComplete = lua.ToBoolean(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_isComplete(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    var return_val = object_to_access.isComplete;
                    lua.PushBoolean(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_maxIterations(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    // CheckInteger accepts a float only if it has an exact integer value, so 3.0
                    // is stored as 3 and 2.5 is rejected. The int cast then truncates as in the
                    // constructor.
                    object_to_access.maxIterations = (int)lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_maxIterations(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    var return_val = object_to_access.maxIterations;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_pathCrawlerSpeed(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    // The double from Lua is narrowed to float, matching the cast the constructor
                    // applies to the same value.
                    object_to_access.pathCrawlerSpeed = (float)lua.CheckNumber(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_pathCrawlerSpeed(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.PathFollower>(lua, 1);
                    var return_val = object_to_access.pathCrawlerSpeed;
                    lua.PushNumber(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }
        }
        
        /// <summary>
        /// Exposes three constants as getter functions only. Unlike the other generators here, it
        /// registers no create or isType entry.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Scene_TileTypeLimits(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            
            LuaApi.LuaMeta GetMetaObj() => metaObj;
            
            var tile_set_glued_cache_methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) },
                new LuaRegister { name = "get_PIPES_MIN", function = IntTileTypeLimitsget_PIPES_MIN },
                new LuaRegister { name = "get_PIPES_MAX", function = IntTileTypeLimitsget_PIPES_MAX },
                new LuaRegister { name = "get_DECORATION_MIN", function = IntTileTypeLimitsget_DECORATION_MIN },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };
            
            // The last argument is 4 here, while every other generator in this file passes 0.
            metaObj = api.AddGenType(typeof(Monster.Scene.TileTypeLimits), metaName, tile_set_glued_cache_methods, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;

            int IntTileTypeLimitsget_PIPES_MIN(IntPtr state)
            {
                try
                {
                    // The number is a literal in this handler and is not read from TileTypeLimits,
                    // so any change to the C# value must be repeated here by hand. None of these
                    // three getters reads the stack, so they work with or without a receiver.
                    lua.PushInteger(51);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int IntTileTypeLimitsget_PIPES_MAX(IntPtr state)
            {
                try
                {
                    // Like the minimum, this maximum is pushed as a fixed literal, so it only
                    // changes when this handler is edited.
                    lua.PushInteger(62);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int IntTileTypeLimitsget_DECORATION_MIN(IntPtr state)
            {
                try
                {
                    // Also a fixed literal, independent of the two pipe getters even where the
                    // numbers coincide.
                    lua.PushInteger(51);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }
        }
        
        /// <summary>
        /// Builds the TileData binding, with a setter and a getter for each instance field, the
        /// static mask as a getter only, and both IsPipe overloads.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Scene_TileData(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            
            LuaApi.LuaMeta GetMetaObj() => metaObj;
            
            // The two static IsPipe overloads cannot share a Lua name, so the one taking a
            // TileData object is registered as IsPipe_0.
            var tile_set_glued_cache_methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.TileData>() },
                new LuaRegister { name = "IsPipe", function = IntTileDataIsPipe },
                new LuaRegister { name = "IsPipe_0", function = IntTileDataIsPipe_0 },
                new LuaRegister { name = "create", function = IntTileDataNew },
                new LuaRegister { name = "set_material", function = Int_set_material },
                new LuaRegister { name = "get_material", function = Int_get_material },
                new LuaRegister { name = "set_mask", function = Int_set_mask },
                new LuaRegister { name = "get_mask", function = Int_get_mask },
                new LuaRegister { name = "set_isOverlay", function = Int_set_isOverlay },
                new LuaRegister { name = "get_isOverlay", function = Int_get_isOverlay },
                new LuaRegister { name = "set_canClimb", function = Int_set_canClimb },
                new LuaRegister { name = "get_canClimb", function = Int_get_canClimb },
                new LuaRegister { name = "set_isPipe", function = Int_set_isPipe },
                new LuaRegister { name = "get_isPipe", function = Int_get_isPipe },
                new LuaRegister { name = "set_pixelCollisionMask", function = Int_set_pixelCollisionMask },
                new LuaRegister { name = "get_pixelCollisionMask", function = Int_get_pixelCollisionMask },
                new LuaRegister { name = "set_collisionSegments", function = Int_set_collisionSegments },
                new LuaRegister { name = "get_collisionSegments", function = Int_get_collisionSegments },
                new LuaRegister { name = "set_tileSetX", function = Int_set_tileSetX },
                new LuaRegister { name = "get_tileSetX", function = Int_get_tileSetX },
                new LuaRegister { name = "set_tileSetY", function = Int_set_tileSetY },
                new LuaRegister { name = "get_tileSetY", function = Int_get_tileSetY },
                new LuaRegister { name = "set_occlusion", function = Int_set_occlusion },
                new LuaRegister { name = "get_occlusion", function = Int_get_occlusion },
                new LuaRegister { name = "set_type", function = Int_set_type },
                new LuaRegister { name = "get_type", function = Int_get_type },
                new LuaRegister { name = "get_emptyCollisionMask", function = Int_get_emptyCollisionMask },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };
            
            metaObj = api.AddGenType(typeof(Monster.Scene.TileData), metaName, tile_set_glued_cache_methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;

            // Overload taking a raw number. No receiver is read, because TileData.IsPipe is called
            // statically.
            int IntTileDataIsPipe(IntPtr state)
            {
                try
                {
                    // The uint cast wraps negatives: -1 from Lua reaches IsPipe as 4294967295.
                    var primitive_0_0 = (uint)lua.CheckInteger(1);
                    var retVal = Monster.Scene.TileData.IsPipe(primitive_0_0);
                    lua.PushBoolean(retVal);
                    return 1;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }
            
            int IntTileDataIsPipe_0(IntPtr state)
            {
                try
                {
                    // In this variant, slot 1 must be a TileData object rather than a number.
                    // Calling the wrong variant fails the argument check.
                    var t_0 = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    var retVal = Monster.Scene.TileData.IsPipe(t_0);
                    lua.PushBoolean(retVal);
                    return 1;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }
            
            int IntTileDataNew(IntPtr state)
            {
                try
                {
                    int new_object_handle;
                    var new_object_meta = api.CheckMeta(lua, 1, out new_object_handle);

                    // Uses the parameterless constructor. Fields are filled in afterwards through
                    // the set_ entries.
                    new_object_meta.SetObj(new_object_handle, new Monster.Scene.TileData());
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }
            
            int Int_set_material(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    // The uint cast wraps out-of-range input; for example, -2 is stored as
                    // 4294967294.
                    object_to_access.material = (uint)lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_material(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    var return_val = object_to_access.material;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_mask(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    // The byte cast keeps only the low 8 bits, so 300 is stored as 44 and -1 as
                    // 255.
                    object_to_access.mask = (byte)lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_mask(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    var return_val = object_to_access.mask;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_isOverlay(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    // isOverlay is a uint field, not a bool. Scripts must pass a number, and Lua
                    // true or false would fail CheckInteger.
                    object_to_access.isOverlay = (uint)lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_isOverlay(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    var return_val = object_to_access.isOverlay;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_canClimb(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    // Like isOverlay, canClimb is numeric on the Lua side. Negative input wraps
                    // through the uint cast.
                    object_to_access.canClimb = (uint)lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_canClimb(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    var return_val = object_to_access.canClimb;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_isPipe(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    // Unlike isOverlay and canClimb, isPipe is a bool and goes through Lua
                    // truthiness, so 0 stores true.
                    object_to_access.isPipe = lua.ToBoolean(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_isPipe(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    var return_val = object_to_access.isPipe;
                    lua.PushBoolean(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_pixelCollisionMask(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    // Same 8-bit truncation as mask; for example, 256 is stored as 0.
                    object_to_access.pixelCollisionMask = (byte)lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_pixelCollisionMask(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    var return_val = object_to_access.pixelCollisionMask;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_collisionSegments(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    // Slot 2 must resolve to a TileCollision object, which is assigned to the
                    // field.
                    object_to_access.collisionSegments = api.CheckObj<Monster.Scene.TileCollision>(lua, 2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_collisionSegments(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    var l_return_val = object_to_access.collisionSegments;
                    // The value is returned by writing into the caller's object at slot 2, not by
                    // pushing, so Lua sees zero results.
                    api.SetObj(lua, 2, l_return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_set_tileSetX(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    // tileSetX and tileSetY share the uint cast, so negative coordinates wrap to
                    // large values.
                    object_to_access.tileSetX = (uint)lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_tileSetX(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    var return_val = object_to_access.tileSetX;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_tileSetY(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    // Same conversion as tileSetX; -1 becomes 4294967295.
                    object_to_access.tileSetY = (uint)lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_tileSetY(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    var return_val = object_to_access.tileSetY;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_occlusion(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    // occlusion goes through the same uint cast as material.
                    object_to_access.occlusion = (uint)lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_occlusion(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    var return_val = object_to_access.occlusion;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_type(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    // The value is read as int first and then cast to the enum.
                    var l_val = (int)lua.CheckInteger(2);
                    // C# enums accept any value of their underlying type, so an undefined number
                    // such as 999 is stored without complaint.
                    object_to_access.type = (Monster.Scene.TileType)l_val;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_type(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileData>(lua, 1);
                    // The enum returns as its underlying int, the same form set_type accepts, so a
                    // get then set round-trips.
                    var return_val = (int)object_to_access.type;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_get_emptyCollisionMask(IntPtr state)
            {
                try
                {
                    // This is a static field, so slot 1 is not checked and the getter works with
                    // no arguments. No setter is registered.
                    var return_val = Monster.Scene.TileData.emptyCollisionMask;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }
        }
        
        /// <summary>
        /// Builds the TileSetGluedCache binding, with only a constructor and the IsGlued query
        /// besides the shared entries.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Scene_TileSetGluedCache(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            
            LuaApi.LuaMeta GetMetaObj() => metaObj;
            
            var tile_set_glued_cache_methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.TileSetGluedCache>() },
                new LuaRegister { name = "IsGlued", function = IntTileSetGluedCacheIsGlued },
                new LuaRegister { name = "create", function = IntTileSetGluedCacheNew },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };
            
            metaObj = api.AddGenType(typeof(Monster.Scene.TileSetGluedCache), metaName, tile_set_glued_cache_methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;

            int IntTileSetGluedCacheIsGlued(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.TileSetGluedCache>(lua, 1);
                    // tileSetX is cast to int, not uint as in TileSet's six-argument IsGlued, so
                    // -1 arrives as -1 here.
                    var tileSetX = (int)lua.CheckInteger(2);
                    // tileSetAlternateIndex and material use uint casts, so negative input wraps.
                    var tileSetAlternateIndex = (uint)lua.CheckInteger(3);
                    var material = (uint)lua.CheckInteger(4);
                    var neighborLoc = (int)lua.CheckInteger(5);
                    // The four arguments are in the same order as TileSet's IsGlued_0 handler,
                    // which makes the two calls interchangeable from a script's point of view.
                    var retVal = object_to_get.IsGlued(tileSetX, tileSetAlternateIndex, material, neighborLoc);
                    lua.PushBoolean(retVal);
                    return 1;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int IntTileSetGluedCacheNew(IntPtr state)
            {
                try
                {
                    int new_object_handle;
                    var new_object_meta = api.CheckMeta(lua, 1, out new_object_handle);
                    // The TileSet in slot 2 becomes the constructor's parent argument. The cache
                    // itself is reached through the handle resolved from slot 1.
                    var parent = api.CheckObj<Monster.Scene.TileSet>(lua, 2);

                    new_object_meta.SetObj(new_object_handle, new Monster.Scene.TileSetGluedCache(parent));
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }
        }
        
        /// <summary>
        /// Builds the TileSet binding. Two overload pairs are split by name suffix, and every field
        /// is exposed as a getter only, so scripts cannot change name, size or GID values.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Scene_TileSet(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            
            LuaApi.LuaMeta GetMetaObj() => metaObj;
            
            var tile_set_methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.TileSet>() },
                new LuaRegister { name = "BuildGluedCache", function = IntTileSetBuildGluedCache },
                new LuaRegister { name = "IsGlued", function = IntTileSetIsGlued },
                new LuaRegister { name = "IsGlued_0", function = IntTileSetIsGlued_0 },
                new LuaRegister { name = "GetTileData", function = IntTileSetGetTileData },
                new LuaRegister { name = "GetTileData_0", function = IntTileSetGetTileData_0 },
                new LuaRegister { name = "ReadCollisions", function = IntTileSetReadCollisions },
                new LuaRegister { name = "Uninitialize", function = IntTileSetUninitialize },
                new LuaRegister { name = "get_name", function = Int_get_name },
                new LuaRegister { name = "get_cols", function = Int_get_cols },
                new LuaRegister { name = "get_colsBits", function = Int_get_colsBits },
                new LuaRegister { name = "get_rows", function = Int_get_rows },
                new LuaRegister { name = "get_firstGID", function = Int_get_firstGID },
                new LuaRegister { name = "get_tileMapData", function = Int_get_tileMapData },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };
            
            metaObj = api.AddGenType(typeof(Monster.Scene.TileSet), metaName, tile_set_methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
            
            int IntTileSetBuildGluedCache(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    // BuildGluedCache takes only the receiver and returns nothing to Lua.
                    object_to_get.BuildGluedCache();
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }
            
            // Six-argument IsGlued, registered under the plain name. Every argument except
            // neighborLocation is cast to uint, so an offset of -1 reaches the call as 4294967295.
            int IntTileSetIsGlued(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    var tileSetX = (uint)lua.CheckInteger(2);
                    var tileSetAlternateIndex = (uint)lua.CheckInteger(3);
                    var material = (uint)lua.CheckInteger(4);
                    var targetTileSetXOffset = (uint)lua.CheckInteger(5);
                    var targetTileSetYOffset = (uint)lua.CheckInteger(6);
                    // neighborLocation stays a signed int in both overloads.
                    var neighborLocation = (int)lua.CheckInteger(7);
                    var retVal = object_to_get.IsGlued(tileSetX, tileSetAlternateIndex, material, targetTileSetXOffset, targetTileSetYOffset, neighborLocation);
                    lua.PushBoolean(retVal);
                    return 1;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }
            
            // Four-argument overload, registered as IsGlued_0. tileSetX is cast to int here, so -1
            // stays -1, unlike in the six-argument handler above.
            int IntTileSetIsGlued_0(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    var tileSetX = (int)lua.CheckInteger(2);
                    var tileSetAlternateIndex = (uint)lua.CheckInteger(3);
                    var material = (uint)lua.CheckInteger(4);
                    var neighborLocation = (int)lua.CheckInteger(5);
                    var retVal = object_to_get.IsGlued(tileSetX, tileSetAlternateIndex, material, neighborLocation);
                    lua.PushBoolean(retVal);
                    return 1;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }
            
            // Looks up by a single uint id. The TileData result is written into the destination at
            // slot 3 rather than pushed, so the handler returns 0.
            int IntTileSetGetTileData(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    var locationId = (uint)lua.CheckInteger(2);
                    var retVal = object_to_get.GetTileData(locationId);
                    api.SetObj(lua, 3, retVal);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }
            
            // Two-coordinate overload. Its inputs fill slots 2 and 3, so the destination for the
            // result moves to slot 4.
            int IntTileSetGetTileData_0(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    // Both coordinates use int casts, so negative values reach GetTileData
                    // unchanged.
                    var tsx = (int)lua.CheckInteger(2);
                    var tsy = (int)lua.CheckInteger(3);
                    var retVal = object_to_get.GetTileData(tsx, tsy);
                    api.SetObj(lua, 4, retVal);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }
            
            int IntTileSetReadCollisions(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    var locationId = (uint)lua.CheckInteger(2);
                    // Slot 3 must resolve to a reader TiledTile, which ReadCollisions receives
                    // together with the id from slot 2.
                    var tile = api.CheckObj<Monster.Scene.Reader.TiledTile>(lua, 3);
                    object_to_get.ReadCollisions(locationId, tile);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }
            
            int IntTileSetUninitialize(IntPtr state)
            {
                try
                {
                    var object_to_get = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    // Uninitialize takes only the receiver and returns nothing to Lua.
                    object_to_get.Uninitialize();
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_name(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    var return_val = object_to_access.name;
                    // Pushes the name as a Lua string.
                    lua.PushString(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_get_cols(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    var return_val = object_to_access.cols;
                    // PushInteger takes a long, so cols, colsBits, rows and firstGID all widen
                    // without loss.
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_get_colsBits(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    var return_val = object_to_access.colsBits;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_get_rows(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    var return_val = object_to_access.rows;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_get_firstGID(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    var return_val = object_to_access.firstGID;
                    lua.PushInteger(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_get_tileMapData(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.TileSet>(lua, 1);
                    // tileMapData is written into the caller's object at slot 2 rather than
                    // pushed, so Lua sees zero results.
                    api.SetObj(lua, 2, object_to_access.tileMapData);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }
        }
        
        /// <summary>
        /// Builds the RawObjectType binding, with a parameterless constructor and get/set pairs for
        /// color, name and properties.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawObjectType(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            
            LuaApi.LuaMeta GetMetaObj() => metaObj;
            
            var tile_set_glued_cache_methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.RawObjectType>() },
                new LuaRegister { name = "create", function = IntRawObjectTypeNew },
                new LuaRegister { name = "set_color", function = Int_set_color },
                new LuaRegister { name = "get_color", function = Int_get_color },
                new LuaRegister { name = "set_name", function = Int_set_name },
                new LuaRegister { name = "get_name", function = Int_get_name },
                new LuaRegister { name = "set_properties", function = Int_set_properties },
                new LuaRegister { name = "get_properties", function = Int_get_properties },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };
            
            metaObj = api.AddGenType(typeof(Monster.Scene.Reader.RawObjectType), metaName, tile_set_glued_cache_methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;

            int IntRawObjectTypeNew(IntPtr state)
            {
                try
                {
                    int new_object_handle;
                    var new_object_meta = api.CheckMeta(lua, 1, out new_object_handle);

                    // Constructed empty. The three fields are filled afterwards through the set_
                    // entries.
                    new_object_meta.SetObj(new_object_handle, new Monster.Scene.Reader.RawObjectType());
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_set_color(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.Reader.RawObjectType>(lua, 1);
                    // CheckString raises an error on nil, so a script cannot set color to null
                    // this way. A number argument is accepted and converted to its string form.
                    object_to_access.color = lua.CheckString(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_color(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.Reader.RawObjectType>(lua, 1);
                    var return_val = object_to_access.color;
                    lua.PushString(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_name(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.Reader.RawObjectType>(lua, 1);
                    // Same conversion as color: nil is rejected, and numbers become strings.
                    object_to_access.name = lua.CheckString(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            // This Int_get_name is local to the RawObjectType generator, so it does not clash with
            // the TileSet handler of the same name.
            int Int_get_name(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.Reader.RawObjectType>(lua, 1);
                    var return_val = object_to_access.name;
                    lua.PushString(return_val);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }

            int Int_set_properties(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.Reader.RawObjectType>(lua, 1);
                    // Slot 2 must resolve to a List of RawTiledObjectProperty, which is assigned
                    // to the field.
                    object_to_access.properties = api.CheckObj<List<Monster.Scene.Reader.RawTiledObjectProperty>>(lua, 2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }

            int Int_get_properties(IntPtr state)
            {
                try
                {
                    var object_to_access = api.CheckObj<Monster.Scene.Reader.RawObjectType>(lua, 1);
                    // The list is written into the caller's object at slot 2, following the same
                    // no-push convention as the other object-valued getters.
                    api.SetObj(lua, 2, object_to_access.properties);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }
        }
    }
}
