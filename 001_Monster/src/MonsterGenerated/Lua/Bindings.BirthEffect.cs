/*
 * Registers Lua metatables for six Monster.Postprocessing types so scripts can construct them,
 * read and write their properties and call their methods. Each Generate method builds an array of
 * name-to-handler entries that ends with a null entry, passes it to api.AddGenType along with the
 * C# type and metaName, publishes the resulting metatable as a global under shortName, and returns
 * it. Each inline handler reads its target from argument 1 and any further inputs from the
 * following arguments, and sends any exception to HandleError rather than letting it leave the Lua
 * callback. Setters return zero results and scalar getters push one, but Vector2 fields travel
 * through a value pointer passed as argument 2 instead of the stack.
 */
using KeraLua;
using Monster.Engine;
using static Monster.Engine.LuaApi;
using System;
using Microsoft.Xna.Framework;
using Monster;

namespace MonsterGenerated.Lua
{
    // Top-level class which contains ALL the generated code.
    // Defines metatables and global functions to push them into _G.
    internal partial class Bindings
    {

        // Generic finalizer that will be added to EVERY metatable.

        private unsafe LuaMeta Generate_Monster_Postprocessing_BirthEffect(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // metaObj stays null until AddGenType returns near the end of this method, so nothing
            // built in the array below can hold the metatable itself; it can only look it up
            // later.
            LuaMeta metaObj = null;
            // The local function captures the metaObj variable rather than its current null value,
            // so the reserve handler created from it sees the metatable assigned below, provided
            // reserve runs after this method has returned.
            LuaMeta MetaGetter() => metaObj;

            // Entries are read up to the final one whose name and function are both null, in the
            // manner of Lua's luaL_Reg arrays, so any new registration must go before that
            // terminator.
            var meta = new LuaRegister[]
            {
                new LuaRegister
                {
                    // reserve and isType come from shared factories; only isType depends on the
                    // wrapped type, through its type argument, which matches the typeof passed to
                    // AddGenType below.
                    name = "reserve",
                    function = CreateReserve(MetaGetter),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Postprocessing.BirthEffect>(),
                },
                new LuaRegister
                {
                    name = "create",
                    function = (state) =>
                    {
                        // The try block covers argument checks, construction and the slot write,
                        // so a failure at any of those steps ends up in HandleError and the
                        // handler still returns normally.
                        try
                        {
                            // Argument 1 must be a meta; CheckMeta also gives back the slot index,
                            // and the new instance is stored at that index instead of being
                            // pushed, so create delivers its object through the meta rather than
                            // the stack.
                            var meta = api.CheckMeta(lua, 1, out var index);
                            // BirthEffect is constructed from a Monster.Engine.GameSystem, which
                            // is a different type from the Monster.EngineSystem taken by BloomFog,
                            // CellsEffect, FadeOut and HealthFeedback.
                            var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            // If the constructor throws, SetObj is never reached, so the slot is
                            // not written during this call.
                            meta.SetObj(index, new Monster.Postprocessing.BirthEffect(system));
                        }
                        catch (Exception e)
                        {
                            // After HandleError returns, control falls through to the fixed result
                            // count below whether or not the body finished.
                            HandleError(e);
                        }

                        // Zero results, since the created object lives in the meta slot rather
                        // than on the Lua stack.
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_Level", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.BirthEffect>(lua, 1);
                            // Lua numbers arrive as double and are narrowed to float, so a script
                            // value of 0.1 is stored as the nearest float and reads back through
                            // get_Level as about 0.10000000149.
                            obj.Level = (float)lua.CheckNumber(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }

                        // A setter pushes nothing, so it reports zero results.
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_Level", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.BirthEffect>(lua, 1);
                            // The float Level is widened to a Lua number and pushed as the single
                            // result.
                            lua.PushNumber(obj.Level);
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
                    name = "set_IsActive", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.BirthEffect>(lua, 1);
                            // ToBoolean follows Lua truthiness: only nil and false give false, so
                            // passing 0 turns the effect on, and leaving argument 2 out reads as
                            // nil and turns it off.
                            obj.IsActive = lua.ToBoolean(2);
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
                    name = "get_IsActive", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.BirthEffect>(lua, 1);
                            // Pushed as a real Lua boolean, so scripts get true or false rather
                            // than a number.
                            lua.PushBoolean(obj.IsActive);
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
                    name = "set_position", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.BirthEffect>(lua, 1);
                            // CheckVal yields a pointer to the value held by argument 2; the cast
                            // that follows treats that memory as a Vector2, so argument 2 must
                            // actually hold a Vector2.
                            var valptr = api.CheckVal(lua, 2);
                            // Dereferencing copies the whole struct, both X and Y, into the field
                            // in a single assignment.
                            obj.position = *(Microsoft.Xna.Framework.Vector2*)valptr;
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
                    name = "get_position", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.BirthEffect>(lua, 1);
                            // The getter also takes its destination from argument 2: the script
                            // passes an existing Vector2 value and the field is written into it,
                            // so nothing is pushed and zero results are returned.
                            var valptr = api.CheckVal(lua, 2);
                            *(Microsoft.Xna.Framework.Vector2*)valptr = obj.position;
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
                new LuaRegister
                {
                    name = null,
                    function = null
                },
            };
            // Both __close and free map to closeFunc in the table above, so an explicit free call
            // and Lua's to-be-closed exit run the same handler, while garbage collection runs
            // gcFunc.
            metaObj = api.AddGenType(typeof(Monster.Postprocessing.BirthEffect), metaName, meta);
            // Publishing under shortName makes the metatable reachable from scripts as a global;
            // metaName and shortName are passed in separately and used for different purposes.
            metaObj.SetGlobal(shortName);

            // The metatable that was just published is also handed back to the caller.
            return metaObj;
        }

        /// <summary>
        /// BloomFog's table has no numeric fields and no position accessors, so none of its
        /// handlers dereference a value pointer, which is why this builder is not declared unsafe.
        /// </summary>
        private LuaMeta Generate_Monster_Postprocessing_BloomFog(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            // Same deferred lookup as in the other builders: the reserve handler resolves the
            // metatable through this getter only after metaObj is assigned below.
            LuaMeta MetaGetter() => metaObj;

            var meta = new LuaRegister[]
            {
                new LuaRegister
                {
                    // Only isType depends on the wrapped type here; reserve gets the metatable
                    // through the getter.
                    name = "reserve",
                    function = CreateReserve(MetaGetter),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Postprocessing.BloomFog>(),
                },
                new LuaRegister
                {
                    name = "create",
                    function = (state) =>
                    {
                        try
                        {
                            // Argument 1 is checked before argument 2, so a bad meta stops the
                            // call before the system argument is examined.
                            var meta = api.CheckMeta(lua, 1, out var index);
                            // BloomFog is built from a Monster.EngineSystem, unlike BirthEffect
                            // and ImpersonationFeedback, which take Monster.Engine.GameSystem.
                            var system = api.CheckObj<Monster.EngineSystem>(lua, 2);
                            // The new instance goes into the slot named by CheckMeta; nothing is
                            // pushed.
                            meta.SetObj(index, new Monster.Postprocessing.BloomFog(system));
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
                    name = "set_IsActive", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.BloomFog>(lua, 1);
                            // Any value other than nil or false, including 0, turns BloomFog on.
                            obj.IsActive = lua.ToBoolean(2);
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
                    name = "get_IsActive", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.BloomFog>(lua, 1);
                            // One boolean result.
                            lua.PushBoolean(obj.IsActive);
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
                new LuaRegister
                {
                    name = null,
                    function = null
                },
            };
            // Registration uses typeof(BloomFog), the same type the isType entry above was built
            // with.
            metaObj = api.AddGenType(typeof(Monster.Postprocessing.BloomFog), metaName, meta);
            // After this call, scripts reach the table through the global named by shortName.
            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// CellsEffect's table is the largest here: five forwarded methods come before create,
        /// followed by Level, IsActive and position accessors and the shared close, gc and free
        /// entries. The Vector2 pointer accessors are why this builder is declared unsafe.
        /// </summary>
        private unsafe LuaMeta Generate_Monster_Postprocessing_CellsEffect(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            // Same deferred metatable lookup for reserve as in the other builders.
            LuaMeta MetaGetter() => metaObj;

            var meta = new LuaRegister[]
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(MetaGetter),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Postprocessing.CellsEffect>(),
                },
                new LuaRegister
                {
                    name = "FadeTo", function = (state) =>
                    {
                        try
                        {
                            // Method entries take the instance as argument 1, which fits a colon
                            // call such as effect:FadeTo(min, max), where Lua passes the receiver
                            // first.
                            var obj = api.CheckObj<Monster.Postprocessing.CellsEffect>(lua, 1);
                            var minA = (float)lua.CheckNumber(2);
                            // Arguments are positional: effect:FadeTo(0.2, 0.8) puts 0.2 in slot 2
                            // as minA and 0.8 in slot 3 as maxA, and both are narrowed to float
                            // before the call.
                            var maxA = (float)lua.CheckNumber(3);
                            // FadeTo's outcome is not forwarded; the handler always reports zero
                            // results.
                            obj.FadeTo(minA, maxA);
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
                    name = "SetAnimation", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.CellsEffect>(lua, 1);
                            var a = (float)lua.CheckNumber(2);
                            // SetAnimation receives one float, read from argument 2.
                            obj.SetAnimation(a);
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
                    name = "AnimateCells", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.CellsEffect>(lua, 1);
                            var a = (float)lua.CheckNumber(2);
                            // a comes from argument 2 and s from argument 3; both are plain
                            // numbers, so swapping them in a script is not caught by any check.
                            var s = (float)lua.CheckNumber(3);
                            obj.AnimateCells(a, s);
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
                    name = "RandomizeCells", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.CellsEffect>(lua, 1);
                            // The random source must be a wrapped Monster.EngineRandom object in
                            // argument 2, not a plain number.
                            var rng = api.CheckObj<Monster.EngineRandom>(lua, 2);
                            obj.RandomizeCells(rng);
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
                    name = "RandomizeTargets", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.CellsEffect>(lua, 1);
                            var rng = api.CheckObj<Monster.EngineRandom>(lua, 2);
                            // RandomizeTargets takes the same kind of random object as
                            // RandomizeCells, read from the same argument position.
                            obj.RandomizeTargets(rng);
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
                    function = (state) =>
                    {
                        try
                        {
                            // Construction follows the same pattern as the other builders: the
                            // meta and slot come from argument 1 and the system from argument 2.
                            var meta = api.CheckMeta(lua, 1, out var index);
                            // CellsEffect takes a Monster.EngineSystem.
                            var system = api.CheckObj<Monster.EngineSystem>(lua, 2);
                            meta.SetObj(index, new Monster.Postprocessing.CellsEffect(system));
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
                    name = "set_Level", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.CellsEffect>(lua, 1);
                            // Level is narrowed from double to float here as in the other effects'
                            // Level setters.
                            obj.Level = (float)lua.CheckNumber(2);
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
                    name = "get_Level", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.CellsEffect>(lua, 1);
                            // The float is widened back to a Lua number for the single result.
                            lua.PushNumber(obj.Level);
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
                    name = "set_IsActive", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.CellsEffect>(lua, 1);
                            // Lua truthiness again: nil or a missing argument gives false.
                            obj.IsActive = lua.ToBoolean(2);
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
                    name = "get_IsActive", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.CellsEffect>(lua, 1);
                            lua.PushBoolean(obj.IsActive);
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
                    name = "set_position", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.CellsEffect>(lua, 1);
                            var valptr = api.CheckVal(lua, 2);
                            // The Vector2 is copied out of argument 2's value storage straight
                            // into obj.position.
                            obj.position = *(Microsoft.Xna.Framework.Vector2*)valptr;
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
                    name = "get_position", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.CellsEffect>(lua, 1);
                            // Writing through the pointer changes the Vector2 held by argument 2,
                            // so the script reads the position from the value it passed rather
                            // than from a return value.
                            var valptr = api.CheckVal(lua, 2);
                            *(Microsoft.Xna.Framework.Vector2*)valptr = obj.position;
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
                new LuaRegister
                {
                    name = null,
                    function = null
                },
            };
            // The table is bound to typeof(CellsEffect), matching the isType entry.
            metaObj = api.AddGenType(typeof(Monster.Postprocessing.CellsEffect), metaName, meta);
            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// FadeOut offers IsMax and IsFadingOut with get_ entries but no set_ entries, so scripts
        /// can only read those two through this metatable; it uses no pointers, so it is not
        /// declared unsafe.
        /// </summary>
        private LuaMeta Generate_Monster_Postprocessing_FadeOut(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            // Same deferred metatable lookup for reserve.
            LuaMeta MetaGetter() => metaObj;

            var meta = new LuaRegister[]
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(MetaGetter),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Postprocessing.FadeOut>(),
                },
                new LuaRegister
                {
                    name = "SetTarget", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.FadeOut>(lua, 1);
                            var target = (float)lua.CheckNumber(2);
                            // SetTarget receives one float from argument 2, narrowed from the Lua
                            // double.
                            obj.SetTarget(target);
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
                    name = "Update", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.FadeOut>(lua, 1);
                            // Update takes no script arguments beyond the instance, and each call
                            // from Lua forwards exactly one Update call.
                            obj.Update();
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
                    function = (state) =>
                    {
                        try
                        {
                            var meta = api.CheckMeta(lua, 1, out var index);
                            // FadeOut takes a Monster.EngineSystem from argument 2.
                            var system = api.CheckObj<Monster.EngineSystem>(lua, 2);
                            // The instance is stored in the meta slot; the call pushes nothing.
                            meta.SetObj(index, new Monster.Postprocessing.FadeOut(system));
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
                    name = "set_Level", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.FadeOut>(lua, 1);
                            // Narrowed to float as with the other Level setters.
                            obj.Level = (float)lua.CheckNumber(2);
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
                    name = "get_Level", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.FadeOut>(lua, 1);
                            lua.PushNumber(obj.Level);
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
                    name = "set_IsActive", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.FadeOut>(lua, 1);
                            // A missing second argument reads as false and deactivates the effect.
                            obj.IsActive = lua.ToBoolean(2);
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
                    name = "get_IsActive", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.FadeOut>(lua, 1);
                            lua.PushBoolean(obj.IsActive);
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
                    name = "get_IsMax", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.FadeOut>(lua, 1);
                            // IsMax is pushed as a Lua boolean; no matching setter exists in this
                            // table.
                            lua.PushBoolean(obj.IsMax);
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
                    name = "get_IsFadingOut", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.FadeOut>(lua, 1);
                            // IsFadingOut is likewise pushed as a boolean, giving one result.
                            lua.PushBoolean(obj.IsFadingOut);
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
                new LuaRegister
                {
                    name = null,
                    function = null
                },
            };
            // The metatable is registered for typeof(FadeOut) and then published under shortName.
            metaObj = api.AddGenType(typeof(Monster.Postprocessing.FadeOut), metaName, meta);
            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// HealthFeedback has three float properties, Level, Dead and Armor, each with a get_/set_
        /// pair, plus Update and IsActive; it has no position accessors, so it is not declared
        /// unsafe.
        /// </summary>
        private LuaMeta Generate_Monster_Postprocessing_HealthFeedback(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            // Same deferred lookup for reserve through metaObj.
            LuaMeta MetaGetter() => metaObj;

            var meta = new LuaRegister[]
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(MetaGetter),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Postprocessing.HealthFeedback>(),
                },
                new LuaRegister
                {
                    name = "Update", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.HealthFeedback>(lua, 1);
                            // Update is forwarded with no arguments besides the instance.
                            obj.Update();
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
                    function = (state) =>
                    {
                        try
                        {
                            var meta = api.CheckMeta(lua, 1, out var index);
                            // HealthFeedback takes a Monster.EngineSystem from argument 2.
                            var system = api.CheckObj<Monster.EngineSystem>(lua, 2);
                            meta.SetObj(index, new Monster.Postprocessing.HealthFeedback(system));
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
                    name = "set_Level", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.HealthFeedback>(lua, 1);
                            // Level is narrowed from double to float.
                            obj.Level = (float)lua.CheckNumber(2);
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
                    name = "get_Level", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.HealthFeedback>(lua, 1);
                            lua.PushNumber(obj.Level);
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
                    name = "set_Dead", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.HealthFeedback>(lua, 1);
                            // Dead is read with CheckNumber, so a script must pass a number; a
                            // boolean such as true fails the check instead of being converted.
                            obj.Dead = (float)lua.CheckNumber(2);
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
                    name = "get_Dead", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.HealthFeedback>(lua, 1);
                            // Dead reads back as a Lua number widened from float.
                            lua.PushNumber(obj.Dead);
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
                    name = "set_Armor", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.HealthFeedback>(lua, 1);
                            // Armor takes the same double-to-float path; a value such as 1.5 is
                            // stored exactly because 1.5 fits a float with no rounding.
                            obj.Armor = (float)lua.CheckNumber(2);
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
                    name = "get_Armor", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.HealthFeedback>(lua, 1);
                            // One numeric result, the widened Armor value.
                            lua.PushNumber(obj.Armor);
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
                    name = "set_IsActive", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.HealthFeedback>(lua, 1);
                            // Lua truthiness decides the flag: only nil and false turn it off.
                            obj.IsActive = lua.ToBoolean(2);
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
                    name = "get_IsActive", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.HealthFeedback>(lua, 1);
                            lua.PushBoolean(obj.IsActive);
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
                new LuaRegister
                {
                    name = null,
                    function = null
                },
            };
            // The table is registered for typeof(HealthFeedback) and then published globally under
            // shortName.
            metaObj = api.AddGenType(typeof(Monster.Postprocessing.HealthFeedback), metaName, meta);
            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// ImpersonationFeedback adds a Distance get_/set_ pair and a ResetDistance method to the
        /// Level, IsActive and position accessors, and like BirthEffect it is constructed from a
        /// Monster.Engine.GameSystem; the Vector2 accessors are why it is declared unsafe.
        /// </summary>
        private unsafe LuaMeta Generate_Monster_Postprocessing_ImpersonationFeedback(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            // Same deferred metatable lookup for reserve.
            LuaMeta MetaGetter() => metaObj;

            var meta = new LuaRegister[]
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(MetaGetter),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Postprocessing.ImpersonationFeedback>(),
                },
                new LuaRegister
                {
                    name = "ResetDistance", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.ImpersonationFeedback>(lua, 1);
                            var target = (float)lua.CheckNumber(2);
                            // ResetDistance receives one float from argument 2; set_Distance below
                            // is a separate entry that assigns the property directly.
                            obj.ResetDistance(target);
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
                    function = (state) =>
                    {
                        try
                        {
                            var meta = api.CheckMeta(lua, 1, out var index);
                            // Argument 2 must be a Monster.Engine.GameSystem here, not the
                            // Monster.EngineSystem the other effects take.
                            var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            // The new instance goes into the meta slot, with no stack result.
                            meta.SetObj(index, new Monster.Postprocessing.ImpersonationFeedback(system));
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
                    name = "set_Level", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.ImpersonationFeedback>(lua, 1);
                            // Level is narrowed from double to float.
                            obj.Level = (float)lua.CheckNumber(2);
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
                    name = "get_Level", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.ImpersonationFeedback>(lua, 1);
                            lua.PushNumber(obj.Level);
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
                    name = "set_Distance", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.ImpersonationFeedback>(lua, 1);
                            // Distance is assigned directly from argument 2 after narrowing to
                            // float; unlike ResetDistance, this does not go through a method of
                            // the class.
                            obj.Distance = (float)lua.CheckNumber(2);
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
                    name = "get_Distance", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.ImpersonationFeedback>(lua, 1);
                            // Distance is widened back to a Lua number as the single result.
                            lua.PushNumber(obj.Distance);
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
                    name = "set_IsActive", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.ImpersonationFeedback>(lua, 1);
                            // Passing 0 still counts as true under Lua truthiness.
                            obj.IsActive = lua.ToBoolean(2);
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
                    name = "get_IsActive", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.ImpersonationFeedback>(lua, 1);
                            lua.PushBoolean(obj.IsActive);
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
                    name = "set_position", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.ImpersonationFeedback>(lua, 1);
                            var valptr = api.CheckVal(lua, 2);
                            // Argument 2 must hold a Vector2, whose value is copied into position.
                            obj.position = *(Microsoft.Xna.Framework.Vector2*)valptr;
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
                    name = "get_position", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Postprocessing.ImpersonationFeedback>(lua, 1);
                            // The current position is written into the Vector2 held by argument 2
                            // rather than pushed, so the handler returns zero results.
                            var valptr = api.CheckVal(lua, 2);
                            *(Microsoft.Xna.Framework.Vector2*)valptr = obj.position;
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
                new LuaRegister
                {
                    name = null,
                    function = null
                },
            };
            // The table is registered for typeof(ImpersonationFeedback), the type the isType entry
            // was built with.
            metaObj = api.AddGenType(typeof(Monster.Postprocessing.ImpersonationFeedback), metaName, meta);
            // Published as a global under shortName, like the other five metatables.
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
    }
}
