/*
 * Builds Lua metatables for the animation system and for the blend and lerp curve types. Each
 * Generate_ method fills a LuaRegister array with closures that read arguments from the Lua stack
 * by position, call the matching AnimationSystem member or constructor, and then either push a
 * result or write it into an object the caller passed in. The array goes to api.AddGenType, and
 * the resulting meta is published under shortName. The curve tables carry only reservation, type
 * checks and release, plus a constructor for LerpColor. Each closure written here catches
 * exceptions and passes them to HandleError.
 */
using System;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Animation;
using Monster.Animation.Curves;
using Monster.Engine;
using Monster.Graphics;

namespace MonsterGenerated.Lua
{
    /// <summary>
    /// Registers engine types with the scripting runtime
    /// </summary>
    internal partial class Bindings
    {

        /// <summary>
        /// Marked unsafe because the Draw closures and get_CurrentPivot read and write Vector2 and
        /// Color values through raw pointers returned by api.CheckVal.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Animation_AnimationSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // The lambda reads metaObj each time it runs, so it returns the meta assigned after
            // AddGenType rather than the null held while the array is being built.
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            // The array ends with a default LuaRegister that has no name or function, matching the
            // null-named sentinel that Lua register lists use. __close and free both map to
            // closeFunc, so an explicit free and a scope close release through the same path.
            LuaRegister[] registers = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<AnimationSystem>() },
                new LuaRegister { name = "AnimationHasEnded", function = state =>
                {
                    // Each closure catches every exception and passes it to HandleError, so no
                    // managed exception escapes the callback into the Lua runtime.
                    try
                    {
                        // A static call: only the AnimationState at index 1 is read, and no
                        // AnimationSystem instance is needed.
                        bool hasEnded = AnimationSystem.AnimationHasEnded(api.CheckObj<AnimationState>(lua, 1));
                        lua.PushBoolean(hasEnded);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    // Returns 1 for the single boolean pushed on the stack.
                    return 1;
                } },
                new LuaRegister { name = "ReversedAnimationHasEnded", function = state =>
                {
                    try
                    {
                        // Same shape as AnimationHasEnded, with the AnimationState at index 1 and
                        // one boolean pushed.
                        bool hasEnded = AnimationSystem.ReversedAnimationHasEnded(api.CheckObj<AnimationState>(lua, 1));
                        lua.PushBoolean(hasEnded);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 1;
                } },
                new LuaRegister { name = "CreateSystemHasEnded", function = state =>
                {
                    try
                    {
                        // The condition is not pushed. api.SetObj stores it into the argument at
                        // index 2, which the Lua caller must supply as the destination, so the
                        // closure returns 0.
                        var condition = AnimationSystem.CreateSystemHasEnded(api.CheckObj<AnimationState>(lua, 1));
                        api.SetObj(lua, 2, condition);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "CreateChainEndTest", function = state =>
                {
                    try
                    {
                        // Arguments are read in order: the system at 1, the state at 2, and the
                        // result written into the destination at 3.
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        AnimationState animationState = api.CheckObj<AnimationState>(lua, 2);
                        var condition = AnimationSystem.CreateChainEndTest(system, animationState);
                        api.SetObj(lua, 3, condition);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "GetCombinedFlags", function = state =>
                {
                    try
                    {
                        // The uint widens to the long that PushInteger takes, so it keeps its
                        // sign: 0xFFFFFFFF arrives in Lua as 4294967295, not -1.
                        uint flags = api.CheckObj<AnimationSystem>(lua, 1).GetCombinedFlags();
                        lua.PushInteger(flags);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 1;
                } },
                new LuaRegister { name = "Reset", function = state =>
                {
                    try
                    {
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        // CheckInteger returns a long, and the unchecked cast keeps only the low
                        // 32 bits, so 4294967297 would reach Reset as 1.
                        int value = (int)lua.CheckInteger(2);
                        system.Reset(value);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "CleanUp", function = state =>
                {
                    try
                    {
                        // Takes only the instance at index 1 and returns nothing to Lua.
                        api.CheckObj<AnimationSystem>(lua, 1).CleanUp();
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "Update", function = state =>
                {
                    try
                    {
                        // Like CleanUp, it needs only the instance, and any exception thrown
                        // during the update goes to HandleError.
                        api.CheckObj<AnimationSystem>(lua, 1).Update();
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "Draw", function = state =>
                {
                    try
                    {
                        // The stack layout is instance 1, index 2, batch manager 3, position 4,
                        // rotation 5, depth 6; each Draw variant after this one shifts these
                        // positions.
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        BatchManager batchManager = api.CheckObj<BatchManager>(lua, 3);
                        // Dereferencing the pointer copies the vector into a local, so changes
                        // made later on the Lua side do not affect this draw.
                        Vector2 position = *(Vector2*)api.CheckVal(lua, 4);
                        // CheckNumber returns a double, which is narrowed to float for rotation
                        // and depth.
                        float rotation = (float)lua.CheckNumber(5);
                        float depth = (float)lua.CheckNumber(6);
                        system.Draw(index, batchManager, position, rotation, depth);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "Draw_0", function = state =>
                {
                    try
                    {
                        // Lua has no overloading, so each C# Draw overload gets its own suffixed
                        // name. This one adds a scale at 5, moving rotation to 6 and depth to 7.
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        BatchManager batchManager = api.CheckObj<BatchManager>(lua, 3);
                        Vector2 position = *(Vector2*)api.CheckVal(lua, 4);
                        Vector2 scale = *(Vector2*)api.CheckVal(lua, 5);
                        float rotation = (float)lua.CheckNumber(6);
                        float depth = (float)lua.CheckNumber(7);
                        system.Draw(index, batchManager, position, scale, rotation, depth);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "Draw_1", function = state =>
                {
                    try
                    {
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        BatchManager batchManager = api.CheckObj<BatchManager>(lua, 3);
                        Vector2 position = *(Vector2*)api.CheckVal(lua, 4);
                        // The color is copied out of its pointer the same way as the vectors; it
                        // sits at 5, between position and rotation.
                        Color color = *(Color*)api.CheckVal(lua, 5);
                        float rotation = (float)lua.CheckNumber(6);
                        float depth = (float)lua.CheckNumber(7);
                        system.Draw(index, batchManager, position, color, rotation, depth);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "Draw_2", function = state =>
                {
                    try
                    {
                        // This variant has eight arguments: instance, index, batch manager,
                        // position, scale, color, rotation and depth.
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        BatchManager batchManager = api.CheckObj<BatchManager>(lua, 3);
                        Vector2 position = *(Vector2*)api.CheckVal(lua, 4);
                        Vector2 scale = *(Vector2*)api.CheckVal(lua, 5);
                        Color color = *(Color*)api.CheckVal(lua, 6);
                        float rotation = (float)lua.CheckNumber(7);
                        float depth = (float)lua.CheckNumber(8);
                        system.Draw(index, batchManager, position, scale, color, rotation, depth);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "Draw_3", function = state =>
                {
                    try
                    {
                        // Draw_3 through Draw_5 take no index, so the batch manager moves up to
                        // position 2 and every later argument shifts down by one.
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        BatchManager batchManager = api.CheckObj<BatchManager>(lua, 2);
                        Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
                        float rotation = (float)lua.CheckNumber(4);
                        float depth = (float)lua.CheckNumber(5);
                        system.Draw(batchManager, position, rotation, depth);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "Draw_4", function = state =>
                {
                    try
                    {
                        // Scale sits at 4, right after position, and depth is last at 6.
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        BatchManager batchManager = api.CheckObj<BatchManager>(lua, 2);
                        Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
                        Vector2 scale = *(Vector2*)api.CheckVal(lua, 4);
                        float rotation = (float)lua.CheckNumber(5);
                        float depth = (float)lua.CheckNumber(6);
                        system.Draw(batchManager, position, scale, rotation, depth);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "Draw_5", function = state =>
                {
                    try
                    {
                        // The no-index form with both scale and color, seven arguments in all.
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        BatchManager batchManager = api.CheckObj<BatchManager>(lua, 2);
                        Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
                        Vector2 scale = *(Vector2*)api.CheckVal(lua, 4);
                        Color color = *(Color*)api.CheckVal(lua, 5);
                        float rotation = (float)lua.CheckNumber(6);
                        float depth = (float)lua.CheckNumber(7);
                        system.Draw(batchManager, position, scale, color, rotation, depth);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "DrawScissored", function = state =>
                {
                    try
                    {
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        BatchManager batchManager = api.CheckObj<BatchManager>(lua, 2);
                        Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
                        Vector2 scale = *(Vector2*)api.CheckVal(lua, 4);
                        Color color = *(Color*)api.CheckVal(lua, 5);
                        // The scissor rectangle comes through CheckObj as an object, unlike the
                        // vectors and color, which are copied out through pointers.
                        FloatRect scissor = api.CheckObj<FloatRect>(lua, 6);
                        float rotation = (float)lua.CheckNumber(7);
                        float depth = (float)lua.CheckNumber(8);
                        system.DrawScissored(batchManager, position, scale, color, scissor, rotation, depth);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "Debug", function = state =>
                {
                    try
                    {
                        // Takes only the instance and returns 0.
                        api.CheckObj<AnimationSystem>(lua, 1).Debug();
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "create", function = state =>
                {
                    try
                    {
                        // CheckMeta reads the metatable at index 1 and reports the slot that
                        // receives the new object, so the constructor arguments start at index 2.
                        LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int slot);
                        GameSystem gameSystem = api.CheckObj<GameSystem>(lua, 2);
                        AnimationState startState = api.CheckObj<AnimationState>(lua, 3);
                        // The trailing number is narrowed from double to float before it is passed
                        // to the constructor.
                        float value = (float)lua.CheckNumber(4);
                        // The constructed system goes into the reserved slot rather than onto the
                        // stack, which is why create returns 0.
                        meta.SetObj(slot, new AnimationSystem(gameSystem, startState, value));
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "set_CurrentState", function = state =>
                {
                    try
                    {
                        // The state from index 2 is assigned straight to the property; nothing
                        // here checks it beyond CheckObj's type check.
                        api.CheckObj<AnimationSystem>(lua, 1).CurrentState = api.CheckObj<AnimationState>(lua, 2);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "get_CurrentState", function = state =>
                {
                    try
                    {
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        // The current state is written into the destination at index 2, the same
                        // pattern as the condition factories.
                        api.SetObj(lua, 2, system.CurrentState);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "set_Skin", function = state =>
                {
                    try
                    {
                        // The skin number is narrowed from long to int with the same unchecked
                        // cast as in Reset.
                        api.CheckObj<AnimationSystem>(lua, 1).Skin = (int)lua.CheckInteger(2);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "get_Skin", function = state =>
                {
                    try
                    {
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        // Skin is an int, which widens to long without loss; one value is pushed,
                        // so the closure returns 1.
                        lua.PushInteger(system.Skin);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 1;
                } },
                new LuaRegister { name = "get_CurrentPivot", function = state =>
                {
                    try
                    {
                        // The pivot is written through the pointer to the Vector2 the caller
                        // passes at index 2, so nothing is pushed and the closure returns 0.
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        *(Vector2*)api.CheckVal(lua, 2) = system.CurrentPivot;
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "get_CurrentAttachment", function = state =>
                {
                    try
                    {
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        // Uses the destination-at-index-2 pattern, for an object rather than a
                        // value.
                        api.SetObj(lua, 2, system.CurrentAttachment);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "get_MaxSkins", function = state =>
                {
                    try
                    {
                        AnimationSystem system = api.CheckObj<AnimationSystem>(lua, 1);
                        // Pushed like Skin, giving one return value.
                        lua.PushInteger(system.MaxSkins);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 1;
                } },
                new LuaRegister { name = "get_AnimationHasEndedCondition", function = state =>
                {
                    try
                    {
                        // A static property has no instance argument, so the destination moves to
                        // index 1.
                        api.SetObj(lua, 1, AnimationSystem.AnimationHasEndedCondition);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "get_ReversedAnimationHasEndedCondition", function = state =>
                {
                    try
                    {
                        // Same static pattern, with the destination at index 1.
                        api.SetObj(lua, 1, AnimationSystem.ReversedAnimationHasEndedCondition);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };

            // Assigning metaObj here is what the getMeta closure later returns to CreateReserve.
            metaObj = api.AddGenType(typeof(AnimationSystem), metaName, registers, 0);
            // The meta is also published under shortName, then returned to the caller.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Not marked unsafe, since no pointer values are read. The table holds only reserve,
        /// isType and the release entries, with no create, so Lua cannot construct this type
        /// through it.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_BlendColor(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            LuaRegister[] registers = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<BlendColor>() },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };

            // The type given to AddGenType must match the CreateIsType argument above, or isType
            // would test a different class from the one registered.
            metaObj = api.AddGenType(typeof(BlendColor), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Identical to the BlendColor table apart from the generic type.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_BlendVector2(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            LuaRegister[] registers = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<BlendVector2>() },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };

            metaObj = api.AddGenType(typeof(BlendVector2), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// BlendInt gets the same five named entries; only the type argument to CreateIsType and
        /// AddGenType changes.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_BlendInt(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            LuaRegister[] registers = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<BlendInt>() },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };

            metaObj = api.AddGenType(typeof(BlendInt), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Same minimal table for BlendFloat; no Get entry is registered, so its interpolation is
        /// not callable from this table.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_BlendFloat(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            LuaRegister[] registers = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<BlendFloat>() },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };

            metaObj = api.AddGenType(typeof(BlendFloat), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// TimeBlendColor is registered with the same entries and no constructor or Get of its own.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_TimeBlendColor(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            LuaRegister[] registers = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<TimeBlendColor>() },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };

            metaObj = api.AddGenType(typeof(TimeBlendColor), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Vector2 variant of the time-based curves, registered with the same minimal entries.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_TimeBlendVector2(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            LuaRegister[] registers = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<TimeBlendVector2>() },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };

            metaObj = api.AddGenType(typeof(TimeBlendVector2), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Integer time curve, same entries as the other curve tables.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_TimeBlendInt(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            LuaRegister[] registers = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<TimeBlendInt>() },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };

            metaObj = api.AddGenType(typeof(TimeBlendInt), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// The last of the identical curve tables, for TimeBlendFloat.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_TimeBlendFloat(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            LuaRegister[] registers = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<TimeBlendFloat>() },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };

            metaObj = api.AddGenType(typeof(TimeBlendFloat), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Marked unsafe because create reads two Colors through pointers from api.CheckVal.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Animation_Curves_LerpColor(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            LuaRegister[] registers = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<LerpColor>() },
                new LuaRegister { name = "create", function = state =>
                {
                    try
                    {
                        // The slot comes from the metatable at 1, and the start and end colors
                        // follow at 2 and 3.
                        LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int slot);
                        Color start = *(Color*)api.CheckVal(lua, 2);
                        Color end = *(Color*)api.CheckVal(lua, 3);
                        // Both colors were copied into locals, so the LerpColor keeps these values
                        // even if the Lua side changes the originals.
                        meta.SetObj(slot, new LerpColor(start, end));
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                    return 0;
                } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            };

            // Registered with the same fourth argument, 0, as every other type in this class.
            metaObj = api.AddGenType(typeof(LerpColor), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
