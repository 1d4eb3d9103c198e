/*
 * Exposes four engine types to Lua scripts by building a table of named callbacks for each one,
 * registering it against the .NET type with api.AddGenType, publishing it as a global under
 * shortName and returning the metatable. Each instance callback reads its receiver from stack slot
 * 1 with api.CheckObj and reads the remaining arguments in fixed positions. It then calls the
 * member, and either pushes a scalar result and returns 1, or writes a struct or object into a
 * holder the script passed and returns 0. Every callback wraps its work in try/catch and hands any
 * exception to HandleError, so it does not propagate out of the callback. The EngineSettings table
 * differs from the others: it reads static members and takes no receiver.
 */
using System;
using System.Runtime.CompilerServices;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua;

// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE!

#pragma warning disable CS1591
#pragma warning disable CS8600
#pragma warning disable CS8602
#pragma warning disable CS8603
#pragma warning disable CS8604

internal partial class Bindings
{

    /// <summary>
    /// Binds the interface-style members prefixed _Followable_, _Camouflage_, _Hurtable_ and
    /// _BombTarget_, plus Affiliation and a constructor entry, for TentacleBodyUserData.
    /// </summary>
    private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_GrabSkill_TentacleBodyUserData(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    {
        // metaObj starts null and is filled only at the end. The reserve lambda captures the
        // variable itself rather than its current value, so when a script calls reserve later it
        // sees the finished metatable.
        LuaApi.LuaMeta metaObj = null;
// The array is registered in this order. The last entry is an empty new() with no name or
// function, which ends the list in the luaL_Reg style that LuaRegister follows.
LuaRegister[] array = new LuaRegister[]
{
      new()
         {
            // reserve receives a getter instead of metaObj directly because the metatable does not
            // exist yet while this array is being built.
            name = "reserve",
            function = CreateReserve(() => metaObj)
         },
      new()
         {
            name = "isType",
            function = CreateIsType<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>()
         },
      new()
         {
            name = "_Followable_JammerPosition",
            function = state =>
            {
            // A Vector2 result is not pushed onto the stack. The script passes a Vector2 value as
            // argument 3, and the result is copied into that value's storage through the pointer
            // CheckVal returns.
            try
            {
               // CheckObj resolves slot 1 to the bound object of the expected type; any exception
               // it throws lands in the catch below.
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               // CheckNumber yields a double and the cast narrows it to float. For example, 0.1
               // becomes 0.100000001490116, the nearest float.
               var time = (float)lua.CheckNumber(2);
               var val_loc = self._Followable_JammerPosition(time);
               *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = val_loc;
            }
            catch (Exception ex) { HandleError(ex); }
            // The count is 0 because the result travels through the holder in slot 3, not the
            // stack.
            return 0;
            }
         },
      new()
         {
            name = "_Followable_Position",
            function = state =>
            {
            // Follows the same out-slot shape as _Followable_JammerPosition: argument 2 is the
            // time and argument 3 is the Vector2 that receives the position.
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               var time = (float)lua.CheckNumber(2);
               var val_loc = self._Followable_Position(time);
               *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = val_loc;
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "_Camouflage_BypassInvisibility",
            function = state =>
            {
            try
            {
               // ToBoolean accepts any Lua value. Nil, false or a missing argument give false, and
               // every other value, including the number 0, gives true.
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               var revealInvisibility = lua.ToBoolean(2);
               self._Camouflage_BypassInvisibility(revealInvisibility);
            }
            catch (Exception ex) { HandleError(ex); }
            // The call returns nothing to Lua, so no results are reported.
            return 0;
            }
         },
      new()
         {
            name = "_Hurtable_ForceVulnerability",
            function = state =>
            {
            try
            {
               // Only the receiver is read, so any extra arguments a script passes are ignored.
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               self._Hurtable_ForceVulnerability();
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "_Hurtable_AbsorbsDamage",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               // Lua integers arrive as 64-bit values, and the cast goes long to int to HurtType.
               // For example, 3 becomes the HurtType with numeric value 3, and an integer with no
               // named member still converts to that numeric value.
               var type = (Monster.Engine.HurtType)(int)lua.CheckInteger(2);
               // Here the damage source is read as a Body. _Hurtable_Hurt reads its source as a
               // GameObject and its origin as a Body, each checked against its own type.
               var from = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
               var val_loc = self._Hurtable_AbsorbsDamage(type, from);
               // A bool can be pushed directly, so this wrapper returns 1, unlike the Vector2
               // wrappers.
               lua.PushBoolean(val_loc);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new()
         {
            name = "_Hurtable_Hurt",
            function = state =>
            {
            try
            {
               // The seven arguments sit in fixed slots: receiver, hurt type, source object,
               // damage, impulse, stun offset and origin body.
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               var type = (Monster.Engine.HurtType)(int)lua.CheckInteger(2);
               var from = api.CheckObj<Monster.Engine.GameObject>(lua, 3);
               var damage = (float)lua.CheckNumber(4);
               // Dereferencing the value storage copies the Vector2, so changes the script makes
               // to that value afterwards do not reach this call.
               var impulse = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
               var stunOffset = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6);
               var damageOrigin = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 7);
               self._Hurtable_Hurt(type, from, damage, impulse, stunOffset, damageOrigin);
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "_BombTarget_GetNewPart",
            function = state =>
            {
            try
            {
               // The bomb comes from slot 2 and its position from the Vector2 value in slot 3.
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               var bomb = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
               var bombPos = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
               var val_loc = self._BombTarget_GetNewPart(bomb, bombPos);
               // The returned object is stored into the holder in slot 4 with SetObj rather than
               // pushed, which is why the count stays 0.
               api.SetObj(lua, 4, val_loc);
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "_BombTarget_ReceiveFullBlast",
            function = state =>
            {
            try
            {
               // The receiver is the only argument read, as in _BombTarget_StickToBomb.
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               self._BombTarget_ReceiveFullBlast();
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "_BombTarget_StickToBomb",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               self._BombTarget_StickToBomb();
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "create",
            function = state =>
            {
            try
            {
               // create fills an existing Lua object instead of allocating one here. CheckMeta
               // validates slot 1 and returns its metatable and raw storage pointer, and SetObj
               // places the new instance there, so the object in slot 1 must exist before create
               // is called.
               LuaApi.LuaMeta callerMeta = api.CheckMeta(lua, 1, out var selfPointer);
               // The constructor argument is the owning GrabSkill, read from slot 2.
               var ownerList = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 2);
               callerMeta.SetObj(selfPointer, new Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData(ownerList));
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "get_Affiliation",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               // Affiliation is cast to long so PushInteger can carry it as a Lua integer.
               lua.PushInteger((long)self.Affiliation);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new()
         {
            name = "get__Followable_AABB",
            function = state =>
            {
            try
            {
               // Struct-valued properties use the same holder convention: the script passes an
               // AABB value in slot 2 and the property is copied into it.
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               *(Monster.Engine.AABB*)api.CheckVal(lua, 2) = self._Followable_AABB;
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "get__Followable_ChamberPosition",
            function = state =>
            {
            try
            {
               // Copies the Vector2 property into the holder in slot 2.
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self._Followable_ChamberPosition;
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "get__Followable_Velocity",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self._Followable_Velocity;
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "get__Camouflage_IsInvisible",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               // Boolean properties are pushed directly and return 1.
               lua.PushBoolean(self._Camouflage_IsInvisible);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new()
         {
            name = "get__Hurtable_IsDead",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               lua.PushBoolean(self._Hurtable_IsDead);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new()
         {
            name = "get__Hurtable_IsStunned",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               lua.PushBoolean(self._Hurtable_IsStunned);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new()
         {
            name = "get__BombTarget_BlastShield",
            function = state =>
            {
            try
            {
               // BlastShieldConfig is copied into the value in slot 2 by dereferencing the
               // pointer, like the Vector2 getters.
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               *(Monster.Engine.BlastShieldConfig*)api.CheckVal(lua, 2) = self._BombTarget_BlastShield;
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "get__BombTarget_IsTeleporting",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               lua.PushBoolean(self._BombTarget_IsTeleporting);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new()
         {
            name = "get__BombTarget_TargetObject",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData>(lua, 1);
               // The object-valued property goes into the holder in slot 2 through SetObj, and
               // nothing is pushed.
               api.SetObj(lua, 2, self._BombTarget_TargetObject);
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "__close",
            function = closeFunc
         },
      new()
         {
            name = "__gc",
            function = gcFunc
         },
      new()
         {
            name = "free",
            function = closeFunc
         },
      new(),
};
        // AddGenType links the .NET type to metaName and this register array, producing the
        // metatable that the reserve getter returns from then on.
        metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.GrabSkill.TentacleBodyUserData), metaName, array);
        // SetGlobal makes the table reachable from scripts under shortName.
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// Exposes four DataSweepPoint fields as get_/set_ pairs: target, hasTarget, wrapper and time.
    /// </summary>
    private unsafe LuaApi.LuaMeta Generate_Monster_Engine_CameraSweep_Data_DataSweepPoint(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    {
        LuaApi.LuaMeta metaObj = null;
LuaRegister[] array = new LuaRegister[]
{
      new()
         {
            name = "reserve",
            function = CreateReserve(() => metaObj)
         },
      new()
         {
            name = "isType",
            function = CreateIsType<Monster.Engine.CameraSweep.Data.DataSweepPoint>()
         },
      new()
         {
            name = "set_target",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Engine.CameraSweep.Data.DataSweepPoint>(lua, 1);
               // The value storage in slot 2 is read as a Vector2 and copied into the field, so
               // the field does not alias the Lua value afterwards.
               byte* val_loc = api.CheckVal(lua, 2);
               self.target = *(Microsoft.Xna.Framework.Vector2*)val_loc;
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "get_target",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Engine.CameraSweep.Data.DataSweepPoint>(lua, 1);
               *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.target;
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "set_hasTarget",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Engine.CameraSweep.Data.DataSweepPoint>(lua, 1);
               // Because ToBoolean is used, calling set_hasTarget with no second argument sets the
               // field to false.
               self.hasTarget = lua.ToBoolean(2);
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "get_hasTarget",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Engine.CameraSweep.Data.DataSweepPoint>(lua, 1);
               lua.PushBoolean(self.hasTarget);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new()
         {
            name = "set_wrapper",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Engine.CameraSweep.Data.DataSweepPoint>(lua, 1);
               // Same conversion as set_hasTarget: only nil, false or a missing argument store
               // false.
               self.wrapper = lua.ToBoolean(2);
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "get_wrapper",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Engine.CameraSweep.Data.DataSweepPoint>(lua, 1);
               lua.PushBoolean(self.wrapper);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new()
         {
            name = "set_time",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Engine.CameraSweep.Data.DataSweepPoint>(lua, 1);
               // CheckNumber rejects a non-number argument, where the boolean setters accept
               // anything. The double is narrowed to float before it is stored.
               self.time = (float)lua.CheckNumber(2);
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "get_time",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Engine.CameraSweep.Data.DataSweepPoint>(lua, 1);
               // PushNumber widens the float back to double, so a time stored as 0.1 reads back as
               // 0.100000001490116.
               lua.PushNumber(self.time);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new()
         {
            name = "__close",
            function = closeFunc
         },
      new()
         {
            name = "__gc",
            function = gcFunc
         },
      new()
         {
            name = "free",
            function = closeFunc
         },
      new(),
};
        metaObj = api.AddGenType(typeof(Monster.Engine.CameraSweep.Data.DataSweepPoint), metaName, array);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// For DummyBrain, only readers and two position queries are bound. With no setters or
    /// constructor entry, scripts can query the object but cannot change it through this table.
    /// </summary>
    private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Sequences_SequenceCode_WinterHeli_DummyCharacter_DummyBrain(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    {
        LuaApi.LuaMeta metaObj = null;
LuaRegister[] array = new LuaRegister[]
{
      new()
         {
            name = "reserve",
            function = CreateReserve(() => metaObj)
         },
      new()
         {
            name = "isType",
            function = CreateIsType<Monster.Gameplay.Sequences.SequenceCode.WinterHeli.DummyCharacter.DummyBrain>()
         },
      new()
         {
            name = "BowelPosition",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.WinterHeli.DummyCharacter.DummyBrain>(lua, 1);
               var time = (float)lua.CheckNumber(2);
               // BowelPosition uses the same out-slot shape as _Followable_Position: the time
               // comes from slot 2 and the result is written into the Vector2 in slot 3.
               var val_loc = self.BowelPosition(time);
               *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = val_loc;
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "_Followable_Position",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.WinterHeli.DummyCharacter.DummyBrain>(lua, 1);
               var time = (float)lua.CheckNumber(2);
               var val_loc = self._Followable_Position(time);
               *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = val_loc;
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "get_IsImpersonableByTadpole",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.WinterHeli.DummyCharacter.DummyBrain>(lua, 1);
               // Both boolean flags are pushed directly and return 1.
               lua.PushBoolean(self.IsImpersonableByTadpole);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new()
         {
            name = "get_CanTransformInto",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.WinterHeli.DummyCharacter.DummyBrain>(lua, 1);
               lua.PushBoolean(self.CanTransformInto);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new()
         {
            name = "get__Followable_AABB",
            function = state =>
            {
            try
            {
               // Struct getters write into the value the script passes in slot 2 and push nothing.
               var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.WinterHeli.DummyCharacter.DummyBrain>(lua, 1);
               *(Monster.Engine.AABB*)api.CheckVal(lua, 2) = self._Followable_AABB;
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "get__Followable_ChamberPosition",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.WinterHeli.DummyCharacter.DummyBrain>(lua, 1);
               *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self._Followable_ChamberPosition;
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "get__Followable_Velocity",
            function = state =>
            {
            try
            {
               var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.WinterHeli.DummyCharacter.DummyBrain>(lua, 1);
               *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self._Followable_Velocity;
            }
            catch (Exception ex) { HandleError(ex); }
            return 0;
            }
         },
      new()
         {
            name = "__close",
            function = closeFunc
         },
      new()
         {
            name = "__gc",
            function = gcFunc
         },
      new()
         {
            name = "free",
            function = closeFunc
         },
      new(),
};
        metaObj = api.AddGenType(typeof(Monster.Gameplay.Sequences.SequenceCode.WinterHeli.DummyCharacter.DummyBrain), metaName, array);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// These callbacks read static fields and take no receiver, so the table has no reserve,
    /// isType, __close, __gc or free entries. No pointer operations occur, so the method is not
    /// marked unsafe.
    /// </summary>
    private LuaApi.LuaMeta Generate_Monster_EngineSettings(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    {
        LuaApi.LuaMeta metaObj = null;
LuaRegister[] array = new LuaRegister[]
{
      new()
         {
            name = "get_contentRootFS",
            function = state =>
            {
            try
            {
               // The string is read at call time, so a script sees the static field's current
               // value on each call.
               lua.PushString(Monster.EngineSettings.contentRootFS);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new()
         {
            name = "get_dlcRoot",
            function = state =>
            {
            try
            {
               // Same pattern as get_contentRootFS, returning the current dlcRoot value.
               lua.PushString(Monster.EngineSettings.dlcRoot);
            }
            catch (Exception ex) { HandleError(ex); }
            return 1;
            }
         },
      new(),
};
        // Registered the same way as the instance types, giving scripts get_contentRootFS and
        // get_dlcRoot under shortName.
        metaObj = api.AddGenType(typeof(Monster.EngineSettings), metaName, array);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
}
