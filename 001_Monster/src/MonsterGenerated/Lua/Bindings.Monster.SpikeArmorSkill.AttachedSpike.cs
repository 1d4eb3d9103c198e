/*
 * Builds Lua metatables for four gameplay types: AttachedSpike and SpikeArmorSkillData, reached as
 * objects through api.CheckObj, and KeratosisSkillData and LightBendingSkillData, reached as
 * pointers through api.CheckVal and edited in place. Each builder fills a LuaRegister array with
 * field getters and setters, a few method wrappers, reserve, close and gc entries (plus isType for
 * the two object types), passes it to api.AddGenType and publishes the result as a Lua global
 * under shortName. Lua callers pass the target as argument 1. Numbers and booleans come back as
 * pushed values; Vector2 and object results are written into a slot the caller supplies, so those
 * functions report 0 results. Every function defined here catches exceptions, hands them to
 * HandleError and still returns its usual result count.
 */
using System;
using KeraLua;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Monster.Engine;
using System.Numerics;
using _Unit = System.ValueTuple;
using _LuaCode = System.String;
using _LuaPackageName = System.String;
using _GenLuaInternalOut_IntPtr = System.IntPtr;
using _HandIsEntity = System.Boolean;
using _DebugMonoUpdateFunc = System.Action;

#nullable enable
namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {



        /// <summary>
        /// Builds and registers the metatable for AttachedSpike. The method is unsafe because
        /// Vector2 values cross the boundary as raw pointers returned by api.CheckVal. The genMeta,
        /// elementMeta and elementArrMeta parameters are not read in this body.
        /// </summary>
        private unsafe global::Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_SpikeArmorSkill_AttachedSpike(string metaName, string shortName, global::Monster.Engine.LuaApi.LuaMeta? genMeta = null, global::Monster.Engine.LuaApi.LuaMeta? elementMeta = null, global::Monster.Engine.LuaApi.LuaMeta? elementArrMeta = null)
        {
            // Stays null until AddGenType returns below; it is declared first so the lambda on the
            // next line can capture the variable itself rather than its current value.
            global::Monster.Engine.LuaApi.LuaMeta? metaObj = null;
            // CreateReserve receives this delegate instead of the metatable, because the metatable
            // does not exist yet while the method table is being built. When reserve is later
            // called from Lua, the delegate returns the metaObj assigned after registration.
            Func<global::Monster.Engine.LuaApi.LuaMeta?> lazyMeta = () => metaObj;

            // Order inside the array does not matter for lookup, but the empty LuaRegister at the
            // end must stay last: it is the name/function terminator that Lua's
            // function-registration routine stops at.
            var methods = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(lazyMeta) },
                new LuaRegister() { name = "isType", function = CreateIsType<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>() },
                new LuaRegister { name = "ComputedRotation", function = new LuaFunction(state =>
                {
                    // Exceptions must not propagate out of a function Lua calls from native code,
                    // so each body is wrapped and reports through HandleError instead.
                    try
                    {


                        // Argument 1 is the receiver; CheckObj resolves it as an AttachedSpike
                        // before the method is called.
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua, 1);
                        // ComputedRotation yields a Vector2, which is not pushed as a Lua value.
                        // It is copied into the value holder the caller passes as argument 2, so a
                        // call from Lua looks like obj:ComputedRotation(outVec).
                        var result = classObjRef.ComputedRotation();
                        *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = result;
                        // Returns 0 because the result has already been written into argument 2
                        // instead of onto the stack.
                        return 0;}
                    catch (Exception e)
                    {
                        // The error is handled on the C# side, and the Lua call then returns
                        // normally with no results.
                        HandleError(e);
                        return 0;
                    }
                }) },
                new LuaRegister { name = "ComputedPosition", function = new LuaFunction(state =>
                {
                    try
                    {

                        // Argument 1 is the spike, argument 2 the numeric input and argument 3 the
                        // Vector2 holder that receives the position.
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua, 1);

                        // CheckNumber yields a double, which is narrowed to float for
                        // ComputedPosition; for example, 0.1 becomes the nearest float,
                        // 0.100000001.
                        var value = (float) lua.CheckNumber(2);
                        // The computed Vector2 is stored through the pointer for argument 3 on the
                        // next line, so the output slot comes after the input argument.
                        var result = classObjRef.ComputedPosition(value);
                        *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = result;
                        // No Lua results: the caller reads the position from the holder it passed.
                        return 0;}
                    catch (Exception e)
                    {
                        HandleError(e);
                        return 0;
                    }
                }) },
                new LuaRegister { name = "Equals", function = new LuaFunction(state =>
                {
                    try
                    {

                        // The receiver and the compared value are both resolved with CheckObj, so
                        // argument 2 must be an AttachedSpike as well.
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua, 1);

                        var other = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua, 2);
                        // This calls the typed Equals(AttachedSpike) overload chosen from the
                        // static type of other, not Equals(object).
                        var result = classObjRef.Equals(other);
                        lua.PushBoolean(result);
                        // Equals is one of the few functions here that pushes its answer, so it
                        // reports one result.
                        return 1;}
                    catch (Exception e)
                    {
                        HandleError(e);
                        return 1;
                    }
                }) },
            new LuaRegister { name = "set_body", function = new
            LuaFunction(state =>
                {
                    try
                    {
                        // Setters take the target as argument 1 and the new value as argument 2,
                        // and leave nothing on the stack.
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua,
                        1);
                        // The body field is replaced by the Body object resolved from argument 2.
                        classObjRef.@body=api.CheckObj<global::Monster.Physics.Bodies.Body>(lua, 2);
                        // Setters report no results whether they succeed or fail.
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "get_body", function = new LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua, 1);
                        // Getters for object fields do not push: SetObj stores the field's object
                        // into the slot passed as argument 2, so Lua calls get_body(obj, slot) and
                        // then reads the slot.
                        api.SetObj(lua, 2, classObjRef.@body);
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "set_impaledEntity", function = new
            LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua,
                        1);
                        // The impaled entity is stored as a Handle object taken from argument 2.
                        classObjRef.@impaledEntity=api.CheckObj<global::Monster.Engine.Handle>(lua, 2);
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "get_impaledEntity", function = new LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua, 1);
                        api.SetObj(lua, 2, classObjRef.@impaledEntity);
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "set_offset", function = new
            LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua,
                        1);
                        // The Vector2 pointed to by argument 2 is copied into offset, so later
                        // changes to that Lua-side holder do not alter the spike.
                        classObjRef.@offset=*(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "get_offset", function = new LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua, 1);
                        *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = classObjRef.@offset;
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "set_relativeRotation", function = new
            LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua,
                        1);
                        // Same copy-in pattern as offset: relativeRotation takes the current
                        // contents of the argument 2 holder.
                        classObjRef.@relativeRotation=*(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "get_relativeRotation", function = new LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua, 1);
                        *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = classObjRef.@relativeRotation;
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "set_spriteNumber", function = new
            LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua,
                        1);
                        // CheckInteger returns a 64-bit Lua integer, and the cast keeps only the
                        // low 32 bits in the default unchecked context; for example, 4294967301
                        // (2^32 + 5) is stored as 5.
                        classObjRef.@spriteNumber=(int) lua.CheckInteger(2);
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "get_spriteNumber", function = new LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua, 1);
                        // The int is widened to a Lua integer and pushed, so this getter reports
                        // one result instead of writing into an argument slot.
                        lua.PushInteger(classObjRef.@spriteNumber);
                        return 1;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 1;
                })},
            new LuaRegister { name = "set_lengthMultiplier", function = new
            LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua,
                        1);
                        // The Lua number is narrowed to float before it is stored in
                        // lengthMultiplier.
                        classObjRef.@lengthMultiplier=(float) lua.CheckNumber(2);
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "get_lengthMultiplier", function = new LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua, 1);
                        lua.PushNumber(classObjRef.@lengthMultiplier);
                        return 1;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 1;
                })},
            new LuaRegister { name = "set_impalementTime", function = new
            LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua,
                        1);
                        // Unlike lengthMultiplier, impalementTime is assigned the double from
                        // CheckNumber with no cast.
                        classObjRef.@impalementTime=lua.CheckNumber(2);
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "get_impalementTime", function = new LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua, 1);
                        // Pushed as a Lua number; the getter therefore returns 1.
                        lua.PushNumber(classObjRef.@impalementTime);
                        return 1;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 1;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // AddGenType takes the CLR type, the metatable name and the method array, and returns
            // the metatable that lazyMeta will hand out from now on. The final argument is 0 for
            // both CheckObj-based types in this file.
            metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike), metaName, methods, 0);

            //Add Global
            metaObj.SetGlobal(shortName);

            // Returned after the global is set, so callers receive a metatable that is already
            // reachable from Lua by shortName.
            return metaObj;
        }

        /// <summary>
        /// Builds and registers the metatable for SpikeArmorSkillData. This builder has no pointer
        /// access and is not marked unsafe; otherwise it follows the same reserve, isType,
        /// accessor, close and gc layout as the AttachedSpike builder.
        /// </summary>
        private global::Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_SpikeArmorSkill_SpikeArmorSkillData(string metaName, string shortName, global::Monster.Engine.LuaApi.LuaMeta? genMeta = null, global::Monster.Engine.LuaApi.LuaMeta? elementMeta = null, global::Monster.Engine.LuaApi.LuaMeta? elementArrMeta = null)
        {
            global::Monster.Engine.LuaApi.LuaMeta? metaObj = null;
            Func<global::Monster.Engine.LuaApi.LuaMeta?> lazyMeta = () => metaObj;

            var methods = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(lazyMeta) },
                new LuaRegister() { name = "isType", function = CreateIsType<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.SpikeArmorSkillData>() },
            new LuaRegister { name = "set_spikesLives", function = new
            LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.SpikeArmorSkillData>(lua,
                        1);
                        // The whole float array is replaced with the array object resolved from
                        // argument 2, and the elements are not copied.
                        classObjRef.@spikesLives=api.CheckObj<global::System.Single[]>(lua, 2);
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "get_spikesLives", function = new LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.SpikeArmorSkillData>(lua, 1);
                        // As with other object getters, the array is placed into the slot given as
                        // argument 2, and nothing is pushed.
                        api.SetObj(lua, 2, classObjRef.@spikesLives);
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "set_isBeingUsed", function = new
            LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.SpikeArmorSkillData>(lua,
                        1);
                        // ToBoolean applies Lua truthiness: only nil and false give false, so
                        // passing 0 or an empty string sets isBeingUsed to true.
                        classObjRef.@isBeingUsed=lua.ToBoolean(2);
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "get_isBeingUsed", function = new LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = api.CheckObj<global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.SpikeArmorSkillData>(lua, 1);
                        // The flag is pushed as a Lua boolean, giving one result.
                        lua.PushBoolean(classObjRef.@isBeingUsed);
                        return 1;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 1;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.Monster.SpikeArmorSkill.SpikeArmorSkillData), metaName, methods, 0);

            //Add Global
            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Builds and registers the metatable for KeratosisSkillData. Its accessors reach the data
        /// through pointers from api.CheckVal rather than through CheckObj, and this table has no
        /// isType entry.
        /// </summary>
        private unsafe global::Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_KeratosisSkill_KeratosisSkillData(string metaName, string shortName, global::Monster.Engine.LuaApi.LuaMeta? genMeta = null, global::Monster.Engine.LuaApi.LuaMeta? elementMeta = null, global::Monster.Engine.LuaApi.LuaMeta? elementArrMeta = null)
        {
            global::Monster.Engine.LuaApi.LuaMeta? metaObj = null;
            Func<global::Monster.Engine.LuaApi.LuaMeta?> lazyMeta = () => metaObj;

            var methods = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(lazyMeta) },
            new LuaRegister { name = "set_isBeingUsed", function = new
            LuaFunction(state =>
                {
                    try
                    {
                        // The pointer refers to the stored value itself, so the field is assigned
                        // in place through it below instead of on a copy.
                        var classObjRef = (global::Monster.Gameplay.Objects.Monster.KeratosisSkill.KeratosisSkillData*)api.CheckVal(lua,
                        1);
                        (*classObjRef).@isBeingUsed=lua.ToBoolean(2);
                        // The setter reports no results, and the change is already visible to
                        // every holder of that same value slot.
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "get_isBeingUsed", function = new LuaFunction(state =>
                {
                    try
                    {
                        // The field is read through the same pointer form the setter uses.
                        var classObjRef = (global::Monster.Gameplay.Objects.Monster.KeratosisSkill.KeratosisSkillData*)api.CheckVal(lua, 1);
                        lua.PushBoolean((*classObjRef).@isBeingUsed);
                        return 1;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 1;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // Registered with a final argument of 4, where the CheckObj-based types in this file
            // use 0.
            metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.Monster.KeratosisSkill.KeratosisSkillData), metaName, methods, 4);

            //Add Global
            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Builds and registers the metatable for LightBendingSkillData with the same pointer-based
        /// layout as KeratosisSkillData: reserve, an isBeingUsed getter and setter, close and gc,
        /// and no isType.
        /// </summary>
        private unsafe global::Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_LightBendingSkill_LightBendingSkillData(string metaName, string shortName, global::Monster.Engine.LuaApi.LuaMeta? genMeta = null, global::Monster.Engine.LuaApi.LuaMeta? elementMeta = null, global::Monster.Engine.LuaApi.LuaMeta? elementArrMeta = null)
        {
            global::Monster.Engine.LuaApi.LuaMeta? metaObj = null;
            Func<global::Monster.Engine.LuaApi.LuaMeta?> lazyMeta = () => metaObj;

            var methods = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(lazyMeta) },
            new LuaRegister { name = "set_isBeingUsed", function = new
            LuaFunction(state =>
                {
                    try
                    {
                        // Argument 1 is read as a pointer to the stored LightBendingSkillData so
                        // the assignment below edits that value directly.
                        var classObjRef = (global::Monster.Gameplay.Objects.Monster.LightBendingSkill.LightBendingSkillData*)api.CheckVal(lua,
                        1);
                        (*classObjRef).@isBeingUsed=lua.ToBoolean(2);
                        return 0;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 0;
                })},
            new LuaRegister { name = "get_isBeingUsed", function = new LuaFunction(state =>
                {
                    try
                    {
                        var classObjRef = (global::Monster.Gameplay.Objects.Monster.LightBendingSkill.LightBendingSkillData*)api.CheckVal(lua, 1);
                        lua.PushBoolean((*classObjRef).@isBeingUsed);
                        return 1;
                    }
                    catch (Exception e) 
                    {
                        HandleError(e);
                    }
                    return 1;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // As with KeratosisSkillData, the final argument is 4.
            metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.Monster.LightBendingSkill.LightBendingSkillData), metaName, methods, 4);

            //Add Global
            metaObj.SetGlobal(shortName);

            // The metatable is returned only after it has been published as a global under
            // shortName.
            return metaObj;
        }
    }
}
#nullable restore
