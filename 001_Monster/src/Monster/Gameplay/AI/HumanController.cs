/*
 * Drives one Human character by turning sight, heard sounds and timers into per-frame control
 * inputs. The controller owns three behavior objects, one for each BehaviorMode. SetMode resets
 * the chosen behavior, and a Timeout<ActionMode> later calls SetActionMode to move between
 * sub-actions such as thinking, walking or climbing. Each active Update refreshes the enemy
 * detector and runs the current behavior's per-frame step. It then decides whether to switch to
 * ARMED or PANIC, advances the timeouts, spreads panic from visible alarmed humans or ragdoll
 * parts, and writes the inherited movement, aim and action fields. Initialize or InitializeForLoad
 * must run before Reset or Update, and the Data model makes the first Update after a load re-enter
 * the saved mode.
 */
using System;
using System.Collections.Generic;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Objects;
using static Monster.Gameplay.Objects.Corpse;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using Monster.Sounds;
using Microsoft.Xna.Framework;

namespace Monster.Gameplay.AI
{
    /// <summary>
    /// The inherited fields x, y, aimX, aimY, isMoving, isRunning, interaction, offensiveAction,
    /// utilityAction, defensiveAction and isAlarmed are the outputs written here every frame, and
    /// controllee is the Human being driven.
    /// </summary>
    public class HumanController : AIController<Human>, ISaveable
    {
        /// <summary>
        /// Lists the controller state that is written to and read back from a save; personality is
        /// kept here, which is why InitializeForLoad does not create a new one.
        /// </summary>
        public class Data :
            DataModel<HumanController>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public int visibilityFrames;
            [BindData(DataBindMode.PRE_INIT)]
            public bool vehiclesInitialized;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref controllee;
            [BindData(DataBindMode.PRE_INIT)]
            public bool canDropWeapon;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isScientist;
            [BindData(DataBindMode.PRE_INIT)]
            public bool visionCone;
            [BindData(DataBindMode.PRE_INIT)]
            public HumanPersonality personality;

            /// <summary>
            /// Declared with the SaveState.CopiedData TimeTracker type, unlike the controller's own
            /// defensiveTimeout field.
            /// </summary>
            [BindData(DataBindMode.POST_INIT)]
            public Monster.SaveState.CopiedData.TimeTracker defensiveTimeout;
            [BindData(DataBindMode.POST_INIT)]
            public BehaviorMode mode;
            [BindData(DataBindMode.POST_INIT)]
            public ActionMode actionMode;

            /// <summary>
            /// Delegates all copying to SaveData; there are no extra steps on save.
            /// </summary>
            public override void OnSave(DataInstances instances, HumanController ai)
            {
                SaveData(instances, ai);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, HumanController ai)
            {
                // Restores the bound fields before the flag is set; the flag then makes the next
                // Update call SetMode with the restored mode and actionMode, so the active
                // behavior re-runs its setup.
                LoadData(instances, game, ai);

                ai.initAfterLoad = true;
            }
        }

        /// <summary>
        /// Each behavior lists only some of these values in its SetActionMode and PlayActionMode
        /// switches; a value a behavior does not list is ignored by it.
        /// </summary>
        public enum ActionMode
        {
            IDLE,
            THINKING,
            WALKING,
            AIMING,
            CAUTIOUS,
            CLIMBING,
            TERRIFIED,
            UTILITY,
            WORKING
        }

        /// <summary>
        /// The integer value of each member indexes the behaviors array, so the member order must
        /// match the array built in the constructor: Normal, Panic, Armed.
        /// </summary>
        public enum BehaviorMode
        {
            NORMAL,
            PANIC,
            ARMED
        }

        /// <summary>
        /// Remembers the last door the human used (time, door position and side distance scaled by
        /// walk direction) so the same door is not toggled again at once.
        /// </summary>
        private struct DoorInteraction
        {
            public double interactionTime;
            public Vector2 position;
            public float sidePosition;

            /// <summary>
            /// Uses a time far in the past so the one-second interval check passes on first use.
            /// </summary>
            public static DoorInteraction Default = new DoorInteraction()
            {
                interactionTime = -9.223372036854766e11
            };

            private const double doorInteractionInterval = 1;
            private const double minDoorSeparation = 48;

            /// <summary>
            /// Allows an interaction only when the door accepts the AI and its state suits the side
            /// the human is on: an open door needs sep below 0, and a closed unlocked door needs
            /// sep above 0. At least one of three tests must also hold: a second has passed, the
            /// door is 48 or more units from the remembered one, or sep differs from the remembered
            /// value. With walkDirection 0, sep is 0, so neither door case holds and a standing
            /// human never interacts.
            /// </summary>
            public bool CanInteract(double time, PlainDoor door, HumanController controller)
            {
                var position = controller.controllee;
                if (!door.CanAIInteract(position))
                {
                    return false;
                }

                float sep = door.GetSideDistance(position.Position) * controller.walkDirection;
                bool sep1 = time - interactionTime >= doorInteractionInterval;
                bool sep2 = (this.position - door.Position).LengthSquared() >= minDoorSeparation * minDoorSeparation;
                // An exact float comparison, so any change in side distance or walk direction
                // counts as a different approach.
                bool sep3 = sidePosition != sep;

                bool door0 = door.isOpened && sep < 0
                       || !door.isOpened && sep > 0 && !door.isLocked;

                return (sep1 || sep2 || sep3) && door0;
            }

            /// <summary>
            /// Stores exactly the values that CanInteract later compares against, so it should be
            /// called after each door interaction.
            /// </summary>
            public void RememberInteraction(double time, PlainDoor door, HumanController controller)
            {
                interactionTime = time;
                this.position = door.Position;
                sidePosition = door.GetSideDistance(controller.controllee.Position) * controller.walkDirection;
            }
        }

        /// <summary>
        /// SetMode calls Reset when the mode is entered. The timeout calls SetActionMode through
        /// the controller when a new sub-action starts, and Update calls PlayActionMode on every
        /// active frame.
        /// </summary>
        private abstract class BehaviorController
        {
            public abstract void InitializeForLoad(GameSystem game);
            public abstract void Reset(BehaviorMode previousMode, ActionMode actionMode, bool scream, bool isTaunted);
            public abstract void SetActionMode(ActionMode actionMode);
            public abstract void PlayActionMode(ActionMode actionMode);
        }

        /// <summary>
        /// Number of Update calls with an enemy in sight that ThinkAboutMonster counts before an
        /// unarmed, unalarmed human panics.
        /// </summary>
        private const int alarmThreshold = 60;

        /// <summary>
        /// Update chooses between these sight sizes from controllee.IsArmored each frame.
        /// </summary>
        public static readonly Vector2 disarmedSight = new Vector2(320, 320);
        public static readonly Vector2 armedSight = new Vector2(450, 450);

        public bool IsBeingDetected => detector.IsEnemyBeingDetected;

        /// <summary>
        /// Fires SetActionMode with the scheduled action; behaviors also read its Seconds and call
        /// FastForward to end an action early.
        /// </summary>
        private Timeout<ActionMode> timeout;
        /// <summary>
        /// Delivers heard fear positions to OnPropagateFear after a short delay.
        /// </summary>
        private Timeout<Vector2> fearTimeout;
        private DoorInteraction doorInteraction;
        private GameSystem game;
        private HumanPersonality personality;

        /// <summary>
        /// Used while the human holds a weapon. THINKING leads to WALKING after 0.5 s, and WALKING
        /// leads to THINKING after 5 s. CAUTIOUS is entered when a seen enemy is lost or a sound is
        /// heard, and it leads to WALKING after 5 to 7 s.
        /// </summary>
        private class ArmedBehavior : BehaviorController
        {
            private const float shootingDelayMin = 0.5f;
            private const float shootingDelayMax = 0.6f;

            private const float dropWeaponDelay = 0.25f;

            private readonly HumanController parent;

            private GameSystem game;

