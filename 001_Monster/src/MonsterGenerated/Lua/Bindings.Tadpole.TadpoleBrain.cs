/*
 * Builds the Lua method tables for four game types: a tadpole brain, a skill profile, a skill
 * display configuration and a set of node resource values. Scripts use these tables to construct
 * objects, call their methods and read or write their members. Each generator fills a LuaRegister
 * array with name/function pairs closed by an empty entry, passes it to api.AddGenType with the
 * CLR type and metaName, then calls SetGlobal with shortName on the resulting meta. Most wrappers
 * read the receiver and arguments by stack position through api and lua and call the C# member.
 * They either push a boolean or number and report one result, or write the result into a slot the
 * caller passed and report none. Each lambda defined here routes exceptions to HandleError rather
 * than letting them leave the callback.
 */
using System;
using Microsoft.Xna.Framework;
using KeraLua;
using Monster.Engine;
using Monster.Physics.Bodies;
using Monster.Gameplay.Objects;
using Monster.Graphics;
namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Registers TadpoleBrain. It exposes two Vector2 queries that take a move speed,
        /// EndImpersonation, a constructor that takes the owning Tadpole, five boolean getters and
        /// a numeric getter. It also exposes three getters that copy struct values into slots the
        /// caller supplies.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Tadpole_TadpoleBrain(string metaName, string shortName, LuaApi.LuaMeta genMeta  = null, LuaApi.LuaMeta elementMeta  = null, LuaApi.LuaMeta elementArrMeta  = null)
        {
            LuaApi.LuaMeta metaObj  = null;
            // metaObj is still null here and is assigned only after AddGenType returns. The lambda
            // captures the variable itself, not its current value, so the reserve function built
            // in the listing below sees the finished meta when a script later calls it. If the
            // lambda returned a copied value instead, reserve would only ever see null.
            var lazyMetaObj  = new Func<LuaApi.LuaMeta>(() => metaObj);
            // The entry with no name and no function at the end of this array marks where the list
            // stops, as in the Lua C API's luaL_Reg lists. New entries must go above it or they
            // will not be registered.
            var functionListing = new LuaRegister[]
            {
                new LuaRegister{name = "reserve", function = this.CreateReserve(lazyMetaObj)},
                new LuaRegister{name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>()},
                new LuaRegister{name = "BowelPosition", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    // Stack layout for this call: position 1 holds the TadpoleBrain the method
                    // runs on, position 2 the move speed, and position 3 a Vector2 value slot that
                    // receives the result.
                    Monster.Gameplay.Objects.Tadpole.TadpoleBrain obj  = api.CheckObj<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>(lua, 1);
                    // CheckNumber yields a double, which is narrowed to float here. For example, a
                    // script value of 0.1 reaches BowelPosition as the nearest float, about
                    // 0.100000001.
                    float moveSpeed  = (float)lua.CheckNumber(2);
                    // BowelPosition runs before the slot at position 3 is checked. If that slot is
                    // missing or of the wrong kind, the problem surfaces only after the method has
                    // already run.
                    Microsoft.Xna.Framework.Vector2 ret  = obj.BowelPosition((float)moveSpeed);
                    // Vector2 is a struct, so the result is written straight into the memory that
                    // CheckVal returns for position 3 instead of being pushed as a new value. The
                    // Lua caller reads it back from its own slot, which is why this function
                    // reports 0 results.
                    unsafe
                    {
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = ret;
                    }
                }
                catch (Exception x)
                {
                    // Failures from any of the three argument checks or from BowelPosition itself
                    // arrive here. Execution then continues to the return below.
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "_Followable_Position", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.Tadpole.TadpoleBrain obj  = api.CheckObj<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>(lua, 1);
                    float moveSpeed  = (float)lua.CheckNumber(2);
                    // Uses the same layout as BowelPosition: the receiver, a float move speed
                    // narrowed from a double, then a Vector2 slot at position 3 that is
                    // overwritten with the result.
                    Microsoft.Xna.Framework.Vector2 ret  = obj._Followable_Position((float)moveSpeed);
                    unsafe
                    {
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = ret;
                    }
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "EndImpersonation", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.Tadpole.TadpoleBrain obj  = api.CheckObj<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>(lua, 1);
                    // Takes only the receiver and hands nothing back to Lua. Anything
                    // EndImpersonation changes is visible to scripts only through later reads on
                    // the same brain.
                    obj.EndImpersonation();
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "create", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    // Position 1 supplies a meta and an index through CheckMeta. SetObj then
                    // stores the new brain at that index, so nothing is pushed and 0 results are
                    // reported.
                    LuaApi.LuaMeta meta  = api.CheckMeta(lua, 1, out var index);
                    // The owning Tadpole at position 2 is the only constructor argument. A value
                    // of another type fails this check before any brain is constructed.
                    Monster.Gameplay.Objects.Tadpole owner  = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 2);
                    meta.SetObj(index, new Monster.Gameplay.Objects.Tadpole.TadpoleBrain(owner));
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "get_IsImpersonableByTadpole", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.Tadpole.TadpoleBrain temp  = api.CheckObj<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>(lua, 1);
                    // Pushes one boolean and reports 1 result. The four flag getters that follow,
                    // from CanTransformInto to OverrideDistanceConstraint, repeat this form with a
                    // different property.
                    lua.PushBoolean(temp.IsImpersonableByTadpole);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "get_CanTransformInto", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.Tadpole.TadpoleBrain temp  = api.CheckObj<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>(lua, 1);
                    lua.PushBoolean(temp.CanTransformInto);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "get_ShowCursor", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.Tadpole.TadpoleBrain temp  = api.CheckObj<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>(lua, 1);
                    lua.PushBoolean(temp.ShowCursor);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "get_CanBreakImpersonation", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.Tadpole.TadpoleBrain temp  = api.CheckObj<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>(lua, 1);
                    lua.PushBoolean(temp.CanBreakImpersonation);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "get_OverrideDistanceConstraint", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.Tadpole.TadpoleBrain temp  = api.CheckObj<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>(lua, 1);
                    lua.PushBoolean(temp.OverrideDistanceConstraint);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "get_RangeMultiplier", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.Tadpole.TadpoleBrain temp  = api.CheckObj<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>(lua, 1);
                    // PushNumber takes a double, so RangeMultiplier is converted first. A script
                    // therefore always receives it as a Lua number.
                    lua.PushNumber((double)temp.RangeMultiplier);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "get__Followable_AABB", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.Tadpole.TadpoleBrain obj  = api.CheckObj<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>(lua, 1);
                    // AABB is a struct, so it is copied into the caller's value slot at position 2
                    // instead of being pushed. The two Vector2 getters below do the same, and all
                    // three report 0 results.
                    unsafe
                    {
                        *(Monster.Engine.AABB*)api.CheckVal(lua, 2) = obj._Followable_AABB;
                    }
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "get__Followable_ChamberPosition", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.Tadpole.TadpoleBrain obj  = api.CheckObj<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>(lua, 1);
                    unsafe
                    {
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj._Followable_ChamberPosition;
                    }
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "get__Followable_Velocity", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.Tadpole.TadpoleBrain obj  = api.CheckObj<Monster.Gameplay.Objects.Tadpole.TadpoleBrain>(lua, 1);
                    unsafe
                    {
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj._Followable_Velocity;
                    }
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "__close", function = closeFunc},
                new LuaRegister{name = "__gc", function = gcFunc},
                new LuaRegister{name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // Registration happens only once the whole listing exists. Assigning metaObj here is
            // what the lazy accessor captured above returns from now on. The final argument is 0
            // for this type and the next two, and 4 for NodeResource.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Tadpole.TadpoleBrain), metaName, functionListing, 0);
            // shortName becomes the global that scripts use to reach this table. metaName is the
            // name passed to AddGenType instead.
            metaObj.SetGlobal(shortName);
            return metaObj;
            }
        /// <summary>
        /// Registers SkillProfile. It exposes five setters that install a skill and hand back a
        /// profile, collision and hurt notifications, Reset, and per-frame Update, Draw and DrawUI
        /// calls taking a Controller. It also exposes a constructor from a MonsterClassSkills and a
        /// class, skill and flag getters, and a readable and writable monsterClass field.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterClassSkills_SkillProfile(string metaName, string shortName, LuaApi.LuaMeta genMeta  = null, LuaApi.LuaMeta elementMeta  = null, LuaApi.LuaMeta elementArrMeta  = null)
        {
            LuaApi.LuaMeta metaObj  = null;
            var lazyMetaObj  = new Func<LuaApi.LuaMeta>(() => metaObj);
            var functionListing = new LuaRegister[]
            {
                new LuaRegister{name = "reserve", function = this.CreateReserve(lazyMetaObj)},
                new LuaRegister{name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>()},
                new LuaRegister{name = "SetGrab", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    Monster.Gameplay.Objects.Monster.GrabSkill newSkill  = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 2);
                    // SetGrab returns a SkillProfile, which is not pushed. SetObj writes it into
                    // the slot at position 3, so the caller passes that slot as the third
                    // argument.
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile ret  = obj.SetGrab(newSkill);
                    // This slot is written only after SetGrab has run, so a bad third argument is
                    // reported after the skill has already been installed.
                    api.SetObj(lua, 3, ret);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "SetDefensive", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    // The defensive and offensive setters accept any MonsterSkill. The grab,
                    // impersonation and echolocation setters check position 2 for their own
                    // narrower skill types.
                    Monster.Gameplay.Objects.Monster.MonsterSkill newSkill  = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 2);
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile ret  = obj.SetDefensive(newSkill);
                    api.SetObj(lua, 3, ret);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "SetOffensive", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    Monster.Gameplay.Objects.Monster.MonsterSkill newSkill  = api.CheckObj<Monster.Gameplay.Objects.Monster.MonsterSkill>(lua, 2);
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile ret  = obj.SetOffensive(newSkill);
                    api.SetObj(lua, 3, ret);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "SetImpersonation", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    Monster.Gameplay.Objects.Monster.ImpersonationSkill newSkill  = api.CheckObj<Monster.Gameplay.Objects.Monster.ImpersonationSkill>(lua, 2);
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile ret  = obj.SetImpersonation(newSkill);
                    api.SetObj(lua, 3, ret);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "SetEcholocation", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    Monster.Gameplay.Objects.Monster.EcholocationSkill newSkill  = api.CheckObj<Monster.Gameplay.Objects.Monster.EcholocationSkill>(lua, 2);
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile ret  = obj.SetEcholocation(newSkill);
                    api.SetObj(lua, 3, ret);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "OnBodyCollision", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    // Both positions are checked as Body. Position 2 goes to OnBodyCollision as
                    // player and position 3 as other, so swapping the two in a script swaps their
                    // roles.
                    Monster.Physics.Bodies.Body player  = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                    Monster.Physics.Bodies.Body other  = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
                    obj.OnBodyCollision(player, other);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "OnWallCollision", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    Monster.Physics.Bodies.Body player  = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                    // Here position 3 must be a WallCollision rather than a second Body. Position
                    // 2 is still the player body.
                    Monster.Physics.Bodies.WallCollision other  = api.CheckObj<Monster.Physics.Bodies.WallCollision>(lua, 3);
                    obj.OnWallCollision(player, other);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "Reset", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    // Reset, like OnHurt below, takes only the receiver and reports no results.
                    obj.Reset();
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "OnHurt", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    obj.OnHurt();
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "IsBodyManipulatedBySkill", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    Monster.Physics.Bodies.Body body  = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                    // Unlike the Set functions, this bool result is pushed directly and reported
                    // as 1 result, so a script reads it as a return value.
                    bool ret  = obj.IsBodyManipulatedBySkill(body);
                    lua.PushBoolean(ret);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "ChangeClass", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    // The class arrives as an integer and is cast to MonsterClass.
                    // get_monsterClass pushes the same numeric form, so a value read there can be
                    // passed back here unchanged.
                    Monster.Gameplay.Objects.MonsterClass newClass  = (MonsterClass)lua.CheckInteger(2);
                    obj.ChangeClass(newClass);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "Update", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    Monster.Engine.Controller ctr  = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    // Update takes only the Controller at position 2. Draw and DrawUI below add a
                    // BatchManager at position 3.
                    obj.Update(ctr);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "Draw", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    Monster.Engine.Controller ctr  = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    Monster.Graphics.BatchManager batch  = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                    // Draw and DrawUI share the same three-argument layout. The entry a script
                    // calls decides which SkillProfile method runs; the bindings are otherwise
                    // identical.
                    obj.Draw(ctr, batch);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "DrawUI", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    Monster.Engine.Controller ctr  = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                    Monster.Graphics.BatchManager batch  = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                    obj.DrawUI(ctr, batch);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "create", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    LuaApi.LuaMeta meta  = api.CheckMeta(lua, 1, out var index);
                    Monster.Gameplay.Objects.MonsterClassSkills original  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 2);
                    Monster.Gameplay.Objects.MonsterClass newClass  = (MonsterClass)lua.CheckInteger(3);
                    // The constructor takes the MonsterClassSkills from position 2 and the class
                    // integer from position 3. As with the other create entries, the new profile
                    // is stored through the meta and index that CheckMeta read from position 1.
                    meta.SetObj(index, new Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile(original, newClass));
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "get_Offensive", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile temp  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    // Skill getters write the skill object into the slot at position 2 through
                    // SetObj and report 0 results. Defensive, Impersonation and Echolocation below
                    // follow the same form.
                    api.SetObj(lua, 2, temp.Offensive);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "get_Defensive", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile temp  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    api.SetObj(lua, 2, temp.Defensive);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "get_Impersonation", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile temp  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    api.SetObj(lua, 2, temp.Impersonation);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "get_Echolocation", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile temp  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    api.SetObj(lua, 2, temp.Echolocation);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "get_MustPreventSizeReduction", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile temp  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    // Pushes the flag and reports 1 result. IsSkillDamaging, CanUseSkill and
                    // CanUseNormalMovement below work the same way.
                    lua.PushBoolean(temp.MustPreventSizeReduction);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "get_IsSkillDamaging", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile temp  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    lua.PushBoolean(temp.IsSkillDamaging);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "get_CanUseSkill", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile temp  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    lua.PushBoolean(temp.CanUseSkill);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "get_CanUseNormalMovement", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile temp  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    lua.PushBoolean(temp.CanUseNormalMovement);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "set_monsterClass", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    // Writes the field directly from the integer at position 2 rather than calling
                    // ChangeClass. Any work ChangeClass performs beyond holding the class is
                    // therefore not part of this path.
                    obj.monsterClass = (Monster.Gameplay.Objects.MonsterClass)lua.CheckInteger(2);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "get_monsterClass", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile temp  = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 1);
                    // Converted to long so that Lua receives an integer. This is the same form
                    // that set_monsterClass and ChangeClass read back.
                    lua.PushInteger((long)temp.monsterClass);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "__close", function = closeFunc},
                new LuaRegister{name = "__gc", function = gcFunc},
                new LuaRegister{name = "free", function = closeFunc },
                new LuaRegister(),
            };
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile), metaName, functionListing, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
            }
        /// <summary>
        /// Registers SkillDisplayConfig. It exposes an upgrade text lookup by index, a constructor
        /// from a class, a class name token and an array of name tokens, and getters for those
        /// three fields.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterSkillDisplayedTexts_SkillDisplayConfig(string metaName, string shortName, LuaApi.LuaMeta genMeta  = null, LuaApi.LuaMeta elementMeta  = null, LuaApi.LuaMeta elementArrMeta  = null)
        {
            LuaApi.LuaMeta metaObj  = null;
            var lazyMetaObj  = new Func<LuaApi.LuaMeta>(() => metaObj);
            var functionListing = new LuaRegister[]
            {
                new LuaRegister{name = "reserve", function = this.CreateReserve(lazyMetaObj)},
                new LuaRegister{name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig>()},
                new LuaRegister{name = "GetUpgradeText", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig obj  = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig>(lua, 1);
                    // CheckInteger returns a long that is narrowed to int before the lookup. In an
                    // unchecked context, a script value of 4294967297 would reach GetUpgradeText
                    // as 1.
                    int index  = (int)lua.CheckInteger(2);
                    Monster.Engine.LocToken ret  = obj.GetUpgradeText(index);
                    // The LocToken result goes into the slot at position 3 through SetObj instead
                    // of being pushed, so this entry reports 0 results.
                    api.SetObj(lua, 3, ret);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "create", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    // Arguments 2 to 4 map in order onto the constructor's class integer, class
                    // name token and name token array.
                    LuaApi.LuaMeta meta  = api.CheckMeta(lua, 1, out var index);
                    Monster.Gameplay.Objects.MonsterClass _monsterClass  = (MonsterClass)lua.CheckInteger(2);
                    Monster.Engine.LocToken _className  = api.CheckObj<Monster.Engine.LocToken>(lua, 3);
                    // The names arrive as a single LocToken[] object at position 4. The reference
                    // CheckObj returns is handed to the constructor as is.
                    Monster.Engine.LocToken[] _name  = api.CheckObj<Monster.Engine.LocToken[]>(lua, 4);
                    meta.SetObj(index, new Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig(_monsterClass, _className, _name));
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "get_monsterClass", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig temp  = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig>(lua, 1);
                    // The class is exposed as an integer and reported as 1 result. className and
                    // name below are objects written into the slot at position 2, with 0 results.
                    lua.PushInteger((long)temp.monsterClass);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "get_className", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig temp  = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig>(lua, 1);
                    api.SetObj(lua, 2, temp.className);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "get_name", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig temp  = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig>(lua, 1);
                    api.SetObj(lua, 2, temp.name);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 0;
            })},
                new LuaRegister{name = "__close", function = closeFunc},
                new LuaRegister{name = "__gc", function = gcFunc},
                new LuaRegister{name = "free", function = closeFunc },
                new LuaRegister(),
            };
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.SkillDisplayConfig), metaName, functionListing, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
            }
        /// <summary>
        /// Registers NodeResource with reserve, HIVE and NONE getters that push each member's
        /// numeric value, and the shared close, gc and free entries. Unlike the other three types,
        /// it has no isType or create entry.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PlayerManager_NodeResource(string metaName, string shortName, LuaApi.LuaMeta genMeta  = null, LuaApi.LuaMeta elementMeta  = null, LuaApi.LuaMeta elementArrMeta  = null)
        {
            LuaApi.LuaMeta metaObj  = null;
            var lazyMetaObj  = new Func<LuaApi.LuaMeta>(() => metaObj);
            var functionListing = new LuaRegister[]
            {
                new LuaRegister{name = "reserve", function = this.CreateReserve(lazyMetaObj)},
                new LuaRegister{name = "get_HIVE", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    // The member is static, so the stack is never read and a call needs no
                    // receiver. The value is pushed as a long and reported as 1 result.
                    lua.PushInteger((long)Monster.Gameplay.Objects.PlayerManager.NodeResource.HIVE);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "get_NONE", function = new KeraLua.LuaFunction(ptr =>
            {
                try
                {
                    lua.PushInteger((long)Monster.Gameplay.Objects.PlayerManager.NodeResource.NONE);
                }
                catch (Exception x)
                {
                    HandleError(x);
                }
                return 1;
            })},
                new LuaRegister{name = "__close", function = closeFunc},
                new LuaRegister{name = "__gc", function = gcFunc},
                new LuaRegister{name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // Registered in the same way as the three types above. The global set below under
            // shortName is how scripts reach HIVE and NONE.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PlayerManager.NodeResource), metaName, functionListing, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
            }
    }
}
