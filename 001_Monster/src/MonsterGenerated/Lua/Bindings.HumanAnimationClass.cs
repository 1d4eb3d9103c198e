/*
 * Exposes Monster.Gameplay.Objects.HumanAnimationClass to Lua by building its metatable: Lua code
 * can create instances, call Configure, read and write the animation fields, and read the class's
 * static part tables. A single method fills an array of LuaRegister entries, each a named
 * LuaFunction that uses the shared api and lua members. It then hands the array to api.AddGenType
 * and publishes the resulting metatable as a Lua global. Instance entries expect the target object
 * at stack index 1 and any value at index 2, while the static getters take no instance. Exceptions
 * inside an entry go to HandleError instead of leaving the callback. The metatable variable is
 * assigned only after registration, and reserve reads it through a closure so that it sees the
 * final value.
 */
using System;
using KeraLua;

namespace MonsterGenerated.Lua;

partial class Bindings
{


    /// <summary>
    /// Registers HumanAnimationClass under metaName, publishes it as the Lua global shortName, and
    /// returns the metatable that api.AddGenType produces. The array ends with a default
    /// LuaRegister, the usual end marker with a null name for Lua register lists, so any new entry
    /// must go before that last element. The callbacks take a state argument but do all their stack
    /// work through the shared lua member, so every index they read or write refers to the stack of
    /// the current call.
    /// </summary>
    private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HumanAnimationClass(
        string metaName,
        string shortName,
        Monster.Engine.LuaApi.LuaMeta? genMeta = null,
        Monster.Engine.LuaApi.LuaMeta? elementMeta = null,
        Monster.Engine.LuaApi.LuaMeta? elementArrMeta = null)
    {
        // Stays null while the array below is built and is set only when api.AddGenType returns.
        // Any read of metaObj before that assignment sees null.
        Monster.Engine.LuaApi.LuaMeta? metaObj = null;
        // Local function that captures the variable metaObj itself, not its current null value.
        // CreateReserve can therefore fetch the real metatable later, when Lua actually calls
        // reserve, after this method has assigned it.
        Monster.Engine.LuaApi.LuaMeta? metaGetter() => metaObj;
        // Each entry pairs a Lua-visible name with a callback, and field access uses a get_/set_
        // name pattern. __close and free both map to closeFunc, so Lua 5.4's to-be-closed handling
        // and an explicit free call take the same path, and __gc maps to gcFunc for garbage
        // collection.
        var regs = new LuaRegister[] {
            new LuaRegister
            {
                // reserve receives metaGetter rather than metaObj because metaObj is still null at
                // this point. Passing metaObj directly would give CreateReserve a permanent null.
                name = "reserve",
                function = CreateReserve(metaGetter),
            },
            new LuaRegister
            {
                name = "isType",
                function = CreateIsType<Monster.Gameplay.Objects.HumanAnimationClass>()
            },
            new LuaRegister
            {
                name = "Configure",
                function = new LuaFunction((state) =>
                {
                    // Configure reads four Lua arguments in order: the HumanAnimationClass
                    // instance, a GameSystem, an armor type number and a color number. All four
                    // checks run before obj.Configure is called, so if a check throws, the object
                    // is never passed to Configure with partly validated input.
                    try
                    {
                        // When Lua calls this with colon syntax, as in obj:Configure(gs, 2, 0),
                        // the language places obj at index 1 and shifts the written arguments to
                        // indexes 2 through 4.
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // Argument 2 must pass CheckObj as a Monster.Engine.GameSystem. A wrong
                        // type here raises before the armor and color numbers are even read.
                        var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // CheckInteger yields a 64-bit Lua integer, which is narrowed to int and
                        // then cast to ArmorType without a range check. An integer that matches no
                        // member, such as 99, still becomes (ArmorType)99 and reaches Configure.
                        // Values outside the int range lose their high bits in the narrowing
                        // unless the build uses checked arithmetic.
                        var type = (Monster.Gameplay.Objects.ArmorType)(int)lua.CheckInteger(3);
                        // The color is narrowed to int in the same way. No range is enforced in
                        // this entry, so only obj.Configure can reject a value.
                        var color = (int)lua.CheckInteger(4);
                        // Configure's own result is the only thing this entry sends back to Lua.
                        // Its meaning comes from Configure, not from the binding.
                        var ret = obj.Configure(gameSystem, type, color);

                        // PushInteger places ret on the Lua stack as an integer, and the returned
                        // count of 1 below makes that value the result of the Lua call.
                        lua.PushInteger(ret);

                    }
                    catch (Exception e)
                    {
                        // Exceptions from any argument check or from Configure itself are routed
                        // to HandleError instead of propagating out of the callback into the Lua
                        // runtime.
                        HandleError(e);
                    }

                    // One result is reported to Lua, which matches the single PushInteger on the
                    // success path.
                    return 1;
                })
            },
            new LuaRegister
            {
                name = "create",
                function = new LuaFunction((state) =>
                {
                    // create pushes no new value. It resolves argument 1 through api.CheckMeta and
                    // installs a new HumanAnimationClass into the place that call identifies.
                    try
                    {
                        int userDataIndex;
                        // CheckMeta both validates argument 1 and fills userDataIndex through its
                        // out parameter. That index, not a fixed number, decides where SetObj
                        // stores the new object.
                        var meta = api.CheckMeta(lua, 1, out userDataIndex);
                        // The instance comes from the parameterless constructor, so its fields
                        // hold whatever that constructor gives them until Configure or the set_
                        // entries change them.
                        meta.SetObj(userDataIndex, new Monster.Gameplay.Objects.HumanAnimationClass());
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    // Zero results are reported, so a Lua expression calling create gets nil. The
                    // new object is reachable only through the slot that userDataIndex named.
                    return 0;
                })
            },
            new LuaRegister
            {
                name = "set_multichannel",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // ToBoolean follows Lua truth rules, where only nil and false are false.
                        // Passing 0 or the string "no" therefore sets multichannel to true, and
                        // leaving out argument 2 sets it to false.
                        obj.multichannel = lua.ToBoolean(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    // Setters push nothing, so they report zero results; the assignment is their
                    // only effect.
                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_multichannel",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        // Only argument 1 is checked, and any extra arguments given to this getter
                        // are ignored.
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.multichannel;
                        // Boolean getters, unlike the object getters below, push their value and
                        // report one result, so Lua receives the flag directly as the call's
                        // return value.
                        lua.PushBoolean(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    // The count of 1 matches the single PushBoolean above.
                    return 1;
                })

            },
            new LuaRegister
            {
                name = "set_isArmored",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // Like every boolean setter here, this one never fails on argument 2: any
                        // Lua value converts to true or false. Only a bad instance at index 1
                        // reaches HandleError.
                        obj.isArmored = lua.ToBoolean(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_isArmored",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // The flag always comes back to Lua as true or false, never as nil,
                        // because PushBoolean is given a C# bool.
                        var ret = obj.isArmored;
                        lua.PushBoolean(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })

            },
            new LuaRegister
            {
                name = "set_terrifiedSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // Argument 2 must pass CheckObj as a Monster.Sounds.SoundDescription. If
                        // the check throws, the exception reaches HandleError before the
                        // assignment, so terrifiedSound keeps its previous value.
                        obj.terrifiedSound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_terrifiedSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.terrifiedSound;
                        // Object-typed getters do not push a result. The field value is passed to
                        // api.SetObj with stack index 2, and the function reports zero results, so
                        // the value travels to Lua only through that call.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    // With zero results, a Lua expression that uses this call directly evaluates
                    // to nil.
                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_screamSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // The stored value is whatever CheckObj returns for argument 2. A table or
                        // number at that index goes to HandleError instead of being assigned.
                        obj.screamSound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_screamSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.screamSound;
                        // Index 2 is the second argument of this particular call. Each Lua-to-C
                        // call gets its own stack frame, so this slot cannot collide with slots
                        // used by other entries.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_hystericalSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // This entry adds no special handling for nil, so whether nil can clear
                        // hystericalSound depends entirely on how api.CheckObj treats it.
                        obj.hystericalSound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_hystericalSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.hystericalSound;
                        // The instance check at index 1 runs before the field is read, so a wrong
                        // self argument fails without touching hystericalSound.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_corpseFlingSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // Argument order matters: index 1 is the object being changed and index 2
                        // is the new sound. Swapping them sends a SoundDescription into the
                        // HumanAnimationClass check at index 1.
                        obj.corpseFlingSound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_corpseFlingSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.corpseFlingSound;
                        // Reads the field at call time, so a set_corpseFlingSound made earlier in
                        // the same script is already visible here.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_deathSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // deathSound takes the same SoundDescription check as the other sound
                        // setters. Only a value that passes CheckObj replaces the field.
                        obj.deathSound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_deathSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.deathSound;
                        // Like the other object getters, this reports zero results and relies on
                        // api.SetObj at index 2.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_drownSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // drownSound is replaced in a single assignment after both checks succeed,
                        // so an error never leaves the field partly updated.
                        obj.drownSound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_drownSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.drownSound;
                        // The getter has no side effects on the object and only reads drownSound.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_corpseScreamSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // corpseScreamSound and corpseDeathSound below are separate
                        // SoundDescription fields. Setting one does not affect the other.
                        obj.corpseScreamSound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_corpseScreamSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.corpseScreamSound;
                        // Uses index 2 for output because index 1 is occupied by the instance
                        // argument.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_corpseDeathSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // Argument 2 must already be a SoundDescription known to api.CheckObj.
                        // This entry creates no sound from raw Lua data.
                        obj.corpseDeathSound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_corpseDeathSound",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.corpseDeathSound;
                        // If the instance check at index 1 fails, api.SetObj is never reached, and
                        // the call still reports zero results.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_corpseImpact",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // Although its name has no Sound suffix, corpseImpact is typed and checked
                        // as a Monster.Sounds.SoundDescription, and so is headImpact below.
                        obj.corpseImpact = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_corpseImpact",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.corpseImpact;
                        // Same output path as the other object getters: the value goes through
                        // api.SetObj at index 2.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_headImpact",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // headImpact takes a SoundDescription too. A Sprite or SpriteCollection at
                        // index 2 goes to HandleError and is not assigned.
                        obj.headImpact = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_headImpact",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.headImpact;
                        // Reading headImpact has no effect on corpseImpact or the other sound
                        // fields.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_antennaSprite",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // From here on the fields hold graphics types. antennaSprite is checked as
                        // a single Monster.Graphics.Sprite, not as a collection or spritesheet.
                        obj.antennaSprite = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_antennaSprite",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.antennaSprite;
                        // The Sprite goes out through api.SetObj at index 2, the same way as the
                        // sound getters.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_baseSpritesheet",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // baseSpritesheet is the only field in this binding typed as
                        // Monster.Graphics.Spritesheet. A Sprite or SpriteCollection passed here
                        // fails the CheckObj type check.
                        obj.baseSpritesheet = api.CheckObj<Monster.Graphics.Spritesheet>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_baseSpritesheet",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.baseSpritesheet;
                        // Returns the spritesheet held by this instance through index 2. The
                        // static part tables further down are separate and are read without an
                        // instance.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_pistol",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // pistol, assaultRifle and flamethrower are all
                        // Monster.Graphics.SpriteCollection fields, so any SpriteCollection passes
                        // the check for each of them.
                        obj.pistol = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_pistol",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.pistol;
                        // The getter reads pistol without checking whether isArmored or
                        // multichannel is set. Each field is exposed independently.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_assaultRifle",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // Replaces assaultRifle on this instance only. Other HumanAnimationClass
                        // instances keep their own value.
                        obj.assaultRifle = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_assaultRifle",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.assaultRifle;
                        // Returns assaultRifle through api.SetObj at index 2 and reports no
                        // results.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_flamethrower",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // flamethrower is assigned only after both the instance and the
                        // SpriteCollection checks succeed.
                        obj.flamethrower = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_flamethrower",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.flamethrower;
                        // Reads flamethrower at call time, with no caching in the binding.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_bellyIntestines",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // bellyIntestines, pelvisIntestines and spine are single Sprite fields,
                        // unlike the weapon SpriteCollections above.
                        obj.bellyIntestines = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_bellyIntestines",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.bellyIntestines;
                        // Returns bellyIntestines through index 2 and reports zero results.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_pelvisIntestines",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // pelvisIntestines is stored independently of bellyIntestines. Setting one
                        // leaves the other unchanged.
                        obj.pelvisIntestines = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_pelvisIntestines",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.pelvisIntestines;
                        // Reads pelvisIntestines from the instance at index 1.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_spine",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // spine accepts only a Sprite. A SpriteCollection at index 2 goes to
                        // HandleError.
                        obj.spine = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_spine",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.spine;
                        // Returns spine through api.SetObj at index 2.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_impersonationEndTorso",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // The three impersonationEnd fields are separate Sprite slots for torso,
                        // legs and back arm. Each must be set through its own entry.
                        obj.impersonationEndTorso = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_impersonationEndTorso",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.impersonationEndTorso;
                        // Reads impersonationEndTorso only; the legs and back arm fields need
                        // their own getters.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_impersonationEndLegs",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // impersonationEndLegs takes a Sprite checked at index 2, in the same way
                        // as the torso field.
                        obj.impersonationEndLegs = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_impersonationEndLegs",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.impersonationEndLegs;
                        // Returns impersonationEndLegs through index 2 and reports zero results.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_impersonationEndBackArm",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // impersonationEndBackArm is assigned only if argument 2 passes the Sprite
                        // check.
                        obj.impersonationEndBackArm = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_impersonationEndBackArm",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.impersonationEndBackArm;
                        // Reads impersonationEndBackArm from the instance at index 1.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_head",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // head is a SpriteCollection, unlike the single-Sprite body fields above.
                        // severedHead below is a separate SpriteCollection.
                        obj.head = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_head",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.head;
                        // Returns head through index 2; severedHead has to be read with its own
                        // entry.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_severedHead",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // severedHead accepts a SpriteCollection, so the same collection object
                        // could be passed to both set_head and set_severedHead.
                        obj.severedHead = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_severedHead",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.severedHead;
                        // Reads severedHead at call time from the instance at index 1.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_standingToWalking",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // standingToWalking is a SpriteCollection field, checked and assigned in
                        // the same way as the weapon collections.
                        obj.standingToWalking = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_standingToWalking",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.standingToWalking;
                        // Returns standingToWalking through api.SetObj at index 2.
                        api.SetObj(lua, 2, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "set_isSittingAnimated",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // Uses Lua truth rules: nil or a missing argument clears
                        // isSittingAnimated, and any other value, including 0, sets it.
                        obj.isSittingAnimated = lua.ToBoolean(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_isSittingAnimated",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.isSittingAnimated;
                        // Pushes the flag and, through the return count below, makes it the call's
                        // single result.
                        lua.PushBoolean(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })

            },
            new LuaRegister
            {
                name = "set_isRagdollLyingSupported",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        // isRagdollLyingSupported follows the same ToBoolean conversion, so the
                        // string "false" counts as true because it is neither nil nor false.
                        obj.isRagdollLyingSupported = lua.ToBoolean(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })
            },
            new LuaRegister
            {
                name = "get_isRagdollLyingSupported",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        var obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass>(lua, 1);
                        var ret = obj.isRagdollLyingSupported;
                        // Pushes the current flag as a Lua boolean for the single result reported
                        // below.
                        lua.PushBoolean(ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 1;
                })

            },
            new LuaRegister
            {
                name = "get_platformerParts",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        // The five part-table getters read static members of HumanAnimationClass,
                        // not instance fields. They take no self argument and skip the CheckObj
                        // step.
                        var obj = Monster.Gameplay.Objects.HumanAnimationClass.platformerParts;
                        var ret = obj;
                        // With no instance argument, the first free slot is index 1, so these
                        // static getters pass 1 to api.SetObj instead of 2.
                        api.SetObj(lua, 1, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "get_platformerPartsArmed",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        // No set_ entry is registered for any of the static part tables, so Lua
                        // can read them through this metatable but cannot replace them.
                        var obj = Monster.Gameplay.Objects.HumanAnimationClass.platformerPartsArmed;
                        var ret = obj;
                        api.SetObj(lua, 1, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "get_platformerPartsReversed",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        // The static value is read at each call, so a change made on the C# side
                        // is visible to the next Lua read.
                        var obj = Monster.Gameplay.Objects.HumanAnimationClass.platformerPartsReversed;
                        var ret = obj;
                        api.SetObj(lua, 1, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "get_platformerPartsArmedReversed",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        // Reports zero results like the other static getters; the value leaves
                        // only through api.SetObj at index 1.
                        var obj = Monster.Gameplay.Objects.HumanAnimationClass.platformerPartsArmedReversed;
                        var ret = obj;
                        api.SetObj(lua, 1, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

            },
            new LuaRegister
            {
                name = "get_ragdollParts",
                function = new LuaFunction((state) =>
                {
                    try
                    {
                        // ragdollParts is the last static getter in the list. Any new static entry
                        // should still go before the trailing default LuaRegister.
                        var obj = Monster.Gameplay.Objects.HumanAnimationClass.ragdollParts;
                        var ret = obj;
                        api.SetObj(lua, 1, ret);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }

                    return 0;
                })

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
            new LuaRegister(),
        };

        // Registration happens only after every callback exists. Storing the result in metaObj is
        // the point at which metaGetter stops returning null, so reserve works only for calls made
        // after this assignment.
        metaObj = api.AddGenType(
            typeof(Monster.Gameplay.Objects.HumanAnimationClass),
            metaName,
            regs);

        // Publishes the metatable to Lua under shortName, which is separate from the metaName
        // given to AddGenType, so scripts reach these entries through the shorter global name.
        metaObj.SetGlobal(shortName);
        // Returns the same metatable object that was registered and published as a global.
        return metaObj;
    }
}
