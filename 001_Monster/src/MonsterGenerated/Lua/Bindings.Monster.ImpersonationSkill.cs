/*
 * Exposes four gameplay types to Lua scripts by building, for each one, an array of named
 * callbacks and registering it as a generated type. Most callbacks follow one shape: check the
 * receiver at stack index 1, read the remaining arguments from higher indices, call the matching
 * C# member, push any result, and return the count of values left for Lua. Exceptions thrown
 * inside the callbacks defined here are caught and passed to HandleError. Each builder hands its
 * array to api.AddGenType, publishes the returned meta as a global under shortName, and returns
 * it. The api and lua members that every callback uses belong to the partial class Bindings.
 */
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using System;
using System.Runtime.CompilerServices; // Generated code
using System.Runtime.InteropServices;  // Generated code
using System.Threading;                // Generated code
using KeraLua;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        /// <summary>
        /// Registers ImpersonationSkill with six instance methods, a create entry that constructs
        /// one, and the shared reserve, isType, close and gc entries. metaName is passed to
        /// AddGenType, and shortName becomes the global name the meta is published under.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_ImpersonationSkill(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Starts null and is assigned only after AddGenType returns, so any callback that
            // needs the meta must read it through getThis when it runs, never while the array is
            // being built.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable metaObj itself, not its current null value.
            // CreateReserve therefore gets a way to reach the final meta once registration has
            // finished; passing metaObj directly here would hand over null.
            Func<Monster.Engine.LuaApi.LuaMeta> getThis = () => metaObj;

            // Each entry pairs a script-visible name with a callback. The final empty entry must
            // stay last because, as with the Lua C API's luaL_Reg arrays, an entry with a null
            // name ends the list.
            var luaReg = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister () { name = "reserve", function = CreateReserve(getThis) },
                new KeraLua.LuaRegister () { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.ImpersonationSkill>() },
                new KeraLua.LuaRegister ()
                {
                    name = "Update",
                    function = (State) =>
                    {
                        // Any exception from the argument checks or from the call itself is caught
                        // below and routed to HandleError, so it does not leave the callback.
                        try
                        {
                            // Index 1 holds the receiver. A script call written skill:Update(ctrl,
                            // a, b) puts skill there, while skill.Update(ctrl, a, b) shifts every
                            // argument down by one, so the receiver check would see ctrl.
                            Monster.Gameplay.Objects.Monster.ImpersonationSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.ImpersonationSkill>(lua, 1);
                            Monster.Engine.Controller _controller = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                            // ToBoolean follows Lua truthiness, where only nil and false read as
                            // false. For example, skill:Update(ctrl, 0) sets _allowMovement to
                            // true, because 0 is truthy, and _allowInputDuringHitStop to false,
                            // because the missing argument is nil.
                            bool _allowMovement = lua.ToBoolean(3);
                            bool _allowInputDuringHitStop = lua.ToBoolean(4);
                            // Both flags are passed on unchanged; apart from the two object
                            // lookups, this binding adds no checks of its own.
                            _this.Update(_controller, _allowMovement, _allowInputDuringHitStop);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        // Zero tells Lua that the call leaves no results, which matches the void
                        // method. The same value is returned after HandleError has handled an
                        // exception.
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "SavePositions",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.ImpersonationSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.ImpersonationSkill>(lua, 1);
                            // Only the receiver is read, so any extra values a script passes to
                            // SavePositions are ignored by this binding.
                            _this.SavePositions();
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "UpdateDuringImpersonation",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.ImpersonationSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.ImpersonationSkill>(lua, 1);
                            // Only the receiver is read. This binding imposes no order relative to
                            // Update or SavePositions, so any sequencing of these calls is up to
                            // the calling script.
                            _this.UpdateDuringImpersonation();
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "Draw",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.ImpersonationSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.ImpersonationSkill>(lua, 1);
                            // Draw takes a Controller at index 2 and a BatchManager at index 3.
                            // Both are checked before the call, so if a check throws, Draw is
                            // never entered.
                            Monster.Engine.Controller _controller = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                            Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                            _this.Draw(_controller, batch);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "DrawUI",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.ImpersonationSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.ImpersonationSkill>(lua, 1);
                            Monster.Engine.Controller _controller = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                            Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                            // Differs from the Draw binding only in the C# method invoked; the
                            // argument indices, types and checks are identical.
                            _this.DrawUI(_controller, batch);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "Reset",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.ImpersonationSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.ImpersonationSkill>(lua, 1);
                            // Reset is exposed with no arguments and no return value, so a script
                            // cannot tell from the call's result what Reset changed.
                            _this.Reset();
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "create",
                    function = (State) =>
                    {
                        try
                        {
                            // objIndex receives its value from CheckMeta through the out
                            // parameter. The initial 0 is always overwritten, because C# requires
                            // the callee to assign an out parameter before it returns.
                            int objIndex = 0;
                            // Index 1 is checked as a meta rather than as an instance. CheckMeta
                            // also reports objIndex, the slot that SetObj fills below.
                            Monster.Engine.LuaApi.LuaMeta currentMeta = api.CheckMeta(lua, 1, out objIndex);
                            Monster.Engine.GameSystem _game_system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            Monster.Gameplay.Objects.Monster _monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
                            // The constructor runs only after all three lookups succeed; if any of
                            // them throws, no object is built and nothing is stored. Nothing is
                            // pushed, so the new object does not come back to the script as a
                            // return value; it reaches Lua only through the slot that SetObj
                            // fills.
                            currentMeta.SetObj(objIndex, new Monster.Gameplay.Objects.Monster.ImpersonationSkill(_game_system, _monster));
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister () { name = "__close", function = closeFunc },
                new KeraLua.LuaRegister () { name = "__gc", function = gcFunc },
                new KeraLua.LuaRegister () { name = "free", function = closeFunc },
                new KeraLua.LuaRegister (),
            };

            // Passes 0 as the last AddGenType argument; SkillConfig's registration is the only one
            // in this file that passes a different value. Assigning metaObj here is what makes
            // getThis return non-null for the reserve entry.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.ImpersonationSkill), metaName, luaReg, 0);
            // Runs after registration, so the global is published only once metaObj holds the meta
            // that AddGenType returned.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }


        /// <summary>
        /// Registers SkillConfig, which is read through a pointer and so must be an unmanaged
        /// struct. It gets three read-only flags but no create or isType entry, so this table
        /// cannot construct a SkillConfig or type-test one.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_SkillConfig(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> getThis = () => metaObj;

            var luaReg = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister () { name = "reserve", function = CreateReserve(getThis) },
                new KeraLua.LuaRegister ()
                {
                    name = "get_isHeld",
                    function = (State) =>
                    {
                        try
                        {
                            // The unsafe block is required for the pointer cast and dereference.
                            // The cast assumes that the memory address returned by api.CheckVal
                            // holds a SkillConfig laid out as this struct.
                            unsafe
                            {
                                // CheckVal yields an address for argument 1. Reading val->isHeld
                                // copies the field at this moment, so later changes to the struct
                                // are not reflected in the boolean already pushed.
                                Monster.Gameplay.Objects.Monster.SkillConfig* val = (Monster.Gameplay.Objects.Monster.SkillConfig*)api.CheckVal(lua, 1);
                                lua.PushBoolean(val->isHeld);
                            }
                        }
                        catch (Exception ex) { HandleError(ex); }
                        // One result: the boolean just pushed.
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_canProcessCollision",
                    function = (State) =>
                    {
                        try
                        {
                            unsafe
                            {
                                // Uses the same pointer pattern as get_isHeld, reading
                                // canProcessCollision instead.
                                Monster.Gameplay.Objects.Monster.SkillConfig* val = (Monster.Gameplay.Objects.Monster.SkillConfig*)api.CheckVal(lua, 1);
                                lua.PushBoolean(val->canProcessCollision);
                            }
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_canDetectDamage",
                    function = (State) =>
                    {
                        try
                        {
                            unsafe
                            {
                                // None of the three flags has a set_ entry, so Lua can read
                                // SkillConfig through this table but never modify it.
                                Monster.Gameplay.Objects.Monster.SkillConfig* val = (Monster.Gameplay.Objects.Monster.SkillConfig*)api.CheckVal(lua, 1);
                                lua.PushBoolean(val->canDetectDamage);
                            }
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister () { name = "__close", function = closeFunc },
                new KeraLua.LuaRegister () { name = "__gc", function = gcFunc },
                new KeraLua.LuaRegister () { name = "free", function = closeFunc },
                new KeraLua.LuaRegister (),
            };

            // Passes 12 as the last AddGenType argument, where the other three registrations in
            // this file pass 0.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.SkillConfig), metaName, luaReg, 12);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }


        /// <summary>
        /// Registers MonsterSkill with the widest surface in this file: update, draw and collision
        /// callbacks, charge bookkeeping, and read-only property getters. There is no set_ entry,
        /// so scripts cannot write any MonsterSkill member through this table. There is also no
        /// create entry, so this table cannot construct one.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_MonsterSkill(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> getThis = () => metaObj;

            var luaReg = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister () { name = "reserve", function = CreateReserve(getThis) },
                new KeraLua.LuaRegister () { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.MonsterSkill>() },
                new KeraLua.LuaRegister ()
                {
                    name = "Update",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            Monster.Engine.Controller _controller = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                            // Uses the same truthiness rule as the ImpersonationSkill binding: a
                            // script must pass an explicit false, nil, or nothing to make a flag
                            // false.
                            bool _allowMovement = lua.ToBoolean(3);
                            bool _allowInputDuringHitStop = lua.ToBoolean(4);
                            _this.Update(_controller, _allowMovement, _allowInputDuringHitStop);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "Draw",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            Monster.Engine.Controller _controller = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                            Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                            _this.Draw(_controller, batch);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "ChangeClass",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            // CheckInteger raises a Lua error for a non-integer argument: it
                            // accepts 3 or 3.0 but not 3.5. The cast to MonsterClass does no range
                            // check, so 99 becomes (MonsterClass)99 whether or not that member is
                            // defined, and ChangeClass receives it as is.
                            Monster.Gameplay.Objects.MonsterClass newClass = (Monster.Gameplay.Objects.MonsterClass)lua.CheckInteger(2);
                            _this.ChangeClass(newClass);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "Reset",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            // Reset takes only the receiver; no class or charge values are passed
                            // in.
                            _this.Reset();
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "DrawUI",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            Monster.Engine.Controller _controller = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                            Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                            _this.DrawUI(_controller, batch);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "OnBodyCollision",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            Monster.Physics.Bodies.Body _otherBody = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                            // Both bodies are checked only as Body, with the other body at index 2
                            // and the cause body at index 3. A script that swaps them gets no
                            // error; the two bodies simply swap roles inside OnBodyCollision.
                            Monster.Physics.Bodies.Body _causeBody = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
                            _this.OnBodyCollision(_otherBody, _causeBody);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "OnWallCollision",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            Monster.Physics.Bodies.Body _monsterBody = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                            // The monster's own body comes at index 2, and the wall collision
                            // object follows at index 3.
                            Monster.Physics.Bodies.WallCollision wallCollision = api.CheckObj<Monster.Physics.Bodies.WallCollision>(lua, 3);
                            _this.OnWallCollision(_monsterBody, wallCollision);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "IsHeld",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            // The argument is checked as a GameObject rather than as a Body. The
                            // bool that IsHeld returns is then pushed as the single result.
                            Monster.Engine.GameObject _potentialBody = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
                            bool _result = _this.IsHeld(_potentialBody);
                            lua.PushBoolean(_result);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "IsBodyManipulatedBySkill",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            // Unlike IsHeld, this binding requires a Body at index 2.
                            Monster.Physics.Bodies.Body enemyBody = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                            bool _result = _this.IsBodyManipulatedBySkill(enemyBody);
                            lua.PushBoolean(_result);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "Upgrade",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            _this.Upgrade();
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "RequestCharge",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            // CheckInteger yields a 64-bit value, which is narrowed to int here.
                            // In an unchecked context, 4294967301 becomes 5, because only the low
                            // 32 bits survive.
                            int rechargeRequest = (int)lua.CheckInteger(2);
                            // The bool from RequestCharge is pushed unchanged; this binding
                            // attaches no meaning of its own to true or false.
                            bool _result = _this.RequestCharge(rechargeRequest);
                            lua.PushBoolean(_result);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "TryUsingCharge",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            int chargeUsage = (int)lua.CheckInteger(2);
                            // TryUsingCharge and UseCharge have identical bindings: one integer
                            // argument narrowed to int and one boolean result. Any difference
                            // between them lies in the C# methods, not here.
                            bool _result = _this.TryUsingCharge(chargeUsage);
                            lua.PushBoolean(_result);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "UseCharge",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            int chargeUsage = (int)lua.CheckInteger(2);
                            bool _result = _this.UseCharge(chargeUsage);
                            lua.PushBoolean(_result);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "OnHurt",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            // OnHurt takes only the receiver, so no damage amount or source is
                            // passed through from Lua.
                            _this.OnHurt();
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "GetAmmo",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            int _result = _this.GetAmmo();
                            // GetAmmo's int result goes through PushInteger, so scripts receive a
                            // Lua integer rather than a float.
                            lua.PushInteger(_result);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_MustPreventSizeReduction",
                    function = (State) =>
                    {
                        try
                        {
                            // Each property is exposed as a get_ function. The C# getter runs at
                            // call time and its value is pushed, so the script holds a snapshot
                            // rather than a live link to the property.
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            lua.PushBoolean(_this.MustPreventSizeReduction);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_IsDamaging",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            lua.PushBoolean(_this.IsDamaging);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_CanUseNormalMovement",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            lua.PushBoolean(_this.CanUseNormalMovement);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_IsLikePassive",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            lua.PushBoolean(_this.IsLikePassive);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_IsUpgraded",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            lua.PushBoolean(_this.IsUpgraded);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_IsBeingUsed",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            lua.PushBoolean(_this.IsBeingUsed);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_LockedSprite",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            // The sprite is passed to api.SetObj with index 2 instead of being
                            // pushed, and the callback reports zero results. Whatever SetObj does
                            // with that index is the only way the sprite reaches the script.
                            api.SetObj(lua, 2, _this.LockedSprite);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_UnlockedSprite",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            // Follows the same SetObj-at-index-2 pattern as get_LockedSprite, with
                            // zero results reported.
                            api.SetObj(lua, 2, _this.UnlockedSprite);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_WasSuccessfullyUsed",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            lua.PushBoolean(_this.WasSuccessfullyUsed);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_SecondsSinceLastUse",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            // PushNumber sends a Lua float, so an elapsed time such as 1.25 keeps
                            // its fraction instead of arriving as 1.
                            lua.PushNumber(_this.SecondsSinceLastUse);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_SecondsSinceLastReplenished",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            lua.PushNumber(_this.SecondsSinceLastReplenished);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_SecondsSinceRequestingEnergy",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            lua.PushNumber(_this.SecondsSinceRequestingEnergy);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_LastRequestedEnergy",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            // Unlike the seconds getters, LastRequestedEnergy goes through
                            // PushInteger and arrives as a Lua integer.
                            lua.PushInteger(_this.LastRequestedEnergy);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_IsAnyChargeLeft",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            lua.PushBoolean(_this.IsAnyChargeLeft);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_CanUseSkill",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            lua.PushBoolean(_this.CanUseSkill);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_upgradeType",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            // The enum is converted to its underlying int before pushing, so
                            // scripts compare against plain numbers, just as ChangeClass takes its
                            // enum argument as an integer.
                            lua.PushInteger((int)_this.upgradeType);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_isHeld",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.Monster.MonsterSkill _this = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 1);
                            // Reads MonsterSkill's own isHeld through CheckObj. It is separate
                            // from the isHeld field of SkillConfig, which is read through a
                            // pointer.
                            lua.PushBoolean(_this.isHeld);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister () { name = "__close", function = closeFunc },
                new KeraLua.LuaRegister () { name = "__gc", function = gcFunc },
                new KeraLua.LuaRegister () { name = "free", function = closeFunc },
                new KeraLua.LuaRegister (),
            };

            // Passes 0 as the final argument, as ImpersonationSkill does. Assigning metaObj only
            // here, after the array exists, is what getThis relies on.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.MonsterSkill), metaName, luaReg, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }


        /// <summary>
        /// Registers JointWrapper with lifecycle calls, equality, and a create entry. It holds the
        /// only set_ entries in this file, so poolID and joint can be both read and written from
        /// Lua.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterJointPool_JointWrapper(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> getThis = () => metaObj;

            var luaReg = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister () { name = "reserve", function = CreateReserve(getThis) },
                new KeraLua.LuaRegister () { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.MonsterJointPool.JointWrapper>() },
                new KeraLua.LuaRegister ()
                {
                    name = "KillMe",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.MonsterJointPool.JointWrapper _this = api.CheckObj<Monster.Gameplay.Objects.MonsterJointPool.JointWrapper>(lua, 1);
                            // KillMe, OnReturnToPool and OnRevive each take only the receiver and
                            // return nothing. This binding does not enforce any order among them,
                            // so a script can call them in any sequence.
                            _this.KillMe();
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "OnReturnToPool",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.MonsterJointPool.JointWrapper _this = api.CheckObj<Monster.Gameplay.Objects.MonsterJointPool.JointWrapper>(lua, 1);
                            _this.OnReturnToPool();
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "OnRevive",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.MonsterJointPool.JointWrapper _this = api.CheckObj<Monster.Gameplay.Objects.MonsterJointPool.JointWrapper>(lua, 1);
                            _this.OnRevive();
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "Equals",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.MonsterJointPool.JointWrapper _this = api.CheckObj<Monster.Gameplay.Objects.MonsterJointPool.JointWrapper>(lua, 1);
                            // The second operand goes through the same CheckObj<JointWrapper> as
                            // the receiver, so Equals only ever receives another JointWrapper from
                            // this binding.
                            Monster.Gameplay.Objects.MonsterJointPool.JointWrapper _obj = api.CheckObj<Monster.Gameplay.Objects.MonsterJointPool.JointWrapper>(lua, 2);
                            bool _result = _this.Equals(_obj);
                            lua.PushBoolean(_result);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "create",
                    function = (State) =>
                    {
                        try
                        {
                            int objIndex = 0;
                            Monster.Engine.LuaApi.LuaMeta currentMeta = api.CheckMeta(lua, 1, out objIndex);
                            Monster.Engine.GameSystem _game_system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            Monster.Gameplay.Objects.MonsterJointPool _pool = api.CheckObj<Monster.Gameplay.Objects.MonsterJointPool>(lua, 3);
                            // Takes the GameSystem at index 2 and the owning pool at index 3, then
                            // stores the wrapper in the slot that CheckMeta reported. poolID and
                            // joint are not supplied here; only the system and the pool are.
                            currentMeta.SetObj(objIndex, new Monster.Gameplay.Objects.MonsterJointPool.JointWrapper(_game_system, _pool));
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "set_poolID",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.MonsterJointPool.JointWrapper _this = api.CheckObj<Monster.Gameplay.Objects.MonsterJointPool.JointWrapper>(lua, 1);
                            // Narrows the 64-bit integer to int with no range check in this
                            // binding, using the same cast as RequestCharge.
                            _this.poolID = (int)lua.CheckInteger(2);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_poolID",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.MonsterJointPool.JointWrapper _this = api.CheckObj<Monster.Gameplay.Objects.MonsterJointPool.JointWrapper>(lua, 1);
                            // Pushes the current poolID as a Lua integer, so it reads back
                            // whatever set_poolID or C# code last stored.
                            lua.PushInteger(_this.poolID);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "set_joint",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.MonsterJointPool.JointWrapper _this = api.CheckObj<Monster.Gameplay.Objects.MonsterJointPool.JointWrapper>(lua, 1);
                            // The new joint is checked as StretchableJoint before the assignment
                            // runs. If the check throws, the wrapper keeps its previous joint.
                            _this.joint = api.CheckObj<Monster.Physics.Constraints.StretchableJoint>(lua, 2);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister ()
                {
                    name = "get_joint",
                    function = (State) =>
                    {
                        try
                        {
                            Monster.Gameplay.Objects.MonsterJointPool.JointWrapper _this = api.CheckObj<Monster.Gameplay.Objects.MonsterJointPool.JointWrapper>(lua, 1);
                            // Like the sprite getters, this hands the joint to api.SetObj at index
                            // 2 and reports zero results.
                            api.SetObj(lua, 2, _this.joint);
                        }
                        catch (Exception ex) { HandleError(ex); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister () { name = "__close", function = closeFunc },
                new KeraLua.LuaRegister () { name = "__gc", function = gcFunc },
                new KeraLua.LuaRegister () { name = "free", function = closeFunc },
                new KeraLua.LuaRegister (),
            };

            // Registration happens only once the array is complete, with the empty terminating
            // entry still last.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterJointPool.JointWrapper), metaName, luaReg, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

    }
}
