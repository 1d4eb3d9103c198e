/*
 * Runs the monster's grab tendril. Each Update reads the trigger state, drops held objects that
 * are no longer valid or are behind a wall, and decides whether the tendril shows or hides. It
 * then picks an eating node, bends the tendril around a corner when a straight ray is blocked, and
 * tries to grab a new body or keeps holding the current ones. Held objects sit packed in the front
 * of a fixed handle pool, and FreeSlot keeps them packed. ChangeClass picks sounds, sprites and
 * the tendril's collision flag for the monster's flavor and class, and the constructor calls it
 * once.
 */
using System;
using System.Collections.Generic;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.Sounds;
using Monster.Scene;
using Monster.SaveState;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Monster.Gameplay.Objects
{
    public partial class Monster
    {
        public partial class GrabSkill : MonsterSkill
        {
            /// <summary>
            /// Pool of three reusable handles. Only the first usedObjectsSlots entries are live,
            /// and Update caps maxEatenObjects at 3 so it never asks for more than the pool holds.
            /// </summary>
            private readonly GrabObjectHandle[] eatenObjects = new GrabObjectHandle[3];
            /// <summary>
            /// Cleared and refilled on every Update from the live slots left after the release
            /// pass, so it only ever lists what is held this frame.
            /// </summary>
            private readonly HashSet<GameObject> eatenGameObjectsHash = new HashSet<GameObject>();
            private readonly HashSet<Body> processedBodiesHash = new HashSet<Body>();

            /// <summary>
            /// Four bowel strands with parallel arrays that share one index: the joint to a corpse,
            /// the node handle, the corpse part handle and an active flag. Slot i only means
            /// something while bowelActive[i] is true.
            /// </summary>
            private readonly VerletObject[] bowels = new VerletObject[4];
            private readonly DistanceJoint[]              jointsToCorpses = new DistanceJoint[4];
            private readonly Handle<MonsterNode>[]   bowelAttachements = new Handle<MonsterNode>[4];
            private readonly Handle<Corpse.Part>[]   corpsesAttached   = new Handle<Corpse.Part>[4];
            private readonly bool[] bowelActive = new bool[4];

            /// <summary>
            /// Holds the previous frame's target. It is captured in Update before BendTentacle and
            /// HurtGrabbedObject overwrite target.
            /// </summary>
            private Vector2 oldTarget = Vector2.Zero;

            /// <summary>
            /// Scratch lists kept across frames so that per-frame searches do not allocate.
            /// TryGrabbingObject reads tmpBodies after PickObjectToGrab fills it, then sorts it in
            /// place.
            /// </summary>
            private readonly List<Body> tmpBodies = new List<Body>(64);
            private readonly List<Vector2> tmpTargets = new List<Vector2>(3);

            /// <summary>
            /// A hit counts as obscuring when its body carries the RAYCAST_IMMOBILE collision flag.
            /// </summary>
            private static bool IsObscuring(RaycastResult x)
            {
                return (x.body.collisionFlags & CollisionMask.RAYCAST_IMMOBILE) != 0;
            }

            /// <summary>
            /// Sorts non-obscuring hits before obscuring ones. For example, x obscuring and y not
            /// returns 1, so x goes after y. Two hits of the same kind compare equal, and List.Sort
            /// is not stable, so their relative order may change.
            /// </summary>
            private static int CompareObscuring(RaycastResult x, RaycastResult y)
            {
                if (IsObscuring(x))
                    return IsObscuring(y) ? 0 : 1;
                if (IsObscuring(y))
                    return -1;
                return 0;
            }

            /// <summary>
            /// Lower importance value sorts first, with the 0x100 bit masked off before comparing.
            /// Ties go to the body nearer the current target field, by squared distance. For
            /// example, centers 10 and 20 units away compare 100 against 400, so the nearer one
            /// wins. The result depends on target as it stands when the sort runs.
            /// </summary>
            private int CompareImportance(Body x, Body y)
            {
                int byImportance = ((int)x.grabImportance & ~0x100).CompareTo((int)y.grabImportance & ~0x100);
                if (byImportance != 0)
                    return byImportance;

                return (target - x.center.Position).LengthSquared().CompareTo((target - y.center.Position).LengthSquared());
            }

            /// <summary>
            /// Orders raycast hits by ascending squared distance.
            /// </summary>
            private static int CompareDistance(RaycastResult x, RaycastResult y)
            {
                return x.sqrDistance.CompareTo(y.sqrDistance);
            }

            /// <summary>
            /// Gives the aim point at the full aim distance from the eating node, or from the
            /// monster's position when no node is held. Unlike BendTentacle, it does not clamp the
            /// distance to mouthRange.
            /// </summary>
            private Vector2 ComputeUnobscuredTendrilTarget(Controller controller)
            {
                GetAim(controller, out var direction, out float distance);

                Vector2 origin = eatingNode.IsValid ? eatingNode.Value.Position : parent.currentPosition;
                return origin + direction * distance;
            }

            /// <summary>
            /// Builds the timers and sweeps, and preallocates every bowel strand and corpse joint,
            /// leaving them detached. tentacleBody must exist before ChangeClass runs, because
            /// ChangeClass writes its collisionFlags.
            /// </summary>
            public GrabSkill(GameSystem game, Monster parent)
                : base(game, parent, SkillUpgradeType.GRAB, false)
            {
                eatingNodeSelectTracker = new TimeTracker(game.Engine, 0.1f);
                grabTime = new TimeTracker(game.Engine, 0.1f);
                eatingCooldown = new TimeTracker(game.Engine, 0.5f);
                unobscuredTarget = new SweepVector2(game.Engine, Vector2.Zero, 10.0f);

                tentacleScale = new SweepFloat(game.Engine, 0, gamepadCameraSpeed);
                tentacleScale2 = new SweepFloat(game.Engine, 0, 0.9f);
                tentacleScale3 = new SweepFloat(game.Engine, 0, 0.4f);
                eatenBodyScale = new SweepFloat(game.Engine, 0.0f, 0.9f);
                jawsScale = new SweepFloat(game.Engine, 0, 2f);
                eatingJawsScale = new SweepFloat(game.Engine, 1f, 0.5f);
                closeness = new SweepFloat(game.Engine, 1.0f, 4f);
                pukingTimeout = new TimeTracker(game.Engine, 1f);
                hurtFeedback = new TimeTracker(game.Engine, 0.25f);

                bowelSprites = game.Engine.Sprites["Monsters/corpse_bowel"];

                for (int i = 0; i < bowels.Length; ++i)
                {
                    // Each strand starts 48 units long along x. LooseB frees its B end, and Update
                    // later pins the A end to a monster node. The strand hits corpses but carries
                    // no collision flags of its own.
                    var v = new VerletObject().Initialize(game, Vector2.Zero, new Vector2(48, 0), ref bowelsSettings);
                    v.CollideWith = CollisionMask.CORPSE;
                    v.CollisionFlags = CollisionMask.NONE;
                    v.Sprite = bowelSprites.Sprite;
                    v.RemoveReferences();
                    v.LooseB();
                    bowels[i] = v;

                    jointsToCorpses[i] = new DistanceJoint(game.Physics);
                    jointsToCorpses[i].RemoveReferences();
                }

                // The comparison delegate is created once here, so the per-frame Sort in
                // TryGrabbingObject reuses it instead of building a new one.
                importanceComparison = CompareImportance;
                grabCooldown = new TimeTracker(game.Engine, 0.25f);
                // Point body for the tendril tip, with no bounce, sponge or repel. It collides
                // with nothing itself but carries a biomass flag that ChangeClass refines. Its
                // userData links back to this skill.
                tentacleBody = new SinglePointBody(game.Physics, new PhysicalPoint(Vector2.Zero, 1, 1, 1), 4, 1, false, 1f)
                {
                    sponge=0.0f, restitution=0.0f, repel=0.0f, collisionFlags=CollisionMask.BIOMASS, collideWith = CollisionMask.NONE, userData=new TentacleBodyUserData(this)
                };

                ChangeClass(MonsterClass.INFILTRATOR);

                tendrilSound = new SoundSource(game.SoundSystem, game.AISoundSystem);
                mouthSound = new SoundSource(game.SoundSystem, game.AISoundSystem);

                LastTimeGrabbed = -922337203685.4775;
                // Handles are created once and reused. FreeSlot releases and swaps them and never
                // replaces them.
                for(int i=0; i<eatenObjects.Length; ++i)
                    eatenObjects[i] = new GrabObjectHandle(game.Engine);
            }

            /// <summary>
            /// The flavor bits are checked first, so every dark class shares one sprite set. The
            /// light flavor shares the jaw bite and the sounds, then picks jaw and tendril sprites
            /// by class with the flavor bits masked off. Any class other than ENFORCER or
            /// EXTERMINATOR falls to the default set.
            /// </summary>
            public override void ChangeClass(MonsterClass newClass)
            {
                baitColor = MonsterClassSkills.GetMonsterLightColor(newClass);

                if ((newClass & MonsterClass.FLAVOR) == MonsterClass.DARK)
                {
                    tentacleBody.collisionFlags = CollisionMask.DARK_BIOMASS;
                    eatingHumanSound = game.SoundSystem.FindSoundDescription("sounds/dark_biomass/db_eating_human");
                    mouthShow = game.SoundSystem.FindSoundDescription("sounds/dark_biomass/db_mouth_show");
                    mouthHide = game.SoundSystem.FindSoundDescription("sounds/dark_biomass/db_mouth_hide");
                    tendrilShow = game.SoundSystem.FindSoundDescription("sounds/dark_biomass/db_tendril_show");
                    tendrilHide = game.SoundSystem.FindSoundDescription("sounds/dark_biomass/db_tendril_hide");

                    monsterJawLower = game.Engine.Sprites["Monsters/monster_lower_jaw_dark"].Sprite;
                    monsterJawUpper = game.Engine.Sprites["Monsters/monster_upper_jaw_dark"].Sprite;
                    monsterJawBite = game.Engine.Sprites["Monsters/monster_jaw_bite_dark"];

                    tentacleSprites = game.Engine.Sprites["Monsters/monster_eating_tendril_dark"];
                    tentacleNoTipSprites = game.Engine.Sprites["Monsters/monster_eating_tendril_dark_no_tip"];
                }
                else
                {
                    tentacleBody.collisionFlags = CollisionMask.LIGHT_BIOMASS;
                    eatingHumanSound = game.SoundSystem.FindSoundDescription("sounds/monster/eating_human");
                    mouthShow = game.SoundSystem.FindSoundDescription("sounds/monster/mouth_show");
                    mouthHide = game.SoundSystem.FindSoundDescription("sounds/monster/mouth_hide");
                    tendrilShow = game.SoundSystem.FindSoundDescription("sounds/monster/tendril_show");
                    tendrilHide = game.SoundSystem.FindSoundDescription("sounds/monster/tendril_hide");

                    monsterJawBite = game.Engine.Sprites["Monsters/monster_jaw_bite"];

                    switch(newClass & MonsterClass.NO_FLAVOR)
                    {
                        default:
                            monsterJawLower = game.Engine.Sprites["Monsters/monster_lower_jaw"].Sprite;
                            monsterJawUpper = game.Engine.Sprites["Monsters/monster_upper_jaw"].Sprite;
                            tentacleSprites = game.Engine.Sprites["Monsters/monster_eating_tendril"];
                            tentacleNoTipSprites = game.Engine.Sprites["Monsters/monster_eating_tendril_no_tip"];
                            break;
                        case MonsterClass.ENFORCER:
                            monsterJawLower = game.Engine.Sprites["Monsters/monster_lower_jaw_enforcer"].Sprite;
                            monsterJawUpper = game.Engine.Sprites["Monsters/monster_upper_jaw_enforcer"].Sprite;
                            tentacleSprites = game.Engine.Sprites["Monsters/monster_eating_tendril_enforcer"];
                            tentacleNoTipSprites = game.Engine.Sprites["Monsters/monster_eating_tendril_enforcer_no_tip"];
                            break;
                        case MonsterClass.EXTERMINATOR:
                            monsterJawLower = game.Engine.Sprites["Monsters/monster_lower_jaw_exterminator"].Sprite;
                            monsterJawUpper = game.Engine.Sprites["Monsters/monster_upper_jaw_exterminator"].Sprite;
                            tentacleSprites = game.Engine.Sprites["Monsters/monster_eating_tendril_exterminator"];
                            tentacleNoTipSprites = game.Engine.Sprites["Monsters/monster_eating_tendril_exterminator_no_tip"];
                            break;
                    }
                }
            }

            public override bool IsLikePassive => true;
            public Vector2 UnobscuredTendrilTarget => unobscuredTarget.current;
            public bool IsShaking => feedingHeadShake;
            public int MaxGrabbingTentacles => maxEatenObjects;
            public int GrabbingTentaclesInUse => usedObjectsSlots;
            public MonsterNode EatingNode => eatingNode.Value;
            /// <summary>
            /// Size reduction is blocked while the eating cooldown timer is still running.
            /// </summary>
            public override bool MustPreventSizeReduction => !eatingCooldown.IsFinished;
            /// <summary>
            /// Reports only slot 0, so with several objects held the others are not returned here.
            /// It is null when nothing is held.
            /// </summary>
            public GameObject EatenObject => usedObjectsSlots <= 0 ? null : eatenObjects[0].Object;
            /// <summary>
            /// Scans only the live slots, so a released handle parked past usedObjectsSlots is
            /// never matched.
            /// </summary>
            public override bool IsHeld(GameObject userData)
            {
                if (userData == null)
                    return false;

                for (int i = 0; i < usedObjectsSlots; i++)
                    if (eatenObjects[i].Object == userData)
                        return true;

                return false;
            }
            /// <summary>
            /// Only objects with the HOLDABLE interface count. A held object without it returns
            /// false even though IsHeld would return true for it.
            /// </summary>
            public override bool IsBodyManipulatedBySkill(Body b)
            {
                if (b == null || usedObjectsSlots == 0)
                    return false;

                if (b.userData == null || (b.userData.interfaces & Interface.HOLDABLE) != Interface.HOLDABLE)
                    return false;

                return IsHeld(b.userData);
            }
            public Vector2 TendrilPosition => realHeadPosition;
            public bool CanDisplayFeedback => !feedingHeadShake;
            public bool IsHoldingAnObject => usedObjectsSlots > 0;
            public bool IsTendrilVisible => isTendrilVisible;

            /// <summary>
            /// Is the grab pointing at an object we can grab?
            /// </summary>
            public bool IsPointingAtGrabbable
            {
                get;
                private set;
            }

            public bool IsPointingAtPortal
            {
                get;
                private set;
            }

            public Vector2 PortalDirection
            {
                get;
                private set;
            }

            /// <summary>
            /// A strand is detached when its node is gone or morphing in water, when either joint
            /// end is destroyed, or when the joint Scale exceeds 10. Detaching clears both handles
            /// to NULL and the active flag. A strand that survives keeps its corpse part
            /// platform-transparent on every call.
            /// </summary>
            public void UpdateBowels()
            {
                for (int i = 0; i < bowels.Length; i++)
                    if (bowelActive[i])
                    {
                        if (bowelAttachements[i].Value == null
                         || bowelAttachements[i].Value.IsMorphingInWater
                         || jointsToCorpses[i].a.isDestroyed
                         || jointsToCorpses[i].b.isDestroyed
                         || jointsToCorpses[i].Scale > 10)
                        {
                            jointsToCorpses[i].RemoveReferences();
                            bowels[i].RemoveReferences();
                            bowelAttachements[i] = Handle<MonsterNode>.NULL;
                            corpsesAttached[i] = Handle<Corpse.Part>.NULL;
                            bowelActive[i] = false;
                        }
                        else
                        {
                            corpsesAttached[i].Value?.MakePlatformTransparent();
                        }
                    }
            }

            /// <summary>
            /// Besides hiding and releasing, it clears the remembered trigger so the next press
            /// counts as fresh. That makes Update snap unobscuredTarget to the head instead of
            /// sweeping from an old point.
            /// </summary>
            public override void Reset()
            {
                HideTentacles();
                ReleaseAllObjects();

                oldTrigger = false;
                isTendrilVisible = false;
                IsPointingAtGrabbable = false;
                IsPointingAtPortal = false;
            }

            public double LastTimeGrabbed
            {
                get;
                private set;
            }

            public bool IsBodyEdible
            {
                get;
                private set;
            }

            /// <summary>
            /// The order of steps matters. Inputs are suppressed or overridden first, then invalid
            /// holds are dropped, the jaws and strands are updated, then aim state, then show or
            /// hide, then node choice, release, bending and grabbing, and finally puking particles.
            /// A return with no controller or at skill level 0 skips everything after that point.
            /// </summary>
            public override void Update(Engine.Controller controller, bool trigger, bool auxTrigger)
            {
                // The previous trigger is kept before being overwritten, so the show branch can
                // tell a fresh press from a held one.
                var oldTriggerState = oldTrigger;
                oldTrigger = trigger;

                IsPointingAtGrabbable = false;  // overwritten if we find
                IsPointingAtPortal = false;
                oldTarget = target;

                // skill disabled, either due to external circumstances unrelated to controller state
                if (!hurtFeedback.IsFinished || parent.IsSqueezing)
                    trigger = auxTrigger = false;
                else
                    hurtingObject = Handle.NULL;

                // During a head shake that has not eaten yet, trigger off with aux on reaches the
                // release path below and drops the held object.
                if (feedingHeadShake && !feedingHeadShakeAte)
                {
                    trigger = false;    // force releasing object
                    auxTrigger = true;
                }

                // Once grabbing is locked, the trigger stays suppressed until it is released for
                // at least one frame.
                if (!trigger)
                    lockGrabbing = false;
                else if (lockGrabbing)
                    trigger = false;

                // With no controller the tendril is hidden, but held objects are not released here
                // and nothing else updates.
                if (controller == null)
                {
                    if (isTendrilVisible)
                    {
                        HideTentacles();
                        isTendrilVisible = false;
                    }

                    return;
                }

                // Goes backward because FreeSlot swaps the freed slot with the last live one. For
                // example, with slots 0 to 2 live, freeing 1 moves handle 2 into slot 1, which was
                // already checked.
                for (int i = usedObjectsSlots-1; i >= 0; i--)
                {
                    var handle = eatenObjects[i];

                    if (!handle.CanBeGrabbedThroughWall && IsGrabbedThroughWall(handle.Body))
                        FreeSlot(i);
                    else if (handle.Object == null || handle.Body == null || !handle.Body.IsActive)
                        FreeSlot(i);
                }
                eatenGameObjectsHash.Clear();

                bool anyEdible = false;
                if (usedObjectsSlots > 0)
                {
                    if (usedObjectsSlots > 1)
                    {
                        // With more than one object held, any object whose masked importance is at
                        // or above SMALL is released. Only lower-valued priorities survive a
                        // multi-hold.
                        for (int i = usedObjectsSlots-1; i >= 0; i--)
                            if (((int)eatenObjects[i].Body.grabImportance & ~0x100) >= (int)    GrabPriority.SMALL)
                                FreeSlot(i);
                    }

                    for (int i = usedObjectsSlots-1; i >= 0; i--)
                    {
                        eatenGameObjectsHash.Add(eatenObjects[i].Object);
                        // anyEdible ends true if TryTasting returns true for any held body, and
                        // every held body is tasted.
                        anyEdible |= TryTasting(eatenObjects[i].Body);
                    }
                }
                
                // With nothing edible the jaws are set to close. The hide sound plays only when
                // the jaws' target was exactly 1, and the target then becomes 0, so the sound does
                // not repeat on following frames.
                if (!anyEdible)
                {
                    if (jawsScale.target == 1)
                        mouthSound.PlaySound(mouthHide);

                    IsBodyEdible = false;
                    canCloseJaws = false;
                    eatingJawsScale.target = 1.0f;
                    jawsScale.target = 0.0f;
                }

                // The jaws may close only once the closeness sweep drops below 0.1.
                if (closeness.current < .1f)
                    canCloseJaws = true;

                // Each active strand has its A end pinned to its node's current position before it
                // steps.
                for (int i = 0; i < bowels.Length; ++i)
                {
                    if (bowelActive[i])
                    {
                        bowels[i].FixA(bowelAttachements[i].Value.Position);
                        bowels[i].Update();
                    }
                }

                tendrilSound.Update(parent.currentPosition);
                mouthSound.Update(parent.currentPosition);
                // The skill level is capped at 3, the size of the pool. Level 0 means no grabbing
                // at all, so the method returns after the sounds update.
                maxEatenObjects = Math.Min(3, parent.SkillLevels.GetSkillLevel(SkillUpgradeType.GRAB));

                if (maxEatenObjects == 0)
                    return;

                // While the shield cooldown runs the tendril is forced hidden, and the show or
                // hide block below also waits for this cooldown to finish.
                if (!parent.shieldCooldown.IsFinished)
                {
                    HideTentacles();
                    isTendrilVisible = false;
                }

                // True when aux is held with a visible tendril and something held. It feeds the
                // visibility comparison below.
                bool retractingForcibly = isTendrilVisible && auxTrigger && usedObjectsSlots > 0;
                // Categories the aim probe and the grab search may pick: the monster's foreign
                // biomass plus melee receivers, obstacles, puzzle items, slow-transparent,
                // interactive and shield bodies.
                CollisionMask pickableMask = parent.alienBiomass | Physics.Bodies.CollisionMask.MELEE_RECEIVER | Physics.Bodies.CollisionMask.STATIC_OBSTACLE | Physics.Bodies.CollisionMask.DYNAMIC_OBSTACLE | Physics.Bodies.CollisionMask.PUZZLE_ITEMS | Physics.Bodies.CollisionMask.TRANSPARENT_IF_SLOW | Physics.Bodies.CollisionMask.INTERACTIVE | Physics.Bodies.CollisionMask.SHIELD;
                // Outside attached aim, the aim point follows the mouse every frame even without
                // the trigger. In attached aim it is only updated while the trigger is held, using
                // the aim from the eating node.
                bool unobscuredTargetingMode = !controller.IsAimMode(ControllerAimMode.ATTACHED_AIM);
                if (parent.IsPlayer() && !parent.grabAim.nearChamber && (trigger || unobscuredTargetingMode) && !parent.IsSqueezing)
                {
                    Vector2 nodePosition;
                    if (unobscuredTargetingMode)
                        nodePosition = game.Engine.Input.GetWorldMousePosition(game.Camera);
                    else
                        nodePosition = ComputeUnobscuredTendrilTarget(controller);

                    unobscuredTarget.target = nodePosition;
                    Body b = game.Physics.IsPointObscured(nodePosition, pickableMask);
                    // Grabbable when a body lies under the point, its importance without IN_USE is
                    // not CANT_GRAB, and GrabFails does not reject it.
                    IsPointingAtGrabbable = b != null && (b.grabImportance & ~GrabPriority.IN_USE) != GrabPriority.CANT_GRAB && !GrabFails(b);
                    if (b != null && unobscuredTargetingMode)
                    {
                        // In mouse mode a portal overrides both flags with its own hint setting
                        // and stores its direction for display.
                        Portal p = b.userData as Portal;
                        if (p != null)
                        {
                            IsPointingAtPortal = p.DisplayHint;
                            IsPointingAtGrabbable = p.DisplayHint;
                            PortalDirection = p.PortalDirection;
                        }
                    }
                }
                bool unretracted = false;
                bool grabbed = false;
                // Fires only when both cooldowns are finished and visibility differs from
                // trigger-or-forced-retraction. The new visibility is the trigger itself.
                if (parent.shieldCooldown.IsFinished
                && grabCooldown.IsFinished
                && isTendrilVisible != (trigger || retractingForcibly))
                {
                    isTendrilVisible = trigger;

                    if (isTendrilVisible)
                    {
                        tendrilSound.PlaySound(tendrilShow);

                        // Showing resets grab progress, grows all three tendril scales toward 1
                        // and activates the tip body. It places both jaws at the aim point and the
                        // head at the eating node, or at the monster when there is no node.
                        grabProgress = 0.0f;
                        unretracted = true;
                        tentacleScale.target = 1.0f;
                        tentacleScale2.target = 1.0f;
                        tentacleScale3.target = 1.0f;
                        tentacleBody.Activate();

                        realJawsPosition1 = parent.grabAim.worldPosition;
                        realJawsPosition2 = parent.grabAim.worldPosition;

                        var node = eatingNode.Value;
                        if (node != null)
                            realHeadPosition = node.Position;
                        else
                            realHeadPosition = parent.currentPosition;

                        // Only a fresh press snaps the sweep to the head. If the trigger was
                        // already held, the sweep keeps moving from where it was.
                        if (!oldTriggerState)
                            unobscuredTarget.current = unobscuredTarget.target = realHeadPosition;
                    }
                    else
                        HideTentacles();
                }

                // A new node is picked at most every 0.1 s, and only while the tendril is visible,
                // not bending and holding nothing. It is also picked at once whenever the current
                // node is gone. On the frame the tendril appears, oldTarget starts at the new
                // node.
                if ((!isBendingAroundCorner && isTendrilVisible && eatingNodeSelectTracker.IsFinished && usedObjectsSlots == 0) || eatingNode.Value == null)
                {
                    eatingNode = MonsterSkill.GetAimingNode(parent, controller);
                    eatingNodeSelectTracker.Set();
                    if (unretracted)
                        oldTarget = eatingNode.Value.Position;
                }

                // Trigger without aux while holding something releases everything.
                if (!auxTrigger && trigger && usedObjectsSlots > 0)
                {
                    ReleaseAllObjects();
                }

                // The tip body is active only while the tendril is visible with nothing held. Once
                // an object is held, or the tendril hides, the tip body is removed.
                if (isTendrilVisible && eatingNode.Value != null)
                {
                    BendTentacle(controller, out var direction, out var raycastStart);

                    if (usedObjectsSlots < maxEatenObjects)
                    {
                        TryGrabbingObject(raycastStart, direction, trigger, auxTrigger, pickableMask);
                    }

                    if (usedObjectsSlots >= 0)
                    {
                        KeepGrabbingObject(trigger, auxTrigger);

                        if (usedObjectsSlots > 0)
                        {
                            if (tentacleBody.IsActive)
                                tentacleBody.RemoveReferences();
                        }
                        else
                        {
                            if (!tentacleBody.IsActive)
                                tentacleBody.Activate();
                        }
                    }
                }
                else
                {
                    if (tentacleBody.IsActive)
                        tentacleBody.RemoveReferences();
                }

                // While the puking timer runs, the head points mouthSize along the aim. On even
                // physics frames one rubble particle is emitted toward the head, with a direction
                // jittered by up to 16 units, normalized and scaled to 2.6, a random tint and a
                // random angle.
                if (!pukingTimeout.IsFinished && eatingNode.Value != null)
                {
                    Vector2 nodePosition = eatingNode.Value.Position;
                    targetHeadPosition = nodePosition + parent.grabAim.position.SafeNormalize() * mouthSize;

                    if ((game.Engine.CurrentPhysicsFrame & 1) == 0)
                    {
                        Color color = Color.Lerp(new Color(0.1f, invisibilityThreshold, 0.1f), new Color(partialInvisibilityLevel, invisibilityThreshold, 0.2f), game.Random.NextFloat());
                        game.AllParticles.Rubble.AddParticle(nodePosition, (targetHeadPosition - nodePosition + RandomExtensions.InsideUnitCircle(game.Random) * 16).SafeNormalize() * 2.6f,
                                                             color, game.Random.NextFloatRange(0, MathHelper.TwoPi));
                    }
                }
                oldTrigger = trigger;
            }

            #region Private methods
            /// <summary>
            /// Releases handle i and swaps it with the last live slot, so live handles stay
            /// contiguous and the released one sits just past the end for reuse. Called with no
            /// live slots, it only logs an error.
            /// </summary>
            private void FreeSlot(int i)
            {
                if (usedObjectsSlots > 0)
                {
                    eatenObjects[i].Release();
                    EngineMath.Swap(ref eatenObjects[i], ref eatenObjects[usedObjectsSlots-1]);

                    usedObjectsSlots--;
                }
                else
                    Out.Error("Grab slots desync!");
            }
            /// <summary>
            /// Restarts grabTime and sets target to the mean center of the held bodies. For
            /// example, centers (0,0) and (10,4) give (5,2). Each hurtable object takes grab damage
            /// 2 from the eating node. A stunned or dead character is moved onto a part of its
            /// corpse, chosen against target as it stands at that point in the loop.
            /// </summary>
            private void HurtGrabbedObject()
            {
                grabTime.Set();

                int numBodiesHurt = 0;
                target = Vector2.Zero;

                for (int i = 0; i < usedObjectsSlots; ++i)
                {
                    var handle = eatenObjects[i];
                    if (handle.Object == null)
                        continue;

                    var obj = handle.Object;
                    bool isHurtable = (obj.interfaces & Interface.HURTABLE) == Interface.HURTABLE;

                    var body = handle.Body;
                    if (body != null)
                    {
                        target += body.center.Position;
                        numBodiesHurt++;
                    }

                    if (isHurtable)
                    {
                        // Stores the distance from the eating node to this body's center.
                        grabBodyPosition = (body.center.Position - eatingNode.Value.Position).Length();
                        obj._Hurtable_Hurt(HurtType.GRAB, eatingNode.Value, 2, Vector2.Zero, body.center.Position, null);
                        if (handle.IsCharacter)
                        {
                            if (obj._Hurtable_IsStunned || obj._Hurtable_IsDead)
                            {
                                var corpse = obj._Character_Corpse;
                                SwitchToNewBody(handle, corpse._Impaleable_GetClosestPart(target));
                            }
                        }
                    }
                }

                if (numBodiesHurt > 0)
                    target /= numBodiesHurt;
            }
            /// <summary>
            /// Makes the parent visible if any held object disables cloak through its interactive
            /// or holdable interface, has a monster node, or is a character. It never turns
            /// invisibility back on.
            /// </summary>
            private void UpdateCloakVisibility()
            {
                for (int i = 0; i < usedObjectsSlots; i++)
                {
                    var handle = eatenObjects[i];
                    var go  = handle.Object;
                    if (go == null)
                        continue;

                    var node = handle.MonsterNode;
                    if ((handle.IsInteractive && go._Interactive_DisablesCloak)
                     || (handle.IsHoldable && go._Holdable_DisablesCloak)
                     || (node != null)
                     || (handle.IsCharacter))
                            parent.IsInvisible = false;
                }
            }
            /// <summary>
            /// Candidates are sorted with CompareImportance. The first one that passes
            /// canGrabPredicate is taken, or the first overall if none passes, and that body is
            /// still used for hurt feedback. A grab needs both trigger and aux held.
            /// </summary>
            private void TryGrabbingObject(Vector2 raycastStart, Vector2 direction, bool trigger, bool auxTrigger, CollisionMask pickableMask)
            {
                PickObjectToGrab(raycastStart, direction, pickableMask);

                if (tmpBodies.Count != 0)
                {
                    tmpBodies.Sort(importanceComparison);
                    int foundCandidate = tmpBodies.FindIndex(canGrabPredicate);
                    int bodyToBegin = foundCandidate != -1 ? foundCandidate : 0;
                    var b = tmpBodies[bodyToBegin];

                    if (trigger && auxTrigger && b != null)
                    {
                        bool canGrab = (b.grabImportance & ~GrabPriority.IN_USE) != GrabPriority.CANT_GRAB;
                        bool cantGrabShielded = (b.grabImportance & ~GrabPriority.IN_USE) == GrabPriority.CANT_GRAB_SHIELDED;
                        bool cantGrabHurt = (b.grabImportance & ~GrabPriority.IN_USE) == GrabPriority.CANT_GRAB_HURT;

                        if (canGrab && !cantGrabShielded && !cantGrabHurt)
                        {
                            GrabNew(direction, b);
                        }

                        // When nothing is held after the attempt, a shielded target triggers
                        // shield hurt feedback. A hurting target is hit with GRAB_HURT, the
                        // tentacles hide, and the parent is notified with strength 7 along the
                        // direction from the target to the node.
                        if (usedObjectsSlots == 0)
                        {
                            if (cantGrabShielded)
                            {
                                hurtFeedback.Set();
                                if (b.userData != null
                                    && (b.userData.interfaces&Interface.CHARACTER) != 0)
                                        hurtingObject = new Handle(b.userData);
                                hurtingPosition = b.center.Position;
                                parent.ShieldHurt(b.center.Position, eatingNode.Value.Position);
                            }
                            if (cantGrabHurt)
                            {
                                hurtFeedback.Set();
                                if (b.userData != null)
                                {
                                    if ((b.userData.interfaces&Interface.CHARACTER) != 0)
                                        hurtingObject = new Handle(b.userData);
                                    if ((b.userData.interfaces & Interface.HURTABLE) != 0)
                                        b.userData._Hurtable_Hurt(HurtType.GRAB_HURT, eatingNode.Value, 2, Vector2.Zero, b.center.Position, null);
                                }
                                hurtingPosition = b.center.Position;
                                var node = eatingNode.Value;
                                HideTentacles();
                                if (node != null)
                                    parent.NotifyHurt(7f, (node.Position - hurtingPosition).SafeNormalize());
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// The aim is clamped to mouthRange from the eating node, and the probe point is
            /// clipped into the current chamber's box. Rays start 14 units behind the node along
            /// the aim so they begin clear of the node.
            /// </summary>
            private void BendTentacle(Controller controller, out Vector2 direction, out Vector2 raycastStart)
            {
                GetAim(controller, out direction, out float distance);

                target = eatingNode.Value.Position + direction * Math.Min(distance, mouthRange);
                probeTarget = target;
                Layer foreground = game.Level.ForegroundLayer;

                if (game.Camera.CurrentChamber is { } chamber)
                    probeTarget = chamber.AABB.ClipVector(probeTarget, gamepadCameraSpeed);

                RaycastResult result = default(RaycastResult);
                Vector2 anchor = eatingNode.Value.Position;
                raycastStart = anchor - direction * 14;

                if (usedObjectsSlots > 0)
                {
                    isBendingAroundCorner = false;
                }

                if (isBendingAroundCorner)
                {
                    // An existing bend survives only if the winding sign is unchanged, the turn
                    // between the two legs is under about 96 degrees (dot of at least -0.1), and
                    // the leg from the start to the bend is clear.
                    var d1 = (probeTarget - bendPoint).SafeNormalize();
                    var d2 = (bendPoint - raycastStart).SafeNormalize();
                    if (Math.Sign(Vector2Extensions.Cross(d1, d2)) != bendClockwiseness
                     || Vector2.Dot(d1, d2) < -0.1f
                     || game.Physics.Raycast(new Segment(raycastStart, bendPoint), CollisionMask.RAYCAST_IMMOBILE, out result))
                        isBendingAroundCorner = false;
                }

                // A blocked straight path is the trigger for a new bend.
                if (!isBendingAroundCorner && game.Physics.Raycast(new Segment(raycastStart, probeTarget), CollisionMask.RAYCAST_IMMOBILE, RaycastMode.SINGLE, out result))
                {
                    RaycastResult result2 = default;
                    // Only when empty-handed, a reverse ray from the probe finds the wall on the
                    // far side. This mirrors the earlier reset, which cancels any bend while
                    // holding.
                    if (usedObjectsSlots == 0)
                        if (game.Physics.Raycast(new Segment(probeTarget, raycastStart), CollisionMask.RAYCAST_IMMOBILE, RaycastMode.SINGLE, out result2))
                        {
                            // perpendicular merely as a convenient rotation of the (x,y) components of a normalized 2d vector
                            Vector2 n1 = new Vector2(-result.normal.Y, result.normal.X) * 16, n2 = new Vector2(-result2.normal.Y, result2.normal.X) * 16;
                            Vector2 p1 = result.normal, p2 = result2.normal;
                            // Each segment runs 32 units along its wall, centered on the hit and
                            // pushed out by the normal. Where the two segments cross becomes the
                            // bend point.
                            Segment s1 = new Segment(result.point - n1 + p1, result.point + n1 + p1), s2 = new Segment(result2.point - n2 + p2, result2.point + n2 + p2);
                            {
                                bendNormal = (result.normal + result2.normal).SafeNormalize();
                                if (EngineMath.SegmentIntersectionTwoSides(s1, s2, out bendPoint))
                                {
                                    var d1 = (probeTarget - bendPoint).SafeNormalize();
                                    var d2 = (bendPoint - raycastStart).SafeNormalize();
                                    bendClockwiseness = Math.Sign(Vector2Extensions.Cross(d1, d2));
                                    isBendingAroundCorner = true;
                                }
                            }
                        }

                    // With no bend found, or a blocked first leg, the target stops just off the
                    // first wall hit and bending is cancelled.
                    if (!isBendingAroundCorner || game.Physics.Raycast(new Segment(raycastStart, bendPoint), CollisionMask.RAYCAST_IMMOBILE, RaycastMode.SINGLE, out result2))
                    {
                        target = probeTarget = result.point + result.normal;
                        isBendingAroundCorner = false;
                    }
                }

                // Around a bend, the target is kept within 48 units past the bend point. The ray
                // restarts 16 units out along bendNormal and 14 back along the new direction, and
                // it snaps to any wall on the second leg.
                if (isBendingAroundCorner)
                {
                    direction = target - bendPoint;
                    target = bendPoint + direction.Clamp(48);
                    direction = direction.SafeNormalize();

                    if (usedObjectsSlots == 0)
                        probeTarget = target;

                    raycastStart = bendPoint + bendNormal * 16 - direction * 14;

                    if (game.Physics.Raycast(new Segment(raycastStart, probeTarget), CollisionMask.RAYCAST_IMMOBILE, out result))
                        target = probeTarget = result.point + result.normal;
                }

                // An active tip body is moved to the head position after the target is settled.
                if (tentacleBody.IsActive)
                    tentacleBody.TeleportTo(realHeadPosition);
            }
            #endregion
        }
    }
}
