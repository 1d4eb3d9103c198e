/*
 * Builds Lua metatables that expose the game's Corpse object and the ArmorType and PropActionType
 * enums to scripts. Each generator fills a LuaRegister array of wrapper closures, registers it
 * with api.AddGenType under metaName, and publishes the table as the global shortName. Corpse
 * wrappers take the receiver from stack slot 1 and read later slots as arguments. They return a
 * result in one of three ways: booleans are pushed, objects are stored with api.SetObj into a
 * trailing slot, and structs are written through the pointer api.CheckVal returns for a trailing
 * slot. Every wrapper catches exceptions and hands them to HandleError.
 */
using System;
using KeraLua;
using Monster.Gameplay.Objects;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        #region Type Generators
        /// <summary>
        /// Marked unsafe because several wrappers dereference raw pointers from api.CheckVal to
        /// read and write Vector2, AABB and BlastShieldConfig values. The genMeta, elementMeta and
        /// elementArrMeta parameters are not read in this body.
        /// </summary>
        unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Corpse(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Stays null until AddGenType returns below, so nothing may call the finder while the
            // array is being built.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable rather than its current value. The reserve function
            // created from it therefore sees the metatable assigned after registration, even
            // though the closure exists before that assignment.
            var metaObjFinder = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
            // Entries are name/function pairs that Lua looks up by name, so the names must match
            // what scripts call. The reserve and isType helpers come first, followed by one
            // wrapper per Corpse method or property.
            LuaRegister[] functions = new LuaRegister[]{new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(metaObjFinder)},new KeraLua.LuaRegister{name = "isType", function = CreateIsType<Corpse>()},
                new KeraLua.LuaRegister {
                    name = "SevereAndDestroyHead", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); var local_pos = *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,2));
                    // No value is pushed back, so the wrapper reports zero results to Lua.
                    local_this.SevereAndDestroyHead(local_pos); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "DestroyLower", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Same shape as DestroyLower above: check the receiver, call the method with
                    // no arguments, return nothing. DestroyUpper, DestroyHead and CutInHalf below
                    // follow it exactly.
                    local_this.DestroyLower(); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "DestroyUpper", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    local_this.DestroyUpper(); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "DestroyHead", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    local_this.DestroyHead(); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "CutInHalf", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    local_this.CutInHalf(); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "StealthKill", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); int local_damages = (int)lua.CheckInteger(2); bool local_hugeDamage = lua.ToBoolean(3);
                    // The call's order of arguments mirrors the stack order: damages from slot 2,
                    // hugeDamage from slot 3.
                    local_this.StealthKill(local_damages, local_hugeDamage); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "_Holdable_Hold", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); Monster.Physics.Bodies.Body local_body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                    // Seven inputs are read from slots 1 to 7. Slot 3 must hold a GameObject and
                    // slot 4 a Vector2 value; a wrong type fails in the Check call before the
                    // method runs.
                    Monster.Engine.GameObject local_magnetParent = api.CheckObj<Monster.Engine.GameObject>(lua, 3); var local_pos = *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,4));
                    // The integer in slot 6 is cast to HoldType as is. The Lua number in slot 7 is
                    // narrowed to float for the joint length.
                    var local_force = *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,5)); var local_holdType = (Monster.Engine.HoldType)lua.CheckInteger(6); var local_jointLength = (float)lua.CheckNumber(7);
                    // The returned object is not pushed. It is stored into slot 8, which the
                    // caller must supply, so the wrapper returns 0 results.
                    var local__Holdable_Hold = local_this._Holdable_Hold(local_body, local_magnetParent, local_pos, local_force, local_holdType, local_jointLength); api.SetObj(lua, 8, local__Holdable_Hold); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "AddForce", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); var local_force = *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,2));
                    // The force is copied out of the slot 2 value before the call, as in the other
                    // Vector2 inputs.
                    local_this.AddForce(local_force); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "MakePlatformTransparent", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); Monster.Physics.Bodies.Body local_body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                    // Slot 2 must hold a Body object; CheckObj raises otherwise, and HandleError
                    // receives that exception.
                    local_this.MakePlatformTransparent(local_body); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "_Hurtable_AbsorbsDamage", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); var local_type = (Monster.Engine.HurtType)lua.CheckInteger(2); Monster.Physics.Bodies.Body local_body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
                    // Unlike the slot-writing wrappers, this one pushes its boolean and returns 1.
                    // On an exception nothing is pushed, but 1 is still returned.
                    var local__Hurtable_AbsorbsDamage = local_this._Hurtable_AbsorbsDamage(local_type, local_body); lua.PushBoolean(local__Hurtable_AbsorbsDamage); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "_Hurtable_ForceVulnerability", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Takes no arguments beyond the receiver and returns nothing.
                    local_this._Hurtable_ForceVulnerability(); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "_Hurtable_Hurt", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); var local_type = (Monster.Engine.HurtType)lua.CheckInteger(2);
                    // Slot 3 is the GameObject credited with the hurt. Slot 4 is narrowed from a
                    // Lua number to float, and slot 5 is copied out as a Vector2.
                    Monster.Engine.GameObject local_perp = api.CheckObj<Monster.Engine.GameObject>(lua, 3); var local_applyDamage = (float)lua.CheckNumber(4); var local_force = *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,5));
                    var local_position = *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,6)); Monster.Physics.Bodies.Body local_body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 7);
                    // Seven stack slots map to six method arguments, since slot 1 is the receiver.
                    // local_applyDamage is already a float, so the second cast changes nothing.
                    local_this._Hurtable_Hurt(local_type, local_perp, (float)local_applyDamage, local_force, local_position, local_body); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "_Impaleable_GetClosestPart", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); var local_position = *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,2));
                    // The closest part is returned through slot 3 with SetObj, so a script passes
                    // a holder in slot 3 and reads it afterwards.
                    var local__Impaleable_GetClosestPart = local_this._Impaleable_GetClosestPart(local_position); api.SetObj(lua, 3, local__Impaleable_GetClosestPart); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "_Impaleable_GetImpalementPosition", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); var local_minDistToHead = (float)lua.CheckNumber(2);
                    // Slot 2 gives the float distance and slot 3 the Body part. The Vector2 result
                    // is written through the pointer for slot 4, overwriting whatever value the
                    // caller placed there.
                    Monster.Physics.Bodies.Body local_part = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3); var local__Impaleable_GetImpalementPosition = local_this._Impaleable_GetImpalementPosition((float)local_minDistToHead, local_part);
                    *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,4)) = local__Impaleable_GetImpalementPosition; } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "_Impaleable_GetImpalementNormal", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); Monster.Physics.Bodies.Body local_part = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                    // Same out-slot pattern: the normal for the part in slot 2 is written into the
                    // Vector2 value at slot 3.
                    var local__Impaleable_GetImpalementNormal = local_this._Impaleable_GetImpalementNormal(local_part); *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,3)) = local__Impaleable_GetImpalementNormal; } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "_Followable_JammerPosition", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); var local_jammerWavelength = (float)lua.CheckNumber(2);
                    // The wavelength from slot 2 is narrowed to float; the resulting position is
                    // written into the Vector2 at slot 3.
                    var local__Followable_JammerPosition = local_this._Followable_JammerPosition((float)local_jammerWavelength); *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,3)) = local__Followable_JammerPosition; } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "_Followable_Position", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); var local_wave_lifetime = (float)lua.CheckNumber(2);
                    // Mirrors the jammer wrapper above, taking a lifetime instead of a wavelength
                    // and filling the Vector2 at slot 3.
                    var local__Followable_Position = local_this._Followable_Position((float)local_wave_lifetime); *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,3)) = local__Followable_Position; } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "_BombTarget_GetNewPart", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1); Monster.Engine.GameObject local_ignore = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
                    // Slot 2 is the object to ignore and slot 3 the Vector2 position, copied
                    // before the call.
                    var local_position = *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,3)); var local__BombTarget_GetNewPart = local_this._BombTarget_GetNewPart(local_ignore, local_position);
                    // The chosen part goes into slot 4 through SetObj rather than onto the stack,
                    // so 0 results are reported.
                    api.SetObj(lua, 4, local__BombTarget_GetNewPart); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "_BombTarget_ReceiveFullBlast", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Parameterless bomb-target action; only slot 1 is checked.
                    local_this._BombTarget_ReceiveFullBlast(); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "_BombTarget_StickToBomb", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Parameterless as well; the wrapper reports no results.
                    local_this._BombTarget_StickToBomb(); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get_IsHeadSevered", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Boolean property getters push their value and return 1. The other get_
                    // entries with PushBoolean below use the same shape.
                    lua.PushBoolean(local_this.IsHeadSevered); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_BodyUpper", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Object-valued getters store into slot 2 via SetObj and return 0, so the
                    // script must supply slot 2. The BodyMiddle, BodyLower, SeveredHead,
                    // UpperMiddle and MiddleLower getters match this.
                    api.SetObj(lua, 2, local_this.BodyUpper); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get_BodyMiddle", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    api.SetObj(lua, 2, local_this.BodyMiddle); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get_BodyLower", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    api.SetObj(lua, 2, local_this.BodyLower); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get_SeveredHead", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    api.SetObj(lua, 2, local_this.SeveredHead); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get_CanAttachToMonster", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Read-only boolean exposed as a get_ entry; no set_ counterpart is registered
                    // for it.
                    lua.PushBoolean(local_this.CanAttachToMonster); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_IsDevourable", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    lua.PushBoolean(local_this.IsDevourable); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_IsCutInHalf", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    lua.PushBoolean(local_this.IsCutInHalf); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_UpperMiddle", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Same slot-2 object output as the BodyUpper getter.
                    api.SetObj(lua, 2, local_this.UpperMiddle); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get_MiddleLower", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    api.SetObj(lua, 2, local_this.MiddleLower); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get_CanBeImpersonated", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    lua.PushBoolean(local_this.CanBeImpersonated); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get__Hurtable_IsStunned", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Name carries the interface prefix used by the other _Hurtable_ entries, so
                    // scripts must use that prefixed name.
                    lua.PushBoolean(local_this._Hurtable_IsStunned); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get__Hurtable_IsDead", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    lua.PushBoolean(local_this._Hurtable_IsDead); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get__Holdable_DisablesCloak", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    lua.PushBoolean(local_this._Holdable_DisablesCloak); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get__Impaleable_UsesTheWholeArmor", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    lua.PushBoolean(local_this._Impaleable_UsesTheWholeArmor); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_CanGetUp", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Pushes the boolean and reports one result, like the other boolean getters.
                    lua.PushBoolean(local_this.CanGetUp); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get__Followable_AABB", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    *(Monster.Engine.AABB*)(api.CheckVal(lua,2)) = local_this._Followable_AABB; } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get__Followable_ChamberPosition", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,2)) = local_this._Followable_ChamberPosition; } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get__Followable_Velocity", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    *(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,2)) = local_this._Followable_Velocity; } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get__BombTarget_BlastShield", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    *(Monster.Engine.BlastShieldConfig*)(api.CheckVal(lua,2)) = local_this._BombTarget_BlastShield; } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get__BombTarget_IsTeleporting", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Boolean interface property, pushed with one result reported.
                    lua.PushBoolean(local_this._BombTarget_IsTeleporting); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get__BombTarget_TargetObject", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // The target object is returned through slot 2, not pushed, in line with the
                    // other object getters.
                    api.SetObj(lua, 2, local_this._BombTarget_TargetObject); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "set_hasLower", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // set_ and get_ pairs are registered for hasLower and hasUpper, making them
                    // the only writable members here. ToBoolean means any non-nil, non-false value
                    // in slot 2 sets true.
                    local_this.hasLower = lua.ToBoolean(2); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get_hasLower", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Reads back the same member set_hasLower writes.
                    lua.PushBoolean(local_this.hasLower); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "set_hasUpper", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // Same truthiness rule as set_hasLower: nil or false in slot 2 clears the
                    // flag.
                    local_this.hasUpper = lua.ToBoolean(2); } catch (Exception ex){ HandleError(ex); } return 0; })},
                new KeraLua.LuaRegister {
                    name = "get_hasUpper", function = new LuaFunction((state) => { try { Corpse local_this = api.CheckObj<Corpse>(lua, 1);
                    // __close and free share closeFunc, so releasing an object explicitly and
                    // leaving a to-be-closed scope run the same code. __gc uses gcFunc. The final
                    // default LuaRegister, with a null name, ends the list for the registration
                    // routine.
                    lua.PushBoolean(local_this.hasUpper); } catch (Exception ex){ HandleError(ex); } return 1; })},new KeraLua.LuaRegister{name = "__close", function = closeFunc}, new KeraLua.LuaRegister { name = "__gc", function = gcFunc },new KeraLua.LuaRegister{name = "free", function = closeFunc}, new KeraLua.LuaRegister()};
            // Registration happens after the whole array is built. Assigning metaObj here is what
            // gives the reserve closure a non-null metatable from then on.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Corpse), metaName, functions, 0);
            // Publishes the metatable under shortName, so scripts reach Corpse by that name rather
            // than by metaName.
            metaObj.SetGlobal(shortName);
            // The same object the closure refers to is returned to the caller.
            return metaObj;
        }

        /// <summary>
        /// Builds the metatable for the ArmorType enum in the same way as the Corpse generator,
        /// except that it has no isType entry and no receiver-based wrappers.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ArmorType(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Filled in after AddGenType, as in the Corpse generator, so the reserve closure
            // resolves it lazily.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // Deferred lookup, for the same reason as the finder above.
            var metaObjFinder = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
            // Only reserve precedes the per-member getters; no isType entry is registered for this
            // enum.
            LuaRegister[] functions = new LuaRegister[]{new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(metaObjFinder)},
                new KeraLua.LuaRegister {
                    name = "get_NONE", function = new LuaFunction((state) => { try {
                    // Enum getters read nothing from the stack. Each pushes its member's
                    // underlying numeric value as a Lua integer and returns 1, so scripts compare
                    // against those integers.
                    lua.PushInteger((long)ArmorType.NONE); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_HAZMAT", function = new LuaFunction((state) => { try {
                    lua.PushInteger((long)ArmorType.HAZMAT); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_FLAMETHROWER", function = new LuaFunction((state) => { try {
                    lua.PushInteger((long)ArmorType.FLAMETHROWER); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_SWAT", function = new LuaFunction((state) => { try {
                    lua.PushInteger((long)ArmorType.SWAT); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_SWAT_SHOTGUN", function = new LuaFunction((state) => { try {
                    lua.PushInteger((long)ArmorType.SWAT_SHOTGUN); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_PARKA", function = new LuaFunction((state) => { try {
                    // Same trailing metamethods and null-name sentinel as the Corpse table.
                    lua.PushInteger((long)ArmorType.PARKA); } catch (Exception ex){ HandleError(ex); } return 1; })},new KeraLua.LuaRegister{name = "__close", function = closeFunc}, new KeraLua.LuaRegister { name = "__gc", function = gcFunc },new KeraLua.LuaRegister{name = "free", function = closeFunc}, new KeraLua.LuaRegister()};
            // Registered with a different final argument from the Corpse call; its meaning lies
            // inside AddGenType.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.ArmorType), metaName, functions, 4);
            // Exposes the enum under shortName for scripts.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Generator for the PropActionType enum, built the same way as ArmorType.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PropActionType(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            var metaObjFinder = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
            // Again reserve plus one getter per enum member.
            LuaRegister[] functions = new LuaRegister[]{new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(metaObjFinder)},
                new KeraLua.LuaRegister {
                    name = "get_NONE", function = new LuaFunction((state) => { try {
                    // Pushes the member as a long integer; nothing on the stack is inspected.
                    lua.PushInteger((long)PropActionType.NONE); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_SITTING_AT_COMPUTER", function = new LuaFunction((state) => { try {
                    lua.PushInteger((long)PropActionType.SITTING_AT_COMPUTER); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_SITTING_ON_TOILET", function = new LuaFunction((state) => { try {
                    lua.PushInteger((long)PropActionType.SITTING_ON_TOILET); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_SITTING_VISAVIS", function = new LuaFunction((state) => { try {
                    lua.PushInteger((long)PropActionType.SITTING_VISAVIS); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_PLAYING_VIDEOGAME", function = new LuaFunction((state) => { try {
                    lua.PushInteger((long)PropActionType.PLAYING_VIDEOGAME); } catch (Exception ex){ HandleError(ex); } return 1; })},
                new KeraLua.LuaRegister {
                    name = "get_COUNT", function = new LuaFunction((state) => { try {
                    // COUNT is registered like the other members, so scripts can read it as an
                    // integer alongside the action values.
                    lua.PushInteger((long)PropActionType.COUNT); } catch (Exception ex){ HandleError(ex); } return 1; })},new KeraLua.LuaRegister{name = "__close", function = closeFunc}, new KeraLua.LuaRegister { name = "__gc", function = gcFunc },new KeraLua.LuaRegister{name = "free", function = closeFunc}, new KeraLua.LuaRegister()};
            // Uses the same final argument to AddGenType as ArmorType.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PropActionType), metaName, functions, 4);
            // Makes the table reachable from scripts under shortName.
            metaObj.SetGlobal(shortName);
            // Returns the registered metatable, now also reachable through its reserve closure.
            return metaObj;
        }
        #endregion
    }
}
