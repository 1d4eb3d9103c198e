/*
 * Exposes six monster skill classes to Lua, one generator method per class inside the partial
 * Bindings class. Each generator builds a LuaRegister table of closures. Every closure reads the
 * receiver and its arguments off the Lua stack through api.CheckObj or KeraLua readers, calls the
 * matching C# member, and passes any exception to HandleError. The finished table goes to
 * api.AddGenType along with the CLR type. The resulting meta is then published under shortName
 * through SetGlobal and returned. All generators share the members api and lua and the closeFunc
 * and gcFunc handlers.
 */
using System;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {

        /// <summary>
        /// Builds the Lua type for DashSkill, the largest binding here. Besides the lifecycle calls
        /// it wraps DrawUI, both collision callbacks, ChangeClass and three boolean getters.
        /// metaName goes to AddGenType and shortName to SetGlobal.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_DashSkill(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // metaObj stays null until AddGenType returns at the end of this method. It is
            // declared before the table because the reserve closure needs a way to reach it.
            LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable, not its current value, so CreateReserve gets a
            // getter that yields the finished meta when reserve runs later from Lua. Passing
            // metaObj directly at this point would hand over null.
            Func<LuaApi.LuaMeta> getSelfMeta = () => metaObj;
            // Each entry maps a Lua-visible name to a LuaFunction whose int return tells Lua how
            // many values the call leaves as results. Actions and create return 0; the get_
            // getters return 1.
            LuaRegister[] registers = {
                new LuaRegister { name = "reserve", function = CreateReserve(getSelfMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.DashSkill>()},
                new LuaRegister { name = "ChangeClass", function = new LuaFunction(state => 
                {
                // The try covers both argument checking and the call itself. A wrong argument type
                // and an exception thrown inside the skill both end in HandleError instead of
                // propagating out of the LuaFunction.
                try {
                    // Stack index 1 is the receiver, as with Lua's colon syntax
                    // skill:ChangeClass(c). CheckObj resolves it to a DashSkill, and the real
                    // arguments start at index 2.
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.DashSkill>(lua, 1);
                    // CheckInteger yields a 64-bit Lua integer, which is narrowed to int and then
                    // cast to MonsterClass. In the default unchecked context, out-of-range values
                    // wrap. The enum cast never checks that the number matches a defined member,
                    // so 7 becomes MonsterClass value 7 whether or not such a member exists.
                    var arg0 = (Monster.Gameplay.Objects.MonsterClass)(int)lua.CheckInteger(2);
                    self.ChangeClass(arg0);
                } catch (Exception e) {
                    // If HandleError returns, execution falls through to the fixed return below,
                    // so the result count stays the same on the failure path.
                    HandleError(e);
                }
                // Returning 0 tells Lua the call produced no results, so ChangeClass evaluates to
                // nothing in script.
                return 0;})},
                new LuaRegister { name = "Reset", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.DashSkill>(lua, 1);
                    // Reset reads only the receiver. Any extra Lua arguments are ignored because
                    // nothing past index 1 is touched.
                    self.Reset();
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "Update", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.DashSkill>(lua, 1);
                    // The Controller must be a bound object at index 2. Every reference-typed
                    // argument in these bindings is resolved with CheckObj.
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    // ToBoolean applies Lua truthiness without any type check. nil, false or a
                    // missing argument give false, and any other value, including the number 0,
                    // gives true.
                    var arg1 = lua.ToBoolean(3);
                    var arg2 = lua.ToBoolean(4);
                    // Arguments are forwarded in stack order, so skill:Update(ctrl, a, b) passes a
                    // as the first flag and b as the second.
                    self.Update(arg0, arg1, arg2);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "Draw", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.DashSkill>(lua, 1);
                    // Draw and DrawUI take the same (Controller, BatchManager) pair and differ
                    // only in which DashSkill method they reach.
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                    self.Draw(arg0, arg1);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "DrawUI", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.DashSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                    self.DrawUI(arg0, arg1);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "OnBodyCollision", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.DashSkill>(lua, 1);
                    // Both bodies are checked separately, so the script must pass two bound Body
                    // objects at indices 2 and 3, in the order the C# method expects.
                    var arg0 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
                    self.OnBodyCollision(arg0, arg1);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "OnWallCollision", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.DashSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                    // Unlike OnBodyCollision, the second argument here is a WallCollision rather
                    // than another Body.
                    var arg1 = api.CheckObj<Monster.Physics.Bodies.WallCollision>(lua, 3);
                    self.OnWallCollision(arg0, arg1);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "create", function = new LuaFunction(state => 
                {
                try {
                    // create takes no DashSkill as receiver. Index 1 goes through CheckMeta, which
                    // returns a meta and, through selfId, the slot the new object will fill.
                    int selfId; var selfMeta = api.CheckMeta(lua, 1, out selfId);
                    // The GameSystem and the owning Monster are checked before the constructor
                    // runs. A bad argument therefore throws before SetObj is reached, and the slot
                    // is left unset.
                    var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
                    // The new skill is stored in the meta under selfId rather than pushed onto the
                    // stack, which is why create reports zero results.
                    selfMeta.SetObj(selfId, new Monster.Gameplay.Objects.Monster.DashSkill(arg0, arg1));
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "get_MustPreventSizeReduction", function = new LuaFunction(state =>
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.DashSkill>(lua, 1);
                    // The property value is pushed as a Lua boolean, and the 1 returned below
                    // makes it the single result of skill:get_MustPreventSizeReduction().
                    lua.PushBoolean(self.MustPreventSizeReduction);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 1;})},
                new LuaRegister { name = "get_IsDamaging", function = new LuaFunction(state =>
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.DashSkill>(lua, 1);
                    // IsDamaging is read from the live object on every call; nothing is cached on
                    // the Lua side.
                    lua.PushBoolean(self.IsDamaging);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 1;})},
                new LuaRegister { name = "get_CanUseNormalMovement", function = new LuaFunction(state =>
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.DashSkill>(lua, 1);
                    lua.PushBoolean(self.CanUseNormalMovement);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 1;})},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // The table ends with a fixed tail. __close and free both map to closeFunc, so an
            // explicit free and a to-be-closed variable leaving scope run the same handler. __gc
            // is called by Lua's collector. An empty LuaRegister terminates the array, as Lua's
            // function-list registration requires. Only after this assignment does getSelfMeta
            // return a non-null meta.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.DashSkill), metaName, registers, 0);
            // SetGlobal publishes the type under shortName, the name scripts use, while metaName
            // is the one passed to AddGenType.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the Lua type for SpikeArmorSkill with the same layout as the DashSkill generator
        /// but a smaller surface. It has no collision callbacks, DrawUI or ChangeClass, and it
        /// exposes two field getters instead of boolean properties.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_SpikeArmorSkill(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Same deferred capture as in the DashSkill generator: reserve resolves metaObj only
            // when invoked, after the assignment near the end of this method.
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getSelfMeta = () => metaObj;
            LuaRegister[] registers = {
                new LuaRegister { name = "reserve", function = CreateReserve(getSelfMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.SpikeArmorSkill>()},
                new LuaRegister { name = "Update", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    // Both flags use Lua truthiness, so a script that omits them passes false
                    // twice.
                    var arg1 = lua.ToBoolean(3);
                    var arg2 = lua.ToBoolean(4);
                    self.Update(arg0, arg1, arg2);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "Draw", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                    self.Draw(arg0, arg1);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "Reset", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill>(lua, 1);
                    self.Reset();
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "create", function = new LuaFunction(state => 
                {
                try {
                    int selfId; var selfMeta = api.CheckMeta(lua, 1, out selfId);
                    var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
                    // SpikeArmorSkill is built from the same GameSystem and Monster pair that
                    // every create in these bindings takes.
                    selfMeta.SetObj(selfId, new Monster.Gameplay.Objects.Monster.SpikeArmorSkill(arg0, arg1));
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "get_spikes", function = new LuaFunction(state =>
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill>(lua, 1);
                    // Unlike the boolean getters, spikes is not pushed. It is handed to api.SetObj
                    // with stack index 2, and the function reports zero results, so the call
                    // itself returns nothing to the script.
                    api.SetObj(lua, 2, self.spikes);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "get_spikesLives", function = new LuaFunction(state =>
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill>(lua, 1);
                    // spikesLives follows the same path as spikes: api.SetObj with stack index 2,
                    // then zero results.
                    api.SetObj(lua, 2, self.spikesLives);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // Registration mirrors the DashSkill case; only the CLR type and the table contents
            // differ.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.SpikeArmorSkill), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the Lua type for KeratosisSkill, which exposes Update, Draw, Reset and create and
        /// has no getters or collision callbacks.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_KeratosisSkill(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getSelfMeta = () => metaObj;
            LuaRegister[] registers = {
                new LuaRegister { name = "reserve", function = CreateReserve(getSelfMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.KeratosisSkill>()},
                new LuaRegister { name = "Update", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.KeratosisSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    // As in the other Update bindings, indices 3 and 4 are read with ToBoolean and
                    // never rejected, whatever their Lua type.
                    var arg1 = lua.ToBoolean(3);
                    var arg2 = lua.ToBoolean(4);
                    self.Update(arg0, arg1, arg2);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "Draw", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.KeratosisSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                    self.Draw(arg0, arg1);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "Reset", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.KeratosisSkill>(lua, 1);
                    self.Reset();
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "create", function = new LuaFunction(state => 
                {
                try {
                    int selfId; var selfMeta = api.CheckMeta(lua, 1, out selfId);
                    var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
                    // The instance goes into the slot selected by selfId; nothing is pushed, hence
                    // the return of 0 below.
                    selfMeta.SetObj(selfId, new Monster.Gameplay.Objects.Monster.KeratosisSkill(arg0, arg1));
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // The fourth AddGenType argument is the same 0 used by every generator here.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.KeratosisSkill), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the Lua type for TentacleVortexSkill. Like DashSkill it has DrawUI and the
        /// MustPreventSizeReduction getter, but it lacks the collision callbacks, ChangeClass and
        /// the other two getters.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_TentacleVortexSkill(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getSelfMeta = () => metaObj;
            LuaRegister[] registers = {
                new LuaRegister { name = "reserve", function = CreateReserve(getSelfMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.TentacleVortexSkill>()},
                new LuaRegister { name = "Update", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.TentacleVortexSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    var arg1 = lua.ToBoolean(3);
                    var arg2 = lua.ToBoolean(4);
                    self.Update(arg0, arg1, arg2);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "Draw", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.TentacleVortexSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                    self.Draw(arg0, arg1);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "DrawUI", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.TentacleVortexSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                    // DrawUI is bound with the same Controller and BatchManager arguments as Draw,
                    // checked at indices 2 and 3.
                    self.DrawUI(arg0, arg1);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "Reset", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.TentacleVortexSkill>(lua, 1);
                    self.Reset();
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "create", function = new LuaFunction(state => 
                {
                try {
                    int selfId; var selfMeta = api.CheckMeta(lua, 1, out selfId);
                    var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
                    selfMeta.SetObj(selfId, new Monster.Gameplay.Objects.Monster.TentacleVortexSkill(arg0, arg1));
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "get_MustPreventSizeReduction", function = new LuaFunction(state =>
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.TentacleVortexSkill>(lua, 1);
                    // Returning 1 below makes this pushed boolean the call's single result; a
                    // count of 0 would leave the script with nothing.
                    lua.PushBoolean(self.MustPreventSizeReduction);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 1;})},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.TentacleVortexSkill), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the Lua type for CobwebShootingSkill with the same minimal set as KeratosisSkill:
        /// Update, Draw, Reset and create.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_CobwebShootingSkill(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getSelfMeta = () => metaObj;
            LuaRegister[] registers = {
                new LuaRegister { name = "reserve", function = CreateReserve(getSelfMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.CobwebShootingSkill>()},
                new LuaRegister { name = "Update", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.CobwebShootingSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    var arg1 = lua.ToBoolean(3);
                    var arg2 = lua.ToBoolean(4);
                    self.Update(arg0, arg1, arg2);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "Draw", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.CobwebShootingSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                    self.Draw(arg0, arg1);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "Reset", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.CobwebShootingSkill>(lua, 1);
                    self.Reset();
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "create", function = new LuaFunction(state => 
                {
                try {
                    int selfId; var selfMeta = api.CheckMeta(lua, 1, out selfId);
                    var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
                    // Construction follows the shared pattern: check the meta slot, check
                    // GameSystem and Monster, then store the new instance under selfId.
                    selfMeta.SetObj(selfId, new Monster.Gameplay.Objects.Monster.CobwebShootingSkill(arg0, arg1));
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.CobwebShootingSkill), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the Lua type for LightBendingSkill: the minimal set plus OnBodyCollision, with no
        /// OnWallCollision or DrawUI binding.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_LightBendingSkill(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getSelfMeta = () => metaObj;
            LuaRegister[] registers = {
                new LuaRegister { name = "reserve", function = CreateReserve(getSelfMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.LightBendingSkill>()},
                new LuaRegister { name = "Update", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.LightBendingSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    var arg1 = lua.ToBoolean(3);
                    var arg2 = lua.ToBoolean(4);
                    self.Update(arg0, arg1, arg2);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "Draw", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.LightBendingSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                    self.Draw(arg0, arg1);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "OnBodyCollision", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.LightBendingSkill>(lua, 1);
                    var arg0 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
                    // Both Body arguments are forwarded in stack order, as in the DashSkill
                    // binding.
                    self.OnBodyCollision(arg0, arg1);
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "Reset", function = new LuaFunction(state => 
                {
                try {
                    var self = api.CheckObj<Monster.Gameplay.Objects.Monster.LightBendingSkill>(lua, 1);
                    self.Reset();
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "create", function = new LuaFunction(state => 
                {
                try {
                    int selfId; var selfMeta = api.CheckMeta(lua, 1, out selfId);
                    var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    var arg1 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
                    selfMeta.SetObj(selfId, new Monster.Gameplay.Objects.Monster.LightBendingSkill(arg0, arg1));
                } catch (Exception e) {
                    HandleError(e);
                }
                return 0;})},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // As in the other generators, the table carries the standard __close, __gc and free
            // tail, and the meta becomes reachable by scripts only once SetGlobal runs under
            // shortName.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.LightBendingSkill), metaName, registers, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
