/*
 * Lets the monster grab nearby physics bodies with a tentacle, hold and shake them, eat the edible
 * ones, and draw the tentacle and jaws. PickObjectToGrab narrows tmpBodies to the candidates near
 * probeTarget. GrabNew places a chosen body in the next eatenObjects slot through SwitchToNewBody.
 * KeepGrabbingObject runs while the skill is held: it steers every filled slot toward an aimed
 * point, starts a head shake through BeginHeadShake, eats through FinishEating and releases what
 * drifts too far. HideTentacles and ReleaseAllObjects empty the slots and reset usedObjectsSlots;
 * Draw smooths the head and jaw positions and advances the animated scales.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.Scene;
using Monster.Sounds;
using System;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
    public partial class Monster
    {
        public partial class GrabSkill : MonsterSkill
        {
            /// <summary>
            /// Converts the length of the attached-aim stick vector into a reach in world units in
            /// GetAim; for example, a stick length of 0.5 gives 50.
            /// </summary>
            private const float mouthRange   = 100;
            /// <summary>
            /// Distance from the eating node beyond which a held body's overstretch timeout runs;
            /// it also scales how far along the aim the hold target is placed.
            /// </summary>
            private const float maxLength    = 180;


            /// <summary>
            /// Gives the aim as a unit direction plus a length from the eating node, using one of
            /// two conventions depending on the controller's aim mode.
            /// </summary>
            private void GetAim(Controller controller, out Vector2 direction, out float length)
            {
                // In attached mode grabAim.position is a local stick-style vector, so its length
                // is scaled by mouthRange; in the other mode it is read as a world point and
                // measured from the eating node.
                if (controller.IsAimMode(ControllerAimMode.ATTACHED_AIM))
                {
                    direction = parent.grabAim.position.SafeNormalize();
                    length    = parent.grabAim.position.Length() * mouthRange;
                }
                else
                {
                    direction = (parent.grabAim.worldPosition - eatingNode.Value.Position).SafeNormalize();
                    length    = (parent.grabAim.worldPosition - eatingNode.Value.Position).Length();
                }
            }

            private void KeepGrabbingObject(bool trigger, bool auxTrigger)
            {
                // The first pass sums two points over the filled slots: center is where the aim
                // wants the bodies to go, and desiredCenter is where they are now.
                var center = Vector2.Zero;
                var desiredCenter = Vector2.Zero;
                int count = 0;
                for (int i = 0; i < usedObjectsSlots; i++)
                {
                    var obj = eatenObjects[i];
                    if (obj.Object != null)
                    {
                        var body = obj.Body;
                        var dir = (parent.grabAim.worldPosition - eatingNode.Value.Position).SafeNormalize();
                        // The reach along the aim is maxLength times the aim length, clamped
                        // between 0 and partialInvisibilityLevel; with an aim length of 0.8 and a
                        // level of 1 the reach is 144.
                        center += eatingNode.Value.Position + dir * (maxLength * MathHelper.Clamp(parent.grabAim.position.Length(), 0, partialInvisibilityLevel));
                        desiredCenter += body.center.Position;
                        count += 1;
                    }
                }

                // While a head shake is running, the jaws are kept closing on every frame.
                if (feedingHeadShake)
                    closeness.target = 1f;
                // With no filled slots count stays 0, so nothing below runs and probeTarget keeps
                // its previous value.
                if (count > 0)
                {
                    eatenBodyScale.target = 1f;
                    // This is also passed to HoldObject as a strength multiplier, so the hold
                    // strength is shared out: two held bodies get half each.
                    float scaler = 1f / count;
                    center *= scaler;
                    desiredCenter *= scaler;
                    // GrabNew resets grabProgress to 0, so the target starts at the bodies' own
                    // position and moves toward the aimed point as grabProgress climbs to 1.
                    center = Vector2.Lerp(desiredCenter, center, grabProgress);
                    bool forceRelease = false;
                    if (feedingHeadShake && eatingNode.Value != null)
                    {
                        // For the first 2 seconds of every 3, the sine runs at 3 cycles per second
                        // (time·π·6); for the third second it runs at 6 cycles per second.
                        float wiggle = (float) Math.Sin(game.Engine.time % 3 <= 2 ? game.Engine.time * Math.PI * 6 : game.Engine.time * Math.PI * 12);
                        // The unit vector is mostly along Y, so the complex multiplication turns
                        // the direction by up to about ±84 degrees, which swings the held body
                        // from side to side.
                        var wiggleDir = new Vector2(0.1f, wiggle).SafeNormalize();
                        var dir = (center - eatingNode.Value.Position).SafeNormalize().ComplexMul(wiggleDir);
                        // During a shake the target is pinned 16 units from the eating node along
                        // the swinging direction, so the pull through the aim is overridden.
                        center = eatingNode.Value.Position + dir * 16;
                        eatingJawsScale.target = 0.75f;
                        // Blood is spawned only near the peaks of the swing, when |wiggle| is
                        // above 0.9, and it is sprayed perpendicular to the shake direction.
                        if (feedingHeadShakeBlood && Math.Abs(wiggle) > 0.9f)
                        {
                            game.AllParticles.Blood.Explode(center, 2, 1.2f, new Vector2(-dir.Y, dir.X)*2, 1, 1);
                        }
                        // Eating happens once per shake, after headShakeFeedTime has passed since
                        // BeginHeadShake recorded feedingHeadShakeTime.
                        if (!feedingHeadShakeAte && game.Engine.time - feedingHeadShakeTime > headShakeFeedTime)
                        {
                            FinishEating(ref forceRelease);
                            feedingHeadShakeAte = true;
                        }
                    }
                    // Each filled slot adds 16 to radius, so several bodies line up back along the
                    // aim: the first sits at center, the second 16 units behind it, and so on.
                    float radius = 0;
                    bool interacted = false;
                    for (int i = 0; i < usedObjectsSlots; i++)
                    {
                        var obj = eatenObjects[i];
                        if (obj.Object != null)
                        {
                            var body = obj.Body;
                            var parentAim = parent.grabAim.worldPosition - eatingNode.Value.Position;
                            var possibleAim = (parentAim * 0.1f).Clamp(1);
                            var dir = possibleAim.SafeNormalize();
                         
                            var delta = parent.grabAim.WorldDelta;
                            var offset = body.center.Position - eatingNode.Value.Position;
                            float length = offset.Length();

                            // The pull toward the mouth and the bite apply only to bodies moving
                            // slower than 4, so fast-moving bodies are not drawn in or bitten.
                            bool isSlowEnough = body.center.Velocity.Length() < 4;
                            // Bodies whose collision flags overlap parent.alienBiomass get larger
                            // radii: they are pulled within 128 and bitten within 64, against 64
                            // and 48 for other bodies.
                            bool isAlienTentacle = ((body.collisionFlags & (parent.alienBiomass)) != 0);
                            float size = isAlienTentacle ? 128 : 64;
                            float size2 = isAlienTentacle ? 64 : 48;
                            // Progress grows by 0.005 per unit of aim movement, capped at 1, so
                            // about 200 units of aim movement finish it; it is added once for each
                            // filled slot in each frame.
                            grabProgress = Math.Min(1f, grabProgress + delta.Length() * 0.005f);
                            if ((length > 0 && length < size) && isSlowEnough)
                                body.center.AddForce(-offset / length * 0.1f);
                            // The bite needs canCloseJaws and a closeness above 0.9; Draw's
                            // ProcessLinear moves closeness toward the target set here over the
                            // following frames.
                            if ((length < size2) && isSlowEnough && canCloseJaws)
                            {
                                closeness.target = 1;

                                if (closeness.current > 0.9f)
                                {
                                    BeginHeadShake(obj);
                                }
                            }
                            // Inside maxLength the timeout is re-armed every frame, so a body is
                            // released only after it has stayed beyond range for the whole
                            // timeout.
                            if (length > maxLength)
                            {
                                if (obj.overstretchTimeout.IsFinished)
                                {
                                    obj.Release();
                                }
                            }
                            else
                            {
                                obj.overstretchTimeout.Set();
                            }

                            // Everything is released once the aux trigger is let go, or once a
                            // head shake has lasted more than 2 seconds; forceRelease then hides
                            // the tentacles after the loop.
                            if (!auxTrigger || (feedingHeadShake && game.Engine.time - feedingHeadShakeTime > 2))
                            {
                                // Checked again because the overstretch branch above may already
                                // have released this slot.
                                if (obj.Object != null)
                                {
                                    obj.Release();
                                    forceRelease = true;
                                }
                            }

                            if (obj.Object != null)
                            {
                                // InteractWithObject loops over every slot itself, so it runs once
                                // per frame, triggered by the first body still held; the aim delta
                                // is passed only while the trigger is held.
                                if (!interacted)
                                {
                                    InteractWithObject(trigger ? delta : Vector2.Zero, ref forceRelease);
                                    interacted = true;
                                }
                                HoldObject(obj, dir, center - possibleAim * radius, delta, scaler);
                                UpdateCloakVisibility();
                            }

                            radius += 16;
                        }
                    }
                    // HideTentacles goes on to release every slot and arm the grab cooldown.
                    if (forceRelease)
                    {
                        isTendrilVisible = false;
                        HideTentacles();
                    }

                    // PickObjectToGrab builds its search area around probeTarget, and the debug
                    // view in Draw draws the same area.
                    probeTarget = center;
                }
            }

            /// <summary>
            /// Takes the next slot and increments usedObjectsSlots before the body is checked; with
            /// a null body, SwitchToNewBody leaves that counted slot empty.
            /// </summary>
            void GrabNew(Vector2 direction, Body body = null)
            {
                var obj = eatenObjects[usedObjectsSlots++];
                // Clears any earlier occupant of the reused slot before the new body is set.
                obj.Release();

                if (SwitchToNewBody(obj, body))
                {
                    // The effects run only after a successful switch, and SwitchToNewBody returns
                    // true only for a non-null body, so body.center is reachable here.
                    game.Engine.Input.PlayVibration(VibrationCurves.grab, 0f, 0f, 1f);
                    tentacleScale.current=tentacleScale.target=1;
                    tentacleScale2.current=tentacleScale2.target=1;
                    tentacleScale3.current=tentacleScale3.target=1;
                    game.AllParticles.Blood.Explode(body.center.Position, 10, 2, direction*3, 1, 1);
                    game.AllParticles.Blood.Explode(eatingNode.Value.Position, 10, 2, direction*3, 1, 1);

                    LastTimeGrabbed = game.Engine.time;
                    // Restarting at 0 makes KeepGrabbingObject begin from the body's current
                    // position instead of jumping to the aimed point.
                    grabProgress = 0;
                    HurtGrabbedObject();
                }
            }

            /// <summary>
            /// Moves a slot from its current body to another one: any interaction with the old body
            /// is ended and one with the new body is started. A null body empties the slot and
            /// returns false. GrabNew calls it, and so do InteractWithObject and HoldObject when an
            /// object hands back a different body.
            /// </summary>
            bool SwitchToNewBody(GrabObjectHandle current, Body body)
            {
                if (current.IsInteractive)
                {
                    current.Object._Interactive_OnStopInteraction(eatingNode.Value, current.Body);
                }

                if (body != null)
                {
                    // Recording the userData makes PickObjectToGrab skip objects that have already
                    // been taken.
                    if (!eatenGameObjectsHash.Contains(body.userData))
                        eatenGameObjectsHash.Add(body.userData);
                    current.Set(body);
                    // we need to ungrab it from monster controller too
                    parent.UngrabWithUserData(body.userData);
                    if (current.IsInteractive)
                    {
                        current.Object._Interactive_OnStartInteraction(eatingNode.Value, body);
                    }
                    UpdateCloakVisibility();
                    return true;
                }
                else
                {
                    current.Release();
                    return false;
                }
            }

            /// <summary>
            /// Narrows tmpBodies in place to grab candidates. The physics query covers the bucket
            /// span of an AABB built from probeTarget and gamepadCameraSpeed, and the loop runs
            /// backwards so that RemoveAt does not skip entries.
            /// </summary>
            void PickObjectToGrab(Vector2 raycastStart, Vector2 direction, CollisionMask pickableMask)
            {
                var layer = game.Level.ForegroundLayer;
                var aoe = new AABB();
                aoe.Update(probeTarget, gamepadCameraSpeed);
                game.Physics.QueryBucketUnique(
                    aoe.GetBucketSpan(layer.bucketsW, layer.bucketsH), pickableMask,
                    tmpBodies
                );

                // The hash drops bodies the query returned more than once; it is cleared again at
                // the end, so it holds nothing between calls.
                processedBodiesHash.Clear();
                for (int i = tmpBodies.Count - 1; i >= 0; i--)
                {
                    var body = tmpBodies[i];
                    if (processedBodiesHash.Contains(body))
                    {
                        tmpBodies.RemoveAt(i);
                        continue;
                    }
                    processedBodiesHash.Add(body);
                    // Once a slot is already in use, bodies whose importance (ignoring the
                    // INTERACTIVE bit) is at or above INHERENT_ALIEN_BIOMASS, or that are marked
                    // EXCLUSIVE, are dropped, so they can be grabbed only first.
                    bool filter = usedObjectsSlots >= 1 && ((body.grabImportance & ~GrabPriority.INTERACTIVE) >= GrabPriority.INHERENT_ALIEN_BIOMASS || (body.grabImportance & GrabPriority.EXCLUSIVE) == GrabPriority.EXCLUSIVE);
                    var seg = new Segment(raycastStart, body.center.Position);
                    // Because && binds tighter than ||, the line-of-sight test rejects a body only
                    // when the raycast hits something and that something is a different body.
                    if (GrabFails(body) || !body.AABB.Overlaps(aoe) || game.Physics.Raycast(seg, CollisionMask.MONSTER_RAYCAST, out var raycast) && raycast.body != body || filter || eatenGameObjectsHash.Contains(body.userData))
                    {
                        tmpBodies.RemoveAt(i);
                    }
                }

                processedBodiesHash.Clear();
            }

            /// <summary>
            /// Returns true for bodies that must not be grabbed: objects that cannot be grabbed
            /// through a wall when the tentacle bends around a corner, targets that Affiliations
            /// says cannot be damaged, portals, and interactive objects that refuse interaction.
            /// </summary>
            private bool GrabFails(Body b)
            {
                bool unagrabbable = b.userData != null && (b.userData.interfaces & Interface.INTERACTIVE) == Interface.INTERACTIVE && !b.userData._Interactive_CanInteract;
                if (isBendingAroundCorner && b.userData != null && (b.userData.interfaces & Interface.UNGRABBABLE_THROUGH_WALL) == Interface.UNGRABBABLE_THROUGH_WALL && IsGrabbedThroughWall(b))
                {
                    return true;
                }
                return (!Affiliations.CanInflictDamage(b.userData, parent) || b.userData is Portal || unagrabbable);
            }

            /// <summary>
            /// Casts a ray in each direction between the body and the eating node, ignoring
            /// intersections at the start point. If both rays hit and their hit points are further
            /// apart than a fixed squared distance, the body is treated as reached through a wall.
            /// </summary>
            private bool IsGrabbedThroughWall(Body body)
            {
                MonsterNode eatingNode = this.eatingNode.Value;
                if (body != null && eatingNode != null)
                {
                    Vector2 bodyPos = body.center.Position;
                    Vector2 eatingPos = eatingNode.Position;
                    if (game.Physics.Raycast(new Segment(bodyPos, eatingPos), CollisionMask.MONSTER_RAYCAST, RaycastMode.CLOSEST_FIRST | RaycastMode.IGNORE_STARTING_INTERSECTIONS, out var raycast1)
                     && game.Physics.Raycast(new Segment(eatingPos, bodyPos), CollisionMask.MONSTER_RAYCAST, RaycastMode.CLOSEST_FIRST | RaycastMode.IGNORE_STARTING_INTERSECTIONS, out var raycast2))
                    {
                        if ((raycast1.point - raycast2.point).LengthSquared() > 1128.9598f)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Passes the aim change to each interactive held object. Any release request is ORed
            /// into forceRelease, and if the object returns a different body, the slot is switched
            /// to that body.
            /// </summary>
            private void InteractWithObject(Vector2 aimChange, ref bool forceRelease)
            {
                for (int i = 0; i < usedObjectsSlots; i++)
                {
                    var obj = eatenObjects[i];
                    var gameObj = obj.Object; if (gameObj == null) continue;
                    var body = obj.Body;
                    if (obj.IsInteractive)
                    {
                        var replaceBody = gameObj._Interactive_OnContinueInteraction(eatingNode.Value, body, aimChange, out var release);
                        forceRelease |= release;
                        if (replaceBody != body)
                        {
                            SwitchToNewBody(obj, replaceBody);
                        }
                        continue;
                    }
                }
            }

            /// <summary>
            /// Dynamic holdable objects move themselves through _Holdable_Hold, which is given
            /// scaler·0.4 during a head shake and -1 otherwise. Other dynamic bodies are held with
            /// strength 0.05·scaler, or 0.01·scaler for alien biomass (0.025 each when two bodies
            /// are held). Non-dynamic obstacles are pulled by the aim change instead. Returns true
            /// only when the slot moved to a new body.
            /// </summary>
            private bool HoldObject(GrabObjectHandle obj, Vector2 angle, Vector2 targetPos, Vector2 aimChange, float scaler)
            {
                var gameObj = obj.Object; if (gameObj == null) return false;
                var body = obj.Body;

                if (body.IsDynamic)
                {
                    if (obj.IsHoldable)
                    {
                        var newBody = gameObj._Holdable_Hold(body, eatingNode.Value, targetPos, angle, HoldType.GRAB, feedingHeadShake ? scaler * 0.4f : -1);
                        if (newBody != body)
                        {
                            SwitchToNewBody(obj, newBody);
                            return true;
                        }
                    }
                    else
                    {
                        var holdStrength = scaler * (((body.collisionFlags & parent.alienBiomass) != 0) ? 0.01f : 0.05f);
                        body.Hold(targetPos, holdStrength);
                    }
                }
                else if (gameObj is Obstacle o)
                {
                    o.Pull(parent, body, aimChange);
                }
                return false;
            }

            /// <summary>
            /// For an edible body, opens the jaws fully, stops them from closing, marks the body as
            /// edible and sets the closeness target to 0. The show sound plays only when the jaws
            /// were targeted fully hidden.
            /// </summary>
            private bool TryTasting(Body eatenBody)
            {
                if (IsPotentiallyEdible(eatenBody, out var corpse))
                {
                    if (jawsScale.target == 0)
                    {
                        mouthSound.PlaySound(mouthShow);
                        canCloseJaws = false;
                    }
                    jawsScale.sweepSpeed = 2;
                    jawsScale.target = 1f;
                    eatingJawsScale.target = 1;
                    IsBodyEdible = true;
                    closeness.target = 0;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Alien biomass, puzzle items and weapons count as edible with no corpse. A ragdoll
            /// body whose userData is a Corpse.Part also counts, and its parent corpse is returned
            /// through corpse. A null body returns false.
            /// </summary>
            private bool IsPotentiallyEdible(Body eatenBody, out Corpse corpse)
            {
                corpse = null;
                if (eatenBody == null)
                {
                    return false;
                }
                if ((eatenBody.collisionFlags & (parent.alienBiomass | CollisionMask.PUZZLE_ITEMS | CollisionMask.WEAPON)) != 0)
                {
                    return true;
                }
                if ((eatenBody.collisionFlags & CollisionMask.RAGDOLL) != 0 && eatenBody.userData is Corpse.Part part)
                {
                    corpse = part.parentCorpse;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// bowels, jointsToCorpses, bowelActive and bowelAttachements are parallel arrays
            /// indexed by bowel slot; each active slot is torn down and marked free.
            /// </summary>
            public void RemoveAllBowels()
            {
                for (int i = 0; i < bowels.Length; i++)
                {
                    if (bowelActive[i])
                    {
                        jointsToCorpses[i].RemoveReferences();
                        bowels[i].RemoveReferences();
                        bowelActive[i] = false;
                        bowelAttachements[i] = Handle<MonsterNode>.NULL;
                    }
                }
            }

            /// <summary>
            /// Uses the first free bowel slot and does nothing when every slot is active. The
            /// verlet strand is placed between the mouth and the body, and its A end is later fixed
            /// to the stored eating node in DrawBowels. The joint ties the strand's B end to the
            /// body's center.
            /// </summary>
            void AttachBowel(Body body)
            {
                int bowel = -1;
                for (int i = 0; i < bowels.Length; i++)
                {
                    if (!bowelActive[i])
                    {
                        bowel = i;
                        break;
                    }
                }
                if (bowel == -1)
                {
                    return;
                }
                var joint = jointsToCorpses[bowel];
                var verletObject = bowels[bowel];
                verletObject.MoveToBetween(eatingNode.Value.Position, body.center.Position);
                verletObject.Activate();
                bowelAttachements[bowel] = new Handle<MonsterNode>(eatingNode.Value);
                joint.a = verletObject.B;
                joint.b = body.center;
                joint.Activate();
                corpsesAttached[bowel] = new Handle<Corpse.Part>(body.userData as Corpse.Part);
                bowelActive[bowel] = true;
            }

            /// <summary>
            /// Arms the grab cooldown even when the tendril is already hidden; otherwise it also
            /// hides the tentacles, which arm the cooldown again.
            /// </summary>
            public void DisableEating()
            {
                grabCooldown.Set();
                if (isTendrilVisible)
                {
                    isTendrilVisible = false;
                    HideTentacles();
                }
            }
            
            /// <summary>
            /// The hide sounds play only when the jaws or the tentacle were targeted fully shown.
            /// During a shake outside drawing, each held body is pushed toward the aim point with a
            /// force of 15. The push must come before ReleaseAllObjects, which empties the slots.
            /// </summary>
            private void HideTentacles()
            {
                if (jawsScale.target == 1)
                {
                    mouthSound.PlaySound(mouthHide);
                }
                if (tentacleScale.target == 1)
                {
                    tendrilSound.PlaySound(tendrilHide);
                }

                if (feedingHeadShake && !game.Engine.isDrawing)
                {
                    for (int i = 0; i < usedObjectsSlots; i++)
                    {
                        var objHandle = eatenObjects[i];
                        var obj = objHandle.Object;
                        if (obj != null)
                        {
                            var body = objHandle.Body;
                            if (body != null)
                            {
                                body.AddForce((parent.grabAim.worldPosition - body.center.Position).SafeNormalize() * 15);
                            }
                        }
                    }
                }
                jawsScale.target = 0;
                eatingJawsScale.target = 1f;
                tentacleScale.target = 0;
                tentacleScale2.target = 0;
                tentacleScale3.target = 0;
                eatenBodyScale.current = eatenBodyScale.target = 0;
                tentacleBody.RemoveReferences();
                isBendingAroundCorner = false;
                // After a shake with bodies held, the jaws relax slowly at a sweep speed of 0.5
                // and the puking timeout starts; Draw checks that timeout before it redraws the
                // tentacle or retargets the head.
                if (feedingHeadShake && usedObjectsSlots > 0)
                {
                    closeness.target = 0f;
                    jawsScale.sweepSpeed = 0.5f;
                    pukingTimeout.Set();
                }
                this.ReleaseAllObjects();
                feedingHeadShake = false;

                grabCooldown.Set();
            }

            /// <summary>
            /// Each interactive object is told the interaction has stopped while its body is still
            /// known, and only then released; the slot count then goes back to 0.
            /// </summary>
            private void ReleaseAllObjects()
            {
                for (int i = 0; i < usedObjectsSlots; i++)
                {
                    var objHandle = eatenObjects[i];
                    if (objHandle.Object != null)
                    {
                        if (objHandle.IsInteractive)
                        {
                            objHandle.Object._Interactive_OnStopInteraction(this.eatingNode.Value, objHandle.Body);
                        }
                        objHandle.Release();
                    }
                }
                usedObjectsSlots = 0;
            }

            /// <summary>
            /// Decides each held object's outcome once a shake ends. Food values are 0 for a
            /// devourable puzzle item, 2 for a vulnerable monster node, 0 for a cocoon and 1 by
            /// default for a corpse part. Edible objects that cannot be eaten but can be hurt take
            /// 1000 melee damage instead; anything else sets forceRelease.
            /// </summary>
            private void FinishEating(ref bool forceRelease)
            {
                for (int i = 0; i < usedObjectsSlots; i++)
                {
                    var objHandle = eatenObjects[i];
                    if (objHandle.Object != null)
                    {
                        var body = objHandle.Body;
                        bool eats = false;
                        bool consumeCharge = true;
                        int foodValue = 1;

                        // Taken before the handle may be released; RegrowNode uses it as the
                        // direction for a regrown node.
                        var aim = (body.center.Position - eatingNode.Value.Position).SafeNormalize();

                        if (IsPotentiallyEdible(body, out var corpse))
                        {
                            canCloseJaws = false;
                            if (corpse == null)
                            {
                                if ((body.collisionFlags & CollisionMask.PUZZLE_ITEMS) != 0)
                                {
                                    PuzzleItem item = body.userData as PuzzleItem;
                                    // A devourable item locks further grabbing and gives no food;
                                    // an item that is not devourable but can be hurt is only
                                    // damaged.
                                    if (item.IsDevourable)
                                    {
                                        game.AISoundSystem.PlayOneShot(body.center.Position, 1f, 0.2f, eatingHumanSound, AISoundType.ENVIRONMENT);
                                        parent.EatPuzzleItem(item);
                                        lockGrabbing = true;
                                        eats = true;
                                        foodValue = 0;
                                    }
                                    else if ((item.interfaces & Interface.HURTABLE) == Interface.HURTABLE)
                                    {
                                        item._Hurtable_ForceVulnerability();
                                        item._Hurtable_Hurt(HurtType.MELEE, eatingNode.Value, 1000, Vector2.Zero, body.center.Position, body);
                                    }
                                }
                                else if (objHandle.Object is MonsterNode monsterNode && monsterNode.parent.IsVulnerable)
                                {
                                    game.AISoundSystem.PlayOneShot(body.center.Position, 1f, 0.2f, eatingHumanSound, AISoundType.ENVIRONMENT);
                                    monsterNode._Hurtable_ForceVulnerability();
                                    monsterNode._Hurtable_Hurt(HurtType.MELEE, eatingNode.Value, 1000, Vector2.Zero, body.center.Position, body);
                                    foodValue = 2;
                                    eats = true;
                                }
                                else if (objHandle.Object is Cocoon cocoon)
                                {
                                    game.AISoundSystem.PlayOneShot(body.center.Position, 1f, 0.2f, eatingHumanSound, AISoundType.ENVIRONMENT);
                                    cocoon.Eat(EatingNode);
                                    foodValue = 0;
                                    eats = true;
                                }
                                else if (objHandle.Object != null && (objHandle.Object.interfaces & Interface.HURTABLE) == Interface.HURTABLE)
                                {
                                    objHandle.Object._Hurtable_ForceVulnerability();
                                    objHandle.Object._Hurtable_Hurt(HurtType.MELEE, eatingNode.Value, 1000, Vector2.Zero, body.center.Position, body);
                                }
                                else
                                {
                                    // Edible, but none of the cases apply, so the grab is let go.
                                    forceRelease = true;
                                }
                            }
                            else
                            {
                                if (corpse.IsDevourable)
                                {
                                    // DevourPart can clear consumeCharge, in which case the food
                                    // is still added but does not count toward a regrow.
                                    if (corpse.DevourPart(body, out var hasBowel, out consumeCharge))
                                    {
                                        game.AISoundSystem.PlayOneShot(body.center.Position, 1f, 0.2f, eatingHumanSound, AISoundType.ENVIRONMENT);
                                        if (hasBowel)
                                        {
                                            AttachBowel(body);
                                        }
                                        eats = true;
                                        var monster = game.Engine;
                                        // The engine flag makes the achievement unlock only once.
                                        if (!monster.firstHumanEaten)
                                        {
                                            monster.firstHumanEaten = true;
                                            monster.platform.Achievements.UnlockAchievement(PlatformAPI.PlatformAchievement.FIRST_HUMAN_EATEN);
                                        }
                                    }
                                }
                                else
                                {
                                    corpse._Hurtable_ForceVulnerability();
                                    corpse._Hurtable_Hurt(HurtType.MELEE, eatingNode.Value, 1000, Vector2.Zero, body.center.Position, body);
                                }
                            }
                        }
                        if (eats)
                        {
                            objHandle.Release();
                            game.Engine.Input.PlayVibration(VibrationCurves.eating, 0f, 0f, 1f);
                            forceRelease = true;
                            parent.manager.foodCollected += foodValue;
                            // For example, with foodCollected at 1, eating a corpse part raises it
                            // to 2, so 2 is subtracted and a node regrows if the skill levels
                            // allow more nodes; a vulnerable monster node gives 2 on its own. The
                            // 2 is subtracted even when no node can be added.
                            if (consumeCharge && parent.manager.foodCollected >= 2)
                            {
                                parent.manager.foodCollected -= 2;
                                if (parent.allNodes.Count < parent.SkillLevels.GetMaxUnlockedAmountOfNodes())
                                {
                                    eatingCooldown.Set();
                                    parent.RegrowNode(aim, eatingNode.Value, PlayerManager.NodeResource.NONE);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Starts a shake only for an edible body in clear line of sight: the raycast either
            /// hits nothing or hits that body. Corpses shed blood and are eaten after a random
            /// 0.2–0.5 seconds; other bodies wait a fixed 0.5.
            /// </summary>
            private void BeginHeadShake(GrabObjectHandle obj)
            {
                var eatenBody = obj.Body;
                var eatDir = (eatenBody.center.Position - eatingNode.Value.Position).SafeNormalize();
                if (IsPotentiallyEdible(eatenBody, out var corpse))
                {
                    this.canCloseJaws = false;
                    if (!game.Physics.Raycast(new Segment(eatingNode.Value.Position, eatenBody.center.Position), CollisionMask.MONSTER_RAYCAST, out var raycast) || raycast.body == eatenBody)
                    {
                        feedingHeadShake = true;
                        feedingHeadShakeAte = false;
                        feedingHeadShakeBlood = corpse != null;
                        headShakeFeedTime = corpse != null ? game.Random.NextFloatRange(0.2f, 0.5f) : 0.5f;
                        feedingHeadShakeTime = game.Engine.time;
                    }
                }
            }

            /// <summary>
            /// Pins each active strand's A end to the interpolated position of its stored node. The
            /// sprite frame advances 15 times per second and is offset by 4 for each slot, so the
            /// strands do not animate in step.
            /// </summary>
            public void DrawBowels(BatchManager batches)
            {
                for (int i = 0; i < bowels.Length; i++)
                {
                    if (bowelActive[i] && bowelAttachements[i].Value != null)
                    {
                        var obj = bowels[i];
                        obj.FixA(bowelAttachements[i].Value.Interpolate(batches.lerp));
                        obj.Sprite = bowelSprites[(int)(batches.time * 15 + i * 4)];
                        obj.Draw(batches);
                    }
                }
            }

            /// <summary>
            /// Runs every draw. While hurt feedback is active, the head is moved along a lerp from
            /// the hurting object toward the eating node as the feedback progresses, and only the
            /// tentacle is drawn. Otherwise, when the tendril is hidden and the puking timeout has
            /// finished, the head follows the eating node.
            /// </summary>
            public override void Draw(Controller controller, BatchManager batches)
            {
                unobscuredTarget.ProcessAsymptotic();

                if (eatingNode.Value == null || parent.IsDead() || parent.IsSqueezing)
                {
                    return;
                }

                Vector2 headTarget = realHeadPosition;

                if (!hurtFeedback.IsFinished)
                {
                    if (hurtingObject.IsValid)
                    {
                        hurtingPosition = hurtingObject.Value._Followable_Position(batches.lerp);
                    }

                    targetHeadPosition = realHeadPosition = Vector2.Lerp(hurtingPosition, eatingNode.Value.Interpolate(batches.lerp), hurtFeedback.Progress);
                    tentacleScale.current = 1;
                    tentacleScale2.current = 1;
                    tentacleScale3.current = 1;
                    DrawTentacle(batches);
                    return;
                }
                else if (!isTendrilVisible && pukingTimeout.IsFinished)
                {
                    if (eatingNode.Value != null)
                    {
                        targetHeadPosition = eatingNode.Value.SinglePointBody.center.Interpolate(batches.lerp);
                    }
                    else
                    {
                        targetHeadPosition = parent.currentPosition;
                    }
                }

                // Parsed as (puking finished and tentacle scale above 0.1) or tentacle target 1,
                // so a tentacle targeted to show is drawn even during the puking timeout.
                if (pukingTimeout.IsFinished && tentacleScale3.current > 0.1f || tentacleScale3.target == 1)
                {
                    headTarget = this.DrawTentacle(batches);
                }
                if (jawsScale.current > 0.1f || jawsScale.target == 1)
                {
                    this.DrawBite(batches);
                }

                // Each position moves a fraction rate·dt of the remaining gap, capped at 1; at 60
                // fps the head covers about 17% per frame. During a shake speedFactor is 1, so all
                // three positions snap to their targets.
                double speedFactor = feedingHeadShake ? 1.0 : batches.deltaTime.TotalSeconds;
                realHeadPosition   += (targetHeadPosition - realHeadPosition) * (float)Math.Min(1, 10 * speedFactor);
                realJawsPosition1  += (headTarget - realJawsPosition1)        * (float)Math.Min(1, 7  * speedFactor);
                realJawsPosition2  += (headTarget - realJawsPosition2)        * (float)Math.Min(1, 3.7f  * speedFactor);
                jawsScale.ProcessLinear();
                eatingJawsScale.ProcessLinear();
                closeness.ProcessLinear();

                tentacleScale.ProcessLinear();
                // While the tentacle retracts, the second and third scales copy the first; while
                // it extends, they animate on their own.
                if (tentacleScale.target == 0)
                {
                    tentacleScale2.current = tentacleScale.current;
                    tentacleScale3.current = tentacleScale.current;
                }
                else
                {
                    tentacleScale2.ProcessLinear();
                    tentacleScale3.ProcessLinear();
                }

                eatenBodyScale.ProcessLinear();

                // Debug view: outlines the grab query box, and the bucket span converted to world
                // coordinates by multiplying bucket indices by 32.
                if (game.Engine.Settings.debugTentacleRange.Value)
                {
                    var aoe = new AABB();
                    aoe.Update(probeTarget, gamepadCameraSpeed);
                    var layer = game.Level.ForegroundLayer;
                    var bucketSpan = aoe.GetBucketSpan(layer.bucketsW, layer.bucketsH);
                    batches.pixelBatch.PutRect((FloatRect)aoe, Color.Red);
                    batches.pixelBatch.PutRect(
                        new FloatRect(
                            bucketSpan.minX * 32,
                            bucketSpan.minY * 32,
                            (bucketSpan.maxX - bucketSpan.minX + 1) * 32,
                            (bucketSpan.maxY - bucketSpan.minY + 1) * 32),
                        Color.Red);
                }
            }
        }
    }
}
