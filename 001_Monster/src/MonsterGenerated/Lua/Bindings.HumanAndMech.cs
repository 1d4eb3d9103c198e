/*
 * Connects Lua scripts to the Human and Mech game objects: it reads and writes many Human fields
 * and properties, constructs a Mech, and calls its update, draw, interaction and damage methods.
 * Each handler takes the target object from argument 1 through api.CheckObj and then reads the
 * remaining arguments by position. A handler either pushes a Lua value and returns 1, or writes
 * into storage the caller supplied (a raw value buffer or an object slot) and returns 0. Struct
 * values such as Vector2, Color and BlastShieldConfig travel as raw memory from api.CheckVal, not
 * through the Lua stack. Every body passes exceptions to HandleError, and all handlers use the
 * class's shared lua and api fields rather than the state pointer they receive.
 */
using System;
using static Monster.Engine.LuaApi;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using KeraLua;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Writes argument 2 into IsScientist on the Human at argument 1. ToBoolean follows Lua
        /// truthiness, so only nil and false give false. Returns 0 because nothing is pushed.
        /// </summary>
        int IND_iforcepublictest(IntPtr state)
        {
            // An exception from the object lookup or from the assignment goes to HandleError and
            // does not propagate out of the Lua call.
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.IsScientist= lua.ToBoolean(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes IsScientist as a Lua boolean and returns 1, the number of results left on the
        /// stack.
        /// </summary>
        int IND_iforcepublictest_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.IsScientist);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Pushes IsPlayingAnimation as a single boolean result.
        /// </summary>
        int IND_IsPlayingAnimation_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.IsPlayingAnimation);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Vector2 setter. Argument 2 is a value handle, not a Lua number. api.CheckVal gives a
        /// pointer to its raw bytes, which are then read as a Vector2.
        /// </summary>
        int IND_platformerPosition(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Human obj = api.CheckObj<Human>(lua,1);
                    byte* valPtr0 = api.CheckVal(lua,2);
                    // The dereference copies the two floats out of the buffer, so later writes to
                    // that buffer do not change PlatformerPosition.
                    Vector2 val = *(Vector2*)valPtr0;
                    obj.PlatformerPosition= val;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Vector2 getter. It works the other way round: the caller passes a destination buffer as
        /// argument 2 and the value is written into it. Nothing is pushed, so it returns 0.
        /// </summary>
        int IND_platformerPosition_get(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Human obj = api.CheckObj<Human>(lua,1);
                    // The cast write below stores sizeof(Vector2) bytes (two floats) at this
                    // address, so the memory behind argument 2 must hold at least that many bytes.
                    byte* val = api.CheckVal(lua,2);
                    *(Vector2*)val = (Vector2)obj.PlatformerPosition;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Pushes CanPerformSpecialAction as a boolean.
        /// </summary>
        int IND_CanPerformSpecialAction_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.CanPerformSpecialAction);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Fills the Vector2 buffer at argument 2 with EyesPosition, in the same way as the
        /// PlatformerPosition getter.
        /// </summary>
        int IND_EyesPosition_get(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Human obj = api.CheckObj<Human>(lua,1);
                    byte* val = api.CheckVal(lua,2);
                    *(Vector2*)val = (Vector2)obj.EyesPosition;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Fills the argument-2 buffer with DisplayEyesPosition. It is a separate property from
        /// EyesPosition, so reading both takes two calls.
        /// </summary>
        int IND_DisplayEyesPosition_get(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Human obj = api.CheckObj<Human>(lua,1);
                    byte* val = api.CheckVal(lua,2);
                    *(Vector2*)val = (Vector2)obj.DisplayEyesPosition;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// The handler name has a Pushable prefix, but it copies the Human's Position property into
        /// the buffer.
        /// </summary>
        int IND__Pushable_Position_get(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Human obj = api.CheckObj<Human>(lua,1);
                    byte* val = api.CheckVal(lua,2);
                    *(Vector2*)val = (Vector2)obj.Position;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Pushes IsInteracting as a boolean.
        /// </summary>
        int IND_IsInteracting_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.IsInteracting);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Writes a Color, not a Vector2, so the buffer at argument 2 must hold sizeof(Color)
        /// bytes. The value comes from _Character_Variant.
        /// </summary>
        int IND__Controllable_Character_Variant_get(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Human obj = api.CheckObj<Human>(lua,1);
                    byte* val = api.CheckVal(lua,2);
                    *(Color*)val = (Color)obj._Character_Variant;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// The name prefix does not match the member; this handler reads IsInVehicle.
        /// </summary>
        int IND__Controllable_IsInVehicle_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.IsInVehicle);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Pushes IsZombie as a boolean.
        /// </summary>
        int IND__Controllable_IsZombie_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.IsZombie);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Pushes _Hurtable_IsStunned as a boolean.
        /// </summary>
        int IND__Hurtable_IsStunned_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj._Hurtable_IsStunned);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Pushes _Hurtable_IsDead as a boolean.
        /// </summary>
        int IND__Hurtable_IsDead_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj._Hurtable_IsDead);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Copies _Followable_ChamberPosition into the Vector2 buffer at argument 2.
        /// </summary>
        int IND__Followable_ChamberPosition_get(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Human obj = api.CheckObj<Human>(lua,1);
                    byte* val = api.CheckVal(lua,2);
                    *(Vector2*)val = (Vector2)obj._Followable_ChamberPosition;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Copies _Followable_Velocity into the Vector2 buffer at argument 2.
        /// </summary>
        int IND__Followable_Velocity_get(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Human obj = api.CheckObj<Human>(lua,1);
                    byte* val = api.CheckVal(lua,2);
                    *(Vector2*)val = (Vector2)obj._Followable_Velocity;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Object getter. It does not push: api.SetObj stores _HasBody_OwnBody into the slot given
        /// as argument 2, so the handler returns 0.
        /// </summary>
        int IND__HasBody_OwnBody_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                api.SetObj(lua,2,obj._HasBody_OwnBody);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Copies the whole BlastShieldConfig struct into the buffer. The number of bytes written
        /// is that struct's size, which the buffer must accommodate.
        /// </summary>
        int IND__BombTarget_BlastShield_get(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Human obj = api.CheckObj<Human>(lua,1);
                    byte* val = api.CheckVal(lua,2);
                    *(BlastShieldConfig*)val = (BlastShieldConfig)obj._BombTarget_BlastShield;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Pushes _BombTarget_IsTeleporting as a boolean.
        /// </summary>
        int IND__BombTarget_IsTeleporting_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj._BombTarget_IsTeleporting);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Stores _BombTarget_TargetObject into the object slot at argument 2, as the OwnBody
        /// getter does.
        /// </summary>
        int IND__BombTarget_TargetObject_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                api.SetObj(lua,2,obj._BombTarget_TargetObject);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Integer setter. CheckInteger returns a 64-bit value, and the unchecked (int) cast keeps
        /// only its low 32 bits with no range check. For example, 4294967297 is stored as 1.
        /// </summary>
        int IND_poolIndex(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.poolIndex= (int)lua.CheckInteger(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Widening int to long for PushInteger loses nothing, so the value reads back exactly.
        /// </summary>
        int IND_poolIndex_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushInteger((long)obj.poolIndex);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets oldDirection with the same 32-bit truncation as the poolIndex setter.
        /// </summary>
        int IND_oldDirection(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.oldDirection= (int)lua.CheckInteger(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes oldDirection as a Lua integer.
        /// </summary>
        int IND_oldDirection_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushInteger((long)obj.oldDirection);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets dazeDirection, narrowing argument 2 to int.
        /// </summary>
        int IND_dazeDirection(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.dazeDirection= (int)lua.CheckInteger(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes dazeDirection as a Lua integer.
        /// </summary>
        int IND_dazeDirection_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushInteger((long)obj.dazeDirection);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Enum setter. The integer is narrowed to int and cast to PropActionType. C# enum casts do
        /// not check that the number matches a declared member, so any int value is stored.
        /// </summary>
        int IND_propAction(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.propAction= (PropActionType)(int)lua.CheckInteger(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes the enum's underlying number, so a script compares propAction against plain
        /// integers.
        /// </summary>
        int IND_propAction_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushInteger((long)obj.propAction);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// defaultAffiliation goes through a uint cast, unlike the int-based enums here. For
        /// example, -1 becomes 4294967295 before the conversion to AffiliationType.
        /// </summary>
        int IND_defaultAffiliation(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.defaultAffiliation= (AffiliationType)(uint)lua.CheckInteger(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// A uint-based value widened to long stays non-negative, so a value set from -1 reads back
        /// as 4294967295, not -1.
        /// </summary>
        int IND_defaultAffiliation_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushInteger((long)obj.defaultAffiliation);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Reference setter. Argument 2 must resolve to a Human through the same CheckObj lookup
        /// used for argument 1.
        /// </summary>
        int IND_lastAggressor(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.lastAggressor= api.CheckObj<Human>(lua,2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Stores lastAggressor into the object slot at argument 2 and pushes nothing.
        /// </summary>
        int IND_lastAggressor_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                api.SetObj(lua,2,obj.lastAggressor);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Sets health through the truncating int cast. No clamping happens here, so negative or
        /// very large values are stored as given.
        /// </summary>
        int IND_health(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.health= (int)lua.CheckInteger(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes health as a Lua integer.
        /// </summary>
        int IND_health_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushInteger((long)obj.health);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets isArmored. Under Lua truthiness the number 0 and the empty string both count as
        /// true.
        /// </summary>
        int IND_isArmored(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.isArmored= lua.ToBoolean(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes isArmored as a boolean.
        /// </summary>
        int IND_isArmored_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.isArmored);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets armorType through an int cast to ArmorType, with no check that the value is a
        /// defined member.
        /// </summary>
        int IND_armorType(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.armorType= (ArmorType)(int)lua.CheckInteger(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes armorType's underlying integer.
        /// </summary>
        int IND_armorType_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushInteger((long)obj.armorType);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets aiWantsToShoot from argument 2 by Lua truthiness.
        /// </summary>
        int IND_aiWantsToShoot(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.aiWantsToShoot= lua.ToBoolean(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes aiWantsToShoot as a boolean.
        /// </summary>
        int IND_aiWantsToShoot_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.aiWantsToShoot);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets canClimb from argument 2's truthiness.
        /// </summary>
        int IND_canClimb(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.canClimb= lua.ToBoolean(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes canClimb as a boolean.
        /// </summary>
        int IND_canClimb_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.canClimb);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets isNearWallOnRight. Nothing here ties it to isNearWallOnLeft, so both can be set at
        /// once.
        /// </summary>
        int IND_isNearWallOnRight(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.isNearWallOnRight= lua.ToBoolean(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes isNearWallOnRight.
        /// </summary>
        int IND_isNearWallOnRight_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.isNearWallOnRight);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets isNearWallOnLeft from argument 2's truthiness.
        /// </summary>
        int IND_isNearWallOnLeft(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.isNearWallOnLeft= lua.ToBoolean(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes isNearWallOnLeft.
        /// </summary>
        int IND_isNearWallOnLeft_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.isNearWallOnLeft);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets isAboveHuman. It is stored independently of isBelowHuman.
        /// </summary>
        int IND_isAboveHuman(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.isAboveHuman= lua.ToBoolean(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes isAboveHuman.
        /// </summary>
        int IND_isAboveHuman_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.isAboveHuman);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets isBelowHuman from argument 2's truthiness.
        /// </summary>
        int IND_isBelowHuman(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.isBelowHuman= lua.ToBoolean(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes isBelowHuman.
        /// </summary>
        int IND_isBelowHuman_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.isBelowHuman);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets isOnRightEdge from argument 2's truthiness.
        /// </summary>
        int IND_isOnRightEdge(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.isOnRightEdge= lua.ToBoolean(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes isOnRightEdge.
        /// </summary>
        int IND_isOnRightEdge_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.isOnRightEdge);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets isOnLeftEdge from argument 2's truthiness.
        /// </summary>
        int IND_isOnLeftEdge(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.isOnLeftEdge= lua.ToBoolean(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes isOnLeftEdge.
        /// </summary>
        int IND_isOnLeftEdge_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.isOnLeftEdge);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets isOnTopOfLadder from argument 2's truthiness.
        /// </summary>
        int IND_isOnTopOfLadder(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.isOnTopOfLadder= lua.ToBoolean(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes isOnTopOfLadder.
        /// </summary>
        int IND_isOnTopOfLadder_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.isOnTopOfLadder);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets isAtBottomOfLadder from argument 2's truthiness.
        /// </summary>
        int IND_isAtBottomOfLadder(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.isAtBottomOfLadder= lua.ToBoolean(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes isAtBottomOfLadder.
        /// </summary>
        int IND_isAtBottomOfLadder_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushBoolean((bool)obj.isAtBottomOfLadder);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Sets direction, keeping the low 32 bits of the Lua integer.
        /// </summary>
        int IND_direction(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                obj.direction= (int)lua.CheckInteger(2);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes direction as a Lua integer.
        /// </summary>
        int IND_direction_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                lua.PushInteger((long)obj.direction);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Copies a Vector2 out of the buffer at argument 2 into lastInteraction, so the field
        /// keeps its own copy.
        /// </summary>
        int IND_lastInteraction(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Human obj = api.CheckObj<Human>(lua,1);
                    byte* valPtr0 = api.CheckVal(lua,2);
                    Vector2 val = *(Vector2*)valPtr0;
                    obj.lastInteraction= val;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Writes lastInteraction into the caller's Vector2 buffer at argument 2.
        /// </summary>
        int IND_lastInteraction_get(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Human obj = api.CheckObj<Human>(lua,1);
                    byte* val = api.CheckVal(lua,2);
                    *(Vector2*)val = (Vector2)obj.lastInteraction;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Stores spriteSkin into the object slot at argument 2.
        /// </summary>
        int IND_spriteSkin_get(IntPtr state)
        {
            try
            {
                Human obj = api.CheckObj<Human>(lua,1);
                api.SetObj(lua,2,obj.spriteSkin);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Pushes the fixed number 7 and reads no arguments, not even the Human at argument 1.
        /// PushNumber pushes a Lua float, so a script sees 7.0, which still compares equal to the
        /// integer 7.
        /// </summary>
        int IND_targetPagerType_get(IntPtr state)
        {
            try
            {
                lua.PushNumber(7d);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Pushes the fixed float 5 without inspecting any argument.
        /// </summary>
        int IND_cameraPagerType_get(IntPtr state)
        {
            try
            {
                lua.PushNumber(5d);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Pushes the fixed float 13 without inspecting any argument.
        /// </summary>
        int IND_stopPagerType_get(IntPtr state)
        {
            try
            {
                lua.PushNumber(13d);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Pushes the fixed float 20 without inspecting any argument.
        /// </summary>
        int IND_confusionPagerType_get(IntPtr state)
        {
            try
            {
                lua.PushNumber(20d);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Pushes the fixed float 40 without inspecting any argument.
        /// </summary>
        int IND_mentorPagerType_get(IntPtr state)
        {
            try
            {
                lua.PushNumber(40d);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Pushes the fixed float 507 without inspecting any argument.
        /// </summary>
        int IND_securityPagerType_get(IntPtr state)
        {
            try
            {
                lua.PushNumber(507d);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Constructor. api.CheckMeta turns argument 1 into a LuaMeta and a reference number. The
        /// new Mech is bound to that reference through metaObj.SetObj rather than pushed, so the
        /// handler returns 0.
        /// </summary>
        int CTOR_Mech(IntPtr state)
        {
            try
            {
                int metaRef; LuaMeta metaObj = api.CheckMeta(lua,1,out metaRef);
                metaObj.SetObj(metaRef,new Mech());
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Calls CreateParentObjectSystem with the GameSystem at argument 2 and a type id at
        /// argument 3. The returned object is stored into the slot at argument 4.
        /// </summary>
        int MTH_CreateParentObjectSystem(IntPtr state)
        {
            try
            {
                Mech obj = api.CheckObj<Mech>(lua,1);
                GameSystem gameSystem = api.CheckObj<GameSystem>(lua,2);
                // The unchecked uint cast turns a negative Lua integer into a large id; for
                // example, -1 becomes 4294967295.
                uint typeId = (uint)lua.CheckInteger(3);
                var self = obj.CreateParentObjectSystem(gameSystem, typeId);
                api.SetObj(lua,4,self);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Narrows argument 2 from double to float, which may lose precision. The Vector2 result is
        /// written straight into the buffer at argument 3.
        /// </summary>
        int MTH__Followable_Position(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Mech obj = api.CheckObj<Mech>(lua,1);
                    float spriteHeight = (float)lua.CheckNumber(2);
                    var ret = obj._Followable_Position(spriteHeight);
                    *(Vector2*)api.CheckVal(lua,3) = ret;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Same flow as the _Followable_Position handler, calling _Followable_JammerPosition
        /// instead.
        /// </summary>
        int MTH__Followable_JammerPosition(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Mech obj = api.CheckObj<Mech>(lua,1);
                    float spriteHeight = (float)lua.CheckNumber(2);
                    var ret = obj._Followable_JammerPosition(spriteHeight);
                    *(Vector2*)api.CheckVal(lua,3) = ret;
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Passes the GameSystem at argument 2 to InitializeForLoad; nothing is returned to Lua.
        /// </summary>
        int MTH_InitializeForLoad(IntPtr state)
        {
            try
            {
                Mech obj = api.CheckObj<Mech>(lua,1);
                GameSystem gameSystem = api.CheckObj<GameSystem>(lua,2);
                obj.InitializeForLoad(gameSystem);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Takes five positional arguments: the Mech, a GameSystem, a Vector2 buffer, an integer
        /// direction and an output slot. The object Initialize returns is stored into the slot at
        /// argument 5.
        /// </summary>
        int MTH_Initialize(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Mech obj = api.CheckObj<Mech>(lua,1);
                    GameSystem gameSystem = api.CheckObj<GameSystem>(lua,2);
                    // The position is copied out of the buffer before the call, so the buffer can
                    // be reused right after.
                    Vector2 position = *(Vector2*)api.CheckVal(lua,3);
                    int direction = (int)lua.CheckInteger(4);
                    var ret = obj.Initialize(gameSystem, position, direction);
                    api.SetObj(lua,5,ret);
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Calls Update on the Mech at argument 1; it needs no other arguments.
        /// </summary>
        int MTH_Update(IntPtr state)
        {
            try
            {
                Mech obj = api.CheckObj<Mech>(lua,1);
                obj.Update();
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Passes the BatchManager at argument 2 to DrawPassenger.
        /// </summary>
        int MTH_DrawPassenger(IntPtr state)
        {
            try
            {
                Mech obj = api.CheckObj<Mech>(lua,1);
                BatchManager batchManager = api.CheckObj<BatchManager>(lua,2);
                obj.DrawPassenger(batchManager);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Passes the BatchManager at argument 2 to Draw.
        /// </summary>
        int MTH_Draw(IntPtr state)
        {
            try
            {
                Mech obj = api.CheckObj<Mech>(lua,1);
                BatchManager batchManager = api.CheckObj<BatchManager>(lua,2);
                obj.Draw(batchManager);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Passes the BatchManager at argument 2 to DrawAdditive.
        /// </summary>
        int MTH_DrawAdditive(IntPtr state)
        {
            try
            {
                Mech obj = api.CheckObj<Mech>(lua,1);
                BatchManager batchManager = api.CheckObj<BatchManager>(lua,2);
                obj.DrawAdditive(batchManager);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Forwards a MonsterNode (argument 2) and a Body (argument 3) to
        /// _Interactive_OnStartInteraction.
        /// </summary>
        int MTH__Interactive_OnStartInteraction(IntPtr state)
        {
            try
            {
                Mech obj = api.CheckObj<Mech>(lua,1);
                MonsterNode senderNode = api.CheckObj<MonsterNode>(lua,2);
                Body senderBody = api.CheckObj<Body>(lua,3);
                obj._Interactive_OnStartInteraction(senderNode, senderBody);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Forwards the same two kinds of argument to _Interactive_OnStopInteraction.
        /// </summary>
        int MTH__Interactive_OnStopInteraction(IntPtr state)
        {
            try
            {
                Mech obj = api.CheckObj<Mech>(lua,1);
                MonsterNode senderVertex = api.CheckObj<MonsterNode>(lua,2);
                Body senderBody = api.CheckObj<Body>(lua,3);
                obj._Interactive_OnStopInteraction(senderVertex, senderBody);
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// Calls _Hurtable_ForceVulnerability with no arguments beyond the Mech.
        /// </summary>
        int MTH__Hurtable_ForceVulnerability(IntPtr state)
        {
            try
            {
                Mech obj = api.CheckObj<Mech>(lua,1);
                obj._Hurtable_ForceVulnerability();
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
        /// <summary>
        /// The only Mech handler here that pushes a result: it pushes the boolean from
        /// _Hurtable_AbsorbsDamage and returns 1. The hurt type is read as an int and cast without
        /// validation.
        /// </summary>
        int MTH__Hurtable_AbsorbsDamage(IntPtr state)
        {
            try
            {
                Mech obj = api.CheckObj<Mech>(lua,1);
                HurtType hurtType = (HurtType)(int)lua.CheckInteger(2);
                Body hurtBody = api.CheckObj<Body>(lua,3);
                var ret = obj._Hurtable_AbsorbsDamage(hurtType, hurtBody);
                lua.PushBoolean(ret);
            } catch (System.Exception e) { HandleError(e); }
            return 1;
        }
        /// <summary>
        /// Reads seven positional arguments in a fixed order: Mech, hurt type, origin GameObject,
        /// damage, position buffer, velocity buffer and Body. The damage is narrowed from double to
        /// float.
        /// </summary>
        int MTH__Hurtable_Hurt(IntPtr state)
        {
            unsafe
            {
                try
                {
                    Mech obj = api.CheckObj<Mech>(lua,1);
                    HurtType hurtType = (HurtType)(int)lua.CheckInteger(2);
                    GameObject originObject = api.CheckObj<GameObject>(lua,3);
                    float damage = (float)lua.CheckNumber(4);
                    // Both vectors are copied from their own buffers before the call, so the two
                    // buffers must be separate valid Vector2 values.
                    Vector2 hurtPosition = *(Vector2*)api.CheckVal(lua,5);
                    Vector2 hurtVelocity = *(Vector2*)api.CheckVal(lua,6);
                    Body hurtBody = api.CheckObj<Body>(lua,7);
                    obj._Hurtable_Hurt(hurtType, originObject, damage, hurtPosition, hurtVelocity, hurtBody);
                } catch (System.Exception e) { HandleError(e); }
                return 0;
            }
        }
        /// <summary>
        /// Calls Destroy on the Mech at argument 1 and pushes nothing.
        /// </summary>
        int MTH_Destroy(IntPtr state)
        {
            try
            {
                Mech obj = api.CheckObj<Mech>(lua,1);
                obj.Destroy();
            } catch (System.Exception e) { HandleError(e); }
            return 0;
        }
    }
}
