/*
 * Implements two monster skills that each advance in Update, render in Draw and stop in Reset. The
 * tentacle vortex skill charges for ten updates. It then launches up to twenty tentacles from body
 * nodes, one every two updates, and moves their tips forward with raycasts that record what they
 * strike. At a fixed update it damages and pulls the recorded objects and starts the timed
 * retraction. The cobweb skill fires two linked harpoon ends that fly under gravity. A spring
 * holds the ends together, and segments swept between them capture interactive or holdable bodies,
 * which are held until a short timer ends.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using Monster.SaveState;
using Monster.Sounds;
using Microsoft.Xna.Framework;

namespace Monster.Gameplay.Objects
{
    public partial class Monster : GameObject, ISaveable, IEquatable<Monster>
    {
        public partial class TentacleVortexSkill : MonsterSkill
        {
            /// <summary>
            /// One object struck by a tentacle, kept until the retraction update so it is pulled
            /// only once, however many tentacles reach it.
            /// </summary>
            private struct ObjectToDamage
            {
                public BodyObjectHandle handle;
                /// <summary>
                /// The unit direction the tentacle tip was moving when it hit; DamageObjects
                /// reverses it to pull the object back toward the monster.
                /// </summary>
                public Vector2 direction;
                public Vector2 point;
            }

            /// <summary>
            /// Held in a static field so the method-group conversion to a delegate happens once,
            /// not at each use.
            /// </summary>
            private static readonly Comparison<ObjectToDamage> objectToDamageComparison = CompareObjectsToDamage;

            /// <summary>
            /// Runs one step of the skill's state machine: trigger handling, then charge
            /// (chargeFrames 0 to 10), then the active phase counted by durationFrames up to
            /// maxDurationFrames, then waiting until every tentacle has finished retracting.
            /// Per-tentacle state lives in parallel arrays of 20 slots indexed the same way.
            /// </summary>
            public override void Update(Controller controller, bool trigger, bool auxTrigger)
            {
                // The skill only starts while the trigger is held and the upgrade level is above
                // zero; a held trigger starts it once, because isTriggered must be cleared by a
                // release first.
                if (trigger && parent.SkillLevels.GetSkillLevel(SkillUpgradeType.EXTERMINATOR_OFFENSIVE) > 0)
                {
                    if (!isTriggered && !isBeingUsed)
                    {
                        chargeFrames = 0;
                        UseSuccessfully();
                        isTriggered = true;
                    }
                }
                else
                {
                    // Letting go before the ten-update charge completes cancels the use as
                    // unsuccessful; after the charge, releasing has no effect and the attack plays
                    // out.
                    isTriggered = false;

                    if (isBeingUsed && chargeFrames < 10)
                        UseUnsuccessfully();
                }

                if (isBeingUsed)
                {
                    // Passing -1 as the last argument is the update-time call; DrawUI passes the
                    // render interpolation factor instead.
                    aim = GetStandardAim(parent, controller, -1f);
                    Handle<MonsterNode> aimingNode = GetAimingNode(parent, controller);

                    if (chargeFrames < 10)
                    {
                        chargeFrames++;

                        // Runs exactly once, on the update the charge completes. Every slot is
                        // reset to stopped with no node, so the launch code below treats each slot
                        // as free. retractTime is set to infinity so Draw keeps k at 0 until the
                        // real retraction time is assigned.
                        if (chargeFrames >= 10)
                        {
                            durationFrames = 0;

                            objectsToDamage.Clear();

                            for (int i = 0; i < 20; i++)
                            {
                                bodies[i] = BodyObjectHandle.NULL;
                                nodes[i] = Handle<MonsterNode>.NULL;
                                retractDuration[i] = 0d;
                                retractTime[i] = double.PositiveInfinity;
                                stopped[i] = true;
                                previousPoints[i] = Vector2.Zero;
                                oldTargets[i] = targets[i] = Vector2.Zero;
                            }

                            game.SoundSystem.PlayOneShot(parent.currentPosition, 1f, tentacleSound);
                            game.Engine.Input.PlayVibration(VibrationCurves.tentacleVortex, 0f, 0f, 1f);
                        }
                    }
                    else if (durationFrames < maxDurationFrames)
                    {
                        double time = game.Engine.time;

                        // Integer division launches one tentacle every two updates: durationFrames
                        // 0 and 1 give slot 0, 2 and 3 give slot 1, and so on. The stopped check
                        // stops the second of each pair from relaunching the slot.
                        int index = durationFrames / 2;

                        // Slots beyond the monster's node count, or beyond 20, are never launched,
                        // so a monster with 7 nodes uses only slots 0 to 6.
                        if (index < Math.Min(parent.allNodes.Count, 20) && stopped[index])
                        {
                            MonsterNode aimingBaseNode = aimingNode.Value;
                            MonsterNode node = parent.allNodes[index];
                            Vector2 nodePosition = node.Position;
                            // The base direction points from the aiming node to the aim point. If
                            // there is no aiming node, the launching node itself is used as the
                            // origin.
                            Vector2 relativeDirection = (aim - (aimingBaseNode?.Position ?? nodePosition)).SafeNormalize();
                            nodes[index] = new Handle<MonsterNode>(node);
                            bodies[index] = BodyObjectHandle.NULL;
                            stopped[index] = false;
                            previousPoints[index] = nodePosition;
                            // Multiplying by the normalized (200, -9 + index) as complex numbers
                            // rotates the base direction slightly per slot. Slot 0 turns by
                            // atan(-9/200), about -2.6 degrees, and slot 19 by atan(10/200), about
                            // 2.9 degrees, so the tentacles form a narrow fan. Each first target
                            // lies 48 units from its node.
                            oldTargets[index] = targets[index] = nodePosition + Vector2Extensions.ComplexMul(relativeDirection, new Vector2(200f, -9 + index).SafeNormalize()) * 48f;
                        }

                        // Shake strength grows linearly up to 30 before retraction; for example,
                        // halfway to retractFrames it is 15.
                        if (durationFrames < retractFrames)
                            game.Camera.Shake(((float)durationFrames / retractFrames) * 30f, 0.2f);
                        else if (durationFrames == retractFrames)
                        {
                            // Everything below runs once, on the retraction update. Objects
                            // gathered so far are damaged and pulled, then each slot gets its
                            // retraction schedule.
                            game.Engine.Input.PlayVibration(VibrationCurves.tentacleVortexReturn, 0f, 0f, 1f);

                            DamageObjects();

                            // Empty slots get a retraction time of now and a zero duration, so the
                            // end-of-use check never waits on them.
                            for (int i = 0; i < 20; i++)
                            {
                                MonsterNode node = nodes[i].Value;

                                if (node == null)
                                {
                                    retractTime[i] = game.Engine.time;
                                    retractDuration[i] = 0f;
                                }
                                else
                                {
                                    // Speed is a random 1050 to 1650 units per engine-time unit. A
                                    // tip 330 units from its node at speed 1100 therefore retracts
                                    // over 0.3, and Draw interpolates the tip back along that
                                    // span.
                                    float speed = game.Random.NextFloatRange(3.5f, 5.5f) * 300f;
                                    retractDuration[i] = (targets[i] - node.Position).Length() / speed;
                                    retractTime[i] = game.Engine.time + retractDuration[i];
                                }
                            }
                        }

                        List<RaycastResult> cachedRaycastResults = game.mainThreadBuffers.raycastResults;

                        for (int i = 0; i < 20; i++)
                        {
                            MonsterNode node = nodes[i].Value;
                            // The previous target is kept so Draw can interpolate between the last
                            // two tip positions with batches.lerp.
                            oldTargets[i] = targets[i];

                            if (!stopped[i] && node != null)
                            {
                                Vector2 direction = targets[i] - node.Position;

                                // Skips the step when the tip sits on the node, since normalizing
                                // a zero vector gives no usable direction.
                                if (direction.LengthSquared() >= 1e-20f)
                                {
                                    direction = direction.SafeNormalize();
                                    // Each update the tip moves 32 units forward. The direction is
                                    // rotated by the normalized (1, 0.3 * sin), which swings it by
                                    // up to about 17 degrees, and the slot index offsets the sine
                                    // phase so the tentacles wriggle out of step.
                                    targets[i] += Vector2Extensions.ComplexMul(direction, new Vector2(1f, 0.3f * EngineMath.QuickSin((time * 130.3f) + i * 10)).SafeNormalize()) * 32f;

                                    CollisionMask mask = 
                                        CollisionMask.DEFAULT | 
                                        CollisionMask.CAN_CARRY_OBSTACLE |
                                        CollisionMask.INTERACTIVE_STATIC |
                                        CollisionMask.LASER_HARD |
                                        CollisionMask.RAGDOLL;

                                    // The swept segment runs from the tip's previous position to
                                    // its new one, so fast tips cannot skip past thin bodies.
                                    // EXHAUSTING mode collects every hit along it, so ragdolls can
                                    // be passed through to whatever lies behind.
                                    if (game.Physics.Raycast(new Segment(previousPoints[i], targets[i]), mask, RaycastMode.EXHAUSTING, cachedRaycastResults))
                                    {
                                        for (int j = 0, count = cachedRaycastResults.Count; j < count; j++)
                                        {
                                            RaycastResult result = cachedRaycastResults[j];

                                            // A hit without a body stops the tentacle with a blood
                                            // burst; a body flagged SHIELD stops it without
                                            // damage. Either way the remaining hits along the
                                            // segment are ignored.
                                            if (result.body == null)
                                            {
                                                game.AllParticles.Blood.Explode(result.point, 15, 2f, Vector2.Zero, 1f, 1f);
                                                StopTentacle(i, result);
                                                break;
                                            }
                                            else if ((result.body.collisionFlags & CollisionMask.SHIELD) != 0)
                                            {
                                                StopTentacle(i, result);
                                                break;
                                            }
                                            else if (Affiliations.CanInflictDamage(result.body.userData, parent))
                                            {
                                                // HitObject returns false only when the body was a
                                                // ragdoll, letting the loop continue to further hits
                                                // along the same segment.
                                                if (HitObject(i, direction, result))
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (bodies[i].Body != null)
                                targets[i] = bodies[i].Body.center.Position;

                            // The current target becomes the start of next update's sweep. A
                            // stopped tentacle attached to a body keeps its tip on that body's
                            // centre, so a dragged object carries the tip with it.
                            previousPoints[i] = targets[i];
                        }

                        durationFrames++;
                    }
                    else
                    {
                        // Ends the use only after the active phase is over and every slot holding
                        // a node has passed its retraction time, so no tentacle disappears partway
                        // back.
                        bool stopUsing = true;

                        for (int i = 0; i < 20; i++)
                        {
                            if (nodes[i].Value != null && retractTime[i] > game.Engine.time)
                            {
                                stopUsing = false;
                                break;
                            }
                        }

                        if (stopUsing)
                            StopGracefully();
                    }
                }
            }

            /// <summary>
            /// Records a damageable body hit by tentacle index and deals melee damage, and returns
            /// whether the tentacle should stop here. An object already recorded stops the tentacle
            /// at once without a second hurt, and non-ragdoll bodies stop it after the hit.
            /// Ragdolls are damaged and recorded but let the tentacle continue.
            /// </summary>
            private bool HitObject(int index, Vector2 direction, RaycastResult result)
            {
                for (int i = 0, count = objectsToDamage.Count; i < count; i++)
                {
                    GameObject g = result.body.userData;

                    if (g == objectsToDamage[i].handle.Object)
                    {
                        StopTentacle(index, result);
                        return true;
                    }
                }

                // The handle is added only when it resolves to an object, but the hurt below uses
                // BaseValue and is checked on its own.
                BodyObjectHandle handle = new BodyObjectHandle(result.body);

                if (handle.Object != null)
                {
                    objectsToDamage.Add(new ObjectToDamage()
                    {
                        handle = handle,
                        direction = direction,
                        point = result.point
                    });
                }

                GameObject o = handle.BaseValue;

                if (o != null && (o.interfaces & Interface.HURTABLE) != 0)
                    o._Hurtable_Hurt(HurtType.MELEE, parent, gamepadCameraSpeed, direction * 0.5f, result.point);

                if ((result.body.collisionFlags & CollisionMask.RAGDOLL) == 0)
                {
                    StopTentacle(index, result);
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Called once on the retraction update. It turns each recorded hit into a pull back
            /// along the reversed travel direction: d has length 10, and obstacles and doors get
            /// 50. Hurtable objects get HARPOON_PULL damage, characters that are not already
            /// stunned fall down, and corpses are cut in half or pushed.
            /// </summary>
            private void DamageObjects()
            {
                for (int i = 0, count = objectsToDamage.Count; i < count; i++)
                {
                    ObjectToDamage handle = objectsToDamage[i];

                    Body b = handle.handle.Body;
                    GameObject value = handle.handle.Object;

                    Vector2 direction = handle.direction;

                    if (value != null)
                    {
                        Vector2 d = (-direction) * 10f;

                        if (value is Obstacle obs)
                            obs.UnattachByTentacleVortex(parent, d * 5f, b);
                        else if (value is PlainDoor door)
                            door.UnattachByTentacleVortex(parent, d * 5f, b);
                        else if ((value.interfaces & Interface.HURTABLE) != 0)
                        {
                            value._Hurtable_Hurt(HurtType.HARPOON_PULL, parent, gamepadCameraSpeed, d, handle.point);

                            bool isCharacter = (value.interfaces & Interface.CHARACTER) != 0;

                            if (isCharacter && !value._Hurtable_IsStunned)
                                value._Character_FallDown(HurtType.HARPOON_PULL, d);

                            // For characters the corpse comes from the character itself; for other
                            // hurtables it is taken only when the object is a Corpse.Part.
                            Corpse corpse = isCharacter ? value._Character_Corpse : (value as Corpse.Part)?.parentCorpse;

                            if (corpse != null)
                            {
                                // A devourable corpse that is still whole is cut in half; any
                                // other corpse only receives a small push of d * 0.05, a length of
                                // 0.5.
                                if (corpse.IsDevourable && !corpse.IsCutInHalf)
                                    corpse.CutInHalf();
                                else
                                    b.AddForce(d * 0.05f);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Stops tentacle i at the hit point and remembers the hit body (possibly none) so
            /// Update can keep the tip on it; the strong shake marks each impact.
            /// </summary>
            private void StopTentacle(int i, RaycastResult result)
            {
                game.Camera.Shake(100f, 0.2f);
                stopped[i] = true;
                targets[i] = result.point;
                bodies[i] = new BodyObjectHandle(result.body);
            }

            /// <summary>
            /// Renders each launched tentacle as a chain sprite from its node's interpolated
            /// position to its tip, plus a harpoon sprite at the tip. During retraction the tip
            /// slides back toward the node by a factor k taken from engine time.
            /// </summary>
            public override void Draw(Controller controller, BatchManager batches)
            {
                if (!isBeingUsed)
                    return;

                // Squeezing ends the skill from inside Draw, so after this call the loop below
                // sees slots with no node and draws nothing.
                if (parent.IsSqueezing)
                    StopGracefully();

                if (chargeFrames >= 10)
                {
                    for (int i = 0; i < 20; i++)
                    {
                        MonsterNode node = nodes[i].Value;

                        if (node != null)
                        {
                            float k = 0f;
                            // f is the time left before the tip is fully back. While retractTime
                            // is still infinite, f is infinite, fails the test and k stays 0.
                            // During retraction k runs from 0 to 1: with a duration of 0.2 and f =
                            // 0.05, k = 1 - 0.25 = 0.75. Once f is negative, the clamp gives 0 and
                            // k is 1, so the tip sits on the node.
                            double f = retractTime[i] - batches.time;

                            if (f < retractDuration[i] && f != 0d)
                                k = 1f - EngineMath.Clamp((float)(f / retractDuration[i]), 0f, 1f);

                            Vector2 nodePosition = node.Interpolate(batches.lerp);
                            // Blends the interpolated tip toward the node by k, so k = 0 draws the
                            // tip where Update put it and k = 1 draws it at the node.
                            Vector2 position = Vector2.Lerp(Vector2.Lerp(oldTargets[i], targets[i], batches.lerp), nodePosition, k);
                            Vector2 diff = position - nodePosition;
                            // The chain is scaled along its length by distance times InvWidth, so
                            // one sprite width covers the distance from node to tip.
                            bowelSprites[0].DrawChain(nodePosition, diff.SafeNormalize(), Color.White, 0f, diff.Length() * bowelSprites[0].InvWidth);

                            // The harpoon is drawn only when the tip is at least 8 units from the
                            // node (64 squared), with up to 2 units of random jitter. Its last two
                            // arguments shrink by up to 0.2 and 0.3 as k reaches 1.
                            if (diff.LengthSquared() >= 64f)
                                harpoon[i].DrawRotated(position + game.Random.InsideUnitCircle() * 2f, diff.SafeNormalize(), Color.White, 1f - k * 0.2f, 1f - k * 0.3f);
                        }
                    }
                }
            }

            /// <summary>
            /// Draws the aiming feedback as two sprites that close in on the aim point while
            /// charging. In attached-aim mode the point is the grab skill's unobscured tendril
            /// target minus the camera position; otherwise it is the aim projected to the screen,
            /// floored to whole pixels.
            /// </summary>
            public override void DrawUI(Controller controller, BatchManager batches)
            {
                if (isBeingUsed)
                {
                    Camera camera = game.Camera;
                    Vector2 position = (controller.IsAimMode(ControllerAimMode.ATTACHED_AIM) ? parent.ClassSkills.GrabSkill.UnobscuredTendrilTarget - game.Camera.DisplayPositionFloat : camera.WorldToScreen(GetStandardAim(parent, controller, batches.lerp))).ReturnFloor();
                    // f drops from 1 to 0 as the charge fills, reaching 0 at chargeFrames 9
                    // because of the 1.2 factor: at chargeFrames 5, f = 1 - 0.6 = 0.4, so each
                    // sprite sits 1.2 widths from the centre.
                    float f = 1f - MathHelper.Clamp(((float)chargeFrames / 10) * 1.2f, 0f, 1f);
                    feedback.Draw(position - Vector2.UnitX * feedback.Width * f * 3f, Color.White);
                    feedback.Draw(position + Vector2.UnitX * feedback.Width * f * 3f, Color.White, -1f, 1f);
                }
            }

            /// <summary>
            /// Stops any use in progress. Setting isTriggered to true means a trigger held through
            /// the reset does not fire again until it is released.
            /// </summary>
            public override void Reset()
            {
                if (isBeingUsed)
                    StopGracefully();

                isTriggered = true;
            }

            /// <summary>
            /// Returns every slot to its idle values before StopUsing, so stopped is true and nodes
            /// are empty ahead of the next charge.
            /// </summary>
            private void StopGracefully()
            {
                for (int i = 0; i < 20; i++)
                {
                    retractTime[i] = double.PositiveInfinity;
                    retractDuration[i] = 0f;
                    bodies[i] = BodyObjectHandle.NULL;
                    nodes[i] = Handle<MonsterNode>.NULL;
                    stopped[i] = true;
                    oldTargets[i] = targets[i] = Vector2.Zero;
                }

                StopUsing();
            }
        }

        public partial class CobwebShootingSkill : MonsterSkill
        {
            /// <summary>
            /// One of the net's two ends. It flies under drag and gravity until it sticks to a
            /// surface or body, and it reads its partner's state to decide whether to stick. A
            /// harpoon attached to level geometry has no game object and simply stays where it is.
            /// </summary>
            private class NetHarpoon
            {
                private readonly GameSystem game;
                private readonly Net parent;

                public Vector2 oldPosition;
                public Vector2 position;
                public Vector2 velocity;
                private Vector2 attachmentOffset;

                private Handle attachedGameObject;
                private Body attachedBody;
                public bool isAttached;

                public NetHarpoon(GameSystem game, Net parent)
                {
                    this.parent = parent;
                    this.game = game;
                }

                public void Start(Vector2 position, Vector2 velocity)
                {
                    this.position = oldPosition = position;
                    this.velocity = velocity;

                    isAttached = false;
                    attachedGameObject = Handle.NULL;
                    attachedBody = null;
                }

                /// <summary>
                /// other is the partner end; when it is already attached, this end sticks to
                /// whatever it hits next.
                /// </summary>
                public void Update(NetHarpoon other)
                {
                    Layer fg = game.Level.ForegroundLayer;

                    // oldPosition is recorded before moving so the Net's sweep can interpolate
                    // each end from where it was to where it is.
                    oldPosition = position;

                    if (isAttached)
                    {
                        if (attachedGameObject.Value != null)
                        {
                            // The end comes loose when its body is gone or inactive. It resumes
                            // flight with zero velocity on the next update, since velocity was
                            // cleared when it attached.
                            if (attachedBody == null || !attachedBody.IsActive)
                            {
                                attachedBody = null;
                                attachedGameObject = Handle.NULL;
                                isAttached = false;
                            }
                            else
                                position = attachedBody.center.Position + attachmentOffset;
                        }
                    }
                    else
                    {
                        // Flight step: move by velocity, apply 1% drag, then add gravity; velocity
                        // is in units per update.
                        attachedBody = null;
                        position += velocity;
                        velocity *= 0.99f;
                        velocity += PhysicsSystem.gravity;

                        CollisionMask totalMask =
                            CollisionMask.DEFAULT |
                            CollisionMask.RAGDOLL |
                            CollisionMask.CAN_CARRY_OBSTACLE;

                        // The ray starts one unit behind the previous position, along the new
                        // velocity, so an end resting against a surface still detects it.
                        if (game.Physics.Raycast(new Segment(oldPosition - velocity.SafeNormalize(), position), totalMask, out RaycastResult result))
                        {
                            // d is the cosine between the surface normal and the direction of
                            // travel; values near -1 mean a head-on hit.
                            float d = Vector2.Dot(result.normal, velocity.SafeNormalize());

                            // The end sticks on a steep hit (d < -0.7, within about 46 degrees of
                            // straight on), when nearly stopped (speed below 1), or once the
                            // partner or the net has attached. Any other hit makes it glance off.
                            if (d < -0.7f || velocity.LengthSquared() < 1f || other.isAttached || parent.isAttached)
                            {
                                position = result.point;
                                velocity = Vector2.Zero;
                                isAttached = true;

                                if (result.body != null && result.body.userData != null)
                                {
                                    // A body flagged DAMAGING_BLADE refuses attachment: both ends
                                    // are pushed 2 units off along the normal and given outward
                                    // velocity, so the net bounces away.
                                    if ((result.body.collisionFlags & CollisionMask.DAMAGING_BLADE) != 0)
                                    {
                                        isAttached = false;
                                        position += result.normal * 2f;
                                        velocity = result.normal * 5f;
                                        other.isAttached = false;
                                        other.position += result.normal * 2f;
                                        other.velocity += result.normal * 4f;
                                    }
                                    else
                                    {
                                        // The offset from the body's centre is stored so the end
                                        // keeps the same spot on the body as the body moves.
                                        attachedBody = result.body;
                                        attachmentOffset = result.point - result.body.center.Position;
                                        attachedGameObject = new Handle(result.body.userData);
                                    }
                                }
                            }
                            else
                            {
                                // v is the velocity component along the normal, and position is
                                // set one unit back from the hit point along the travel direction.
                                Vector2 v = result.normal * (d * velocity.Length());
                                position = result.point - velocity.SafeNormalize();
                                // Subtracting 1.2 times the normal component makes a slight bounce. v
                                // points into the surface because d is negative, so the sign comes
                                // from d.
                                velocity -= v * 1.2f;
                            }
                        }

                        // An end that finishes inside a solid foreground tile whose mask shares
                        // bits with totalMask is attached in place. This also catches tunnelling
                        // the raycast missed.
                        if (fg.IsInsideCollision(position) && fg.GetTileFromPosition(position, out LayerTileData tile, out _, out _) && (totalMask & tile.mask) != 0)
                        {
                            isAttached = true;
                            velocity = Vector2.Zero;
                        }
                    }
                }

                /// <summary>
                /// Pins this end to body b at offset from its centre, the same state a collision
                /// attachment produces.
                /// </summary>
                public void AttachTo(Body b, Vector2 offset)
                {
                    position = b.center.Position + offset;
                    attachmentOffset = offset;
                    attachedBody = b;
                    attachedGameObject = new Handle(b.userData);
                    velocity = Vector2.Zero;
                    isAttached = true;
                }

                /// <summary>
                /// An attached end passes the force to its body only when that body still has a
                /// live game object, so ends stuck to level geometry ignore it. A flying end
                /// instead changes its velocity by the force scaled by invMaxJarLevels.
                /// </summary>
                public void AddForce(Vector2 force)
                {
                    if (isAttached)
                    {
                        if (attachedGameObject.Value != null && attachedBody != null)
                            attachedBody.AddForce(force);
                    }
                    else
                        velocity += (force * invMaxJarLevels);
                }

                /// <summary>
                /// Shows a rubble burst carrying the current velocity and drops any attachment;
                /// position and velocity are left as they are.
                /// </summary>
                public void Destroy()
                {
                    game.AllParticles.Rubble.Explode(position, 6, 2f, velocity, 1f, 1f);

                    attachedBody = null;
                    attachedGameObject = Handle.NULL;
                    isAttached = false;
                }
            }

            private partial class Net
            {
                /// <summary>
                /// Size of netIndices, the permutation of 0..11 reshuffled at each Start.
                /// </summary>
                private const int maxNetPoints = 12;
                private const float invMaxNetPoints = 1f / maxNetPoints;

                private readonly GameSystem game;
                private readonly Monster parent;
                private readonly SpriteCollection cobwebSprite;
                private readonly VerletObject catenary;
                private readonly CobwebShootingSkill skill;
                public NetHarpoon a, b;
                private bool isUsed;
                public bool isAttached;
                private bool raycastSide;
                private Handle<MonsterNode> shootingNode;
                private Handle attachedGameObject;
                private Body attachedBody;
                private Handle attachedHoldable;
                private Handle attachedInteractive;
                private readonly TimeTracker netDuration;
                /// <summary>
                /// Starts as the identity permutation 0..11 and is shuffled in place at each Start.
                /// </summary>
                private readonly int[] netIndices;

                /// <summary>
                /// Builds one reusable net with its two ends, a 0.5 duration timer and a catenary
                /// thread of 8-unit segments. The thread collides with nothing and stays
                /// deactivated until Start.
                /// </summary>
                public Net(GameSystem game, CobwebShootingSkill skill, Monster parent)
                {
                    this.parent = parent;
                    this.skill = skill;
                    this.game = game;

                    a = new NetHarpoon(game, this);
                    b = new NetHarpoon(game, this);

                    netDuration = new TimeTracker(game.Engine, 0.5f);

                    netIndices = new int[maxNetPoints];

                    for (int i = 0; i < maxNetPoints; i++)
                        netIndices[i] = i;

                    cobwebSprite = game.Engine.Sprites["Monsters/cobweb_thread"];

                    VerletObjectSettings settings = VerletObjectSettings.defaultSettings;
                    settings.sprite = "Monsters/cobweb_thread_large";
                    settings.segmentLength = 8;
                    settings.isCatenary = true;

                    catenary = new VerletObject().Initialize(game, Vector2.Zero, new Vector2(160f, 0f), ref settings);
                    catenary.CollideWith = CollisionMask.NONE;
                    catenary.CollisionFlags = CollisionMask.NONE;
                    catenary.OnChamberDeactivate();
                }

                /// <summary>
                /// Launches both ends from position with velocity rotated by angle and by its
                /// mirror image, (angle.X, -angle.Y), so they spread symmetrically about the aim.
                /// The thread is collapsed to a point and activated. Attachment handles are cleared
                /// so no capture carries over from a previous shot.
                /// </summary>
                public void Start(Controller controller, Vector2 position, Vector2 velocity)
                {
                    isUsed = true;
                    a.Start(position, velocity.ComplexMul(angle));
                    b.Start(position, velocity.ComplexMul(new Vector2(angle.X, -angle.Y)));
                    isAttached = false;
                    // Picks the sweep direction at random for this shot; Update reverses the
                    // segment when raycastSide is true.
                    raycastSide = game.Random.Next(2) == 0;
                    netDuration.Set(0.5f);
                    netIndices.Shuffle(game.Random);
                    shootingNode = GetAimingNode(parent, controller);

                    // The position parameter is reassigned after both ends are started. The ends
                    // therefore fly from the passed position, while the thread starts from the
                    // aiming node when one exists.
                    if (shootingNode.Value != null)
                        position = shootingNode.Value.Position;

                    attachedInteractive = Handle.NULL;
                    attachedBody = null;
                    attachedHoldable = Handle.NULL;
                    attachedGameObject = Handle.NULL;

                    catenary.MoveToBetween(position, position);
                    catenary.FixA(position);
                    catenary.FixB(position);
                    catenary.Activate();
                }

                public bool IsReadyToUse => !isUsed;

                public bool IsFinished => netDuration.IsFinished;

                /// <summary>
                /// One net step. It keeps a shooting node, moves both ends and stretches the thread
                /// between shooter and net centre. It then either sweeps for a capture or holds
                /// what was caught, keeps the ends ordered, and applies the spring between them.
                /// Any call that finishes netDuration leads the skill's Update to destroy the net.
                /// </summary>
                public void Update(Controller controller)
                {
                    // If the node the net was fired from is gone, a new aiming node is taken. With
                    // none at all, the timer is finished so the skill ends this update.
                    if (shootingNode.Value == null)
                    {
                        shootingNode = GetAimingNode(parent, controller);

                        if (shootingNode.Value == null)
                        {
                            netDuration.Finish();
                            return;
                        }
                    }

                    // a moves first, so b sees a's attachment state from this update while a sees
                    // b's from the last.
                    a.Update(b);
                    b.Update(a);

                    Vector2 diff = a.position - b.position;
                    float d = diff.Length();
                    // diff and d are measured after the ends move but before the swap below; the
                    // thread runs from the shooter to the ends' midpoint.
                    Vector2 pos = shootingNode.Value != null ? shootingNode.Value.Position : parent.CurrentPosition;
                    Vector2 averagePosition = (a.position + b.position) * 0.5f;
                    catenary.FixA(pos);
                    catenary.FixB(averagePosition);
                    catenary.Update();

                    if (!isAttached)
                    {
                        List<RaycastResult> cachedRaycastResults = game.mainThreadBuffers.raycastResults;

                        // Sub-steps follow the faster end: at a speed of 15, round(3.75) gives 4
                        // steps, and n takes the values 0, 0.25, 0.5, 0.75 and 1. That is five
                        // segments between the ends, about four units of travel apart.
                        float normalDelta = MathF.Sqrt(Math.Max(a.velocity.LengthSquared(), b.velocity.LengthSquared()));

                        // Math.Max keeps at least one step, so nearly still ends are still checked
                        // at their start and end points.
                        int steps = Math.Max(1, (int)Math.Round(normalDelta * 0.25f));
                        float stepNormal = 1f / steps;

                        CollisionMask mask = netMask;

                        for (int i = 0; i <= steps; i++)
                        {
                            float n = i * stepNormal;

                            Vector2 p4 = Vector2.Lerp(a.oldPosition, a.position, n);
                            Vector2 p = Vector2.Lerp(b.oldPosition, b.position, n);
                            Segment movementSegment = raycastSide ? new Segment(p4, p) : new Segment(p, p4);
                            bool found = game.Physics.Raycast(movementSegment, mask, cachedRaycastResults);

                            // When the forward cast finds nothing, the segment is cast again
                            // reversed in EXHAUSTING mode, so bodies reachable only from the other
                            // end are still found.
                            if (!found)
                                found = game.Physics.Raycast(new Segment(movementSegment.end, movementSegment.start), mask, RaycastMode.EXHAUSTING, cachedRaycastResults);

                            if (found)
                            {
                                for (int j = 0, count = cachedRaycastResults.Count; j < count; j++)
                                {
                                    Body body = cachedRaycastResults[j].body;

                                    // Holdable bodies crossed by the net have 20% of the gap
                                    // between their velocity and the net's mean velocity closed,
                                    // so the net drags them along even before a capture.
                                    if (body.userData != null && (body.userData.interfaces & Interface.HOLDABLE) != 0)
                                        body.center.Velocity += (((a.velocity + b.velocity) * 0.5f - body.center.Velocity) * 0.2f);
                                }

                                for (int j = 0, count = cachedRaycastResults.Count; j < count; j++)
                                {
                                    RaycastResult result = cachedRaycastResults[j];

                                    // CaptureObject is tried hit by hit, and the loop stops at the
                                    // first one that reports a capture.
                                    if (CaptureObject(result))
                                        break;
                                }
                            }
                        }
                    }
                    else if (attachedGameObject.Value != null)
                    {
                        // While something is caught, the net's midpoint is the hold target. A
                        // holdable object's hold call may return a different body, and
                        // attachedBody is replaced by that return value.
                        Vector2 interpolatedAveragePosition = (a.position + b.position) * 0.5f;

                        if (attachedHoldable.BaseValue != null)
                            attachedBody = attachedHoldable.BaseValue._Holdable_Hold(attachedBody, shootingNode.Value, interpolatedAveragePosition, (b.position - a.position).SafeNormalize(), HoldType.COBWEB);
                        else
                            attachedBody.Hold(interpolatedAveragePosition, invMaxJarLevels);

                        // A held body that is gone or inactive ends the net.
                        if (attachedBody == null || !attachedBody.IsActive)
                            netDuration.Finish();

                        if (attachedInteractive.BaseValue != null)
                            ManageInteractive(interpolatedAveragePosition);
                    }
                    else
                        ReleaseNet();

                    // Attached with no body left, for example after the holdable returned none,
                    // ends the net and drops the handle.
                    if (isAttached && attachedBody == null)
                    {
                        attachedGameObject = Handle.NULL;
                        netDuration.Finish();
                    }

                    // While both ends are still flying, the two ends are swapped if the net centre
                    // falls on the positive side of the thread. This keeps a and b in a fixed
                    // left/right order as seen from the shooter.
                    if (!a.isAttached && !b.isAttached)
                    {
                        // wall is diff rotated a quarter turn, and its sign relative to the
                        // shooter-to-centre vector decides which side the centre lies on.
                        Vector2 wall = new Vector2(-diff.Y, diff.X);

                        if (Vector2.Dot(wall, averagePosition - pos) > 0)
                        {
                            EngineMath.Swap(ref a.oldPosition, ref b.oldPosition);
                            EngineMath.Swap(ref a.position, ref b.position);
                            EngineMath.Swap(ref a.velocity, ref b.velocity);
                            EngineMath.Swap(ref a.isAttached, ref b.isAttached);
                        }
                    }

                    // Skips the spring when the ends coincide, since n would divide by zero.
                    if (d >= 1e-20f)
                    {
                        // Spring with a rest length of 24: at d = 40 and equal velocities, dist is
                        // 16 and each end gets a force of 8 along n. The 2.8 term uses a's
                        // velocity relative to the pair's mean, so it damps the ends moving apart
                        // or together.
                        float dist = d - 24f;
                        Vector2 avgVelocity = (a.velocity + b.velocity) * 0.5f;
                        Vector2 f = a.velocity - avgVelocity;

                        Vector2 n = diff / d;

                        Vector2 aaa = n * (dist * 0.5f + Vector2.Dot(n, f) * 2.8f);
                        a.AddForce(-aaa);
                        b.AddForce(aaa);
                    }
                }

                /// <summary>
                /// Continues an interaction with the caught interactive object. It pulls toward the
                /// net centre with a strength of 40 that fades as the timer's custom progress
                /// grows. It follows the object if the interaction hands back a different body, and
                /// lets go when the object asks for the net to be dropped.
                /// </summary>
                private void ManageInteractive(Vector2 averagePosition)
                {
                    Vector2 aAAAAa = (averagePosition - shootingNode.Value.Position).SafeNormalize();
                    Body newBody = attachedInteractive.BaseValue._Interactive_OnContinueInteraction(shootingNode.Value, attachedBody, aAAAAa * 40f * (1f - netDuration.GetCustomProgress(0.2f)), out bool dropNet);

                    // When the interaction returns a new body, the net transfers to it. The
                    // interaction is stopped and restarted only if that body belongs to a
                    // different interactive object. Both harpoons are then moved onto the new
                    // body.
                    if (!ReferenceEquals(newBody, attachedBody) && newBody != null)
                    {
                        attachedGameObject = new Handle(newBody.userData);
                        attachedHoldable = new Handle(newBody.userData, Interface.HOLDABLE);
                        Handle handle = new Handle(newBody.userData, Interface.INTERACTIVE);

                        if (!ReferenceEquals(handle.BaseValue, attachedInteractive.BaseValue))
                        {
                            attachedInteractive.BaseValue._Interactive_OnStopInteraction(shootingNode.Value, attachedBody);
                            attachedInteractive = handle;
                            attachedInteractive.BaseValue?._Interactive_OnStartInteraction(shootingNode.Value, attachedBody);
                        }

                        attachedBody = newBody;
                        AttachBothHarpoons();
                    }

                    if (dropNet)
                        ReleaseNet();
                }

                /// <summary>
                /// Clears the caught body and interactive object and finishes the timer, so the
                /// skill's Update destroys the net and ends the use.
                /// </summary>
                private void ReleaseNet()
                {
                    attachedBody = null;
                    attachedHoldable = Handle.NULL;

                    if (attachedInteractive.BaseValue != null)
                        attachedInteractive.BaseValue._Interactive_OnStopInteraction(shootingNode.Value, attachedBody);

                    attachedInteractive = Handle.NULL;
                    netDuration.Finish();
                }
            }

            /// <summary>
            /// Same surfaces the harpoon ends collide with in flight.
            /// </summary>
            private const CollisionMask netHarpoonCollisionMask =
                CollisionMask.DEFAULT |
                CollisionMask.RAGDOLL |
                CollisionMask.CAN_CARRY_OBSTACLE;

            /// <summary>
            /// What the sweep between the two ends can catch: interactive and holdable-interactive
            /// bodies only.
            /// </summary>
            private const CollisionMask netMask =
                CollisionMask.INTERACTIVE |
                CollisionMask.HOLDABLE_INTERACTIVE;

            /// <summary>
            /// Created once in the constructor and reused for every shot.
            /// </summary>
            private readonly Net net;
            private bool isTriggered;
            private readonly SoundDescription catchHuman;
            private readonly SoundDescription catchArmoredHuman;

            public CobwebShootingSkill(GameSystem game, Monster parent) : base(game, parent, SkillUpgradeType.INFILTRATOR_OFFENSIVE, false)
            {
                unlockedSprite = game.Engine.Sprites["Menu/skill_net_shooting"];
                skillOnSound = game.SoundSystem.FindSoundDescription("sounds/monster/cobweb");

                catchHuman = game.SoundSystem.FindSoundDescription("sounds/humans/cobweb_catch");
                catchArmoredHuman = game.SoundSystem.FindSoundDescription("sounds/humans/cobweb_armor_catch");

                net = new Net(game, this, parent);
            }

            /// <summary>
            /// A fresh trigger press (isTriggered edge) either cancels a net already in use or
            /// fires a new one. Firing needs the upgrade, a ready net and an aiming node. While in
            /// use, the net is updated and then torn down when its timer finishes.
            /// </summary>
            public override void Update(Controller controller, bool trigger, bool auxTrigger)
            {
                if (trigger && parent.SkillLevels.GetSkillLevel(SkillUpgradeType.INFILTRATOR_OFFENSIVE) > 0)
                {
                    if (!isTriggered)
                    {
                        isTriggered = true;

                        // Pressing again while the net is out destroys it at once.
                        if (isBeingUsed)
                        {
                            net.Destroy();
                            StopUsing();
                        }
                        else if (net.IsReadyToUse)
                        {
                            Handle<MonsterNode> node = GetAimingNode(parent, controller);

                            if (node.Value != null)
                            {
                                Vector2 aim = GetStandardAim(parent, controller, -1f);
                                // The launch speed is 15 units per update toward the aim point;
                                // Net.Start spreads this into the two ends' velocities.
                                net.Start(controller, node.Value.Position, (aim - node.Value.Position).SafeNormalize() * 15f);
                                game.Engine.Input.PlayVibration(VibrationCurves.cobweb, 0f, 0f, 1f);
                                UseSuccessfully();
                            }
                            else
                                UseUnsuccessfully();
                        }
                    }
                }
                else
                    isTriggered = false;

                if (isBeingUsed)
                {
                    net.Update(controller);

                    // Checked after the net's Update, so a timer finished during that step ends
                    // the use on the same update.
                    if (net.IsFinished)
                    {
                        net.Destroy();
                        StopUsing();
                    }
                }
            }

            /// <summary>
            /// Draws the net only while in use, inside the FOREGROUND_0 layer, which is begun and
            /// ended around the call.
            /// </summary>
            public override void Draw(Controller controller, BatchManager batches)
            {
                if (isBeingUsed)
                {
                    batches.layers.BeginLayer(BatchLayer.FOREGROUND_0);
                    net.Draw(batches);
                    batches.layers.EndLayer();
                }

            }

            /// <summary>
            /// Destroys any active net. Setting isTriggered to true makes a trigger still held
            /// after the reset need a release before it can fire again.
            /// </summary>
            public override void Reset()
            {
                if (isBeingUsed)
                {
                    net.Destroy();
                    StopUsing();
                }

                isTriggered = true;
            }
        }
    }
}
