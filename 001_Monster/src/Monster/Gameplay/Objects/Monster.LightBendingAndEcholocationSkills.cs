/*
 * Implements three monster skills and pieces of two others. The cobweb net decides what a harpoon
 * raycast hit can capture, pins both harpoons to that body, and draws the web as a wobbling Bezier
 * mesh tied back to the shooter by a catenary. Light bending toggles invisibility on a trigger
 * press and drains charge as the monster moves or while its invisibility is bypassed. Echolocation
 * plays a taunt, then after one second collects hive places and, at level 2, corpses, and draws
 * them as UI arcs until a 2.2 second cooldown ends. GrabObjectHandle caches the interface flags of
 * a grabbed body's object, and the GrabSkill fragment sets up its constants, delegates and bowel
 * rope settings.
 */
using System;
using Monster.Engine;
using Monster.Common;
using Monster.Graphics;
using Monster.Sounds;
using Monster.Physics;
using Monster.Physics.Bodies;
using Microsoft.Xna.Framework;
using Monster.SaveState;
using Monster.Particles;
using Monster.Scene;
using Monster.Engine.Input;

namespace Monster.Gameplay.Objects
{
    public partial class Monster : GameObject, ISaveable, IEquatable<Monster>
    {
        public partial class CobwebShootingSkill : MonsterSkill
        {
            private partial class Net
            {
                /// <summary>
                /// Unit vector for a 20:1 slope, mostly along +X with a slight +Y tilt, normalized
                /// once for the whole class.
                /// </summary>
                private static Vector2 angle = (new Vector2(20, 1)).SafeNormalize();
                /// <summary>
                /// Tries to attach the net to whatever the raycast hit and returns true only when
                /// it attaches. The checks run in order: enemies or bodies flagged
                /// DONT_TRIGGER_DRONES are refused; shields attach briefly; interactive objects
                /// attach only if they accept cobwebs; anything else attaches if it is holdable or
                /// biomass.
                /// </summary>
                private bool CaptureObject(RaycastResult result)
                {
                    if (result.body != null)
                    {
                        // Refuses targets the parent may not damage, and any object whose
                        // interfaces carry every DONT_TRIGGER_DRONES bit; a null userData skips
                        // only the second test.
                        if (!Affiliations.CanInflictDamage(result.body.userData, parent) || (result.body.userData != null && ((result.body.userData.interfaces & (uint)Interface.DONT_TRIGGER_DRONES) == (uint)Interface.DONT_TRIGGER_DRONES)))
                        {
                            return false;
                        }
                        // A shield hit hurts the shield from the shooter's node, or from the
                        // monster's position once that node is gone, and holds the net for only
                        // 0.5 seconds, against 6 for a captured object.
                        if ((result.body.collisionFlags & CollisionMask.SHIELD) != 0u)
                        {
                            parent.ShieldHurt(result.point, shootingNode.Value != null ? shootingNode.Value.Position : parent.currentPosition);
                            isAttached = true;
                            attachedGameObject = new Handle(result.body.userData);
                            attachedBody = result.body;
                            AttachBothHarpoons();
                            netDuration.Set(0.5f);
                            return true;
                        }
                        if ((result.body.collisionFlags & CollisionMask.INTERACTIVE) != 0u)
                        {
                            // The interactive handle is stored even when the cobweb check below
                            // fails; in that case the method falls through and returns false.
                            attachedInteractive = new Handle(result.body.userData, (uint)Interface.INTERACTIVE);
                            if (attachedInteractive.BaseValue != null && attachedInteractive.BaseValue._Interactive_CanInteractWithCobweb)
                            {
                                // The interaction starts before the fields below are assigned, so
                                // it receives the attachedBody left over from before this capture.
                                attachedInteractive.BaseValue._Interactive_OnStartInteraction(shootingNode.Value, attachedBody);
                                isAttached = true;
                                attachedGameObject = new Handle(result.body.userData);
                                attachedBody = result.body;
                                AttachBothHarpoons();
                                netDuration.Set(0.5f);
                                game.Engine.Input.PlayVibration(VibrationCurves.cobwebCapture);
                                return true;
                            }
                        }
                        else
                        {
                            // Non-interactive hits land here. attachedBody is cleared so that only
                            // a corpse part chosen below can survive the later null-coalescing.
                            GameObject obj = result.body.userData;
                            attachedBody = null;
                            // A character that can leave a corpse is knocked down first, and the
                            // net holds the corpse's part nearest the hit point rather than the
                            // live body that was struck.
                            if (obj != null && (obj.interfaces & (uint)Interface.CHARACTER) == (uint)Interface.CHARACTER && obj._Character_HasCorpse)
                            {
                                obj._Character_FallDown(HurtType.MELEE, Vector2.Zero);
                                attachedHoldable = new Handle(obj._Character_Corpse, (uint)Interface.HOLDABLE);
                                attachedBody = obj._Character_Corpse._Impaleable_GetClosestPart(result.point);
                            }
                            else
                            {
                                attachedHoldable = new Handle(result.body.userData, (uint)Interface.HOLDABLE);
                            }
                            // The catch sound plays for any hit Human, even when the check below
                            // then rejects the capture.
                            if (obj is Human human)
                            {
                                SoundDescription catchSound = human.isArmored ? skill.catchArmoredHuman : skill.catchHuman;
                                game.SoundSystem.PlayOneShot(human.Position, 1, catchSound);
                            }
                            // Biomass bodies are captured even when they expose no holdable
                            // handle.
                            if (attachedHoldable.BaseValue != null || (result.body.collisionFlags & CollisionMask.BIOMASS) != 0)
                            {
                                // Keeps the corpse part picked above. Otherwise falls back to the
                                // body the ray hit.
                                attachedBody = attachedBody ?? result.body;
                                attachedGameObject = new Handle(result.body.userData);
                                isAttached = true;
                                netDuration.Set(6);
                                game.Engine.Input.PlayVibration(VibrationCurves.cobwebCapture);
                                return true;
                            }
                        }
                    }
                    return false;
                }
                private void AttachBothHarpoons()
                {
                    // Places the harpoons 3 units either side of the attach point along the
                    // current a-to-b direction, so they keep their order. With a at (10,0) and b
                    // at (0,0) the offset is (3,0): a pins at +3 and b at -3.
                    Vector2 displacement = (a.position - b.position).SafeNormalize() * 3f;
                    a.AttachTo(attachedBody, displacement);
                    b.AttachTo(attachedBody, -displacement);
                }
                public void Destroy()
                {
                    // Returns at once on an unused net, so repeated calls do nothing.
                    if (!isUsed)
                    {
                        return;
                    }
                    a.Destroy();
                    b.Destroy();

                    attachedGameObject = Handle.NULL;
                    shootingNode = Handle<MonsterNode>.NULL;
                    attachedHoldable = Handle.NULL;
                    attachedBody = null;

                    isAttached = false;
                    // Bursts rubble at each catenary point before OnChamberDeactivate, while those
                    // points still hold their positions.
                    for (int i = 0; i < catenary.Count; i++)
                    {
                        game.AllParticles.Rubble.Explode(catenary[i].Position, 2, 1.5f, Vector2.Zero, 1, 1);
                    }
                    catenary.OnChamberDeactivate();

                    isUsed = false;
                }
                /// <summary>
                /// Interpolates both harpoon ends by batches.lerp, then bends the web toward a
                /// single outer control point. When nothing is attached that point sits 18 units
                /// off the midpoint, 1.5 times the 12-unit orthogonal. When attached, it is pulled
                /// toward the held body's center as well.
                /// </summary>
                public void Draw(BatchManager batches)
                {
                    Vector2 p0 = Vector2.Lerp(a.oldPosition, a.position, batches.lerp);
                    Vector2 p1 = Vector2.Lerp(b.oldPosition, b.position, batches.lerp);
                    Vector2 middle = (p0 + p1) * 0.5f;
                    Vector2 direction = (p0 - p1).SafeNormalize();
                    Vector2 orthogonal = new Vector2(-direction.Y, direction.X) * 12;
                    Vector2 outerpoint;
                    if (isAttached && attachedGameObject.Value != null && attachedBody != null)
                    {
                        Vector2 displace = attachedBody.center.Interpolate(batches.lerp) - middle;
                        outerpoint = middle + ((displace + orthogonal) * 3f / 2f);
                    }
                    else
                        outerpoint = middle + orthogonal * 3f / 2f;
                    Vector2 p = p0;
                    // Each step draws one thread along the cubic curve from p to p_next using
                    // sprite i. It also draws a cross thread from p_next back to the straight
                    // p0–p1 line at the fraction netIndices[i], using sprite maxNetPoints - i. The
                    // wobble term is nonzero only while a game object is attached.
                    for (int i = 0; i < maxNetPoints; i++)
                    {
                        float variationMultiplier = attachedGameObject.Value != null ? (float)(EngineMath.QuickCos(batches.time * 44.5 + i * 4) + EngineMath.QuickSin(batches.time * 29.05f + i * 7.1f)) : 0;
                        float positionAlong = i * invMaxNetPoints;
                        float secondaryPositionAlong = (float)netIndices[i] * invMaxNetPoints;
                        Vector2 controlPoint = outerpoint + 0.2f * orthogonal * variationMultiplier;
                        // Passing the same control point twice turns the cubic into a symmetric
                        // bulge between the two harpoons.
                        Vector2 p_next = EngineMath.CubicBezierCurve(p0, controlPoint, controlPoint, p1, positionAlong);
                        DrawWebThread(batches, p_next, Vector2.Lerp(p0, p1, secondaryPositionAlong), maxNetPoints - i);
                        DrawWebThread(batches, p, p_next, i);
                        p = p_next;
                    }
                    // Closes the curve to p1 with sprite index maxNetPoints, so cobwebSprite must
                    // hold maxNetPoints + 1 entries.
                    DrawWebThread(batches, p, p1, maxNetPoints);
                    // The rope runs from the shooting node, or from the monster when that node is
                    // gone, to the web's midpoint, and is re-pinned every frame before it is
                    // drawn.
                    catenary.FixA(shootingNode.Value != null ? shootingNode.Value.Interpolate(batches.lerp) : parent.Position(batches.lerp));
                    catenary.FixB(middle);
                    catenary.Draw(batches);
                }
                private void DrawWebThread(BatchManager batches, Vector2 prevP, Vector2 p, int i)
                {
                    // Stretches one sprite from prevP to p, its length becoming the sprite's
                    // width. Near-zero segments are skipped so the direction vector never divides
                    // by zero.
                    Vector2 displacement = p - prevP;
                    float width = displacement.Length();
                    if (width < 1e-20f)
                    {
                        return;
                    }
                    Sprite cobwebSprite2 = cobwebSprite[i];
                    cobwebSprite2.DrawRotated(prevP, displacement / width, Color.White, new Vector2(width, cobwebSprite2.Height));
                }
            }
        }
        [Savable(SavableType.SUB_STATE)]
        public class LightBendingSkill : MonsterSkill
        {
            /// <summary>
            /// Sprite drawn at every monster node while invisibility is partly or fully on.
            /// </summary>
            readonly Sprite aura;
            bool oldTrigger;
            /// <summary>
            /// Minimum on-time of 0.5 seconds; releasing the trigger cannot end the skill before it
            /// finishes.
            /// </summary>
            readonly TimeTracker turnOnProcess;
            /// <summary>
            /// Last monster position on a half-resolution floored grid. Charge is drained by whole
            /// steps on this grid.
            /// </summary>
            Vector2 oldPosition;
            /// <summary>
            /// Random state for the discharge sparks, seeded once through ValidateSeed.
            /// </summary>
            uint proximityRandom;
            public LightBendingSkill(GameSystem game, Monster parent) : base(game, parent, SkillUpgradeType.INFILTRATOR_DEFENSIVE, true)
            {
                turnOnProcess = new TimeTracker(game.Engine, 0.5f);
                skillOnSound = game.SoundSystem.FindSoundDescription("sounds/skills/cloak_on");
                skillOffSound = game.SoundSystem.FindSoundDescription("sounds/skills/cloak_off");
                unlockedSprite = game.Engine.Sprites["Menu/skill_light_bending"];
                aura = game.Engine.Sprites["Monsters/monster_aura"].Sprite;
                proximityRandom = EngineMath.ValidateSeed((uint)game.Random.Next());
            }
            public override void Update(Controller controller, bool trigger, bool auxTrigger)
            {
                // With the skill level at 0 the cloak is forced off and nothing else runs.
                if (parent.SkillLevels.GetSkillLevel(SkillUpgradeType.INFILTRATOR_DEFENSIVE) == 0)
                {
                    if (isBeingUsed)
                    {
                        StopUsing();
                        parent.IsInvisible = false;
                    }
                    return;
                }

                bool cameraSweep = false;

                // During a camera sweep the previous trigger value is reused, so presses cannot
                // start or stop the cloak. Movement also drains no charge (see below).
                if (IsCameraSweep())
                {
                    cameraSweep = true;
                    trigger = oldTrigger;
                }

                // Starts only on a rising trigger edge. Holding the button therefore never
                // restarts the cloak after it stops.
                if (trigger && !oldTrigger && !isBeingUsed)
                {
                    if (parent.SkillLevels.charge > 0)
                    {
                        turnOnProcess.Set();
                        UseSuccessfully();
                        oldPosition = (parent.currentPosition * 0.5f).ReturnFloor();
                        parent.IsInvisible = true;
                        game.Engine.Input.PlayVibration(VibrationCurves.lightBending);
                    }
                    else
                        UseUnsuccessfullyNoAmmo();
                }
                if (isBeingUsed)
                {
                    // Stops when charge runs out, when the trigger is released after the 0.5
                    // second minimum, or when the parent's invisibility target is no longer fully
                    // on.
                    if (!IsAnyChargeLeft || (trigger == false && turnOnProcess.IsFinished) || parent.invisibility.target != 1)
                    {
                        game.Engine.Input.PlayVibration(VibrationCurves.lightBendingOff);
                        StopUsing();
                        parent.IsInvisible = false;
                    }

                    // Charge used equals the integer length of the move on the half-scale grid.
                    // Moving from x=10 to x=14.9 gives floors 5 and 7, so 2 charge: roughly one
                    // charge per two world units.
                    Vector2 newPosition = (parent.currentPosition * 0.5f).ReturnFloor();
                    if (newPosition != oldPosition)
                    {
                        if (!cameraSweep)
                        {
                            UseCharge((int)((newPosition - oldPosition).Length()));
                            ChargeDepletionFeedback();
                        }
                        oldPosition = newPosition;
                    }
                    // While another object is bypassing invisibility, 2 charge drains on every
                    // Update, on top of the movement cost.
                    if (!parent.invisibilityBypass.IsFinished)
                    {
                        UseCharge(2);
                        // Advances the random state one extra step before the feedback draws its
                        // own values.
                        EngineMath.SimpleRand(ref proximityRandom);
                        ChargeDepletionFeedback();
                    }
                }
                oldTrigger = trigger;
            }
            private void ChargeDepletionFeedback()
            {
                EngineMath.SimpleRand(ref proximityRandom);
                // Emits a spark only when the random value is at least 2147483647, which happens
                // about half the time.
                if (proximityRandom >= (uint)2147483647)
                {
                    CPUParticleSystem particles = game.AllParticles.Discharge;
                    // Scales the random value into [0,1) and multiplies by the node count to pick
                    // a node. The index is still checked against NodeCount before use.
                    int i = (int)(proximityRandom * (1.0f / 4294967296.0f) * parent.allNodes.Count);
                    if (i >= 0 && i < parent.NodeCount)
                    {
                        MonsterNode sparkNode = parent.allNodes[i];
                        EngineMath.SimpleRand(ref proximityRandom);
                        // Converts a third random draw into the 0–255 byte angle that these
                        // QuickCos and QuickSin calls take. The spark starts 8 units out from the
                        // node along that direction.
                        byte angle = (byte)(256f * (proximityRandom * (1.0f / 4294967296.0f)));
                        Vector2 sparkDirection = new Vector2(EngineMath.QuickCos(angle), EngineMath.QuickSin(angle));
                        particles.AddParticle(sparkNode.Position + sparkDirection * 8f, sparkDirection, 0, null, 2);
                    }
                }
            }
            public override void Draw(Controller controller, BatchManager batches)
            {
                if (parent.invisibility.current > 0f)
                {
                    batches.layers.BeginLayer(BatchLayer.MIDGROUND_0);
                    // The aura brightness is 1 - (1.8062v - 1)², where v is the invisibility
                    // level. It is 0 at v=0, peaks at 1 near v≈0.554, and falls to about 0.35 at
                    // v=1. Scale is 2 minus that: a large faint aura shrinks to full size at the
                    // peak.
                    float multiplier = parent.invisibility.current * 1.80620f - 1;
                    float visibilityStrength = -multiplier * multiplier + 1;
                    for (int i = 0, c = parent.allNodes.Count; i < c; i++)
                    {
                        Vector2 position = parent.allNodes[i].SinglePointBody.center.Interpolate(batches.lerp);
                        aura.Draw(position, new Color(visibilityStrength, visibilityStrength, visibilityStrength, visibilityStrength), 2 - visibilityStrength);
                    }
                    batches.layers.EndLayer();
                }
            }
            public override void OnBodyCollision(Body a, Body b)
            {
                // b is the other body in the contact; only its game object is inspected.
                GameObject obj = b.userData;
                if (obj != null)
                {
                    if ((obj.interfaces & (uint)Interface.CHARACTER) == (uint)Interface.CHARACTER)
                    {
                        // Touching any character, or a vehicle with riders, starts the
                        // invisibility bypass, which then drains charge in Update.
                        parent.BypassInvisibility(false);
                    }
                    if ((obj.interfaces & (uint)Interface.HAS_PASSENGERS) == (uint)Interface.HAS_PASSENGERS)
                    {
                        if (obj._HasPassengers_PassengerCount > 0)
                        {
                            parent.BypassInvisibility(false);
                        }
                    }
                }
            }
            /// <summary>
            /// Turns the cloak off along with the skill so the monster does not stay invisible
            /// after a reset.
            /// </summary>
            public override void Reset()
            {
                if (isBeingUsed)
                {
                    parent.IsInvisible = false;
                    StopUsing();
                }
            }
            /// <summary>
            /// Saved form of the skill; it carries only the in-use flag.
            /// </summary>
            public struct LightBendingSkillData
            {
                public bool isBeingUsed;
            }
            public LightBendingSkillData Save(DataInstances instances)
            {
                LightBendingSkillData data;
                data.isBeingUsed = isBeingUsed;
                return data;
            }
            /// <summary>
            /// Only isBeingUsed comes back. Trigger edge tracking, the grid position and the timers
            /// keep their current values.
            /// </summary>
            public void Load(DataInstances instances, ref LightBendingSkillData data)
            {
                isBeingUsed = data.isBeingUsed;
            }
        }
        [Savable(SavableType.SUB_STATE)]
        public class EcholocationSkill : MonsterSkill
        {
            /// <summary>
            /// Number of valid entries in responses and responseTypes. These two parallel arrays
            /// are filled together and capped at 64.
            /// </summary>
            int responsesCount;
            readonly Vector2[] responses = new Vector2[64];
            readonly EcholocationResponse[] responseTypes = new EcholocationResponse[64];
            bool oldTrigger;
            readonly TimeTracker tauntProgress;
            readonly TimeTracker responseProgress;
            readonly TimeTracker tauntCooldown;
            /// <summary>
            /// Index into the sound arrays: 0 for the normal taunt, 1 for the dark class. -1 means
            /// the hive answer for this use has already been sent, or none is pending.
            /// </summary>
            int tauntRoar = -1;
            uint seed;
            Vector2 positionOnResponse;
            readonly SoundDescription[] soundDescriptions;
            readonly SoundDescription[] muffledHiveSoundDescriptions;
            readonly SoundDescription[] hiveSoundDescriptions;
            /// <summary>
            /// Timeline of one use: the taunt plays at once, hive places answer at 1 second, their
            /// arcs fade over the following second, and the skill ends at 2.2 seconds.
            /// </summary>
            public EcholocationSkill(GameSystem game, Monster parent) : base(game, parent, SkillUpgradeType.ECHOLOCATION, false)
            {
                lockedSprite = game.Engine.Sprites["Menu/skill_locked_upside_down"];
                unlockedSprite = game.Engine.Sprites["Menu/skill_echolocation"];
                tauntProgress = new TimeTracker(game.Engine, 1);
                responseProgress = new TimeTracker(game.Engine, 1);
                tauntCooldown = new TimeTracker(game.Engine, 2.2f);
                soundDescriptions = new SoundDescription[] { game.SoundSystem.FindSoundDescription("sounds/monster/taunt"), game.SoundSystem.FindSoundDescription("sounds/dark_biomass/db_roar") };
                // Both entries point to the same hive sound, so the dark class changes only the
                // monster's own roar.
                muffledHiveSoundDescriptions = new SoundDescription[] { game.SoundSystem.FindSoundDescription("sounds/hive/taunt_muffled"), game.SoundSystem.FindSoundDescription("sounds/hive/taunt_muffled") };
                hiveSoundDescriptions = new SoundDescription[] { game.SoundSystem.FindSoundDescription("sounds/hive/taunt"), game.SoundSystem.FindSoundDescription("sounds/hive/taunt") };

                seed = EngineMath.ValidateSeed((uint)game.Random.Next());
            }
            public override void Update(Controller controller, bool trigger, bool auxTrigger)
            {
                // Fires only on a rising trigger edge while the skill is unlocked and idle. The
                // response list is cleared before the new taunt.
                if (trigger && parent.SkillLevels.GetSkillLevel(SkillUpgradeType.ECHOLOCATION) > 0 && !oldTrigger && !isBeingUsed)
                {
                    responsesCount = 0;
                    tauntRoar = (parent.ClassSkills.CurrentClass & MonsterClass.FLAVOR) == MonsterClass.DARK ? 1 : 0;
                    parent.vocalInstance.PlaySoundAI(soundDescriptions[tauntRoar], 1f, AISoundType.SCARING_TAUNT);
                    tauntProgress.Set();
                    tauntCooldown.Set();
                    UseSuccessfully();
                }
                if (isBeingUsed)
                {
                    // Runs once per use: when the 1-second taunt finishes, hive places are
                    // queried, and the monster's position is stored as the origin of the response
                    // arcs.
                    if (tauntRoar != -1 && tauntProgress.IsFinished)
                    {
                        VocalizeHivePlaces();
                        responseProgress.Set();
                        positionOnResponse = parent.currentPosition;
                        tauntRoar = -1;
                    }
                    if (tauntCooldown.IsFinished)
                    {
                        StopUsing();
                    }
                }
                oldTrigger = trigger;
            }
            /// <summary>
            /// Collects answers from every hive place whose chamber overlaps the camera's chamber
            /// grown by 80 units, then, at skill level 2 or higher, corpses inside the un-grown
            /// chamber.
            /// </summary>
            void VocalizeHivePlaces()
            {
                // With no current chamber, nothing is gathered and the response list stays empty.
                Chamber currentChamber = game.Camera.CurrentChamber;
                if (currentChamber == null)
                {
                    return;
                }
                AABB focusAABB = currentChamber.AABB;
                focusAABB.Extend(80);
                System.Collections.Generic.List<HivePlace> hivePlaces = game.Level.allHivePlaces;
                for (int i = 0, c = hivePlaces.Count; i < c; i++)
                {
                    HivePlace hivePlace = hivePlaces[i];
                    if (hivePlace.Chamber.AABB.Overlaps(focusAABB))
                    {
                        EcholocationResponse response = hivePlace.Roar(muffledHiveSoundDescriptions[tauntRoar], hiveSoundDescriptions[tauntRoar]);
                        // Roar is called for every overlapping place, but only non-NONE answers
                        // are kept, and only while fewer than 64 are stored.
                        if (response != EcholocationResponse.NONE && responsesCount < responses.Length)
                        {
                            responseTypes[responsesCount] = response;
                            responses[responsesCount++] = hivePlace.Position;
                        }
                    }
                }
                if (parent.SkillLevels.GetSkillLevel(SkillUpgradeType.ECHOLOCATION) >= 2)
                {
                    // Corpses are appended to the same arrays, with responsesCount passed by
                    // reference so the count continues from the hive entries.
                    game.Level.Humans.GetCorpsesInAABB(currentChamber.AABB, responses, responseTypes, ref responsesCount);
                }
            }
            public override void Draw(Controller controller, BatchManager batches)
            {

            }
            public override void DrawUI(Controller controller, BatchManager batches)
            {
                // Draws the expanding taunt ring until the taunt finishes, and the response arcs
                // while responseProgress runs. Both radii grow from 32 to 48 as their progress
                // goes from 0 to 1.
                if (isBeingUsed)
                {
                    batches.layers.BeginLayer(BatchLayer.UI_0);
                    Vector2 cameraPosition = game.Camera.DisplayPositionFloat;
                    float radius = 16f * (2f + tauntProgress.Progress);
                    float randomAngle = game.Random.NextFloatRange(0, EngineMath.fTAU);

                    if (!tauntProgress.IsFinished)
                    {
                        Vector2 position = parent.Position(batches.lerp);
                        // Fades out as the taunt progresses, limited further by
                        // partialInvisibilityLevel.
                        Color col = Color.Multiply(new Color(1.0f, 0.8f, partialInvisibilityLevel, 1f), Math.Min(partialInvisibilityLevel, 1 - tauntProgress.Progress));
                        DrawTaunt(batches.pixelBatch, position, cameraPosition, radius, col, tauntProgress.Progress);
                    }
                    if (!responseProgress.IsFinished)
                    {
                        float blend = Math.Min(partialInvisibilityLevel, 1 - responseProgress.Progress);
                        radius = 16f * (2f + responseProgress.Progress);
                        for (int i = 0; i < responsesCount; i++)
                        {
                            float responseRadius = radius;
                            Color col = Color.White;
                            // Colour depends on the response kind. Corpse entries are drawn at
                            // half alpha, and any other kind stays white.
                            switch (responseTypes[i])
                            {
                                case EcholocationResponse.HIVE_PLACE:
                                    col = new Color(partialInvisibilityLevel, 0.25f, 0.5f, blend);
                                    break;
                                case EcholocationResponse.CORRUPTED_HIVE_PLACE:
                                    col = new Color(1, 0.5f, 0.2f, blend);
                                    break;
                                case EcholocationResponse.CORPSE:
                                    responseRadius *= 0.5f;
                                    col = new Color(1, 0.2f, 0.2f, blend * 0.5f);
                                    break;
                            }
                            DrawResponse(batches.pixelBatch, responses[i], cameraPosition, positionOnResponse, col, responseProgress.Progress);
                        }
                    }
                    batches.layers.EndLayer();
                }
            }
            /// <summary>
            /// Draws a jittered closed ring of 64 line segments around the monster in screen space.
            /// The ring grows by up to 32 extra units as progress reaches 1.
            /// </summary>
            private void DrawTaunt(PixelBatch pixelBach, Vector2 position, Vector2 cameraPosition, float radius, Color col, float progress)
            {
                EngineMath.SimpleRand(ref seed);
                // The starting radius is 0.8 to 1.0 times radius, since the seed scaled by 0.2/2³²
                // lies in [0, 0.2). The first segment starts from that point at angle 0.
                float offset = radius * (0.8f + seed * (0.2f / 4294967296.0f));
                position -= cameraPosition;
                float points = offset, prevPoints = 0;
                float expansion = 32f * progress;
                for (int i = 1; i <= 64; i++)
                {
                    // Steps the byte angle by 4 per point. At i = 64 it wraps to 0, so 64 steps
                    // return to the starting angle.
                    int angle = (i << 2) & 255;
                    EngineMath.SimpleRand(ref seed);
                    // Each point's distance is radius × [0.5, 1.0), from seed/2³³, plus the
                    // progress expansion. This gives the ring its ragged edge.
                    offset = radius * (0.5f + seed * (1.0f / 8589934592.0f)) + expansion;
                    float newPoints = EngineMath.QuickCos((byte)angle) * offset;
                    float newPointsH = EngineMath.QuickSin((byte)angle) * offset;
                    pixelBach.PutLine(position.X + points, position.Y + prevPoints, position.X + newPoints, position.Y + newPointsH, col);
                    points = newPoints;
                    prevPoints = newPointsH;
                }
            }
            /// <summary>
            /// Draws a 17-point arc, facing along the monster-to-target direction, that marks one
            /// response. The arc is placed 96 units back from where the target's line to the
            /// monster crosses the screen rectangle, or from the target itself when the segment
            /// does not cross the rectangle's edge.
            /// </summary>
            private void DrawResponse(PixelBatch pixelBach, Vector2 position, Vector2 cameraPosition, Vector2 monsterPosition, Color col, float progress)
            {
                // Both variables hold the full pixel size; halfScreenSize divides them by 2 with
                // integer division.
                int halfWidth = game.Engine.PixelWidth, halfHeight = game.Engine.PixelHeight;
                Vector2 halfScreenSize = new Vector2(halfWidth / 2, halfHeight / 2);
                Vector2 screenPosition = position - cameraPosition - halfScreenSize;
                Vector2 direction = (position - monsterPosition).SafeNormalize();
                Vector2 orthogonal = new Vector2(-direction.Y, direction.X);
                Vector2 left, right;
                Vector2 onEdge;
                if (EngineMath.SegmentRectIntersection(new Segment(position - cameraPosition, monsterPosition - cameraPosition), 0, 0, halfWidth, halfHeight, false, out onEdge, out right))
                {
                    left = onEdge - direction * 96f;
                }
                else
                {
                    left = screenPosition + halfScreenSize - direction * 96f;
                }
                // Spacing across the arc grows from 4 to 8 units per point as progress goes from 0
                // to 1.
                float xx = 4 + (4 * progress);
                // Discards the intersection point written into right above, so the arc starts from
                // zero.
                right = Vector2.Zero;
                for (int o = -8; o <= 8; o++)
                {
                    float positionAlong = (o * invMaxJarLevels) * (o * invMaxJarLevels);
                    Vector2 previousRight = right;
                    EngineMath.SimpleRand(ref seed);
                    // Random jitter along the direction, in [-8, 8), from the seed scaled by
                    // 1/2²⁸.
                    float variation = seed * (1.0f / (1 << 28)) - 8f;
                    // Outer points (larger |o|) have a larger squared positionAlong and so sit
                    // farther along the direction, which curves the arc. That push shrinks to zero
                    // as progress nears 1.
                    right = left + orthogonal * o * xx + direction * variation + 16f * direction * (1f - progress) * (positionAlong + 4);
                    // The first point only seeds previousRight, so 16 segments are drawn.
                    if (o > -8)
                    {
                        pixelBach.PutLine(previousRight, right, col);
                    }
                }
            }

