/*
 * Exposes Human's methods, properties and a set of integer constants to Lua as native callbacks.
 * Each callback reads its arguments from the Lua stack through the shared lua and api members,
 * calls straight into Human or one of its static factories, and hands any result back. Slot 1
 * holds the Human for instance members, and later slots hold the parameters in declaration order;
 * factories and constant getters take no instance. A result leaves in one of three ways: it is
 * pushed with a return count of 1, written through CheckVal's reference into a value the caller
 * supplied, or stored by SetObj into an object slot. The last two return 0. Any exception thrown
 * inside a callback is handed to HandleError rather than propagating out of it.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Sounds;
using Monster.Gameplay;
using Monster.Graphics;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Physics.Bodies;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        /// <summary>
        /// Takes only the Human in slot 1 and pushes nothing, so it returns 0. Every void method
        /// binding below repeats this shape: check self, read the parameters, call, return 0.
        /// </summary>
        private int Human_PanicBreathing(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.PanicBreathing();
            }
            catch (Exception e)
            {
                // The exception stops here. The callback still returns its fixed count, so a void
                // binding reports no result either way.
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Draw and DrawAdditive share the same shape: the BatchManager comes from slot 2 and the
        /// Human draws into it. The binding imposes no order between the two passes; the script
        /// decides it.
        /// </summary>
        private int Human_Draw(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var batchmanager = api.CheckObj<BatchManager>(lua, 2);
                self.Draw(batchmanager);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_DrawAdditive(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var batchmanager = api.CheckObj<BatchManager>(lua, 2);
                self.DrawAdditive(batchmanager);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_OnRevive(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.OnRevive();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// The HumanConfig is read with CheckObj, so the script must pass an object wrapper in slot
        /// 2, not a plain value.
        /// </summary>
        private int Human_ConfigureArmorAndVariant(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var config = api.CheckObj<HumanConfig>(lua, 2);
                self.ConfigureArmorAndVariant(config);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Both slots must hold Human objects, because the owner argument is checked as Human and
        /// not as a more general type.
        /// </summary>
        private int Human_OnReturnToPool(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var owner = api.CheckObj<Human>(lua, 2);
                self.OnReturnToPool(owner);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_Hurtable_ForceVulnerability(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self._Hurtable_ForceVulnerability();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// The hurt type arrives as the enum's integer value. The cast accepts any integer without
        /// a range check, so the script has to pass a defined HurtType value. Returns 1 because the
        /// bool result is pushed.
        /// </summary>
        private int Human_Hurtable_AbsorbsDamage(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var type = (HurtType)lua.CheckInteger(2);
                var part = api.CheckObj<Body>(lua, 3);
                var result = self._Hurtable_AbsorbsDamage(type, part);
                lua.PushBoolean(result);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Seven slots in fixed order: self, hurt type, dealer, amount, impact position, impact
        /// direction and body part. The dealer is checked as GameObject and the part as Body.
        /// </summary>
        private int Human_Hurtable_Hurt(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var type = (HurtType)lua.CheckInteger(2);
                var dealer = api.CheckObj<GameObject>(lua, 3);
                // Lua numbers are double; the narrowing to float keeps only about seven
                // significant digits, so 0.1 reaches the Human as the nearest float.
                var amount = (float)lua.CheckNumber(4);
                // Assigning CheckVal's result to a plain var copies the Vector2. The Human
                // therefore gets a snapshot, and later script changes to that Lua value do not
                // reach it.
                var bodyimpactposition = api.CheckVal<Vector2>(lua, 5);
                var bodyimpactdirection = api.CheckVal<Vector2>(lua, 6);
                var part = api.CheckObj<Body>(lua, 7);
                self._Hurtable_Hurt(type, dealer, amount, bodyimpactposition, bodyimpactdirection, part);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_KillMe(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.KillMe();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// The Lua-facing name differs from the member it calls: it forwards to _Character_FallDown
        /// with the hurt type from slot 2 and the direction from slot 3.
        /// </summary>
        private int Human_FallDown(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var type = (HurtType)lua.CheckInteger(2);
                var direction = api.CheckVal<Vector2>(lua, 3);
                self._Character_FallDown(type, direction);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_BecomeZombie(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.BecomeZombie();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_DieQuietly(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.DieQuietly();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Nothing is pushed. The caller passes a Vector2 in slot 3 and the result is written into
        /// it, which is why the callback returns 0.
        /// </summary>
        private int Human_Followable_Position(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var timebehind = (float)lua.CheckNumber(2);
                var result = self._Followable_Position(timebehind);
                // Assigning to a method call compiles only for a ref return, so this stores into
                // the Vector2 held by the Lua value, not into a copy. CheckVal has to accept slot
                // 3 as a Vector2 for the write to happen.
                api.CheckVal<Vector2>(lua, 3) = result;
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Follows the same out-slot convention as _Followable_Position: timebehind comes from slot
        /// 2 as a float and the result goes into the Vector2 in slot 3.
        /// </summary>
        private int Human_Followable_JammerPosition(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var timebehind = (float)lua.CheckNumber(2);
                var result = self._Followable_JammerPosition(timebehind);
                api.CheckVal<Vector2>(lua, 3) = result;
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// soundsize is narrowed to float. soundtype is cast from its integer value to AISoundType
        /// with the same unchecked enum conversion as the hurt types.
        /// </summary>
        private int Human_Hearing_HearSound(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var position = api.CheckVal<Vector2>(lua, 2);
                var soundsize = (float)lua.CheckNumber(3);
                var soundtype = (AISoundType)lua.CheckInteger(4);
                self._Hearing_HearSound(position, soundsize, soundtype);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// The returned object is handed to SetObj for slot 4 rather than pushed, so the return
        /// count stays 0 even though there is a result.
        /// </summary>
        private int Human_BombTarget_GetNewPart(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var bomb = api.CheckObj<GameObject>(lua, 2);
                var position = api.CheckVal<Vector2>(lua, 3);
                var result = self._BombTarget_GetNewPart(bomb, position);
                api.SetObj(lua, 4, result);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_BombTarget_ReceiveFullBlast(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self._BombTarget_ReceiveFullBlast();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_BombTarget_StickToBomb(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self._BombTarget_StickToBomb();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Uses ToBoolean rather than a checked read. Under Lua truthiness, nil, false or a missing
        /// argument give false, and any other value, including 0, gives true.
        /// </summary>
        private int Human_SetEnabled(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var enable = lua.ToBoolean(2);
                self.SetEnabled(enable);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// The position in slot 2 is a copied Vector2. The closest part goes to slot 3 through
        /// SetObj.
        /// </summary>
        private int Human_Impaleable_GetClosestPart(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var position = api.CheckVal<Vector2>(lua, 2);
                var result = self._Impaleable_GetClosestPart(position);
                api.SetObj(lua, 3, result);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Takes no parameters besides self, so the result lands in slot 2, the first slot after
        /// the instance.
        /// </summary>
        private int Human_GetTargetBody(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var result = self.GetTargetBody();
                api.SetObj(lua, 2, result);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// damagesize is narrowed to float and relativepart must be a Body. The Vector2 result is
        /// written into slot 4 through CheckVal's reference.
        /// </summary>
        private int Human_Impaleable_GetImpalementPosition(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var damagesize = (float)lua.CheckNumber(2);
                var relativepart = api.CheckObj<Body>(lua, 3);
                var result = self._Impaleable_GetImpalementPosition(damagesize, relativepart);
                api.CheckVal<Vector2>(lua, 4) = result;
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Same out-slot pattern with one input: the normal for the Body in slot 2 is written into
        /// the Vector2 in slot 3.
        /// </summary>
        private int Human_Impaleable_GetImpalementNormal(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var part = api.CheckObj<Body>(lua, 2);
                var result = self._Impaleable_GetImpalementNormal(part);
                api.CheckVal<Vector2>(lua, 3) = result;
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Static factory: slot 1 holds the GameSystem, not a Human, so there is no self check. The
        /// new Human is stored by SetObj in slot 4, after the three inputs.
        /// </summary>
        private int Human_CreateAIHuman(IntPtr state)
        {
            try
            {
                var system = api.CheckObj<GameSystem>(lua, 1);
                var manager = api.CheckObj<HumanManager>(lua, 2);
                var position = api.CheckVal<Vector2>(lua, 3);
                var result = Human.CreateAIHuman(system, manager, position);
                api.SetObj(lua, 4, result);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Like CreateAIHuman, plus a player index in slot 4 narrowed to int. That extra input
        /// shifts the result to slot 5.
        /// </summary>
        private int Human_CreatePlayerHuman(IntPtr state)
        {
            try
            {
                var system = api.CheckObj<GameSystem>(lua, 1);
                var manager = api.CheckObj<HumanManager>(lua, 2);
                var position = api.CheckVal<Vector2>(lua, 3);
                var playerindex = (int)lua.CheckInteger(4);
                var result = Human.CreatePlayerHuman(system, manager, position, playerindex);
                api.SetObj(lua, 5, result);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Pushes the bool and returns 1, so the script gets the answer as an ordinary return
        /// value.
        /// </summary>
        private int Human_CanUseWeaponAtTheMoment(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var result = self.CanUseWeaponAtTheMoment();
                lua.PushBoolean(result);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Needs only the GameSystem in slot 2. Initialize below also takes a manager, position and
        /// config.
        /// </summary>
        private int Human_InitializeForLoad(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var system = api.CheckObj<GameSystem>(lua, 2);
                self.InitializeForLoad(system);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Reads five inputs in slots 1 to 5. Initialize's returned object is stored by SetObj in
        /// slot 6; nothing is pushed, so the count is 0.
        /// </summary>
        private int Human_Initialize(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var system = api.CheckObj<GameSystem>(lua, 2);
                var manager = api.CheckObj<HumanManager>(lua, 3);
                var position = api.CheckVal<Vector2>(lua, 4);
                var config = api.CheckObj<HumanConfig>(lua, 5);
                var result = self.Initialize(system, manager, position, config);
                api.SetObj(lua, 6, result);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Forwards to _Character_GetInVehicle. Slot 2 must hold a Vehicle object.
        /// </summary>
        private int Human_GetInVehicle(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var vehicle = api.CheckObj<Vehicle>(lua, 2);
                self._Character_GetInVehicle(vehicle);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// The counterpart to GetInVehicle. It forwards to _Character_GetOutOfVehicle and takes no
        /// vehicle argument.
        /// </summary>
        private int Human_GetOutOfVehicle(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self._Character_GetOutOfVehicle();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// The only method binding here that pushes a number: the progress value goes through
        /// PushNumber, and the count is 1.
        /// </summary>
        private int Human_GettingUpProgress(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var result = self.GettingUpProgress();
                lua.PushNumber(result);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// force is copied out of slot 2 as a Vector2 before AddForce sees it.
        /// </summary>
        private int Human_AddForce(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var force = api.CheckVal<Vector2>(lua, 2);
                self.AddForce(force);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_SetFeetPosition(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var feetposition = api.CheckVal<Vector2>(lua, 2);
                self.SetFeetPosition(feetposition);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_Confuse(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.Confuse();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// The animation type is the integer value of InteractionAnimationType, unchecked like the
        /// other enum casts. The duration is narrowed to float.
        /// </summary>
        private int Human_PlayInteraction(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var animationtype = (InteractionAnimationType)lua.CheckInteger(2);
                var duration = (float)lua.CheckNumber(3);
                self.PlayInteraction(animationtype, duration);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// DestroyTorso and the DestroyLegs binding below take nothing beyond self and return no
        /// result.
        /// </summary>
        private int Human_DestroyTorso(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.DestroyTorso();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_DestroyLegs(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.DestroyLegs();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Only forwards the call. Any ordering relative to the physics step rests with whichever
        /// script calls it.
        /// </summary>
        private int Human_PostPhysicsUpdate(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.PostPhysicsUpdate();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_TurnTo(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                // faceleft is read as an integer and narrowed to int, not read as a boolean, so
                // the script must pass a number here.
                var faceleft = (int)lua.CheckInteger(2);
                self.TurnTo(faceleft);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// The Lua-facing name repeats Human, but the callback calls the instance's plain Update.
        /// </summary>
        private int Human_Human_Update(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.Update();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_UpdateAISensors(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.UpdateAISensors();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_BeScared(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.BeScared();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_MountNearbyVehicle(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.MountNearbyVehicle();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_Scream(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.Scream();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Constructor hook. CheckMeta validates slot 1 and yields the metadata plus the id of the
        /// data slot. A fresh Human is stored there through meta.SetObj, and nothing is pushed.
        /// </summary>
        private int Human_New(IntPtr state)
        {
            try
            {
                var meta = api.CheckMeta(lua, 1, out var dataid);
                var data = new Human();
                meta.SetObj(dataid, data);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Reads a property, not a call. The AABB value is copied into the value already sitting in
        /// slot 2 through CheckVal's reference.
        /// </summary>
        private int Human_Followable_AABB(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                var obj = self._Followable_AABB;
                api.CheckVal<AABB>(lua, 2) = obj;
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_Material_GetMaterial(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                // The material goes through uint before widening to long, so it is zero-extended.
                // A 32-bit value with every bit set reaches Lua as 4294967295, not -1.
                lua.PushInteger((long)(uint)self._Material_GetMaterial);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        private int Human_ObjectAffiliation(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                // Widened straight to long with no uint step, so a negative affiliation value
                // stays negative, unlike the material getter above.
                lua.PushInteger((long)self.Affiliation);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        private int Human_Drop(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                // Drop is a property here. Its value goes to slot 2 through SetObj instead of
                // being pushed.
                api.SetObj(lua, 2, self.Drop);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// This and the following boolean property getters each push one value and return 1.
        /// </summary>
        private int Human_IsUsingProp(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self.IsUsingProp);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        private int Human_HasTop(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self.HasTop);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        private int Human_HasBottom(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self.HasBottom);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        private int Human_Impaleable_UsesTheWholeArmor(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self._Impaleable_UsesTheWholeArmor);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        private int Human_Character_IsVariant(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self._Character_IsVariant);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        private int Human_CharacterHasCorpse(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self._Character_HasCorpse);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        private int Human_IsUsingWeapon(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self.IsUsingWeapon);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Object-valued properties such as Body and Vehicle are stored by SetObj in slot 2 and
        /// return 0. Boolean properties are pushed instead.
        /// </summary>
        private int Human_Body(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                api.SetObj(lua, 2, self.Body);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_Vehicle(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                api.SetObj(lua, 2, self.Vehicle);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_AIIsBeingDetected(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self.AIIsBeingDetected);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// The _HasBrain_AI and _HasBrain_Brain getters follow the object pattern, writing into
        /// slot 2 through SetObj.
        /// </summary>
        private int Human_HasBrain_AI(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                api.SetObj(lua, 2, self._HasBrain_AI);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_HasBrain_Brain(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                api.SetObj(lua, 2, self._HasBrain_Brain);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        /// <summary>
        /// Setter paired with the getter below. The value comes from slot 2 via ToBoolean, so
        /// omitting it sets false.
        /// </summary>
        private int Human_IsPlatformerPhysics_Set(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.IsPlatformerPhysics = lua.ToBoolean(2);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_IsPlatformerPhysics_Get(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self.IsPlatformerPhysics);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        private int Human_IsLying(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self.IsLying);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Same setter and getter pairing as IsPlatformerPhysics; a missing or nil argument clears
        /// the flag.
        /// </summary>
        private int Human_IsClimbing_Set(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.IsClimbing = lua.ToBoolean(2);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_IsClimbing_Get(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self.IsClimbing);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        private int Human_Character_Corpse(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                api.SetObj(lua, 2, self._Character_Corpse);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_Character_IsCorpseSpawned(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self._Character_IsCorpseSpawned);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        private int Human_IsGrounded(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self.IsGrounded);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        private int Human_IsArmored(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self.IsArmored);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Writable flag exposed as a _Set and _Get pair. The setter uses the same truthiness
        /// conversion as the other boolean setters.
        /// </summary>
        private int Human_CanDropWeapon_Set(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                self.CanDropWeapon = lua.ToBoolean(2);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 0;
        }

        private int Human_CanDropWeapon_Get(IntPtr state)
        {
            try
            {
                var self = api.CheckObj<Human>(lua, 1);
                lua.PushBoolean(self.CanDropWeapon);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// The constant getters ignore the stack entirely and push a fixed single-bit mask; this
        /// one has bit 9 set, value 512. The following masks each move one bit higher, up to bit
        /// 15, so any of them can be combined with bitwise or without overlap.
        /// </summary>
        private int Human_HealthStamina(IntPtr state)
        {
            try
            {
                lua.PushInteger(0b_00000000_00000000_00000010_00000000);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Bit 10, value 1024: one position above the previous mask.
        /// </summary>
        private int Human_HealthDirt(IntPtr state)
        {
            try
            {
                lua.PushInteger(0b_00000000_00000000_00000100_00000000);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Bit 11, value 2048.
        /// </summary>
        private int Human_HealthOil(IntPtr state)
        {
            try
            {
                lua.PushInteger(0b_00000000_00000000_00001000_00000000);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Bit 12, value 4096.
        /// </summary>
        private int Human_HealthRotten(IntPtr state)
        {
            try
            {
                lua.PushInteger(0b_00000000_00000000_00010000_00000000);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Bit 13, value 8192.
        /// </summary>
        private int Human_HealthUnderwater(IntPtr state)
        {
            try
            {
                lua.PushInteger(0b_00000000_00000000_00100000_00000000);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Bit 14, value 16384.
        /// </summary>
        private int Human_HealthFoam(IntPtr state)
        {
            try
            {
                lua.PushInteger(0b_00000000_00000000_01000000_00000000);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Bit 15, value 32768: the highest of the consecutive masks that started at bit 9.
        /// </summary>
        private int Human_HealthSnow(IntPtr state)
        {
            try
            {
                lua.PushInteger(0b_00000000_00000000_10000000_00000000);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Bit 28, value 268435456. This and the next two lie far above the bit 9 to 15 range, so
        /// they never collide with those masks.
        /// </summary>
        private int Human_Flag28(IntPtr state)
        {
            try
            {
                lua.PushInteger(0b_00010000_00000000_00000000_00000000);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Bit 29, value 536870912.
        /// </summary>
        private int Human_Flag29(IntPtr state)
        {
            try
            {
                lua.PushInteger(0b_00100000_00000000_00000000_00000000);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }

        /// <summary>
        /// Bit 30, value 1073741824. It stays below bit 31, so the value is positive even as a
        /// 32-bit signed integer.
        /// </summary>
        private int Human_Flag30(IntPtr state)
        {
            try
            {
                lua.PushInteger(0b_01000000_00000000_00000000_00000000);
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            return 1;
        }
    }
}
