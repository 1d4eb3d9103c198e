/*
 * Exposes four AI types to Lua scripts through KeraLua, one generator method per type. Each
 * generator builds a table of named native wrappers, registers it against the CLR type with
 * api.AddGenType and publishes it under a global name. Class instances are fetched with CheckObj
 * and handed back with SetObj. HumanPersonality is a struct, so it is reached through the raw
 * pointer that CheckVal returns, and reads and writes act on the value held for Lua rather than on
 * a copy. Every wrapper catches exceptions and passes them to HandleError, so a failing call
 * returns its fixed result count instead of throwing into the Lua runtime.
 */
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay.AI;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Sounds;
using System;

#pragma warning disable CS0628


namespace MonsterGenerated.Lua
{
    partial class Bindings
    {

        /// <summary>
        /// Binds HumanController. Every wrapper expects the controller in argument slot 1 and reads
        /// its own arguments from slot 2 onward. Initialize reads a GameSystem from slot 2 and a
        /// flag from slot 3 using Lua truthiness, where nil, false or an absent argument give false
        /// and 0 gives true. It writes its returned object into slot 4 through api.SetObj instead
        /// of pushing it, so it reports zero results. CanInteractWithDoor and the bool getters push
        /// their value and report one result.
        /// </summary>
        unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_AI_HumanController(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Stays null while the array below is built. It is only assigned once AddGenType
            // returns.
            LuaApi.LuaMeta metaObj = null;
            // Gives CreateReserve a way to reach the metatable before it exists. Each call reads
            // metaObj at that moment, so it sees the registered meta once the assignment below has
            // run.
            Func<LuaApi.LuaMeta> meta = () => { return metaObj; };

            // Panic and HearSound copy their Vector2 out of the slot-2 storage that CheckVal
            // points to. HearSound narrows the Lua number to float and casts any integer to
            // AISoundType, including values with no named member. The disarmedSight and armedSight
            // getters read static fields and take no controller: they overwrite the Vector2 passed
            // in slot 1. The create entry resolves slot 1 with CheckMeta and stores a new
            // controller there. The "free" and "__close" entries share closeFunc, and the trailing
            // empty LuaRegister ends the list.
            LuaRegister[] arr = new LuaRegister[] {
                new LuaRegister() { name = "reserve"
			    , function=CreateReserve(meta) },

new LuaRegister() { name="isType", function = this.CreateIsType<Monster.Gameplay.AI.HumanController>() },new LuaRegister(){ name="Initialize", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);var engine = api.CheckObj<Monster.Engine.GameSystem>(lua,2);var startEnabled = lua.ToBoolean(3);var obj = self.Initialize(engine, startEnabled);api.SetObj(lua,4,obj);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="InitializeForLoad", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);var engine = api.CheckObj<Monster.Engine.GameSystem>(lua,2);self.InitializeForLoad(engine);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="Reset", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);self.Reset();} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="Confuse", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);self.Confuse();} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="Burning", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);self.Burning();} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="Panic", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);var causePosition = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,2);self.Panic(causePosition);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="Update", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);self.Update();} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="CanInteractWithDoor", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);var door = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua,2);var ret = self.CanInteractWithDoor(door);lua.PushBoolean(ret);} catch (Exception ex) { HandleError(ex); } return 1;} )} ,new LuaRegister(){ name="RememberInteractionWithDoor", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);var door = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua,2);self.RememberInteractionWithDoor(door);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="DrawDebug", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);self.DrawDebug(batch);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="HearSound", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,2);var intensity = (float) lua.CheckNumber(3);var type = (Monster.Sounds.AISoundType) lua.CheckInteger(4);self.HearSound(position, (float) intensity, type);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="create", function=new LuaFunction(( state ) => { try { int self_index;LuaApi.LuaMeta self_m = api.CheckMeta(lua,1,out self_index);self_m.SetObj(self_index, new Monster.Gameplay.AI.HumanController());} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="get_IsBeingDetected", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);var ret = self.IsBeingDetected;lua.PushBoolean(ret);} catch (Exception ex) { HandleError(ex); } return 1;} )} ,new LuaRegister(){name="set_canDropWeapon", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);self.canDropWeapon = lua.ToBoolean(2);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){name="get_canDropWeapon", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);lua.PushBoolean(self.canDropWeapon);} catch (Exception ex) { HandleError(ex); } return 1;} )} ,new LuaRegister(){name="set_isScientist", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);self.isScientist = lua.ToBoolean(2);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){name="get_isScientist", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.HumanController>(lua,1);lua.PushBoolean(self.isScientist);} catch (Exception ex) { HandleError(ex); } return 1;} )} ,new LuaRegister(){name="get_disarmedSight", function=new LuaFunction(( state ) => { try { *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,1) = Monster.Gameplay.AI.HumanController.disarmedSight;} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){name="get_armedSight", function=new LuaFunction(( state ) => { try { *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,1) = Monster.Gameplay.AI.HumanController.armedSight;} catch (Exception ex) { HandleError(ex); } return 0;} )} , new LuaRegister {name="__close", function=closeFunc},new LuaRegister{name="__gc", function=gcFunc},new LuaRegister{name="free", function=closeFunc},new LuaRegister()

            };

            // The final argument is 0 here and in the other two class bindings. It is nonzero only
            // for HumanPersonality, whose values are accessed in place by pointer.
            metaObj = api.AddGenType(typeof(HumanController), metaName, arr, 0);
            // Makes the bound table reachable from scripts under shortName.
            metaObj.SetGlobal(shortName);
            // This is the same object that the reserve closure reads through meta.
            return metaObj;
        }
        /// <summary>
        /// Binds the HumanPersonality struct. Every wrapper casts the CheckVal result for slot 1 to
        /// a HumanPersonality pointer, so setters change the stored value in place. CanScream,
        /// CanPanicBreath and CanScreamFromHearing each take a GameSystem from slot 2 and push one
        /// bool. The create entry builds the struct from the GameSystem in slot 2 and writes it
        /// into the memory that GetVal returns for the resolved index.
        /// </summary>
        unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_AI_HumanPersonality(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // Uses the same deferred lookup as in the HumanController binding: CreateReserve only
            // sees the meta after AddGenType assigns metaObj.
            Func<LuaApi.LuaMeta> meta = () => { return metaObj; };

            // set_seed casts the 64-bit integer from CheckInteger to uint, which keeps its low 32
            // bits in an unchecked context. For example, -1 is stored as 4294967295, and get_seed
            // pushes that non-negative value back. The probability setters narrow doubles to
            // float, so 0.1 is stored and read back as 0.10000000149011612. No probability range
            // is enforced in these wrappers.
            LuaRegister[] arr = new LuaRegister[] {
                new LuaRegister() { name = "reserve"
			    , function=CreateReserve(meta) },

new LuaRegister(){ name="CanScream", function=new LuaFunction(( state ) => { try { var self_ptr = (Monster.Gameplay.AI.HumanPersonality*) api.CheckVal(lua,1);var system = api.CheckObj<Monster.Engine.GameSystem>(lua,2);var ret = (*self_ptr).CanScream(system);lua.PushBoolean(ret);} catch (Exception ex) { HandleError(ex); } return 1;} )} ,new LuaRegister(){ name="CanPanicBreath", function=new LuaFunction(( state ) => { try { var self_ptr = (Monster.Gameplay.AI.HumanPersonality*) api.CheckVal(lua,1);var system = api.CheckObj<Monster.Engine.GameSystem>(lua,2);var ret = (*self_ptr).CanPanicBreath(system);lua.PushBoolean(ret);} catch (Exception ex) { HandleError(ex); } return 1;} )} ,new LuaRegister(){ name="CanScreamFromHearing", function=new LuaFunction(( state ) => { try { var self_ptr = (Monster.Gameplay.AI.HumanPersonality*) api.CheckVal(lua,1);var system = api.CheckObj<Monster.Engine.GameSystem>(lua,2);var ret = (*self_ptr).CanScreamFromHearing(system);lua.PushBoolean(ret);} catch (Exception ex) { HandleError(ex); } return 1;} )} ,new LuaRegister(){ name="create", function=new LuaFunction(( state ) => { try { int self_index;LuaApi.LuaMeta self_m = api.CheckMeta(lua,1,out self_index);var engine = api.CheckObj<Monster.Engine.GameSystem>(lua,2);*(Monster.Gameplay.AI.HumanPersonality*)self_m.GetVal(self_index) = new Monster.Gameplay.AI.HumanPersonality(engine);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){name="set_seed", function=new LuaFunction(( state ) => { try { var self_ptr = (Monster.Gameplay.AI.HumanPersonality*) api.CheckVal(lua,1);(*self_ptr).seed = (uint) lua.CheckInteger(2);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){name="get_seed", function=new LuaFunction(( state ) => { try { var self_ptr = (Monster.Gameplay.AI.HumanPersonality*) api.CheckVal(lua,1);lua.PushInteger((*self_ptr).seed);} catch (Exception ex) { HandleError(ex); } return 1;} )} ,new LuaRegister(){name="set_screamProbability", function=new LuaFunction(( state ) => { try { var self_ptr = (Monster.Gameplay.AI.HumanPersonality*) api.CheckVal(lua,1);(*self_ptr).screamProbability = (float)lua.CheckNumber(2);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){name="get_screamProbability", function=new LuaFunction(( state ) => { try { var self_ptr = (Monster.Gameplay.AI.HumanPersonality*) api.CheckVal(lua,1);lua.PushNumber((*self_ptr).screamProbability);} catch (Exception ex) { HandleError(ex); } return 1;} )} ,new LuaRegister(){name="set_panicBreathProbability", function=new LuaFunction(( state ) => { try { var self_ptr = (Monster.Gameplay.AI.HumanPersonality*) api.CheckVal(lua,1);(*self_ptr).panicBreathProbability = (float)lua.CheckNumber(2);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){name="get_panicBreathProbability", function=new LuaFunction(( state ) => { try { var self_ptr = (Monster.Gameplay.AI.HumanPersonality*) api.CheckVal(lua,1);lua.PushNumber((*self_ptr).panicBreathProbability);} catch (Exception ex) { HandleError(ex); } return 1;} )} ,new LuaRegister(){name="set_contagiousScreamProbability", function=new LuaFunction(( state ) => { try { var self_ptr = (Monster.Gameplay.AI.HumanPersonality*) api.CheckVal(lua,1);(*self_ptr).contagiousScreamProbability = (float)lua.CheckNumber(2);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){name="get_contagiousScreamProbability", function=new LuaFunction(( state ) => { try { var self_ptr = (Monster.Gameplay.AI.HumanPersonality*) api.CheckVal(lua,1);lua.PushNumber((*self_ptr).contagiousScreamProbability);} catch (Exception ex) { HandleError(ex); } return 1;} )} , new LuaRegister {name="__close", function=closeFunc},new LuaRegister{name="__gc", function=gcFunc},new LuaRegister{name="free", function=closeFunc},new LuaRegister()

            };

            // This is the only nonzero final argument among these registrations. It pairs with the
            // pointer access through CheckVal and GetVal that the wrappers above rely on.
            metaObj = api.AddGenType(typeof(HumanPersonality), metaName, arr, 16);
            // Publishes the struct's table under shortName, as the class bindings do.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Binds MechController. Unlike the other two controllers, its create entry needs a
        /// GameSystem in slot 2 and a Mech in slot 3, which are passed to the constructor. MatchAim
        /// accepts any object that checks as a Monster.Engine.Controller in slot 2. DetectEnemy
        /// copies a Vector2 from slot 2. HearSound reads slot 4 as a boolean mono flag rather than
        /// a sound type. A script call shaped for HumanController's HearSound therefore gets its
        /// integer read with Lua truthiness, where any number counts as true.
        /// </summary>
        unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_AI_MechController(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => { return metaObj; };

            // There is no Initialize or InitializeForLoad entry here; everything the controller
            // needs comes through the create entry. The entries otherwise follow the same
            // slot-1-is-self convention.
            LuaRegister[] arr = new LuaRegister[] {
                new LuaRegister() { name = "reserve"
			    , function=CreateReserve(meta) },

new LuaRegister() { name="isType", function = this.CreateIsType<Monster.Gameplay.AI.MechController>() },new LuaRegister(){ name="DrawDebug", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MechController>(lua,1);var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);self.DrawDebug(batch);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="Reset", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MechController>(lua,1);self.Reset();} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="ProcessAiming", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MechController>(lua,1);self.ProcessAiming();} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="MatchAim", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MechController>(lua,1);var source = api.CheckObj<Monster.Engine.Controller>(lua,2);self.MatchAim(source);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="Update", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MechController>(lua,1);self.Update();} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="DetectEnemy", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MechController>(lua,1);var endPosition = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,2);self.DetectEnemy(endPosition);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="HearSound", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MechController>(lua,1);var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,2);var intensity = (float) lua.CheckNumber(3);var mono = lua.ToBoolean(4);self.HearSound(position, (float) intensity, mono);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="create", function=new LuaFunction(( state ) => { try { int self_index;LuaApi.LuaMeta self_m = api.CheckMeta(lua,1,out self_index);var engine = api.CheckObj<Monster.Engine.GameSystem>(lua,2);var mech = api.CheckObj<Monster.Gameplay.Objects.Mech>(lua,3);self_m.SetObj(self_index, new Monster.Gameplay.AI.MechController(engine, mech));} catch (Exception ex) { HandleError(ex); } return 0;} )} , new LuaRegister {name="__close", function=closeFunc},new LuaRegister{name="__gc", function=gcFunc},new LuaRegister{name="free", function=closeFunc},new LuaRegister()

            };

            // Registers with a final argument of 0, matching the other class bindings that store
            // objects through SetObj.
            metaObj = api.AddGenType(typeof(MechController), metaName, arr, 0);
            // The table becomes a Lua global named by shortName.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Binds MissileTankController. The method is not marked unsafe because none of its
        /// wrappers dereference pointers: every argument is an object fetched with CheckObj.
        /// Initialize takes only a GameSystem from slot 2 and writes its result into slot 3. The
        /// DetectedEnemyParent and DetectedEnemy getters write into slot 2 through SetObj and
        /// report zero results, unlike the bool getters elsewhere, which push their value.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Gameplay_AI_MissileTankController(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => { return metaObj; };

            // The create entry uses the parameterless constructor. Setup is left to Initialize, or
            // to InitializeForLoad when restoring, both of which take the GameSystem.
            LuaRegister[] arr = new LuaRegister[] {
                new LuaRegister() { name = "reserve"
			    , function=CreateReserve(meta) },

new LuaRegister() { name="isType", function = this.CreateIsType<Monster.Gameplay.AI.MissileTankController>() },new LuaRegister(){ name="Initialize", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MissileTankController>(lua,1);var engine = api.CheckObj<Monster.Engine.GameSystem>(lua,2);var obj = self.Initialize(engine);api.SetObj(lua,3,obj);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="InitializeForLoad", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MissileTankController>(lua,1);var engine = api.CheckObj<Monster.Engine.GameSystem>(lua,2);self.InitializeForLoad(engine);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="DrawDebug", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MissileTankController>(lua,1);var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);self.DrawDebug(batch);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="Reset", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MissileTankController>(lua,1);self.Reset();} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="Update", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MissileTankController>(lua,1);self.Update();} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="create", function=new LuaFunction(( state ) => { try { int self_index;LuaApi.LuaMeta self_m = api.CheckMeta(lua,1,out self_index);self_m.SetObj(self_index, new Monster.Gameplay.AI.MissileTankController());} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="get_DetectedEnemyParent", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MissileTankController>(lua,1);var ret = self.DetectedEnemyParent;api.SetObj(lua,2,ret);} catch (Exception ex) { HandleError(ex); } return 0;} )} ,new LuaRegister(){ name="get_DetectedEnemy", function=new LuaFunction(( state ) => { try { var self = api.CheckObj<Monster.Gameplay.AI.MissileTankController>(lua,1);var ret = self.DetectedEnemy;api.SetObj(lua,2,ret);} catch (Exception ex) { HandleError(ex); } return 0;} )} , new LuaRegister {name="__close", function=closeFunc},new LuaRegister{name="__gc", function=gcFunc},new LuaRegister{name="free", function=closeFunc},new LuaRegister()

            };

            // Registers with a final argument of 0, as the other class bindings do.
            metaObj = api.AddGenType(typeof(MissileTankController), metaName, arr, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}

#pragma warning restore CS0628
