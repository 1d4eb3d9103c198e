/*
 * Builds the Lua-side type tables for four gameplay classes: Turret, BlockDoorSystem, BlockDoor
 * and CocoonManager. Each Generate method fills a KeraLua.LuaRegister array that pairs a
 * script-visible name with a native callback, hands the array to api.AddGenType, and then
 * publishes the resulting LuaMeta as a global named shortName. Every callback follows the same
 * path: take the receiver from stack slot 1, read and convert the remaining slots, call the C#
 * member, and send any exception to HandleError instead of letting it unwind into Lua. Results
 * come back in one of two ways: pushed, with a return of 1, or written into a slot the caller
 * passed in, with a return of 0.
 */
#pragma warning disable CS0219
#pragma warning disable IDE0017
#pragma warning disable CS8600
#pragma warning disable CS8625

using System;

namespace MonsterGenerated.Lua;

internal partial class Bindings
{
    /// <summary>
    /// Builds and registers the script table for Turret. It is marked unsafe because several
    /// callbacks copy Vector2 and AABB values in and out through the pointers that api.CheckVal
    /// returns. The returned LuaMeta is the same object that the reserve callback and the global
    /// named shortName later refer to.
    /// </summary>
    private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Turret(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = default, Monster.Engine.LuaApi.LuaMeta elementMeta = default, Monster.Engine.LuaApi.LuaMeta elementArrMeta = default)
    {
        // Holds default until AddGenType returns. Callbacks created while the array below is being
        // built must not rely on it already being assigned.
        Monster.Engine.LuaApi.LuaMeta metaObj = default;
        // The lambda captures the variable metaObj, not its current value. When reserve runs
        // later, it therefore sees the LuaMeta assigned near the end of this method, not the
        // default it holds here.
        Func<Monster.Engine.LuaApi.LuaMeta> getOwner = () => metaObj;

        // Each entry maps a name scripts can call onto a native callback. Names prefixed get_ or
        // set_ expose properties and fields, and __close and __gc are Lua metamethods. The final
        // default entry is the empty terminator that Lua registration arrays end with.
        var regs = new KeraLua.LuaRegister[]
        {
            new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(getOwner) },
            new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Turret>() },
            new KeraLua.LuaRegister { name = "CreateParentObjectSystem", function = new KeraLua.LuaFunction(state =>
                {
                    // The try keeps .NET exceptions from crossing into the native Lua call stack.
                    // Both bad arguments and failures inside the Turret method end up in
                    // HandleError.
                    try
                    {
                        // Slot 1 holds the receiver, which is where a Lua colon call such as
                        // t:Update() places self. CheckObj resolves it as a Turret before any
                        // other argument is read.
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        var spawnerSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // The Lua integer is narrowed to uint. In an unchecked context a negative
                        // value wraps rather than failing, so -1 arrives as 4294967295.
                        uint sceneId = (uint)lua.CheckInteger(3);
                        var obj = self.CreateParentObjectSystem(spawnerSystem, sceneId);
                        // The created object is not pushed. It is written through api.SetObj into
                        // slot 4, one past the three inputs, which is why this callback reports
                        // zero results.
                        api.SetObj(lua, 4, obj);
                    }
                    catch (Exception err) { HandleError(err); }
                    // Returning default, which is 0, tells Lua that no values were pushed. The
                    // same count applies on the error path after HandleError has run.
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "InitializeForLoad", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        // InitializeForLoad takes only the GameSystem from slot 2 and gives
                        // nothing back. Initialize below is a separate entry that also takes
                        // chamber, position and settings and returns an object.
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        self.InitializeForLoad(system);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "Initialize", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        var chamber = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
                        // The Vector2 is copied out of the memory behind slot 4 by dereferencing
                        // the pointer. Initialize receives that copy, not a reference to the
                        // script's value.
                        var position = *(Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 4);
                        // Lua numbers are doubles, and the cast to float keeps only about seven
                        // significant digits.
                        float mirror = (float)lua.CheckNumber(5);
                        var controller = api.CheckObj<Monster.Gameplay.AI.TurretController>(lua, 6);
                        // ToBoolean applies Lua truthiness rather than a type check. nil, false or
                        // an omitted argument give false, and any other value, including the
                        // number 0, gives true.
                        bool generateGlow = lua.ToBoolean(7);
                        // The Lua integer is truncated to int and cast to TurretProjectileType
                        // without a range check. A number that matches no named member is passed
                        // on unchanged.
                        var projectileType = (Monster.Gameplay.Objects.TurretProjectileType)(int)lua.CheckInteger(8);
                        var obj = self.Initialize(system, chamber, position, (float)mirror, controller, generateGlow, (Monster.Gameplay.Objects.TurretProjectileType)projectileType);
                        // Initialize's return value goes into slot 9, one past the eight inputs,
                        // so a script supplies nine arguments to receive it.
                        api.SetObj(lua, 9, obj);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "RotateSound", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        self.RotateSound();
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "Update", function = new KeraLua.LuaFunction(state =>
                {
                    // Update, RotateSound, DrawBackground, Draw and DrawDebug are thin forwards.
                    // They read only the receiver, plus a BatchManager from slot 2 for the draw
                    // calls, and return no values.
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        self.Update();
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "DrawBackground", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        // The batch argument is resolved with the same CheckObj call as the
                        // receiver, so any object the api maps to BatchManager is accepted.
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        self.DrawBackground(batch);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "Draw", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        self.Draw(batch);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "DrawDebug", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        self.DrawDebug(batch);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "_Hurtable_ForceVulnerability", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        // Members prefixed _Hurtable_ keep their exact C# spelling as script
                        // names, so scripts call them with the leading underscore.
                        self._Hurtable_ForceVulnerability();
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "_Hurtable_AbsorbsDamage", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        // HurtType uses the same long-to-int-to-enum conversion as the projectile
                        // type, with no check against defined members.
                        var type = (Monster.Engine.HurtType)(int)lua.CheckInteger(2);
                        var damager = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
                        var result = self._Hurtable_AbsorbsDamage((Monster.Engine.HurtType)type, damager);
                        // This is the only method wrapper that pushes its result. The bool goes on
                        // the stack, and the return of 1 below reports that single value.
                        lua.PushBoolean(result);
                    }
                    catch (Exception err) { HandleError(err); }
                    return 1;
                })
            },
            new KeraLua.LuaRegister { name = "_Hurtable_Hurt", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        var type = (Monster.Engine.HurtType)(int)lua.CheckInteger(2);
                        // This callback reads the damager in slot 3 as a GameObject, whereas
                        // _Hurtable_AbsorbsDamage reads slot 3 as a Body. The two entries expect
                        // different argument types in the same position.
                        var damager = api.CheckObj<Monster.Engine.GameObject>(lua, 3);
                        float damage = (float)lua.CheckNumber(4);
                        // Position and normal are copied from the value slots 5 and 6 in the same
                        // way as Initialize's position. The Body comes from slot 7 and is the
                        // seventh argument overall.
                        var position = *(Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 5);
                        var normal = *(Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 6);
                        var body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 7);
                        self._Hurtable_Hurt((Monster.Engine.HurtType)type, damager, (float)damage, position, normal, body);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "create", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        int mn;
                        // create reads no receiver. CheckMeta resolves slot 1 and reports an index
                        // through mn, and SetObj uses that index to store a newly constructed
                        // Turret built with its parameterless constructor.
                        var meta = api.CheckMeta(lua, 1, out mn);
                        meta.SetObj(mn, new Monster.Gameplay.Objects.Turret());
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "get__HasBrain_AI", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        // Object-valued getters use the same out-slot convention as the methods.
                        // The value is written into slot 2, and zero results are returned.
                        api.SetObj(lua, 2, self._HasBrain_AI);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "get__HasBrain_Brain", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        api.SetObj(lua, 2, self._HasBrain_Brain);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "get_Position", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        // Struct getters such as Position and AABB write the value straight
                        // through the pointer for slot 2. They overwrite the caller's value in
                        // place and push nothing.
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 2) = self.Position;
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "get_AABB", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        *(Monster.Engine.AABB*) api.CheckVal(lua, 2) = self.AABB;
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "get__Hurtable_IsStunned", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        // Boolean getters push their value and return 1, so in Lua they read as an
                        // ordinary return value instead of filling a slot.
                        lua.PushBoolean(self._Hurtable_IsStunned);
                    }
                    catch (Exception err) { HandleError(err); }
                    return 1;
                })
            },
            new KeraLua.LuaRegister { name = "get__Hurtable_IsDead", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        lua.PushBoolean(self._Hurtable_IsDead);
                    }
                    catch (Exception err) { HandleError(err); }
                    return 1;
                })
            },
            new KeraLua.LuaRegister { name = "get_CircuitNode", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        // CircuitNode and DetectionState are object values, so they use the slot-2
                        // write rather than a push.
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        api.SetObj(lua, 2, self.CircuitNode);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "get_DetectionState", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        api.SetObj(lua, 2, self.DetectionState);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "get_Affiliation", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        // Affiliation is pushed as its underlying integer widened to long, so
                        // scripts compare it against numbers, not names.
                        lua.PushInteger((long)self.Affiliation);
                    }
                    catch (Exception err) { HandleError(err); }
                    return 1;
                })
            },
            new KeraLua.LuaRegister { name = "get_IsEnemyDetected", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        // IsEnemyDetected and EnemyPosition are separate getters. The
                        // EnemyPosition wrapper copies the vector without consulting the detection
                        // flag.
                        lua.PushBoolean(self.IsEnemyDetected);
                    }
                    catch (Exception err) { HandleError(err); }
                    return 1;
                })
            },
            new KeraLua.LuaRegister { name = "get_EnemyPosition", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 2) = self.EnemyPosition;
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "set_bulletSpeed", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        // bulletSpeed is the only member in this table with both a setter and a
                        // getter. The setter narrows the Lua number to float, so a value read back
                        // through get_bulletSpeed can differ slightly from the double that was
                        // written.
                        self.bulletSpeed = (float)lua.CheckNumber(2);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "get_bulletSpeed", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 1);
                        // PushNumber widens the stored float back to a double, and the return of 1
                        // reports that one value.
                        lua.PushNumber(self.bulletSpeed);
                    }
                    catch (Exception err) { HandleError(err); }
                    return 1;
                })
            },
            new KeraLua.LuaRegister { name = "__close", function = closeFunc },
            new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
            new KeraLua.LuaRegister { name = "free", function = closeFunc },
            default
        };
        // Registration happens only once the array is complete, and this assignment is what makes
        // getOwner return a real table from now on. The free and __close entries above share
        // closeFunc, so an explicit free from a script and a to-be-closed variable reach the same
        // code.
        metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Turret), metaName, regs, 0);
        // Publishing under shortName lets scripts refer to the table by its short name, while
        // metaName is the name given to AddGenType.
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// Builds the BlockDoorSystem table with the same pattern. It is the only one of the four
    /// generators not marked unsafe, because none of its callbacks move struct values through
    /// pointers. It exposes no getters or setters.
    /// </summary>
    private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_BlockDoorSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = default, Monster.Engine.LuaApi.LuaMeta elementMeta = default, Monster.Engine.LuaApi.LuaMeta elementArrMeta = default)
    {
        Monster.Engine.LuaApi.LuaMeta metaObj = default;
        // As with Turret, the closure must capture the variable itself so that reserve resolves
        // the metaObj assigned after registration.
        Func<Monster.Engine.LuaApi.LuaMeta> getOwner = () => metaObj;

        var regs = new KeraLua.LuaRegister[]
        {
            new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(getOwner) },
            new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.BlockDoorSystem>() },
            new KeraLua.LuaRegister { name = "Add", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.BlockDoorSystem>(lua, 1);
                        var blockDoor = api.CheckObj<Monster.Gameplay.Objects.BlockDoor>(lua, 2);
                        // Add takes a BlockDoor from slot 2, which is the type registered by the
                        // next generator, and forwards it without a return value.
                        self.Add(blockDoor);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "InitializeForLoad", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.BlockDoorSystem>(lua, 1);
                        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        self.InitializeForLoad(system);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "Update", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.BlockDoorSystem>(lua, 1);
                        self.Update();
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "DrawLevelBackground", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.BlockDoorSystem>(lua, 1);
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        // DrawLevelBackground is the only draw entry here, unlike Turret's three
                        // draw callbacks.
                        self.DrawLevelBackground(batch);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "create", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        int mn;
                        var meta = api.CheckMeta(lua, 1, out mn);
                        // Only slot 1 is read, and the BlockDoorSystem is built with its
                        // parameterless constructor.
                        meta.SetObj(mn, new Monster.Gameplay.Objects.BlockDoorSystem());
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "__close", function = closeFunc },
            new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
            new KeraLua.LuaRegister { name = "free", function = closeFunc },
            default
        };
        // The order is the same as for Turret: AddGenType first, so metaObj is set before
        // SetGlobal is called on it.
        metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.BlockDoorSystem), metaName, regs, 0);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// Builds the BlockDoor table. Its Initialize callback is the only place in these generators
    /// that reads a Lua table argument field by field instead of from a value slot.
    /// </summary>
    private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_BlockDoor(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = default, Monster.Engine.LuaApi.LuaMeta elementMeta = default, Monster.Engine.LuaApi.LuaMeta elementArrMeta = default)
    {
        Monster.Engine.LuaApi.LuaMeta metaObj = default;
        Func<Monster.Engine.LuaApi.LuaMeta> getOwner = () => metaObj;

        var regs = new KeraLua.LuaRegister[]
        {
            new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(getOwner) },
            new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.BlockDoor>() },
            new KeraLua.LuaRegister { name = "CreateParentObjectSystem", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.BlockDoor>(lua, 1);
                        var spawnerSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // sceneId is narrowed to uint in the same way as in Turret's
                        // CreateParentObjectSystem, so negative values wrap.
                        uint sceneId = (uint)lua.CheckInteger(3);
                        var obj = self.CreateParentObjectSystem(spawnerSystem, sceneId);
                        api.SetObj(lua, 4, obj);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "InitializeForLoad", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.BlockDoor>(lua, 1);
                        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        self.InitializeForLoad(system);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "Initialize", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.BlockDoor>(lua, 1);
                        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        var chamber = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
                        var position = *(Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 4);
                        // isOpen follows Lua truthiness, so an omitted argument 5 becomes false.
                        bool isOpen = lua.ToBoolean(5);
                        // Slot 6 must hold a Lua table. Its type is checked before either field is
                        // read.
                        lua.CheckType(6, KeraLua.LuaType.Table);
                        // Each GetField leaves a field on top of the stack, and CheckInteger(-1)
                        // reads it from there. Because 6 is an absolute index, the pushed x does
                        // not move the table for the y lookup. For example, {x = 3, y = 2} yields
                        // Point(3, 2).
                        var tileDimensions = new Microsoft.Xna.Framework.Point((int)api.GetField(lua, 6, "x").CheckInteger(-1), (int)api.GetField(lua, 6, "y").CheckInteger(-1));
                        // The two pops remove the x and y values left by the two GetField calls,
                        // restoring the stack top before the remaining arguments are read.
                        api.Pop(lua); api.Pop(lua);
                        // CollidableSide comes from slot 7 through the same integer-to-enum cast,
                        // with no range check.
                        var side = (Monster.Engine.CollidableSide)(int)lua.CheckInteger(7);
                        var obj = self.Initialize(system, chamber, position, isOpen, tileDimensions, (Monster.Engine.CollidableSide)side);
                        // The result of Initialize is written into slot 8, one past the seven
                        // inputs.
                        api.SetObj(lua, 8, obj);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "OnChamberActivate", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.BlockDoor>(lua, 1);
                        self.OnChamberActivate();
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "Update", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.BlockDoor>(lua, 1);
                        self.Update();
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "DrawLevelBackground", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.BlockDoor>(lua, 1);
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        self.DrawLevelBackground(batch);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "create", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        int mn;
                        var meta = api.CheckMeta(lua, 1, out mn);
                        meta.SetObj(mn, new Monster.Gameplay.Objects.BlockDoor());
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "get_CircuitNode", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.BlockDoor>(lua, 1);
                        api.SetObj(lua, 2, self.CircuitNode);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "get__Material_GetMaterial", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.BlockDoor>(lua, 1);
                        // _Material_GetMaterial is read as a property and written into slot 2,
                        // like the other object getters.
                        api.SetObj(lua, 2, self._Material_GetMaterial);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "__close", function = closeFunc },
            new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
            new KeraLua.LuaRegister { name = "free", function = closeFunc },
            default
        };
        // Registering here assigns metaObj, which reserve then reads through getOwner.
        metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.BlockDoor), metaName, regs, 0);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// Builds the CocoonManager table. Besides the usual lifecycle callbacks, scripts can create
    /// Cocoon objects at a position and pass them back for removal.
    /// </summary>
    private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_CocoonManager(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = default, Monster.Engine.LuaApi.LuaMeta elementMeta = default, Monster.Engine.LuaApi.LuaMeta elementArrMeta = default)
    {
        Monster.Engine.LuaApi.LuaMeta metaObj = default;
        Func<Monster.Engine.LuaApi.LuaMeta> getOwner = () => metaObj;

        var regs = new KeraLua.LuaRegister[]
        {
            new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(getOwner) },
            new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.CocoonManager>() },
            new KeraLua.LuaRegister { name = "CreateCocoon", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.CocoonManager>(lua, 1);
                        // The spawn position is copied from the value in slot 2 before
                        // CreateCocoon runs.
                        var position = *(Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 2);
                        var obj = self.CreateCocoon(position);
                        // The new Cocoon is returned through slot 3. Scripts can later pass that
                        // object to KillCocoon, which reads a Cocoon from slot 2.
                        api.SetObj(lua, 3, obj);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "KillCocoon", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.CocoonManager>(lua, 1);
                        var cocoon = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 2);
                        self.KillCocoon(cocoon);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "Initialize", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.CocoonManager>(lua, 1);
                        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // Unlike the Turret and BlockDoor versions, Initialize here takes only the
                        // GameSystem and writes its result into slot 3.
                        var obj = self.Initialize(system);
                        api.SetObj(lua, 3, obj);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "InitializeForLoad", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.CocoonManager>(lua, 1);
                        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        self.InitializeForLoad(system);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "Update", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.CocoonManager>(lua, 1);
                        self.Update();
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "DrawBackground", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Gameplay.Objects.CocoonManager>(lua, 1);
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        self.DrawBackground(batch);
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "create", function = new KeraLua.LuaFunction(state =>
                {
                    try
                    {
                        int mn;
                        var meta = api.CheckMeta(lua, 1, out mn);
                        // A CocoonManager is built with its parameterless constructor and stored
                        // at the index CheckMeta reported through mn.
                        meta.SetObj(mn, new Monster.Gameplay.Objects.CocoonManager());
                    }
                    catch (Exception err) { HandleError(err); }
                    return default;
                })
            },
            new KeraLua.LuaRegister { name = "__close", function = closeFunc },
            new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
            new KeraLua.LuaRegister { name = "free", function = closeFunc },
            default
        };
        // Registration and publication follow the same order as the other generators, so the
        // global and the reserve owner refer to the same LuaMeta.
        metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.CocoonManager), metaName, regs, 0);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
}
