/*
 * Exposes the MonsterClassSkills and MonsterSkillDisplayedTexts game types to Lua scripts by
 * building a metatable of callable entries for each. Every entry is a lambda that reads its
 * arguments from fixed Lua stack slots, converts them to C# values, and calls the matching static
 * or instance member. It then returns the result in one of two ways: it pushes the result and
 * returns 1, or it writes the result into a slot the caller already supplied and returns 0.
 * Exceptions thrown inside an entry go to HandleError instead of propagating out of the lambda.
 * Each finished array is registered through api.AddGenType, and the resulting meta is set as a Lua
 * global named shortName, so scripts can reach these members only after the Generate method has
 * run.
 */
using System;
using Microsoft.Xna.Framework.Input;
using KeraLua;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

#pragma warning disable CS0162
        /// <summary>
        /// Builds the script interface for MonsterClassSkills: static helpers, instance methods,
        /// property getters, a getter and setter for each profile field, static value getters, a
        /// constructor entry, and lifetime hooks. It returns the same meta it publishes as a
        /// global. The genMeta, elementMeta and elementArrMeta parameters are accepted but never
        /// read in this body.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterClassSkills(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Stays null while the registration array is built, because AddGenType needs the
            // finished array before the meta can exist; it is assigned only once registration
            // completes.
            LuaApi.LuaMeta metaObj = null;
            // Reads metaObj lazily. CreateReserve receives this delegate rather than the current
            // value, so when a script later calls reserve, the delegate returns the meta
            // AddGenType produced instead of the null that metaObj holds now.
            var getMeta = new Func<LuaApi.LuaMeta>(() => metaObj);
            // Each LuaRegister pairs a script-visible name with a LuaFunction. reserve and isType
            // come from shared factory helpers, and the rest are written out inline. The IntPtr
            // state passed to each lambda is discarded, and the lambdas work through the class's
            // lua and api members instead.
            var regs = new[]
            {
                new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(getMeta) },
                new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.MonsterClassSkills>() },
                new KeraLua.LuaRegister() { name = "GetMonsterLightColor", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        // Every wrapper has the same shape: check and convert the arguments, call
                        // the C# member, deliver the result, and return how many values were
                        // pushed onto the Lua stack.
                        try
                        {
                            // Enum arguments cross from Lua as integers, and CheckInteger yields a
                            // long that is cast straight to MonsterClass. The cast does not check
                            // that the number names a defined member, so whatever value arrives is
                            // passed on as is.
                            var arg0 = (Monster.Gameplay.Objects.MonsterClass)lua.CheckInteger(1);
                            // Color is a struct, so the result is not pushed as a new Lua value.
                            // The caller passes a Color holder at slot 2, CheckVal returns a
                            // pointer to its storage, and the following line overwrites it in
                            // place. Example: a call with (class, holder) leaves the class's light
                            // color in that holder.
                            var ret = Monster.Gameplay.Objects.MonsterClassSkills.GetMonsterLightColor(arg0);
                            *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2) = ret;
                            // Returns zero because the answer travels through the slot-2 holder
                            // rather than the top of the stack.
                            return 0;
                        }
                        catch (Exception err)
                        {
                            // Argument-check failures and exceptions from the game call both end
                            // here. Catching them inside the lambda keeps them from propagating
                            // out of a function that Lua invokes.
                            HandleError(err);
                        }
                        // Runs only after the catch and returns the same result count as the
                        // success path.
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "GetMonsterClassColor", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // Same integer-to-MonsterClass conversion and slot-2 Color write as
                            // the light-color entry; only the game method called differs.
                            var arg0 = (Monster.Gameplay.Objects.MonsterClass)lua.CheckInteger(1);
                            var ret = Monster.Gameplay.Objects.MonsterClassSkills.GetMonsterClassColor(arg0);
                            *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2) = ret;
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "GetMinNumberOfNodesForClass", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // The three node-count entries share this shape and differ only in the
                            // static method they call.
                            var arg0 = (Monster.Gameplay.Objects.MonsterClass)lua.CheckInteger(1);
                            var ret = Monster.Gameplay.Objects.MonsterClassSkills.GetMinNumberOfNodesForClass(arg0);
                            // Integer results are pushed directly. Example: if
                            // GetMinNumberOfNodesForClass returns 3 for the given class, 3 ends up
                            // on the stack and the function returns 1, so the Lua call evaluates
                            // to 3.
                            lua.PushInteger(ret);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            // The error path is handled the same way in every wrapper of this
                            // file.
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "GetDefaultNumberOfNodesForClass", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // Same conversion as the minimum-count entry, exposing the class's
                            // default node count.
                            var arg0 = (Monster.Gameplay.Objects.MonsterClass)lua.CheckInteger(1);
                            var ret = Monster.Gameplay.Objects.MonsterClassSkills.GetDefaultNumberOfNodesForClass(arg0);
                            lua.PushInteger(ret);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "GetMaxNumberOfNodesForClass", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // Same conversion again, exposing the class's maximum node count.
                            var arg0 = (Monster.Gameplay.Objects.MonsterClass)lua.CheckInteger(1);
                            var ret = Monster.Gameplay.Objects.MonsterClassSkills.GetMaxNumberOfNodesForClass(arg0);
                            lua.PushInteger(ret);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "GetUpgradeClass", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // The input is a SkillUpgradeType given as an integer, not a
                            // MonsterClass.
                            var arg0 = (Monster.Gameplay.Objects.SkillUpgradeType)lua.CheckInteger(1);
                            var ret = Monster.Gameplay.Objects.MonsterClassSkills.GetUpgradeClass(arg0);
                            // The returned enum is widened to long before the push, so the script
                            // receives its numeric value, not its member name.
                            lua.PushInteger((long)ret);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "GetSkillTypeName", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // Takes a plain int index rather than an enum, narrowed from the long
                            // that CheckInteger returns.
                            var arg0 = (int)lua.CheckInteger(1);
                            var ret = Monster.Gameplay.Objects.MonsterClassSkills.GetSkillTypeName(arg0);
                            // The name is pushed as a Lua string. By contrast, the displayed-text
                            // GetClassName entry further down writes its result into a slot
                            // instead of pushing it.
                            lua.PushString(ret);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "ReadLevelSkills", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // CheckObj fetches the C# object wrapped at each slot and requires it
                            // to be of the given type. ReadLevelSkills is static, so there is no
                            // receiver slot and the player manager sits at slot 1.
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                            var arg1 = api.CheckObj<Monster.Scene.Reader.TiledLevel>(lua, 2);
                            // Returns nothing, so the wrapper reports zero results.
                            Monster.Gameplay.Objects.MonsterClassSkills.ReadLevelSkills(arg0, arg1);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "Initialize", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // Instance entries expect the MonsterClassSkills receiver in slot 1,
                            // so the method's own arguments start at slot 2.
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            var arg2 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
                            // Initialize returns an object, which is stored through api.SetObj
                            // into slot 4, the slot after the three inputs, rather than pushed.
                            // The caller must therefore provide that fourth slot to receive it.
                            var ret = arg0.Initialize(arg1, arg2);
                            api.SetObj(lua, 4, ret);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            // Takes only the GameSystem, whereas Initialize also takes a Monster
                            // and yields a result.
                            arg0.InitializeForLoad(arg1);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "UpdateFlavor", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // The class arrives as an integer at slot 2 and is cast to
                            // MonsterClass without any range check.
                            var arg1 = (Monster.Gameplay.Objects.MonsterClass)lua.CheckInteger(2);
                            arg0.UpdateFlavor(arg1);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "SwitchSkillProfileToClass", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // The size-change mode arrives as an integer at slot 2 and is cast to
                            // MonsterSizeChangeMode.
                            var arg1 = (Monster.Gameplay.Objects.MonsterSizeChangeMode)lua.CheckInteger(2);
                            arg0.SwitchSkillProfileToClass(arg1);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "DetectClassChange", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            var arg1 = (Monster.Gameplay.Objects.MonsterSizeChangeMode)lua.CheckInteger(2);
                            // NodeResource is an enum nested inside PlayerManager. Both enum
                            // arguments arrive as integers, at slots 2 and 3.
                            var arg2 = (Monster.Gameplay.Objects.PlayerManager.NodeResource)lua.CheckInteger(3);
                            arg0.DetectClassChange(arg1, arg2);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "OnBodyCollision", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Both colliding bodies are fetched with CheckObj, at slots 2 and 3,
                            // and must be Body instances.
                            var arg1 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                            var arg2 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
                            arg0.OnBodyCollision(arg1, arg2);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "OnWallCollision", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            var arg1 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                            // The second argument is a WallCollision object, not another Body as
                            // in OnBodyCollision.
                            var arg2 = api.CheckObj<Monster.Physics.Bodies.WallCollision>(lua, 3);
                            arg0.OnWallCollision(arg1, arg2);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "IsHeld", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            var arg1 = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
                            // Boolean results are pushed as Lua booleans, so the script receives
                            // true or false.
                            var ret = arg0.IsHeld(arg1);
                            lua.PushBoolean(ret);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "IsBodyManipulatedBySkill", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            var arg1 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                            // Same boolean push, this time asking about a Body rather than a
                            // GameObject.
                            var ret = arg0.IsBodyManipulatedBySkill(arg1);
                            lua.PushBoolean(ret);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "OnHurt", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Takes no arguments beyond the receiver and returns nothing.
                            arg0.OnHurt();
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "GetEatingNode", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            var arg1 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
                            // The returned node is stored into slot 3, after the receiver and the
                            // input node, instead of being pushed, which is why the function
                            // returns 0.
                            var ret = arg0.GetEatingNode(arg1);
                            api.SetObj(lua, 3, ret);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "RemoveBowelAttachments", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Takes no arguments beyond the receiver and returns nothing.
                            arg0.RemoveBowelAttachments();
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "UpdateBowelAttachments", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Same argument-free shape as RemoveBowelAttachments.
                            arg0.UpdateBowelAttachments();
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            var arg1 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                            // The Controller at slot 2 is handed to the per-frame Update call.
                            arg0.Update(arg1);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "DrawBowels", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            // Only a BatchManager is needed, with no Controller, unlike Draw and
                            // DrawUI.
                            arg0.DrawBowels(arg1);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "Draw", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            var arg1 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                            var arg2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                            // Draw and DrawUI both take the Controller at slot 2 and the
                            // BatchManager at slot 3.
                            arg0.Draw(arg1, arg2);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "DrawUI", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            var arg1 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                            var arg2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                            arg0.DrawUI(arg1, arg2);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // CheckMeta fills this with the stack position that the new instance
                            // is bound to.
                            int stackPos;
                            // Slot 1 is read as a meta rather than as an instance, so this entry
                            // is called with the type's table, not with an existing object.
                            var meta = api.CheckMeta(lua, 1, out stackPos);
                            // Builds the object with its parameterless constructor and binds it
                            // through the meta found at slot 1. Nothing is pushed, so the function
                            // returns 0.
                            meta.SetObj(stackPos, new Monster.Gameplay.Objects.MonsterClassSkills());
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_GrabSkill", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Property getters returning objects write into slot 2, the slot after
                            // the receiver, the same way methods returning objects do.
                            api.SetObj(lua, 2, obj.GrabSkill);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_ImpersonationSkill", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Same slot-2 object write as the grab-skill getter.
                            api.SetObj(lua, 2, obj.ImpersonationSkill);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_EcholocationSkill", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Same slot-2 object write as the grab-skill getter.
                            api.SetObj(lua, 2, obj.EcholocationSkill);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_CurrentClassName", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // The cast gives the value the static type object for the SetObj call,
                            // unlike the other getters, which pass their member's own type.
                            api.SetObj(lua, 2, (object)obj.CurrentClassName);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_CurrentClass", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // The class enum is widened to long and pushed, so it is returned as a
                            // number rather than through a slot.
                            lua.PushInteger((long)obj.CurrentClass);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_CurrentSkillProfile", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // The current profile is an object and goes to slot 2, like the skill
                            // getters.
                            api.SetObj(lua, 2, obj.CurrentSkillProfile);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_IsSkillDamaging", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Flag properties are pushed as booleans and return 1; they have no
                            // setters here, so scripts can read them but not change them.
                            lua.PushBoolean((bool)obj.IsSkillDamaging);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_MustPreventSizeReduction", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Same boolean push as IsSkillDamaging.
                            lua.PushBoolean((bool)obj.MustPreventSizeReduction);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_CanUseSkill", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Same boolean push as IsSkillDamaging.
                            lua.PushBoolean((bool)obj.CanUseSkill);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_CanUseNormalMovement", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Same boolean push as IsSkillDamaging.
                            lua.PushBoolean((bool)obj.CanUseNormalMovement);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_upgradeTypeToSkill", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Only a getter is registered for upgradeTypeToSkill, so scripts
                            // receive the object but cannot replace the field.
                            api.SetObj(lua, 2, obj.upgradeTypeToSkill);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "set_tadpole", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Setters replace the field with the object at slot 2, which CheckObj
                            // requires to be a SkillProfile. tadpole, infiltrator, enforcer,
                            // exterminator and behemoth each get a setter and getter of this
                            // shape.
                            obj.tadpole = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 2);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_tadpole", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Returns the field's current object through slot 2, matching the
                            // other object getters.
                            api.SetObj(lua, 2, obj.tadpole);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "set_infiltrator", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Same SkillProfile assignment from slot 2 as set_tadpole.
                            obj.infiltrator = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 2);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_infiltrator", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            api.SetObj(lua, 2, obj.infiltrator);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "set_enforcer", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Same SkillProfile assignment from slot 2 as set_tadpole.
                            obj.enforcer = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 2);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_enforcer", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            api.SetObj(lua, 2, obj.enforcer);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "set_exterminator", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Same SkillProfile assignment from slot 2 as set_tadpole.
                            obj.exterminator = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 2);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_exterminator", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            api.SetObj(lua, 2, obj.exterminator);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "set_behemoth", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            // Same SkillProfile assignment from slot 2 as set_tadpole.
                            obj.behemoth = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills.SkillProfile>(lua, 2);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_behemoth", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.MonsterClassSkills>(lua, 1);
                            api.SetObj(lua, 2, obj.behemoth);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_skillTypeCount", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // Static values need no receiver, so nothing is read from slot 1
                            // before the push.
                            var val = Monster.Gameplay.Objects.MonsterClassSkills.skillTypeCount;
                            lua.PushInteger(val);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_skillIndexToValue", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // A static value with an object type: there is no receiver, so the
                            // output slot is 1 rather than the 2 used by instance getters.
                            var val = Monster.Gameplay.Objects.MonsterClassSkills.skillIndexToValue;
                            api.SetObj(lua, 1, val);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_singleClassNodeBuffer", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // Static integer values are pushed directly from the type without a
                            // local.
                            lua.PushInteger(Monster.Gameplay.Objects.MonsterClassSkills.singleClassNodeBuffer);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_singleClassTotalNodes", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            lua.PushInteger(Monster.Gameplay.Objects.MonsterClassSkills.singleClassTotalNodes);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_defaultInfiltratorNodes", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // Infiltrator, enforcer and exterminator each expose separate default,
                            // min and max static node getters, following this same
                            // push-and-return-1 shape.
                            lua.PushInteger(Monster.Gameplay.Objects.MonsterClassSkills.defaultInfiltratorNodes);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_minInfiltratorNodes", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            lua.PushInteger(Monster.Gameplay.Objects.MonsterClassSkills.minInfiltratorNodes);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_maxInfiltratorNodes", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            lua.PushInteger(Monster.Gameplay.Objects.MonsterClassSkills.maxInfiltratorNodes);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_defaultEnforcerNodes", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // Enforcer node values, using the same static push as the infiltrator
                            // group.
                            lua.PushInteger(Monster.Gameplay.Objects.MonsterClassSkills.defaultEnforcerNodes);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_minEnforcerNodes", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            lua.PushInteger(Monster.Gameplay.Objects.MonsterClassSkills.minEnforcerNodes);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_maxEnforcerNodes", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            lua.PushInteger(Monster.Gameplay.Objects.MonsterClassSkills.maxEnforcerNodes);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_defaultExterminatorNodes", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            // Exterminator node values, using the same static push as the
                            // infiltrator group.
                            lua.PushInteger(Monster.Gameplay.Objects.MonsterClassSkills.defaultExterminatorNodes);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_minExterminatorNodes", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            lua.PushInteger(Monster.Gameplay.Objects.MonsterClassSkills.minExterminatorNodes);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "get_maxExterminatorNodes", function = new KeraLua.LuaFunction((System.IntPtr _) => {
                        try
                        {
                            lua.PushInteger(Monster.Gameplay.Objects.MonsterClassSkills.maxExterminatorNodes);
                            return 1;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 1;
                    }) 
                }
		,new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
			new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
			new KeraLua.LuaRegister() { name = "free", function = closeFunc },
			new KeraLua.LuaRegister()
            };
            // The array ends with __close and free, both mapped to closeFunc, and __gc mapped to
            // gcFunc, so scripts can release an instance explicitly through the same path as
            // __close. The last element is an empty LuaRegister, which serves as the end marker
            // that Lua register arrays require. Only after this call does getMeta return a
            // non-null meta.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterClassSkills), metaName, regs, 0);
            // Exposes the table to scripts under shortName; metaName is the name given to
            // AddGenType.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds a much smaller table for MonsterSkillDisplayedTexts that holds only two static
        /// lookups. It has no reserve, isType, create, __close, __gc or free entries, so scripts
        /// can call these functions but cannot create or release instances through this table. It
        /// is not unsafe because no pointer writes occur.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterSkillDisplayedTexts(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // No getMeta delegate is built here, because no entry needs to reach the meta after
            // registration.
            LuaApi.LuaMeta metaObj = null;
            var regs = new[]
            {
                new KeraLua.LuaRegister() { name = "GetSkillConfig", function = new KeraLua.LuaFunction(_ => {
                        try
                        {
                            // The upgrade type arrives as an integer and is cast to
                            // SkillUpgradeType without a range check.
                            var arg0 = (Monster.Gameplay.Objects.SkillUpgradeType)lua.CheckInteger(1);
                            var ret = Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.GetSkillConfig(arg0);
                            // The config object is written into slot 2 instead of pushed, so the
                            // caller passes a target after the argument and the function returns
                            // 0.
                            api.SetObj(lua, 2, ret);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    })
                }
		,new KeraLua.LuaRegister() { name = "GetClassName", function = new KeraLua.LuaFunction(_ => {
                        try
                        {
                            // Same integer-to-MonsterClass cast used throughout the
                            // MonsterClassSkills entries.
                            var arg0 = (Monster.Gameplay.Objects.MonsterClass)lua.CheckInteger(1);
                            var ret = Monster.Gameplay.Objects.MonsterSkillDisplayedTexts.GetClassName(arg0);
                            // Unlike GetSkillTypeName, which pushes its string, this name is
                            // written through api.SetObj into slot 2.
                            api.SetObj(lua, 2, ret);
                            return 0;
                        }
                        catch (Exception err)
                        {
                            HandleError(err);
                        }
                        return 0;
                    })
                },
			new KeraLua.LuaRegister()
            };
            // The array is closed by an empty LuaRegister end marker, as in the table above.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterSkillDisplayedTexts), metaName, regs, 0);
            // Makes the table reachable from scripts under shortName.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
#pragma warning restore CS0162
    }
}