            public override void Reset()
            {
                if (isBeingUsed)
                {
                    // Clears the cooldown as well as stopping, so the skill can be used again
                    // right after a reset.
                    tauntCooldown.Reset();
                    StopUsing();
                }
            }
        }
        /// <summary>
        /// Handle to a grabbed body and its game object, caching the object's interface flags at
        /// the moment of grabbing.
        /// </summary>
        [Serializable]
        public class GrabObjectHandle : IHandle, IEquatable<GrabObjectHandle>, IEquatable<Handle>
        {
            private Handle bodyObject;
            private Body body;
            private bool isInteractive, isHoldable, isHurtable, isCharacter, canBeGrabbedThroughWall;
            private MonsterNode monsterNode;
            public readonly TimeTracker overstretchTimeout;
            public GameObject Object => bodyObject.Value;
            /// <summary>
            /// Returns null once the handled object is gone, even though the body reference is
            /// still stored.
            /// </summary>
            public Body Body => bodyObject.Value == null ? null : body;
            public bool IsInteractive => isInteractive;
            public bool IsHoldable => isHoldable;
            public bool IsHurtable => isHurtable;
            public bool IsCharacter => isCharacter;
            public bool CanBeGrabbedThroughWall => canBeGrabbedThroughWall;
            public MonsterNode MonsterNode => bodyObject.Value == null ? null : monsterNode;
            public Type ValueType => typeof(GameObject);
            public GameObject BaseValue => bodyObject.Value;
            public GrabObjectHandle(EngineSystem engine)
            {
                overstretchTimeout = new TimeTracker(engine, 0.5f);
            }
            /// <summary>
            /// A null body, or a body without a game object, behaves like Release. Otherwise the
            /// flags are cached and the overstretch timer restarts.
            /// </summary>
            public void Set(Body body)
            {
                if (body == null || body.userData == null)
                {
                    Release();
                    return;
                }

                GameObject obj = body.userData;
                bodyObject = new Handle(obj);
                this.body = body;
                if (obj != null)
                {
                    this.isInteractive = (obj.interfaces & (uint)Interface.INTERACTIVE) == (uint)Interface.INTERACTIVE;
                    this.isHoldable = (obj.interfaces & (uint)Interface.HOLDABLE) == (uint)Interface.HOLDABLE;
                    this.isCharacter = (obj.interfaces & (uint)Interface.CHARACTER) == (uint)Interface.CHARACTER;
                    this.isHurtable = (obj.interfaces & (uint)Interface.HURTABLE) == (uint)Interface.HURTABLE;
                    // This flag is inverted: the object can be grabbed through a wall unless it
                    // carries every UNGRABBABLE_THROUGH_WALL bit.
                    this.canBeGrabbedThroughWall = (obj.interfaces & (uint)Interface.UNGRABBABLE_THROUGH_WALL) != (uint)Interface.UNGRABBABLE_THROUGH_WALL;
                }
                else
                {
                    this.isInteractive = false;
                    this.isHoldable = false;
                    this.isCharacter = false;
                    this.isHurtable = false;
                    this.canBeGrabbedThroughWall = true;
                }
                this.monsterNode = obj as MonsterNode;
                overstretchTimeout.Set();
            }
            /// <summary>
            /// Resets every cached field to its default. The overstretch timer is not touched.
            /// </summary>
            public void Release()
            {
                bodyObject = Handle.NULL;
                body = null;
                isInteractive = false;
                isHoldable = false;
                isCharacter = false;
                isHurtable = false;
                canBeGrabbedThroughWall = true;
                monsterNode = null;
            }
            public bool Equals(GrabObjectHandle other)
            {
                // Two handles are equal only if they refer to the same object and the same body;
                // comparing with a plain Handle (below) checks the object alone.
                return bodyObject.Equals(other.bodyObject) && body == other.body;
            }
            public bool Equals(Handle other)
            {
                return bodyObject.Equals(other);
            }
        }
        [Savable(SavableType.SUB_STATE)]
        public partial class GrabSkill : MonsterSkill
        {
            const float mouthSize = 60f;
            /// <summary>
            /// Bodies that can block a grab ray: everything except debris, monster vision, humans
            /// and infiltrators.
            /// </summary>
            public const CollisionMask rayObscuringBodies = CollisionMask.ANYTHING & ~(CollisionMask.DEBRIS | CollisionMask.MONSTER_VISION | CollisionMask.HUMAN | CollisionMask.INFILTRATOR);
            int maxEatenObjects;
            const int neverExceedMaxEatenObjects = 3;
            int usedObjectsSlots;
            readonly SinglePointBody tentacleBody;
            Handle<MonsterNode> eatingNode;
            readonly TimeTracker eatingCooldown;
            bool isBendingAroundCorner;
            float bendClockwiseness;
            Vector2 bendPoint, bendNormal;
            bool canCloseJaws;
            bool feedingHeadShake, feedingHeadShakeAte, feedingHeadShakeBlood;
            float headShakeFeedTime;
            double feedingHeadShakeTime;
            readonly SweepFloat tentacleScale, tentacleScale2, tentacleScale3, eatenBodyScale, jawsScale, eatingJawsScale, closeness;
            readonly SweepVector2 unobscuredTarget;
            const float grabDuration = 0.1f;
            readonly TimeTracker eatingNodeSelectTracker, grabTime, grabCooldown, pukingTimeout, hurtFeedback;
            Handle hurtingObject;
            Vector2 hurtingPosition;
            const int maxBowels = 4;
            Vector2 target, probeTarget;
            float grabBodyPosition;
            Vector2 targetHeadPosition, realHeadPosition, realJawsPosition1, realJawsPosition2;
            SoundDescription eatingHumanSound;
            Sprite monsterJawUpper, monsterJawLower;
            SpriteCollection monsterJawBite;
            readonly SpriteCollection bowelSprites;
            SpriteCollection tentacleSprites, tentacleNoTipSprites;
            SoundDescription mouthShow, mouthHide, tendrilShow, tendrilHide;
            Color baitColor;
            readonly SoundSource tendrilSound, mouthSound;
            bool isTendrilVisible;
            bool lockGrabbing;
            bool oldTrigger;
            float grabProgress;
            /// <summary>
            /// Method groups are wrapped once in static delegate fields, so callers can pass them
            /// without creating a new delegate each time.
            /// </summary>
            static readonly Comparison<RaycastResult> obscuringComparison = CompareObscuring;
            static readonly Comparison<RaycastResult> distanceComparison = CompareDistance;
            readonly Comparison<Body> importanceComparison;
            static readonly Predicate<Body> canGrabPredicate = CanGrab;
            static readonly Predicate<RaycastResult> obscuringPredicate = IsObscuring;
            private static VerletObjectSettings bowelsSettings = VerletObjectSettings.defaultSettings;
            /// <summary>
            /// Return values that follow Comparison's convention: a negative result sorts x first,
            /// a positive one sorts y first.
            /// </summary>
            const int same = 0, xMoreImportant = -1, yMoreImportant = 1;
            /// <summary>
            /// Clears the CANT_GRAB_SHIELDED bits from the body's importance. The body is rejected
            /// when the result equals CANT_GRAB_SHIELDED or CANT_GRAB.
            /// </summary>
            private static bool CanGrab(Body x) { return (x.grabImportance & ~GrabPriority.CANT_GRAB_SHIELDED) != GrabPriority.CANT_GRAB_SHIELDED && (x.grabImportance & ~GrabPriority.CANT_GRAB_SHIELDED) != GrabPriority.CANT_GRAB; }
            /// <summary>
            /// Sets the bowel rope settings once for the class: 4-unit segments, drawn as a free
            /// verlet chain rather than a catenary.
            /// </summary>
            static GrabSkill()
            {
                bowelsSettings.segmentLength = 4;
                bowelsSettings.isCatenary = false;
            }
        }
    }
}
