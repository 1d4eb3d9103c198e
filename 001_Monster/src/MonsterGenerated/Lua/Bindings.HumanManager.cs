/*
 * Exposes the game types HumanManager and HumanSpritesheets to Lua scripts. Each type gets a table
 * of named native callbacks, which is registered as a metatable and published as a global. Every
 * callback reads its receiver from stack index 1, converts the remaining arguments, and calls the
 * managed member. A scalar result is pushed and the callback returns 1, while an object or value
 * result is written into a slot the caller supplied and the callback returns 0. The callbacks use
 * the shared lua and api members instead of their IntPtr state argument, and they send every
 * exception to HandleError.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using KeraLua;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics.Bodies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Monster.Physics;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {

        #region Monster/Gameplay/Objects/HumanManager
        /// <summary>
        /// Builds, registers and returns the Lua metatable for HumanManager. It is unsafe because
        /// RandomizeVariant and GetNewHuman move Color and Vector2 values through raw pointers from
        /// api.CheckVal. genMeta, elementMeta and elementArrMeta are accepted but not read in this
        /// method.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HumanManager(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Stays null while the array below is built and is assigned only after AddGenType runs
            // at the end of the method.
            LuaApi.LuaMeta metaObj = null;
            // Wraps metaObj in a closure so CreateReserve receives a way to read the variable
            // later, not its current null value. When reserve is called from Lua, it sees the meta
            // assigned near the end of this method.
            Func<LuaApi.LuaMeta> selfMeta = (() => { return metaObj; });
            // Pairs each Lua-visible name with a native callback. Entries prefixed get_ read
            // properties. The empty entry at the end closes the list, because Lua registration
            // arrays end with a nameless entry.
            LuaRegister[] luaRegister = new LuaRegister[]
            {

                new LuaRegister() { name = "reserve", function = CreateReserve(selfMeta) },

                /// <summary>
                /// Checks the type.
                /// </summary>
                new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.HumanManager>() },

                new LuaRegister() { name = "InitializeForLoad", function = (IntPtr state) =>
                {
                    // The try covers both argument checking and the game call, so a type mismatch
                    // reported by CheckObj and an exception from InitializeForLoad both reach the
                    // same handler.
                    try
                    {
                        // Argument 1 must be the HumanManager receiver. Every instance callback in
                        // this table follows the same convention.
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        // The second argument must resolve to a GameSystem, which is forwarded
                        // unchanged.
                        var ev_gs = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        ev_self.InitializeForLoad(ev_gs);
                    }
                    catch (Exception ex)
                    {
                        // The exception is handed to HandleError and not rethrown, so control
                        // returns to Lua through the return statement below.
                        HandleError(ex);
                    }
                    // InitializeForLoad has no result to hand back, so the callback reports zero
                    // values to Lua.
                    return 0;
                } },

                new LuaRegister() { name = "Initialize", function = (IntPtr state) =>
                {
                    try
                    {
                        // Initialize uses the same stack layout as InitializeForLoad, plus a third
                        // slot that receives the result.
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        var ev_g = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // The value returned by Initialize is not pushed onto the Lua stack.
                        var ret = ev_self.Initialize(ev_g);
                        // SetObj writes the result into the object at index 3, so the Lua caller
                        // must pass a receiver as the third argument and then read it. The
                        // callback still returns 0.
                        api.SetObj(lua, 3, ret);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "RandomizeVariant", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        // The config must be a wrapped HumanConfig, because only CheckObj is used
                        // and no Lua table form is accepted.
                        var ev_config = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 2);
                        // CheckNumber yields a Lua double, which is narrowed to float. For
                        // example, 0.75 from Lua arrives as 0.75f, while a value with more
                        // precision than float holds is rounded.
                        var ev_basecolor = (Single)lua.CheckNumber(3);
                        // The Color result is copied through the pointer that CheckVal returns for
                        // argument 4. The caller must supply a Color value holder as the fourth
                        // argument and read the colour from it afterwards, because nothing is
                        // pushed.
                        var ret = ev_self.RandomizeVariant(ev_config, (float)(ev_basecolor));
                        *((Color*)api.CheckVal(lua, 4)) = ret;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "KillHuman", function = (IntPtr state) =>
                {
                    try
                    {
                        // Instance callbacks like this one need the manager in slot 1 and the
                        // target Human in slot 2.
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        var ev_human = api.CheckObj<Monster.Gameplay.Objects.Human>(lua, 2);
                        // Only the Human object is forwarded. The binding adds no check that this
                        // human belongs to the given manager.
                        ev_self.KillHuman(ev_human);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "CanHumanShoot", function = (IntPtr state) =>
                {
                    try
                    {
                        // Checks the receiver in slot 1 before the Human argument in slot 2.
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        var ev_human = api.CheckObj<Monster.Gameplay.Objects.Human>(lua, 2);
                        // The boolean answer comes straight from the manager, with no conversion.
                        var ret = ev_self.CanHumanShoot(ev_human);
                        // CanHumanShoot is the only method binding in this table that pushes its
                        // result. It pushes a Lua boolean, which is why it returns 1.
                        lua.PushBoolean(ret);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    // Reports the one pushed boolean to Lua.
                    return 1;
                } },

                new LuaRegister() { name = "Update", function = (IntPtr state) =>
                {
                    try
                    {
                        // Update takes no arguments beyond the receiver, so only slot 1 is
                        // checked.
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        // Lua scripts decide when Update and PostPhysicsUpdate run. These bindings
                        // impose no order between the two.
                        ev_self.Update();
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "PostPhysicsUpdate", function = (IntPtr state) =>
                {
                    try
                    {
                        // Uses the same single-argument layout as Update.
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        ev_self.PostPhysicsUpdate();
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "TryNoticeCrime", function = (IntPtr state) =>
                {
                    try
                    {
                        // The receiver is checked before the suspect, so a bad first argument is
                        // reported first.
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        // The suspect is typed as the general GameObject, not Human, so any
                        // wrapped game object can be passed.
                        var ev_criminal = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
                        // Only the object is forwarded. What counts as noticing is decided inside
                        // HumanManager.
                        ev_self.TryNoticeCrime(ev_criminal);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "AddCriminalsToSight", function = (IntPtr state) =>
                {
                    try
                    {
                        // This callback takes three arguments: the manager, the observing Human,
                        // and a list of bodies.
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        var ev_human = api.CheckObj<Monster.Gameplay.Objects.Human>(lua, 2);
                        // The bodies must arrive as a wrapped List of Body objects. A plain Lua
                        // table does not pass CheckObj for this type.
                        var ev_criminalBodies = api.CheckObj<System.Collections.Generic.List<Monster.Physics.Bodies.Body>>(lua, 3);
                        // The human and the list go to AddCriminalsToSight in the order they were
                        // checked.
                        ev_self.AddCriminalsToSight(ev_human, ev_criminalBodies);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "DrawPropsUsers", function = (IntPtr state) =>
                {
                    try
                    {
                        // The drawing bindings below all take the manager in slot 1 and a
                        // BatchManager in slot 2.
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        var ev_batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        // Draws with the batch the caller passes in. Any required begin or end
                        // around the batch is left to the Lua caller.
                        ev_self.DrawPropsUsers(ev_batch);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "Draw", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        // Draw takes the same arguments as DrawPropsUsers, but under the parameter
                        // name b.
                        var ev_b = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        ev_self.Draw(ev_b);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "DrawAdditive", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        var ev_b = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        // DrawAdditive is a separate entry from Draw, so scripts choose which
                        // passes to run and in what order.
                        ev_self.DrawAdditive(ev_b);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "GetNewHuman", function = (IntPtr state) =>
                {
                    try
                    {
                        // GetNewHuman reads four slots: the manager, a position value, a config,
                        // and a result receiver.
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        // The Vector2 is copied out of the pointer CheckVal returns for argument
                        // 2. Later changes to the Lua-side value therefore do not affect ev_pos.
                        var ev_pos = (Vector2)(*((Vector2*)api.CheckVal(lua, 2)));
                        var ev_config = api.CheckObj<Monster.Gameplay.Objects.HumanConfig>(lua, 3);
                        // Position and config are passed in that order to build the human.
                        var ret = ev_self.GetNewHuman(ev_pos, ev_config);
                        // The new Human goes into the object at index 4 instead of being pushed,
                        // matching the pattern used by Initialize.
                        api.SetObj(lua, 4, ret);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "JustBecomeCriminal", function = (IntPtr state) =>
                {
                    try
                    {
                        // Requires the manager in slot 1 and the Human in slot 2.
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        var ev_human = api.CheckObj<Monster.Gameplay.Objects.Human>(lua, 2);
                        // Forwards the human whose status changes. The binding itself keeps no
                        // record.
                        ev_self.JustBecomeCriminal(ev_human);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "CleanCriminalRecords", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        var ev_human = api.CheckObj<Monster.Gameplay.Objects.Human>(lua, 2);
                        // Like JustBecomeCriminal, this passes one Human through and returns no
                        // values.
                        ev_self.CleanCriminalRecords(ev_human);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "create", function = (IntPtr state) =>
                {
                    try
                    {
                        // Receives the userdata index that CheckMeta reports for argument 1.
                        int ud;
                        // No receiver is checked here, because the object is being made. CheckMeta
                        // looks at argument 1 and returns a meta along with the index in ud, and
                        // SetObj then attaches a new HumanManager at that index.
                        api.CheckMeta(lua, 1, out ud).SetObj(ud, new Monster.Gameplay.Objects.HumanManager());
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    // Zero results are reported; the new manager lives in the userdata that
                    // argument 1 identified.
                    return 0;
                } },

                new LuaRegister() { name = "get_PropUsersCount", function = (IntPtr state) =>
                {
                    try
                    {
                        // Property getters check the receiver just as method bindings do.
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        // The count is widened to Int64, which matches Lua's 64-bit integer type.
                        // A count of 12 arrives in Lua as the integer 12, not as a float.
                        lua.PushInteger((System.Int64)ev_self.PropUsersCount);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "get_RegularHumansCount", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        // Uses the same conversion as PropUsersCount, but for the regular-human
                        // count.
                        lua.PushInteger((System.Int64)ev_self.RegularHumansCount);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "get_Count", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        // Count is pushed as an integer, so scripts can compare it with Allocated
                        // without rounding.
                        lua.PushInteger((System.Int64)ev_self.Count);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "get_Allocated", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanManager>(lua, 1);
                        // Allocated is pushed the same way. No relation between it and Count is
                        // enforced here.
                        lua.PushInteger((System.Int64)ev_self.Allocated);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },

                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // Registers the table under metaName for the HumanManager type. This must happen
            // before metaObj is read, because reserve depends on it being non-null.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.HumanManager), metaName, luaRegister, 0);
            // Publishes the meta as a Lua global, so scripts reach the type by shortName.
            metaObj.SetGlobal(shortName);
            // Returns the same meta that the selfMeta closure now reads.
            return metaObj;
        }
        #endregion
        #region Monster/Gameplay/Objects/HumanSpritesheets
        /// <summary>
        /// Builds the metatable for HumanSpritesheets in the same way as the HumanManager version.
        /// It is not unsafe, because no binding here uses pointers. It exposes fields through get_
        /// and set_ pairs plus one static getter.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HumanSpritesheets(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // As in the HumanManager table, this closure lets reserve see the meta assigned after
            // registration.
            Func<LuaApi.LuaMeta> selfMeta = (() => { return metaObj; });
            LuaRegister[] luaRegister = new LuaRegister[]
            {

                new LuaRegister() { name = "reserve", function = CreateReserve(selfMeta) },

                /// <summary>
                /// Checks the type.
                /// </summary>
                new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.HumanSpritesheets>() },

                new LuaRegister() { name = "create", function = (IntPtr state) =>
                {
                    try
                    {
                        int ud;
                        // Creates a new HumanSpritesheets and attaches it to the userdata found at
                        // argument 1, with no fields set beyond the type's defaults.
                        api.CheckMeta(lua, 1, out ud).SetObj(ud, new Monster.Gameplay.Objects.HumanSpritesheets());
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "set_multichannel", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // ToBoolean follows Lua truthiness and raises no type error. Only nil and
                        // false become false, so 0 or an empty string sets the flag to true.
                        ev_self.multichannel = lua.ToBoolean(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_multichannel", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // Lua receives a real boolean, not 0 or 1.
                        lua.PushBoolean((System.Boolean)ev_self.multichannel);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "set_sprites", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // The argument must be a wrapped String array. It replaces the sprites
                        // reference as a whole, and no per-element conversion happens.
                        ev_self.sprites = api.CheckObj<System.String[]>(lua, 2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_sprites", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // Array getters write into the caller's object at index 2 and return 0,
                        // unlike the scalar getters, which push their values.
                        api.SetObj(lua, 2, ev_self.sprites);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "set_voices", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // Uses the same replacement rule as sprites: the whole voices array
                        // reference is swapped.
                        ev_self.voices = api.CheckObj<System.String[]>(lua, 2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_voices", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // The caller must pass a receiver as the second argument to obtain voices.
                        api.SetObj(lua, 2, ev_self.voices);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "set_corpseImpact", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // CheckString demands a string argument. This is stricter than the boolean
                        // setters, which accept any value.
                        ev_self.corpseImpact = lua.CheckString(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_corpseImpact", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // The string is pushed directly, and one result is reported.
                        lua.PushString((System.String)ev_self.corpseImpact);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "set_headImpact", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // Sets headImpact under the same string rule as corpseImpact.
                        ev_self.headImpact = lua.CheckString(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_headImpact", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        lua.PushString((System.String)ev_self.headImpact);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "set_isArmored", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // Any non-nil, non-false value marks the spritesheet as armored.
                        ev_self.isArmored = lua.ToBoolean(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_isArmored", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // Reads back the flag that set_isArmored stored.
                        lua.PushBoolean((System.Boolean)ev_self.isArmored);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "set_isSittingAnimated", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // Uses the same truthiness rule: passing nothing at argument 2 reads as
                        // nil and clears the flag.
                        ev_self.isSittingAnimated = lua.ToBoolean(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_isSittingAnimated", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        lua.PushBoolean((System.Boolean)ev_self.isSittingAnimated);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "set_isRagdollLayingSupported", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // Sets the ragdoll laying flag under the same truthiness rule as the other
                        // boolean setters.
                        ev_self.isRagdollLayingSupported = lua.ToBoolean(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_isRagdollLayingSupported", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        lua.PushBoolean((System.Boolean)ev_self.isRagdollLayingSupported);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "set_ragdollArmCompensation", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // CheckNumber requires a number, which is then narrowed to float. For
                        // example, 1.25 is stored exactly, while 0.1 becomes the nearest float.
                        ev_self.ragdollArmCompensation = (Single)lua.CheckNumber(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_ragdollArmCompensation", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // Widening back to double exposes float rounding. A value stored from 0.1
                        // reads back in Lua as about 0.10000000149, not 0.1.
                        lua.PushNumber((double)ev_self.ragdollArmCompensation);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "set_ragdollLowerOffset", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // Every ragdoll offset setter follows the same require-number-then-narrow
                        // rule.
                        ev_self.ragdollLowerOffset = (Single)lua.CheckNumber(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_ragdollLowerOffset", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        lua.PushNumber((double)ev_self.ragdollLowerOffset);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "set_ragdollMidOffset", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // ragdollMidOffset accepts any Lua number. No range is enforced in the
                        // binding.
                        ev_self.ragdollMidOffset = (Single)lua.CheckNumber(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_ragdollMidOffset", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        lua.PushNumber((double)ev_self.ragdollMidOffset);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "set_ragdollUpperOffset", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // Negative values pass through unchanged, because no sign check is made
                        // before assignment.
                        ev_self.ragdollUpperOffset = (Single)lua.CheckNumber(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_ragdollUpperOffset", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        lua.PushNumber((double)ev_self.ragdollUpperOffset);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "set_ragdollLegsOffset", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // A string such as "2" is handled by CheckNumber's own rules, not by this
                        // code.
                        ev_self.ragdollLegsOffset = (Single)lua.CheckNumber(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_ragdollLegsOffset", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        lua.PushNumber((double)ev_self.ragdollLegsOffset);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "set_ragdollTorsoOffset", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // This is the last float field setter, following the same pattern as the
                        // other offsets.
                        ev_self.ragdollTorsoOffset = (Single)lua.CheckNumber(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },
                new LuaRegister() { name = "get_ragdollTorsoOffset", function = (IntPtr state) =>
                {
                    try
                    {
                        var ev_self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>(lua, 1);
                        // Reads are widened to double just as for the other offsets.
                        lua.PushNumber((double)ev_self.ragdollTorsoOffset);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 1;
                } },
                new LuaRegister() { name = "get_armorConfigurations", function = (IntPtr state) =>
                {
                    try
                    {
                        // armorConfigurations is static, so no receiver is checked, and ev_self
                        // holds the static value, not an instance.
                        var ev_self = Monster.Gameplay.Objects.HumanSpritesheets.armorConfigurations;
                        // Because there is no self argument, slot 1 is the caller-supplied
                        // receiver that gets the configurations.
                        api.SetObj(lua, 1, ev_self);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                } },

                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // Registers the HumanSpritesheets table under metaName, using the same call shape as
            // the HumanManager registration.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.HumanSpritesheets), metaName, luaRegister, 0);
            // After this call, scripts can create and inspect spritesheets through the global
            // shortName.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        #endregion
    }
}
