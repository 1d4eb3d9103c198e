/*
 * Exposes Obstacle objects to Lua by building a table of named C# callbacks and registering it as
 * a generated type. Each callback follows the same pattern: it reads the receiver from stack slot
 * 1 and the arguments from the following slots, calls the matching Obstacle method or property,
 * and hands the result back to Lua. Simple values are pushed directly. Object results such as
 * ObjectSystem, ObstacleBody, AABB and Vector2 are written into a destination object that the
 * script passes in the slot after the last argument. Exceptions are caught in each callback and
 * passed to HandleError. The table is registered through api.AddGenType only after every entry is
 * built.
 */
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Microsoft.Xna.Framework.Audio;
using System;

namespace MonsterGenerated.Lua {
internal partial class Bindings {
    /// <summary>
    /// Builds and registers the Lua type for Obstacle and returns its LuaMeta. metaName is passed
    /// to AddGenType and shortName to SetGlobal. The three optional LuaMeta parameters default to
    /// null.
    /// </summary>
    private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Obstacle(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
    {
        // metaObj starts as null and is assigned only at the end, after AddGenType. Entries that
        // need the type's own metadata therefore cannot capture it directly while the table is
        // being built.
        Monster.Engine.LuaApi.LuaMeta metaObj = null;
        // The lambda captures the local variable, not its current value. Code calling meta1 later
        // sees the LuaMeta assigned at the end, but a call made before AddGenType returns would
        // still get null.
        var meta1 = new Func<Monster.Engine.LuaApi.LuaMeta>(() => metaObj);

        // The registration list pairs each Lua-visible name with its callback. Property reads use
        // a "get_" prefix, and the list ends with the metamethods and a null sentinel.
        LuaRegister[] regs = new LuaRegister[] {
            new LuaRegister { name = "reserve", function =  CreateReserve(meta1) },
            new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Obstacle>() },
            new LuaRegister { name = "CreateParentObjectSystem", function = (state) => {
                try {
                    // Slot 1 always holds the receiver. Each callback unwraps it with CheckObj for
                    // the exact Obstacle type before it touches any argument.
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Monster.Gameplay.Management.ObjectSystem result = ct1.CreateParentObjectSystem();
                    int resultElemSize;
                    // The ObjectSystem result is not pushed as a new value. CheckMeta reads the
                    // destination at slot 2, reports its element size through resultElemSize, and
                    // SetObj stores the result into it.
                    api.CheckMeta(lua, 2, out resultElemSize).SetObj(resultElemSize, result);
                }
                catch (Exception e)
                {
                    // Any .NET exception from the Obstacle call or from argument checking ends up
                    // here, so it does not escape the callback.
                    HandleError(e);
                }
                // The return value tells Lua how many results the call has. Getters and
                // result-producing calls return 1, and methods with no result return 0.
                return 1;
            } },
            new LuaRegister { name = "GetRequiredDashLevel", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    int result = ct1.GetRequiredDashLevel();
                    // The C# int is pushed as a Lua integer without conversion loss, because every
                    // int fits in Lua's 64-bit integer.
                    lua.PushInteger(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "GetRequiredTentacleVortexLevel", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    // Same shape as GetRequiredDashLevel: the receiver is the only input, and one
                    // integer comes back.
                    int result = ct1.GetRequiredTentacleVortexLevel();
                    lua.PushInteger(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "InitializeForLoad", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    // InitializeForLoad and Initialize both take an ObjectSystem at slot 2 and
                    // produce nothing. The binding does not enforce which one a script calls, or
                    // in what order.
                    Monster.Gameplay.Management.ObjectSystem arg1 = api.CheckObj<Monster.Gameplay.Management.ObjectSystem>(lua, 2);
                    ct1.InitializeForLoad(arg1);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                // No value is returned to Lua because InitializeForLoad has no result.
                return 0;
            } },
            new LuaRegister { name = "Initialize", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Monster.Gameplay.Management.ObjectSystem arg1 = api.CheckObj<Monster.Gameplay.Management.ObjectSystem>(lua, 2);
                    ct1.Initialize(arg1);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "GetBody", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    // CheckInteger yields a 64-bit value, and the cast keeps only the low 32 bits
                    // in an unchecked context. For example, 4294967298 reaches GetBody as 2.
                    int arg1 = (int)lua.CheckInteger(2);
                    ObstacleBody result = ct1.GetBody(arg1);
                    int resultElemSize;
                    // The destination moves to slot 3 because the index takes slot 2. The
                    // destination always sits right after the last input.
                    api.CheckMeta(lua, 3, out resultElemSize).SetObj(resultElemSize, result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "GetClosestBody", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    // The Vector2 arrives as a wrapped object through CheckObj rather than as two
                    // separate numbers. Scripts must pass a Vector2 instance, not x and y.
                    Microsoft.Xna.Framework.Vector2 arg1 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 2);
                    ObstacleBody result = ct1.GetClosestBody(arg1);
                    int resultElemSize;
                    // The nearest-body result is written into the destination at slot 3, the same
                    // way as in GetBody.
                    api.CheckMeta(lua, 3, out resultElemSize).SetObj(resultElemSize, result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "TeleportMiddleTo", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Microsoft.Xna.Framework.Vector2 arg1 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 2);
                    // TeleportMiddleTo mutates the obstacle and reports zero results.
                    ct1.TeleportMiddleTo(arg1);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "ComputeAABB", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    // ComputeAABB takes no arguments, so its destination object is at slot 2.
                    Monster.Engine.Geometry.AABB result = ct1.ComputeAABB();
                    int resultElemSize;
                    api.CheckMeta(lua, 2, out resultElemSize).SetObj(resultElemSize, result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "SetCustomConfig", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    // The config must be a wrapped ObstacleConfig, which is the type registered by
                    // Generate_Monster_Gameplay_Objects_ObstacleConfig. A plain Lua table fails
                    // the CheckObj type check.
                    Monster.Gameplay.Objects.ObstacleConfig arg1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 2);
                    ct1.SetCustomConfig(arg1);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "UnattachByTentacleVortex", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Monster.Gameplay.Management.GameInfo arg1 = api.CheckObj<Monster.Gameplay.Management.GameInfo>(lua, 2);
                    // The two Vector2 values are read from slots 3 and 4, in that order, after the
                    // GameInfo at slot 2.
                    Microsoft.Xna.Framework.Vector2 arg2 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 3);
                    Microsoft.Xna.Framework.Vector2 arg3 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 4);
                    ct1.UnattachByTentacleVortex(arg1, arg2, arg3);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "Unattach", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Microsoft.Xna.Framework.Vector2 arg1 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 2);
                    Microsoft.Xna.Framework.Vector2 arg2 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 3);
                    // Unattach takes the same two vectors as UnattachByTentacleVortex, but without
                    // the GameInfo, so they sit at slots 2 and 3.
                    ct1.Unattach(arg1, arg2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "OnChamberActivate", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    // The chamber activate and deactivate calls take only the receiver and return
                    // nothing.
                    ct1.OnChamberActivate();
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "OnChamberDeactivate", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    ct1.OnChamberDeactivate();
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "Pull", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Monster.Gameplay.Management.GameInfo arg1 = api.CheckObj<Monster.Gameplay.Management.GameInfo>(lua, 2);
                    // Pull needs only the GameInfo at slot 2.
                    ct1.Pull(arg1);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "TearOff", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Microsoft.Xna.Framework.Vector2 arg1 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 2);
                    Microsoft.Xna.Framework.Vector2 arg2 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 3);
                    // TearOff reads its two vectors from slots 2 and 3.
                    ct1.TearOff(arg1, arg2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "ShotgunImpact", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Microsoft.Xna.Framework.Vector2 arg1 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 2);
                    // Lua numbers are doubles, and narrowing to float rounds them. For example,
                    // 0.1 becomes about 0.100000001.
                    float arg2 = (float)lua.CheckNumber(3);
                    float arg3 = (float)lua.CheckNumber(4);
                    ct1.ShotgunImpact(arg1, arg2, arg3);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "Update", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Monster.Gameplay.Management.GameInfo arg1 = api.CheckObj<Monster.Gameplay.Management.GameInfo>(lua, 2);
                    ct1.Update(arg1);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "Draw", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Monster.Engine.UtilTypes.IRenderTarget2D arg1 = api.CheckObj<Monster.Engine.UtilTypes.IRenderTarget2D>(lua, 2);
                    // Casting through byte keeps only the low 8 bits of the integer. For example,
                    // 257 becomes ScreenMask value 1, and -1 becomes 255.
                    ScreenMask arg2 = (ScreenMask)(byte)lua.CheckInteger(3);
                    ct1.Draw(arg1, arg2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "DrawDebug", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    // DevFlags comes from slot 2 and the render target from slot 3, which is the
                    // reverse of Draw's order.
                    Monster.Gameplay.Management.Dev.DevFlags arg1 = api.CheckObj<Monster.Gameplay.Management.Dev.DevFlags>(lua, 2);
                    Monster.Engine.UtilTypes.IRenderTarget2D arg2 = api.CheckObj<Monster.Engine.UtilTypes.IRenderTarget2D>(lua, 3);
                    ct1.DrawDebug(arg1, arg2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "_Hurtable_ForceVulnerability", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Monster.Gameplay.Management.GameInfo arg1 = api.CheckObj<Monster.Gameplay.Management.GameInfo>(lua, 2);
                    // Unlike ScreenMask, the damage type is cast straight from the 64-bit integer
                    // with no byte step. The value is not checked against the defined enum
                    // members.
                    Monster.Gameplay.Hurtable_DamageType arg2 = (Monster.Gameplay.Hurtable_DamageType)lua.CheckInteger(3);
                    int arg3 = (int)lua.CheckInteger(4);
                    ct1._Hurtable_ForceVulnerability(arg1, arg2, arg3);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "_Hurtable_AbsorbsDamage", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Monster.Gameplay.Management.GameInfo arg1 = api.CheckObj<Monster.Gameplay.Management.GameInfo>(lua, 2);
                    Monster.Gameplay.Hurtable_DamageType arg2 = (Monster.Gameplay.Hurtable_DamageType)lua.CheckInteger(3);
                    // The boolean result is pushed directly, so the method's return value is the
                    // callback's single result.
                    lua.PushBoolean(ct1._Hurtable_AbsorbsDamage(arg1, arg2));
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "_Hurtable_Hurt", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Monster.Gameplay.Management.GameInfo arg1 = api.CheckObj<Monster.Gameplay.Management.GameInfo>(lua, 2);
                    Monster.Gameplay.Hurtable_DamageType arg2 = (Monster.Gameplay.Hurtable_DamageType)lua.CheckInteger(3);
                    int arg3 = (int)lua.CheckInteger(4);
                    // With GameInfo, damage type and amount in slots 2 to 4, the two vectors land
                    // at slots 5 and 6.
                    Microsoft.Xna.Framework.Vector2 arg4 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 5);
                    Microsoft.Xna.Framework.Vector2 arg5 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 6);
                    lua.PushBoolean(ct1._Hurtable_Hurt(arg1, arg2, arg3, arg4, arg5));
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "DamageTornOff", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Monster.Gameplay.Management.GameInfo arg1 = api.CheckObj<Monster.Gameplay.Management.GameInfo>(lua, 2);
                    // The damage amount is narrowed from 64 to 32 bits, the same way as the
                    // GetBody index.
                    int arg2 = (int)lua.CheckInteger(3);
                    Microsoft.Xna.Framework.Vector2 arg3 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 4);
                    Microsoft.Xna.Framework.Vector2 arg4 = api.CheckObj<Microsoft.Xna.Framework.Vector2>(lua, 5);
                    ct1.DamageTornOff(arg1, arg2, arg3, arg4);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "GetMiddlePosition", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    Microsoft.Xna.Framework.Vector2 result = ct1.GetMiddlePosition();
                    int resultElemSize;
                    // GetMiddlePosition writes its Vector2 into a destination at slot 2, not as
                    // two pushed numbers.
                    api.CheckMeta(lua, 2, out resultElemSize).SetObj(resultElemSize, result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "create", function = (state) => {
                try {
                    int thisElemSize;
                    // There is no receiver here. Slot 1 is the destination, and a freshly
                    // constructed Obstacle is stored into it.
                    api.CheckMeta(lua, 1, out thisElemSize).SetObj(thisElemSize, new Monster.Gameplay.Objects.Obstacle());
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                // create reports zero results. The script keeps using the object it passed in slot
                // 1.
                return 0;
            } },
            new LuaRegister { name = "get_Strength", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    // Strength is cast to float before PushNumber widens it back to a Lua double.
                    float result = (float)ct1.Strength;
                    lua.PushNumber(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "get_IsTornOff", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    bool result = (bool)ct1.IsTornOff;
                    lua.PushBoolean(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "get_IsAtLeastDestroyed", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    bool result = (bool)ct1.IsAtLeastDestroyed;
                    lua.PushBoolean(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "get_Count", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    // Count is pushed as an integer after an explicit int cast.
                    int result = (int)ct1.Count;
                    lua.PushInteger(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "get__Hurtable_IsStunned", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    bool result = (bool)ct1._Hurtable_IsStunned;
                    lua.PushBoolean(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "get__Hurtable_IsDead", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    bool result = (bool)ct1._Hurtable_IsDead;
                    lua.PushBoolean(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "get__Material_GetMaterial", function = (state) => {
                try {
                    Monster.Gameplay.Objects.Obstacle ct1 = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 1);
                    // The material is pushed as its byte value, so scripts see a number in the
                    // range 0 to 255, not a name.
                    Monster.Gameplay.MaterialType result = (Monster.Gameplay.MaterialType)ct1._Material_GetMaterial;
                    lua.PushInteger((byte)result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "__close", function = closeFunc },
            new LuaRegister { name = "__gc", function = gcFunc },
            new LuaRegister { name = "free", function = closeFunc },
            new LuaRegister { name = null, function = null },
        };
        // Registration happens here, after every callback exists. Assigning metaObj at this point
        // is what makes the meta1 getter return a real value.
        metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Obstacle), metaName, regs, 0);
        // The metadata is also exposed under shortName before it is returned to the caller.
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
}
}