            /// <summary>
            /// Once an enemy is seen, shootingTime is set 0.5 to 0.6 s ahead, and offensiveAction
            /// turns on after it; losing the enemy or being confused clears isGoingToShoot so the
            /// delay starts again.
            /// </summary>
            private bool isGoingToShoot;
            private double shootingTime;
            /// <summary>
            /// The walking period, offset and forward period drive the back-and-forth stepping in
            /// ProcessCautious; luredRunDelay is how long a taunted human waits before moving.
            /// </summary>
            private float walkingPeriod;
            private float walkingOffset;
            private float luredRunDelay;
            private double aimStartTime;
            private bool aimFollowMonster;
            private float forwardWalkingPeriod;

            public ArmedBehavior(HumanController parent)
            {
                this.parent = parent;
            }

            public override void InitializeForLoad(GameSystem game)
            {
                this.game = game;
            }

            public override void Reset(BehaviorMode previousMode, ActionMode actionMode, bool scream, bool isTaunted)
            {
                SetActionMode(actionMode);
            }

            public override void SetActionMode(ActionMode actionMode)
            {
                switch (actionMode)
                {
                    case ActionMode.THINKING:
                        SetThinking();
                        break;
                    case ActionMode.CAUTIOUS:
                        SetCautious();
                        break;
                    case ActionMode.WALKING:
                        SetWalking();
                        break;
                }
            }

            public override void PlayActionMode(ActionMode subMode)
            {
                switch (subMode)
                {
                    case ActionMode.WALKING:
                        ProcessWalking();
                        break;
                    case ActionMode.CAUTIOUS:
                        ProcessCautious();
                        break;
                }
            }

            private void SetThinking()
            {
                // Keeps only the side of the current horizontal aim (plus or minus 1), or picks a
                // random side when it is zero, and levels the aim.
                if (parent.aimSweep.target.X != 0) parent.aimSweep.target.X = Math.Sign(parent.aimSweep.target.X);
                else parent.aimSweep.target.X = game.Random.NextDouble() > 0.5 ? 1 : -1;
                parent.aimSweep.target.Y = 0;

                parent.visionCone = true;

                // Assigns the mode field directly rather than through SetMode, so no Reset runs
                // and the pending timeout is not unscheduled here.
                parent.mode = BehaviorMode.ARMED;
                parent.timeout.Schedule(0.5, ActionMode.WALKING);
            }

            private void SetCautious()
            {
                // When an enemy is already visible, the behavior goes straight to WALKING, which
                // holds the keep-distance and shooting logic.
                if (parent.detector.IsEnemyDetected)
                {
                    parent.SetActionMode(ActionMode.WALKING);
                    return;
                }

                this.walkingPeriod = game.Random.NextFloatRange(3.5f, 4.3f);
                this.walkingOffset = game.Random.NextFloatRange(0f, 13);
                this.luredRunDelay = game.Random.NextFloatRange(dropWeaponDelay, 0.75f);
                this.aimStartTime = game.Engine.time;
                this.forwardWalkingPeriod = walkingPeriod * 2f;
                // A taunted human aims once at the last known enemy position and holds it; an
                // untaunted one tracks the enemy for the first 2 s in ProcessCautious.
                this.aimFollowMonster = !parent.isTaunted;
                if (parent.isTaunted)
                {
                    parent.aimSweep.target = parent.detector.LastEnemyPosition - parent.controllee.EyesPosition;
                }

                parent.timeout.Schedule(game.Random.NextFloatRange(5, 7), ActionMode.WALKING);
            }

            /// <summary>
            /// Runs every frame while cautious. During the first 2 s the aim follows the last enemy
            /// position with the vision cone off. After that the aim snaps level to the same side,
            /// and every 2 s the vertical offset is re-rolled between -0.1 and 0.1. The walk
            /// direction comes from the taunt rules or from a periodic stepping pattern.
            /// </summary>
            private void ProcessCautious()
            {
                parent.offensiveAction = false;

                // A lying human keeps its previous inputs; only offensiveAction is cleared.
                if (parent.controllee.IsLying) return;

                float elapsed = (float)(game.Engine.time - aimStartTime);
                if (aimFollowMonster)
                {
                    parent.visionCone = false;
                }

                var delta = parent.detector.LastEnemyPosition - parent.controllee.EyesPosition;

                if (aimFollowMonster &&
                    elapsed <= 2f)
                {
                    parent.aimSweep.target = delta;
                }

                if (elapsed > 2f)
                {
                    aimStartTime = game.Engine.time;
                    parent.aimSweep.target = new Vector2(Math.Sign(parent.aimSweep.target.X), game.Random.NextFloatRange(-0.1f, 0.1f)).SafeNormalize();
                    aimFollowMonster = false;
                    parent.visionCone = true;
                }

                // An armored human moves toward the aimed side when lured; an unarmored one moves
                // away.
                float luredDirection = parent.controllee.IsArmored ? -1 : 1;
                // For an untaunted human the value is +1 for the first 35% of each
                // forwardWalkingPeriod and -1 for the rest. For example, with walkingPeriod 4 the
                // forward period is 8, so it is +1 while (time + offset) % 8 is at most 2.8.
                float regularDirection = parent.isTaunted ? luredDirection * Math.Sign(parent.aimSweep.target.X)
                                                          : ((game.Engine.time + walkingOffset) % forwardWalkingPeriod > forwardWalkingPeriod * 0.35f ? -1 : 1);
                // After luredRunDelay, an unarmored human walks away from the aimed side and runs
                // only while the enemy is within 120 units horizontally. An armored one walks
                // toward it when more than 48 units away, runs beyond 120, and otherwise stands
                // still.
                if (parent.isTaunted)
                {
                    if (parent.timeout.Seconds > luredRunDelay)
                    {
                        if (luredDirection == 1)
                        {
                            parent.isRunning = Math.Abs(delta.X) < 120;
                            parent.walkDirection = -Math.Sign(parent.aimSweep.target.X);
                        }
                        else if (Math.Abs(delta.X) > 48)
                        {
                            parent.isRunning = Math.Abs(delta.X) > 120;
                            parent.walkDirection = +Math.Sign(parent.aimSweep.target.X);
                        }
                        else
                        {
                            parent.walkDirection = 0;
                        }
                    }
                    else
                    {
                        parent.walkDirection = 0;
                    }
                }
                else
                {
                    // The direction changes only in the second half of each walkingPeriod and is
                    // kept otherwise. For example, with period 4 and offset 0, Seconds 2.5 gives
                    // 2.5 % 4 = 2.5, which is above 2, so the direction becomes -sign(aimX ×
                    // regularDirection): a step away from the aim while regularDirection is +1 and
                    // toward it while it is -1.
                    if ((parent.timeout.Seconds + walkingOffset) % walkingPeriod > walkingPeriod * 0.5f)
                    {
                        parent.walkDirection = -Math.Sign(parent.aimSweep.target.X * regularDirection);
                    }
                }

                bool isFreeToGoLeft = !parent.controllee.isNearWallOnLeft && !parent.controllee.isOnLeftEdge;
                bool isFreeToGoRight = !parent.controllee.isNearWallOnRight && !parent.controllee.isOnRightEdge;
                // Heading toward a blocked side fails this test, and so does standing still next
                // to any wall or edge, because a zero direction needs both sides free.
                bool isFree = (isFreeToGoLeft || parent.walkDirection > 0) && (isFreeToGoRight || parent.walkDirection < 0);
                // While the aim is still following the enemy, the human does not walk at all.
                if (aimFollowMonster)
                {
                    isFree = false;
                }
                if (!isFree)
                {
                    parent.walkDirection = 0;
                }

                parent.x = parent.walkDirection;
                // Seeing the enemy ends the taunt and calls FastForward on the pending WALKING
                // timeout so the walking logic takes over.
                if (parent.detector.IsEnemyDetected)
                {
                    parent.isTaunted = false;
                    parent.timeout.FastForward();
                }
            }

            /// <summary>
            /// Walks away from a wall or edge and aims level toward the open side; otherwise picks
            /// a random direction and keeps the aim.
            /// </summary>
            private void SetWalking()
            {
                if (parent.controllee.isNearWallOnLeft || parent.controllee.isOnLeftEdge)
                {
                    parent.walkDirection = 1;
                    parent.aimSweep.target.X = 1f;
                    parent.aimSweep.target.Y = 0f;
                }
                else if (parent.controllee.isNearWallOnRight || parent.controllee.isOnRightEdge)
                {
                    parent.walkDirection = -1;
                    parent.aimSweep.target.X = -1f;
                    parent.aimSweep.target.Y = 0f;
                }
                else
                {
                    parent.walkDirection = game.Random.NextDouble() >= 0.5 ? 1 : -1;
                }

                // Scales the keep-distance thresholds in ProcessWalking so that armed humans do
                // not all stop at the same range.
                parent.distanceRandom = game.Random.NextFloatRange(0.7f, 1.3f);

                parent.ResetValues();
                parent.timeout.Schedule(5, ActionMode.THINKING);
            }

            /// <summary>
            /// Runs every frame while walking armed. Without an enemy it patrols and ends the
            /// action at walls or edges. With an enemy it keeps a distance, aims straight at the
            /// target, schedules a shot, and may drop the weapon and panic.
            /// </summary>
            private void ProcessWalking()
            {
                parent.isDroppingWeapon = false;
                parent.visionCone = !parent.detector.IsEnemyDetected;

                if (parent.isConfused)
                {
                    parent.offensiveAction = false;
                    this.isGoingToShoot = false;
                    return;
                }
                // Does nothing more until the timeout's Seconds reaches 0.2.
                if (parent.timeout.Seconds < 0.2f) return;

                if (!parent.detector.IsEnemyDetected)
                {
                    if (parent.walkDirection > 0 && (parent.controllee.isNearWallOnRight || parent.controllee.isOnRightEdge))
                    {
                        parent.walkDirection = 0;
                        parent.timeout.FastForward();
                    }
                    if (parent.walkDirection < 0 && (parent.controllee.isNearWallOnLeft || parent.controllee.isOnLeftEdge))
                    {
                        parent.walkDirection = 0;
                        parent.timeout.FastForward();
                    }
                }

                if (parent.detector.IsEnemyDetected)
                {
                    float distanceX = Math.Abs(parent.detector.EnemyPosition.X - parent.controllee.EyesPosition.X);
                    float distanceY = Math.Abs(parent.detector.EnemyPosition.Y - parent.controllee.EyesPosition.Y);
                    int dirX = Math.Sign(parent.detector.EnemyPosition.X - parent.controllee.EyesPosition.X);

                    // Shrinks the distances when the enemy is far above or below: min(1, 48 / dy),
                    // times distanceRandom, and 1 when dy is about zero. For example, dy 96 with
                    // distanceRandom 1 gives 0.5. The human then backs off under 60 units,
                    // approaches over 95, and any approach also sets isRunning because 170 × 0.5
                    // is less than 190 × 0.5.
                    float deltaRandom = (Math.Abs(distanceY) < 1e-20f ? 1 : Math.Min(1, Math.Abs(48f / distanceY))) * parent.distanceRandom;

                    parent.isAlarmed = true;

                    // Update derives defensiveAction from this tracker not being finished, so it
                    // stays on for its 10 s duration after the last sighting.
                    parent.defensiveTimeout.Set();

                    // The approach or retreat choice is made only when walkToTargetUpdate has
                    // finished and then restarts it; Update clears isRunning each time the tracker
                    // is finished.
                    if (parent.walkToTargetUpdate.IsFinished)
                    {
                        parent.walkToTargetUpdate.Set();
                        if (distanceX < Math.Max(20, 120 * deltaRandom)) parent.walkDirection = -dirX;
                        else if (distanceX > Math.Max(40, 190 * deltaRandom))
                        {
                            parent.walkDirection = dirX;
                            if (distanceX > Math.Max(40, 170 * deltaRandom)) parent.isRunning = true;
                        }
                        else parent.walkDirection = 0;
                    }
                    // Walls and edges still win over the distance choice.
                    if (parent.walkDirection > 0 && (parent.controllee.isNearWallOnRight || parent.controllee.isOnRightEdge))
                    {
                        parent.walkDirection = 0;

                    }
                    if (parent.walkDirection < 0 && (parent.controllee.isNearWallOnLeft || parent.controllee.isOnLeftEdge))
                    {
                        parent.walkDirection = 0;
                    }

                    parent.x = parent.walkDirection;

                    parent.aimSweep.target.X = parent.detector.EnemyPosition.X - parent.controllee.EyesPosition.X;
                    parent.aimSweep.target.Y = parent.detector.EnemyPosition.Y - parent.controllee.EyesPosition.Y;

                    if (!parent.isConfused)
                    {
                        if (!isGoingToShoot)
                        {
                            shootingTime = game.Engine.time + game.Random.NextFloatRange(0.5f, shootingDelayMax);
                            isGoingToShoot = true;
                        }
                        if (shootingTime < game.Engine.time)
                        {
                            parent.offensiveAction = true;
                        }

                        // Once 0.25 s has passed after the shot time, the human drops the weapon
                        // if allowed, not armored, and the enemy moves horizontally faster than 10
                        // in the direction opposite to the aim. That direction is toward the
                        // human.
                        if (shootingTime + dropWeaponDelay < game.Engine.time)
                        {
                            if (parent.canDropWeapon && (!parent.controllee.isArmored) &&
                                (parent.aimSweep.target.X * parent.detector.EnemyVelocity.X < 0f) && (Math.Abs(parent.detector.EnemyVelocity.X) > 10f))
                            {
                                // isDroppingWeapon is set before SetMode. PanicBehavior.Reset then
                                // clears the weapon, and PanicBehavior.SetThinking does not call
                                // ResetValues, so the flag survives into the panic.
                                parent.isDroppingWeapon = true;
                                parent.SetMode(BehaviorMode.PANIC, ActionMode.THINKING);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    parent.offensiveAction = false;
                    this.isGoingToShoot = false;
                    // Heard sounds set hearSoundCooldown, so the aim chosen by HearSound is held
                    // until the cooldown ends; only after that does the aim return to the level
                    // walking direction.
                    if (parent.hearSoundCooldown.IsFinished)
                    {
                        if (parent.walkDirection != 0)
                        {
                            parent.aimSweep.target.X = Math.Sign(parent.walkDirection);
                        }
                        parent.aimSweep.target.Y = 0f;
                    }

                    parent.x = parent.walkDirection;
                }
            }
        }

        /// <summary>
        /// Used when calm and unarmed. THINKING picks the next action after 0.2 to 0.4 s. WALKING
        /// returns to THINKING after 3 to 5 s for scientists and after 200 s otherwise. IDLE lasts
        /// 1 s and UTILITY 2 s, and CLIMBING is ended early by ProcessClimbing.
        /// </summary>
        private class NormalBehavior : BehaviorController
        {
            /// <summary>
            /// ProcessWalking re-rolls continueWalkingNearLadder once every 301 calls, since the
            /// counter is compared before it is decremented.
            /// </summary>
            private const int maxLadderResetFrames = 300;

            private readonly HumanController parent;
            private int ladderResetFrames;
            private GameSystem game;

            public NormalBehavior(HumanController parent)
            {
                this.parent = parent;
            }

            public override void InitializeForLoad(GameSystem game)
            {
                this.game = game;
            }

            public override void Reset(BehaviorMode previousMode, ActionMode actionMode, bool scream, bool isTaunted)
            {
                SetActionMode(actionMode);
            }

            public override void SetActionMode(ActionMode actionMode)
            {
                switch (actionMode)
                {
                    case ActionMode.THINKING:
                        SetThinking();
                        break;
                    case ActionMode.WALKING:
                        SetWalking();
                        break;
                    case ActionMode.IDLE:
                        SetIdle();
                        break;
                    case ActionMode.CLIMBING:
                        SetClimbing();
                        break;
                    case ActionMode.UTILITY:
                        SetUtility();
                        break;
                }
            }

            public override void PlayActionMode(ActionMode subMode)
            {
                switch (subMode)
                {
                    case ActionMode.WALKING:
                        ProcessWalking();
                        break;
                    case ActionMode.CLIMBING:
                        ProcessClimbing();
                        break;
                    case ActionMode.UTILITY:
                        ProcessUtility();
                        break;
                }
            }

            /// <summary>
            /// When reached through the timeout, parent.actionMode still holds the action being
            /// left, because the controller's SetActionMode assigns it only after this call.
            /// Through SetMode it is already THINKING.
            /// </summary>
            public void SetThinking()
            {
                var action = ActionMode.WALKING;

                var time = 0.2 + game.Random.NextDouble() * 0.2;
                // Climbs when a ladder is usable and the human is either partway up it or was not
                // just climbing. A scientist who was walking may use a special action with a 70%
                // chance. A walker with no ladder idles, and anything else walks.
                if (parent.controllee.canClimb && ((parent.controllee.IsClimbing &&
                                                  !parent.controllee.IsGrounded &&
                                                  !parent.controllee.isAtBottomOfLadder &&
                                                  !parent.controllee.isOnTopOfLadder) ||
                             parent.actionMode != ActionMode.CLIMBING))
                {
                    action = ActionMode.CLIMBING;
                }
                else if (parent.isScientist &&
                         parent.actionMode == ActionMode.WALKING &&
                         parent.controllee.CanPerformSpecialAction &&
                         game.Random.NextDouble() > 0.3f)
                {
                    time = 0;
                    action = ActionMode.UTILITY;
                }
                else if (parent.actionMode == ActionMode.WALKING && !parent.controllee.canClimb)
                {
                    action = ActionMode.IDLE;
                }
                parent.timeout.Schedule(time, action);
            }

            private void SetIdle()
            {
                parent.ResetValues();
                parent.timeout.Schedule(1, ActionMode.THINKING);
            }

            private void SetUtility()
            {
                parent.ResetValues();
                parent.timeout.Schedule(2, ActionMode.THINKING);
            }

            private void SetClimbing()
            {
                // Starts downward-signed at the ladder top and upward-signed on the ground, by the
                // sign of y used in ProcessClimbing; otherwise the direction is random.
                if (parent.controllee.isOnTopOfLadder) parent.climbDirection = +1;
                else if (parent.controllee.IsGrounded) parent.climbDirection = -1;
                else parent.climbDirection = game.Random.NextDouble() >= 0.5 ? 1 : -1;

                parent.ResetValues();
                // The 200 s is only an upper bound; ProcessClimbing fast-forwards once an end of
                // the ladder is reached.
                parent.timeout.Schedule(200, ActionMode.THINKING);
            }

            private void ProcessClimbing()
            {
                // y is written before the checks below, so a changed direction takes effect on the
                // next frame.
                parent.y = parent.climbDirection;
                // Another human below or above reverses the climb, unless the ladder top or bottom
                // already stops that way.
                if (parent.controllee.isBelowHuman && !parent.controllee.isOnTopOfLadder)
                {
                    parent.climbDirection = 1;
                }
                if (parent.controllee.isAboveHuman && !parent.controllee.IsGrounded && !parent.controllee.isAtBottomOfLadder)
                {
                    parent.climbDirection = -1;
                }
                // After at least 1 s on the ladder, reaching the top, the ground or the bottom
                // ends the climb.
                if (parent.timeout.Seconds > 1)
                {
                    if (parent.controllee.isOnTopOfLadder ||
                        parent.controllee.IsGrounded ||
                        parent.controllee.isAtBottomOfLadder)
                    {
                        parent.timeout.FastForward();
                    }
                }
                // Keeps the human from stopping at the same ladder right after climbing it.
                parent.continueWalkingNearLadder = true;
            }

            private void SetWalking()
            {
                // A random direction is chosen only when no side is blocked; blocked on both sides
                // leaves walkDirection at 0, and blocked on one side heads the other way.
                if (!parent.controllee.isNearWallOnLeft &&
                    !parent.controllee.isNearWallOnRight &&
                    !parent.controllee.isOnLeftEdge &&
                    !parent.controllee.isOnRightEdge)
                {
                    parent.walkDirection = game.Random.NextDouble() >= 0.5 ? 1 : -1;
                }
                else
                {
                    if ((parent.controllee.isNearWallOnLeft || parent.controllee.isOnLeftEdge) &&
                        (parent.controllee.isNearWallOnRight || parent.controllee.isOnRightEdge))
                    {
                        parent.walkDirection = 0;
                    }
                    else if (parent.controllee.isNearWallOnLeft || parent.controllee.isOnLeftEdge)
                    {
                        parent.walkDirection = 1;
                    }
                    else if (parent.controllee.isNearWallOnRight || parent.controllee.isOnRightEdge)
                    {
                        parent.walkDirection = -1;
                    }
                }


                ladderResetFrames = maxLadderResetFrames;
                // About two thirds of the time the human walks past ladders; otherwise
                // ProcessWalking stops at one so THINKING can choose CLIMBING.
                parent.continueWalkingNearLadder = game.Random.NextFloat() > 0.33f;

                parent.ResetValues();

                parent.timeout.Schedule(parent.isScientist ? game.Random.NextFloatRange(3, 5) : 200, ActionMode.THINKING);
            }

            /// <summary>
            /// x and aimX use the direction from the previous frame; changes made below apply next
            /// frame.
            /// </summary>
            private void ProcessWalking()
            {
                parent.aimX = parent.x = parent.walkDirection;

                // While the character is interacting, walls and edges do not end the walk.
                if (!parent.controllee.IsInteracting)
                {
                    if (parent.walkDirection > 0 && (parent.controllee.isNearWallOnRight || parent.controllee.isOnRightEdge))
                    {
                        parent.walkDirection = 0;
                        parent.x = 0f;
                        parent.timeout.FastForward();
                    }
                    if (parent.walkDirection < 0 && (parent.controllee.isNearWallOnLeft || parent.controllee.isOnLeftEdge))
                    {
                        parent.walkDirection = 0;
                        parent.x = 0f;
                        parent.timeout.FastForward();
                    }
                }

                // After stopping, the human turns toward a free side, left first, ready for the
                // next WALKING.
                if (parent.walkDirection == 0)
                {
                    if (!parent.controllee.isNearWallOnLeft && !parent.controllee.isOnLeftEdge)
                    {
                        parent.walkDirection = -1;
                    }
                    else if (!parent.controllee.isNearWallOnRight && !parent.controllee.isOnRightEdge)
                    {
                        parent.walkDirection = 1;
                    }
                }

                if (ladderResetFrames-- <= 0) 
                {
                    ladderResetFrames = maxLadderResetFrames;
                    parent.continueWalkingNearLadder = game.Random.NextFloat() > 0.33f;
                }

                // At a usable ladder, the walk ends when not continuing past it; if the human is
                // already partway up, the walk also ends so THINKING can pick CLIMBING.
                if (parent.controllee.canClimb)
                {
                    if (!parent.controllee.IsClimbing && !parent.continueWalkingNearLadder)
                    {
                        parent.walkDirection = 0;
                        parent.x = 0f;
                        parent.timeout.FastForward();
                    }
                    if (parent.controllee.IsClimbing && !parent.controllee.IsGrounded && !parent.controllee.isOnTopOfLadder)
                    {
                        parent.timeout.FastForward();
                    }
                }
            }

            /// <summary>
            /// The human stands still, and utilityAction is on only while Seconds is between 0.1
            /// and 0.6, so the action is requested as a short pulse.
            /// </summary>
            private void ProcessUtility()
            {
                parent.x = 0f;
                float current = parent.timeout.Seconds;
                if (current > 0.1f && current < 0.6f)
                {
                    parent.utilityAction = true;
                }
                else
                {
                    parent.utilityAction = false;
                }
            }
        }

        /// <summary>
        /// Used after fright. The human screams on entry if allowed, drops any weapon, and flees:
        /// it walks away from the last known enemy, climbs ladders to get away, and freezes
        /// TERRIFIED when cornered. changeTime limits direction reversals to one per 0.5 s.
        /// </summary>
        private class PanicBehavior : BehaviorController
        {
            private readonly HumanController parent;
            private GameSystem game;

            private double changeTime;

            public PanicBehavior(HumanController parent)
            {
                this.parent = parent;
            }

            public override void InitializeForLoad(GameSystem game)
            {
                this.game = game;
            }

            public override void Reset(BehaviorMode previousMode, ActionMode actionMode, bool scream, bool isTaunted)
            {
                // Screams only when entering PANIC from another mode and the personality allows
                // it, so re-entering panic stays silent.
                if (scream && previousMode != BehaviorMode.PANIC && parent.personality.CanScream(game))
                {
                    parent.controllee.Scream();
                }

                parent.isAlarmed = true;
                parent.visionCone = false;
                // Clearing the weapon makes ThinkAboutMonster stop switching back to ARMED.
                parent.controllee.Weapon = null;
                changeTime = -100;

                SetActionMode(actionMode);
            }

            public override void SetActionMode(ActionMode actionMode)
            {
                switch (actionMode)
                {
                    case ActionMode.TERRIFIED:
                        SetTerrified();
                        break;
                    case ActionMode.THINKING:
                        SetThinking();
                        break;
                    case ActionMode.WALKING:
                        SetWalking();
                        break;
                    case ActionMode.CLIMBING:
                        SetClimbing();
                        break;
                }
            }

            public override void PlayActionMode(ActionMode subMode)
            {
                switch (subMode)
                {
                    case ActionMode.TERRIFIED:
                    case ActionMode.THINKING:
                    case ActionMode.IDLE:
                        ProcessTerrified();
                        break;
                    case ActionMode.WALKING:
                        ProcessWalking();
                        break;
                    case ActionMode.CLIMBING:
                        ProcessClimbing();
                        break;
                }
            }

            /// <summary>
            /// Leaves any ladder and returns to THINKING after 1 to 2 s, spent in ProcessTerrified.
            /// </summary>
            private void SetTerrified()
            {
                parent.controllee.IsClimbing = false;
                parent.timeout.Schedule(game.Random.NextFloatRange(1, 2), ActionMode.THINKING);
            }

            private void SetThinking()
            {
                var action = ActionMode.WALKING;

                // diffY is the last enemy height minus eye height. The human climbs when the enemy
                // has been seen and diffY is below -8 while at a ladder top, or above 8 while on
                // the ground. It also climbs when already partway up a ladder.
                float diffY = parent.detector.LastEnemyPosition.Y - parent.controllee.EyesPosition.Y;
                bool downClimb = parent.detector.HasEnemyEverBeenSeen && (
                                    (diffY < -8 && parent.controllee.isOnTopOfLadder) ||
                                    (diffY > 8 && parent.controllee.IsGrounded));
                if (((parent.actionMode != ActionMode.CLIMBING && parent.controllee.canClimb) && downClimb) ||
                    (parent.controllee.IsClimbing && !parent.controllee.IsGrounded && !parent.controllee.isOnTopOfLadder))
                {
                    action = ActionMode.CLIMBING;
                }
                else
                {
                    action = ActionMode.WALKING;
                }

                // The next action starts with no delay.
                parent.timeout.Schedule(0, action);
            }

            private void SetClimbing()
            {
                // With the enemy within 16 units horizontally, the climb direction takes the sign
                // opposite to the enemy's vertical offset; otherwise the same ladder-end and
                // random rules as NormalBehavior apply.
                if (parent.detector.HasEnemyEverBeenSeen &&
                    Math.Abs(parent.detector.LastEnemyPosition.X - parent.controllee.EyesPosition.X) <= 16)
                {
                    parent.climbDirection = -Math.Sign(parent.detector.LastEnemyPosition.Y - parent.controllee.EyesPosition.Y);
                }
                else if (parent.controllee.isOnTopOfLadder) parent.climbDirection = +1;
                else if (parent.controllee.IsGrounded) parent.climbDirection = -1;
                else parent.climbDirection = game.Random.NextDouble() >= 0.5 ? 1 : -1;

                // Sets the direction for leaving the ladder: away from the enemy when more than 4
                // units off horizontally, otherwise random.
                float diffX = parent.detector.LastEnemyPosition.X - parent.controllee.EyesPosition.X;
                if (parent.detector.HasEnemyEverBeenSeen && Math.Abs(diffX) > 4)
                {
                    parent.walkDirection = -Math.Sign(diffX);
                }
                else parent.walkDirection = game.Random.NextDouble() >= 0.5 ? 1 : -1;

                changeTime = -100;
                parent.ResetValues();
                parent.timeout.Schedule(200, ActionMode.THINKING);
            }

            private void ProcessClimbing()
            {
                parent.isRunning = true;
                parent.y = parent.climbDirection;
                if (parent.timeout.Seconds > 1)
                {
                    if (parent.controllee.isOnTopOfLadder ||
                        parent.controllee.IsGrounded ||
                        parent.controllee.isAtBottomOfLadder)
                    {
                        parent.timeout.FastForward();
                    }
                }

                // After 0.25 s, climbing in the same sign as the enemy's vertical offset ends the
                // climb so THINKING can choose again. This uses Position, not EyesPosition.
                float diffY = parent.detector.LastEnemyPosition.Y - parent.controllee.Position.Y;
                if (parent.timeout.Seconds > 0.25f && parent.detector.HasEnemyEverBeenSeen && parent.climbDirection * diffY > 0)
                {
                    parent.timeout.FastForward();
                }

                // Reversals caused by other humans on the ladder happen at most once per 0.5 s.
                if (game.Engine.time > (changeTime + 0.5))
                {
                    if (parent.controllee.isBelowHuman && !parent.controllee.isOnTopOfLadder)
                    {
                        parent.climbDirection = 1;
                        changeTime = game.Engine.time;
                    }
                    if (parent.controllee.isAboveHuman && !parent.controllee.IsGrounded && !parent.controllee.isAtBottomOfLadder)
                    {
                        parent.climbDirection = -1;
                        changeTime = game.Engine.time;
                    }
                }

                // Keeps the human from stopping at this ladder again as soon as it walks off.
                parent.continueWalkingNearLadder = true;
            }

            private void SetWalking()
            {
                float diffX = parent.detector.LastEnemyPosition.X - parent.controllee.EyesPosition.X;
                changeTime = -100;
                // Flees away from the last seen enemy when more than 4 units off horizontally;
                // otherwise the direction is random.
                if (parent.detector.HasEnemyEverBeenSeen && Math.Abs(diffX) > 4)
                {
                    int lastWalkDirection = parent.walkDirection;
                    if (game.Engine.time > changeTime + 0.5)
                    {
                        parent.walkDirection = -Math.Sign(diffX);
                    }

                    if (parent.walkDirection != lastWalkDirection)
                    {
                        changeTime = game.Engine.time;
                    }
                    // If the chosen way is against a wall, the human is cornered and becomes
                    // TERRIFIED at once; ScheduleImportant is used for this instead of Schedule.
                    if (parent.walkDirection > 0 && parent.controllee.isNearWallOnRight ||
                        parent.walkDirection < 0 && parent.controllee.isNearWallOnLeft)
                    {
                        parent.timeout.ScheduleImportant(0, ActionMode.TERRIFIED);
                        // When a ladder is usable at the start, the human walks past it instead of
                        // stopping to climb.
                        parent.continueWalkingNearLadder = parent.controllee.canClimb;
                    }
                    else
                    {
                        parent.timeout.Schedule(200, ActionMode.THINKING);
                        parent.continueWalkingNearLadder = parent.controllee.canClimb;
                    }
                }
                else
                {
                    parent.walkDirection = game.Random.NextDouble() >= 0.5 ? 1 : -1;

                    if (parent.walkDirection > 0 && parent.controllee.isNearWallOnRight ||
                        parent.walkDirection < 0 && parent.controllee.isNearWallOnLeft)
                    {
                        parent.timeout.ScheduleImportant(0, ActionMode.TERRIFIED);
                        parent.continueWalkingNearLadder = parent.controllee.canClimb;
                    }
                    else
                    {
                        parent.timeout.Schedule(200, ActionMode.THINKING);
                        parent.continueWalkingNearLadder = parent.controllee.canClimb;
                    }
                }

                parent.controllee.IsClimbing = false;
                parent.ResetValues();
            }

            /// <summary>
            /// Runs every frame while fleeing on foot and always sets isRunning. A wall ahead ends
            /// the walk. A usable ladder may end it when the enemy is more than 8 units away
            /// horizontally, and so may turning toward the enemy once the 0.5 s window has passed.
            /// </summary>
            private void ProcessWalking()
            {
                parent.aimX = parent.walkDirection;
                parent.x = parent.aimX;

                parent.isRunning = true;
                if (parent.walkDirection > 0 && parent.controllee.isNearWallOnRight)
                {
                    parent.walkDirection = 0;
                    parent.x = 0;
                    parent.timeout.FastForward();
                }
                if (parent.walkDirection < 0 && parent.controllee.isNearWallOnLeft)
                {
                    parent.walkDirection = 0;
                    parent.x = 0;
                    parent.timeout.FastForward();
                }

                // If the left side is free this sets +1, and otherwise -1 if the right side is
                // free.
                if (parent.walkDirection == 0)
                {
                    if (!parent.controllee.isNearWallOnLeft && !parent.controllee.isOnLeftEdge)
                    {
                        parent.walkDirection = 1;
                    }
                    else if (!parent.controllee.isNearWallOnRight && !parent.controllee.isOnRightEdge)
                    {
                        parent.walkDirection = -1;
                    }
                }

                // Uses the live EnemyPosition. When no ladder is usable or the enemy is close
                // horizontally, the continue flag is cleared, so the next ladder stops the human.
                if (parent.controllee.canClimb && Math.Abs(parent.detector.EnemyPosition.X - parent.controllee.EyesPosition.X) > 8)
                {
                    if (!parent.controllee.IsClimbing && !parent.continueWalkingNearLadder)
                    {
                        parent.walkDirection = 0;
                        parent.timeout.FastForward();
                    }
                }
                else
                {
                    parent.continueWalkingNearLadder = false;
                }

                var diffX = parent.detector.LastEnemyPosition.X - parent.controllee.EyesPosition.X;
                // Walking toward the last seen enemy (walkDirection × diffX > 0) ends the walk so
                // THINKING turns the human away.
                if (game.Engine.time > (changeTime + 0.5) && parent.detector.HasEnemyEverBeenSeen && (parent.walkDirection * diffX > 0))
                {
                    parent.timeout.FastForward();
                }
            }

            /// <summary>
            /// Used for TERRIFIED, THINKING and IDLE in panic. After 0.3 s, an enemy last seen
            /// within 160 units makes the human scream if the personality allows and end the
            /// action; otherwise it may breathe in panic.
            /// </summary>
            private void ProcessTerrified()
            {
                bool closeEnemy = (parent.detector.LastEnemyPosition -
                                   parent.controllee.EyesPosition).Length() < 160;
                if (parent.timeout.Seconds < 0.3f) return;
                if (closeEnemy)
                {
                    if (parent.personality.CanScream(game))
                    {
                        parent.controllee.Scream();
                    }
                    parent.timeout.FastForward();
                    return;
                }
                if (parent.personality.CanPanicBreath(game))
                {
                    parent.controllee.PanicBreathing();
                }
            }
        }

        /// <summary>
        /// Indexed by (int)mode, so every mode switch must go through values of BehaviorMode.
        /// </summary>
        private readonly HumanController.BehaviorController[] behaviors;

        public bool canDropWeapon;
        public bool isScientist;

        private bool vehiclesInitialized;

        /// <summary>
        /// The order must match the BehaviorMode members: NORMAL 0, PANIC 1, ARMED 2.
        /// </summary>
        public HumanController() 
        {
            behaviors = new BehaviorController[]
            {
                new NormalBehavior(this),
                new PanicBehavior(this),
                new ArmedBehavior(this)
            };
        }

        private BehaviorMode mode;
        private ActionMode actionMode;
        private bool continueWalkingNearLadder;

        /// <summary>
        /// True while a taunt sound drives the cautious armed behavior; cleared when the enemy is
        /// actually seen.
        /// </summary>
        private bool isTaunted;
        /// <summary>
        /// Unschedules any pending action, then sets mode and actionMode before calling Reset, so
        /// the behavior's setup already sees the target action. The previous mode is passed so
        /// PanicBehavior can tell a fresh entry from a re-entry. Calling it with the current mode
        /// runs Reset again.
        /// </summary>
        private void SetMode(BehaviorMode mode, ActionMode actionMode, bool scream = true, bool isTaunted = false)
        {
            timeout.Unschedule();

            this.isTaunted = isTaunted;
            var lastMode = this.mode;
            this.mode = mode;
            this.actionMode = actionMode;
            behaviors[(int)mode].Reset(lastMode, actionMode, scream, isTaunted);
        }

        /// <summary>
        /// When true and the human is neither climbing nor lying, the detector uses a field-of-view
        /// cone along the aim; otherwise it uses sight without the cone.
        /// </summary>
        private bool visionCone = true;
        private float distanceRandom = 1f;

        private EnemyDetector detector;
        /// <summary>
        /// A heard fear position waiting for fearPropagationTimer. Update turns it into PANIC when
        /// the timer finishes, and clears it when an enemy is actually detected.
        /// </summary>
        private Vector2? delayedFearPosition;
        private TimeTracker fearPropagationTimer;

        private TimeTracker firstSightTimeout;
        private TimeTracker defensiveTimeout;
        private TimeTracker walkToTargetUpdate;
        private TimeTracker hearSoundCooldown;
        private SweepVector2 aimSweep;

        /// <summary>
        /// A shared buffer taken from game.mainThreadBuffers; PropagatePanic clears it after each
        /// use.
        /// </summary>
        private List<Body> tmpBodies;

        /// <summary>
        /// walkDirection is -1, 0 or +1 and feeds x; climbDirection feeds y; alarm counts up to
        /// alarmThreshold.
        /// </summary>
        private int walkDirection;
        private int climbDirection;
        private int alarm;

        private bool isConfused;
        private bool initAfterLoad;

        private double confuseEndTime;
        /// <summary>
        /// Decremented every active Update; InteractWithObjects sets it to 10 whenever it raises
        /// the interaction flag.
        /// </summary>
        private int interactionCounter;

        /// <summary>
        /// Creates a new personality, then builds the runtime objects, and returns this so the call
        /// can be chained.
        /// </summary>
        public HumanController Initialize(GameSystem game, bool isScientist = false)
        {
            this.isScientist = isScientist;

            personality = new HumanPersonality(game);
            InitializeForLoad(game);

            return this;
        }

        /// <summary>
        /// Builds everything that is not saved: the game references in the behaviors, the trackers
        /// (0.2, 2, 10, 0.25 and 2 s), the detector with disarmed sight, and the two timeouts bound
        /// to SetActionMode and OnPropagateFear. Reset and Update dereference these, so this must
        /// run first, including after a load.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            for (int i = 0; i < behaviors.Length; i++)
            {
                behaviors[i].InitializeForLoad(game);
            }

            this.tmpBodies = game.mainThreadBuffers.bodies;

            this.firstSightTimeout = new TimeTracker(this.game.Engine, 0.2f);
            this.fearPropagationTimer = new TimeTracker(this.game.Engine, 2f);
            this.defensiveTimeout = new TimeTracker(this.game.Engine, 10f);
            this.walkToTargetUpdate = new TimeTracker(this.game.Engine, 0.25f);
            this.hearSoundCooldown = new TimeTracker(this.game.Engine, 2f);

            detector = new EnemyDetector(this.game,
                                         disarmedSight,
                                         0f,
                                         2f,
                                         (CollisionMask)0x881101,
                                         CollisionMask.BIOMASS,
                                         0.6981317f);
            // A fresh detector is created on every call, so the handler is attached once per
            // detector.
            detector.OnBeforeDetectEnemies += this.OnBeforeDetectEnemies;
            timeout = new Timeout<ActionMode>(this.game.Engine, this.SetActionMode);
            fearTimeout = new Timeout<Vector2>(this.game.Engine, this.OnPropagateFear);

            this.ResetValues();

            // The aim starts pointing along +X, and its current value moves toward target through
            // ProcessAsymptoticInUpdate.
            this.aimSweep = new SweepVector2(this.game.Engine, Vector2.UnitX, 6f);
        }

        /// <summary>
        /// Runs before each detection pass: the last attacker's target body and nearby criminals
        /// are added to the candidate bodies so they can be detected as enemies.
        /// </summary>
        private void OnBeforeDetectEnemies(List<Body> bodies)
        {
            if (this.controllee.lastAggressor != null)
            {
                bodies.Add(this.controllee.lastAggressor.GetTargetBody());
            }

            this.game.Level.Humans.AddCriminalsToSight(this.controllee, bodies);
        }

        /// <summary>
        /// Repeating the current action does nothing. The behavior runs its setup before actionMode
        /// is updated, so during setup it still sees the action being left.
        /// </summary>
        private void SetActionMode(ActionMode newState)
        {
            if (actionMode != newState)
            {
                behaviors[(int)mode].SetActionMode(newState);
                actionMode = newState;
            }
        }

        /// <summary>
        /// Needs an assigned controllee and otherwise only logs an error. It clears the alarm and
        /// inputs and starts calm thinking; the scream argument has no effect in NormalBehavior.
        /// </summary>
        public override void Reset()
        {
            if (controllee == null)
            {
                Out.Error("Controllee is not assigned to HumanController.");
                return;
            }

            this.isAlarmed = false;
            this.timeout.Unschedule();
            ResetValues();
            this.SetMode(BehaviorMode.NORMAL, ActionMode.THINKING, true);
        }

        /// <summary>
        /// Update derives isConfused from this time, which makes armed walking hold fire for one
        /// second.
        /// </summary>
        public void Confuse()
        {
            this.confuseEndTime = this.game.Engine.time + 1;
        }

        /// <summary>
        /// Places an imagined enemy 20 units to the side of any wall the human touches, on that
        /// wall's side.
        /// </summary>
        public void Burning()
        {
            if (controllee.isNearWallOnRight)
            {
                this.detector.ImagineEnemy(this.controllee.Position + new Vector2(20f, 0f));
            }
            if (this.controllee.isNearWallOnLeft)
            {
                this.detector.ImagineEnemy(this.controllee.Position + new Vector2(-20f, 0f));
            }
        }

        /// <summary>
        /// ImagineEnemy runs after SetMode, so the panic THINKING choice made during SetMode reads
        /// the detector's earlier enemy position.
        /// </summary>
        public void Panic(Vector2 monsterPos)
        {
            this.timeout.FastForward();
            ResetValues();
            this.SetMode(BehaviorMode.PANIC, ActionMode.THINKING);
            this.detector.ImagineEnemy(monsterPos);
        }

        /// <summary>
        /// Clears every per-frame input so a new action starts from neutral; the behaviors call it
        /// in their setup.
        /// </summary>
        private void ResetValues()
        {
            x = 0;
            y = 0;

            interaction = false;
            offensiveAction = false;
            utilityAction = false;

            isMoving = false;
            isRunning = false;

            isDroppingWeapon = false;
        }

        /// <summary>
        /// Does nothing without a controllee or while the controllee is in a vehicle. The order of
        /// steps matters: sight and detection come before the behavior step, the step before the
        /// mode decision and timeouts, and the final overrides (aim smoothing, stun, isMoving,
        /// chamber check) come last so they win.
        /// </summary>
        public override void Update()
        {
            if (this.controllee == null || this.controllee.Vehicle != null)
            {
                return;
            }
            // vehiclesInitialized is saved, so the nearby vehicle is mounted only once per human,
            // even across loads.
            if (!vehiclesInitialized)
            {
                vehiclesInitialized = true;
                controllee.MountNearbyVehicle();
            }

            this.UpdateActiveState(game, this.controllee.Position);

            if (initAfterLoad)
            {
                // lastMode equals mode here, so PanicBehavior does not scream on load.
                SetMode(mode, actionMode);
                initAfterLoad = false;
            }

            // Inactive humans only refresh sensors and keep neutral inputs; timers and behaviors
            // are not advanced.
            if (!isActive)
            {
                this.controllee.UpdateAISensors();
                this.ResetValues();
                return;
            }

            // The scream comes from CanScreamFromHearing, so SetMode gets scream false to avoid a
            // second check.
            if (this.delayedFearPosition.HasValue && this.fearPropagationTimer.IsFinished)
            {
                this.detector.ImagineEnemy(this.delayedFearPosition.Value);
                if (this.personality.CanScreamFromHearing(game))
                {
                    this.controllee.Scream();
                }
                this.SetMode(BehaviorMode.PANIC, ActionMode.THINKING, scream: false);

                this.delayedFearPosition = null;
            }

            if (interactionCounter > 0) interactionCounter--;

            if (walkToTargetUpdate.IsFinished) isRunning = false;

            this.defensiveAction = !this.defensiveTimeout.IsFinished;
            this.isConfused = game.Engine.time < this.confuseEndTime;
            detector.sightDimensions = this.controllee.IsArmored ? armedSight : disarmedSight;
            if (!this.controllee.IsClimbing)
            {
                if (this.visionCone && !this.controllee.IsLying)
                {
                    // Complex multiplication by the unit vector of (5, direction) rotates the aim
                    // by a small angle whose sign follows controllee.direction.
                    var lookDirection = new Vector2(aimX, aimY).SafeNormalize().ComplexMul(new Vector2(5, this.controllee.direction).SafeNormalize());
                    this.detector.UpdateSightWithFOV(this.controllee.EyesPosition, lookDirection);
                }
                else
                {
                    this.detector.UpdateSightNoFOV(this.controllee.EyesPosition, new Vector2(0.45f * this.controllee.direction, 0));
                }
            }
            else
            {
                this.detector.UpdateSightNoFOV(this.controllee.EyesPosition, Vector2.Zero);
            }

            // Saved before detection so a change from seen to lost can be caught; in ARMED mode
            // that change starts CAUTIOUS.
            bool wasDetected = detector.IsEnemyDetected;
            detector.DetectEnemies(controllee, controllee._Followable_AABB);


            if (mode == BehaviorMode.ARMED)
            {
                if (!detector.IsEnemyDetected && wasDetected)
                {
                    this.SetActionMode(ActionMode.CAUTIOUS);
                }

                // Once the 10 s defensive tracker finishes, an armed human stops being alarmed,
                // which lets PropagatePanic run for it again.
                if (!defensiveAction)
                {
                    isAlarmed = false;
                }
            }

            if (detector.IsEnemyDetected)
            {
                delayedFearPosition = null;
            }

            controllee.UpdateAISensors();

            // The behavior runs before ThinkAboutMonster and the timeouts, so a mode change or
            // fired action this frame first takes effect on the next frame's behavior step.
            behaviors[(int)mode].PlayActionMode(actionMode);
            ThinkAboutMonster();
            timeout.Update();
            fearTimeout.Update();

            this.PropagatePanic();
            InteractWithObjects();

            // Aim smoothing applies only with a weapon; unarmed behaviors write aimX directly.
            if (controllee.IsUsingWeapon)
            {
                aimSweep.ProcessAsymptoticInUpdate();
                aimX = aimSweep.current.X;
                aimY = aimSweep.current.Y;
            }

            // A stunned human that is not panicking runs in the daze direction while facing back,
            // overriding the behavior's inputs.
            if (controllee._Hurtable_IsStunned && mode != BehaviorMode.PANIC)
            {
                isRunning = true;
                x = controllee.dazeDirection;
                aimX = -controllee.dazeDirection;
                aimY = 0;
            }

            if (x != 0 || y != 0)
            {
                isMoving = true;
            }

            // Firing is suppressed outside a chamber whatever the behavior asked for.
            if (!isInChamber)
            {
                offensiveAction = false;
            }
        }

        /// <summary>
        /// Runs only when the engine's panicPropagator duty slot is on duty, and only for an
        /// unalarmed, unarmed human inside a chamber. It queries bodies in the part of sight inside
        /// the chamber. For each character or ragdoll body it raycasts from this human to the body
        /// and counts it only when Raycast returns false. An alarmed human controlled by a
        /// HumanController, or any ragdoll Part, then causes PANIC.
        /// </summary>
        private void PropagatePanic()
        {
            if (!this.game.Engine.dutySlots.panicPropagator.IsOnDuty())
            {
                return;
            }

            if (isAlarmed)
            {
                return;
            }
            if (this.controllee.IsUsingWeapon)
            {
                return;
            }

            Chamber chamber = this.game.Level.GetNewOrCurrentChamber(this.controllee.Position);
            if (chamber == null)
            {
                return;
            }

            AABB aabb = detector.Sight.GetIntersection(chamber.AABB);

            bool hasCrazyPeople = false;
            Layer layer = this.game.Level.ForegroundLayer;
            this.game.Physics.QueryBucket(AABBUtils.GetBucketSpan(ref aabb, layer.bucketsW, layer.bucketsH), this.tmpBodies);
            if (this.tmpBodies.Count > 0)
            {
                for (int i = 0, iLen = this.tmpBodies.Count; i < iLen; i++)
                {
                    var body = this.tmpBodies[i];
                    if ((body.collisionFlags & (CollisionMask.CHARACTER | CollisionMask.RAGDOLL)) != 0)
                    {
                        if (!this.game.Physics.Raycast(new Segment(this.controllee.Position, body.center.Position), out RaycastResult result))
                        {
                            if ((body.collisionFlags & CollisionMask.CHARACTER) != 0)
                            {
                                if (body is PlatformerBody platformerBody && 
                                    platformerBody.userData is Human human && 
                                    human != this.controllee)
                                {
                                    if (human._HasBrain_Brain.Controller is HumanController humanController &&
                                        humanController.isAlarmed &&
                                        !this.controllee.IsUsingWeapon)
                                    {
                                        hasCrazyPeople = true;
                                    }
                                }
                            }
                            if ((body.collisionFlags & CollisionMask.RAGDOLL) != 0 &&
                                body.userData is Part)
                            {
                                hasCrazyPeople = true;
                            }
                        }
                    }
                }
                // The buffer is shared, so it must be emptied before other code uses it.
                this.tmpBodies.Clear();

                if (hasCrazyPeople)
                {
                    this.SetMode(BehaviorMode.PANIC, ActionMode.THINKING);                
                }
            }
        }

        /// <summary>
        /// Raises interaction for a single Update and then waits 10 Updates, since Update
        /// decrements the counter before this runs. When the brain cannot interact, the counter
        /// stays 0 and the check repeats every frame.
        /// </summary>
        private void InteractWithObjects()
        {
            interaction = false;

            if (this.interactionCounter != 0 || !this.controllee._HasBrain_Brain.CanInteract)
            {
                return;
            }

            interaction = true;
            this.interactionCounter = 10;
        }

        /// <summary>
        /// Doors call these two around an interaction: ask first, then record it so the same door
        /// is not toggled again at once.
        /// </summary>
        public bool CanInteractWithDoor(PlainDoor door)
        {
            return doorInteraction.CanInteract(this.game.Engine.time, door, this);
        }

        public void RememberInteractionWithDoor(PlainDoor door)
        {
            doorInteraction.RememberInteraction(this.game.Engine.time, door, this);
        }

        /// <summary>
        /// Draws the detector, a cross at the current aim point, and the current action name above
        /// the human.
        /// </summary>
        public override void DrawDebug(BatchManager batches)
        {
            PixelBatch pixelBatch = batches.pixelBatch;
            detector.DrawDebug(pixelBatch);

            pixelBatch.PutCross(this.controllee.DisplayEyesPosition + this.aimSweep.current, Color.Lime, 8f);

            batches.BeginText();

            batches.DrawText(
                this.game.Engine.Localization.DefaultFont,
                actionMode.ToString(),
                this.controllee._Followable_Position(batches.lerp),
                Color.White
            );

            batches.EndText();
        }

        /// <summary>
        /// A human with a weapon, not dropping it, is moved into ARMED only when not already there,
        /// so its behavior is not reset every frame. An unalarmed human counts up while an enemy is
        /// visible and down otherwise. Starting from 0, the 61st counted frame with the enemy in
        /// sight triggers PANIC, whose Reset sets isAlarmed and stops further calls.
        /// </summary>
        private void ThinkAboutMonster()
        {
            if (this.controllee.IsUsingWeapon && !this.isDroppingWeapon)
            {
                if (mode != BehaviorMode.ARMED)
                {
                    this.SetMode(BehaviorMode.ARMED, ActionMode.THINKING);
                }
            }
            else
            {
                if (!this.isAlarmed)
                {
                    if (this.detector.IsEnemyDetected)
                    {
                        if (alarm < alarmThreshold)
                        {
                            alarm++;
                            return;
                        }
                        this.SetMode(BehaviorMode.PANIC, ActionMode.THINKING);
                    }
                    else
                    {
                        if (alarm > 0)
                        {
                            alarm--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Armed humans react only once per hearSoundCooldown, except to taunts. A GUN sound stops
        /// them and aims toward it with the vertical part scaled to 10%. Other sounds, when no
        /// enemy is visible, place an imagined enemy within 25 units and start CAUTIOUS. Unarmed
        /// humans turn fright sounds into delayed panic.
        /// </summary>
        public void HearSound(Vector2 position, float intensity, AISoundType soundType)
        {
            if (this.hearSoundCooldown.IsFinished || soundType == AISoundType.SCARING_TAUNT)
            {
                if (this.controllee.IsUsingWeapon)
                {
                    switch (soundType)
                    {
                        default:
                            if (!this.detector.IsEnemyDetected)
                            {
                                position += game.Random.InsideUnitCircle() * 25f;
                                this.detector.ImagineEnemy(position);
                                SetMode(BehaviorMode.ARMED, ActionMode.CAUTIOUS, false, isTaunted: soundType == AISoundType.SCARING_TAUNT);
                            }
                            break;
                        case AISoundType.GUN:
                            walkDirection = 0;
                            aimSweep.target = (position - this.controllee.EyesPosition).SafeNormalize();
                            aimSweep.target.Y *= 0.1f;
                            break;
                    }
                }
                // The cooldown starts on any accepted sound, armed or not, and also holds the
                // armed walking aim.
                this.hearSoundCooldown.Set();
            }

            if (!this.controllee.IsUsingWeapon)
            {
                switch (soundType)
                {
                    // A terrifying sound panics the human after 0.1 to 0.2 s, through Update.
                    case AISoundType.TERRIFYING:
                        this.delayedFearPosition = position;
                        this.fearPropagationTimer.Set(this.game.Random.NextFloatRange(0.1f, 0.2f));
                        break;
                    case AISoundType.HUMAN_SCREAM:
                    case AISoundType.TERRIFYING_TENTACLE:
                    case AISoundType.SCARING_TAUNT:
                        // Screams, tentacle sounds and taunts first wait 0.2 s, then
                        // OnPropagateFear adds another 0.5 to 2 s, so fear spreads with a delay.
                        this.fearTimeout.ScheduleImportant(0.2, position);
                        break;
                }
            }
            else
            {
                if (soundType == AISoundType.TERRIFYING_TENTACLE)
                {
                    isAlarmed = true;
                    walkDirection = 0;
                    position += game.Random.InsideUnitCircle() * 40f;
                    var direction = (position - this.controllee.EyesPosition).SafeNormalize();
                    // Aims only when Y/X is below 0.5. For example, (0.8, 0.6) gives 0.75 and
                    // keeps the old aim, while (-0.8, 0.6) gives -0.75 and aims.
                    if (direction.Y / direction.X < 0.5f)
                    {
                        aimSweep.target = direction;
                        aimSweep.target.Y = 0.1f;
                    }
                }
            }
        }

        /// <summary>
        /// Ignored once the human holds a weapon; otherwise it replaces any pending fear position
        /// and restarts fearPropagationTimer with a new 0.5 to 2 s delay.
        /// </summary>
        private void OnPropagateFear(Vector2 fearPropagationPosition)
        {
            if (!this.controllee.IsUsingWeapon)
            {
                this.delayedFearPosition = fearPropagationPosition;
                this.fearPropagationTimer.Set(this.game.Random.NextFloatRange(0.5f, 2));
            }
        }
    }
}
