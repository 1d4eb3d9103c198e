/*
 * Drives a crewed mech that paces along its platform, turns at ledges and walls, and switches
 * between waiting, walking and attacking. Update runs the EnemyDetector first. ProcessMode then
 * sets movement and actions for the current mode, and after that any timed switch that SetMode
 * stored in nextMode and nextModeTime fires. A five-second detection timer, restarted by sight or
 * sound, keeps the mech alarmed and defensive, and firstDetected delays attacks until an enemy has
 * been known for two seconds. The aim is smoothed through targetAim and copied into aimX and aimY
 * at the end of each Update.
 */
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Graphics;
using Monster.Scene;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace Monster.Gameplay.AI
{
    public class MechController : AIController<Mech>
    {
        enum Mode
        {
            NONE,
            WALK,
            ATTACK,
            WAIT
        }

        private readonly GameSystem game;
        private readonly EnemyDetector detector;
        private readonly TimeTracker directionChangeTimer;

        private double firstDetected = -9.223372036854775E+11, lastModeChange = Double.NegativeInfinity, nextModeTime = Double.PositiveInfinity;
        private readonly TimeTracker detectionTimer;
        private int walkDirection;
        private int searchingCounter;
        private Mode nextMode, mode;
        private SweepVector2 targetAim;

        public MechController(GameSystem game, Mech controllee)
        {
            this.game = game;
            this.detector = new EnemyDetector(
                game,
                HumanController.armedSight,
                0.25f,
                0.5f,
                CollisionMask.HUMAN | CollisionMask.MONSTER | CollisionMask.TURRET | CollisionMask.ALIEN | CollisionMask.CRAWLER,
                CollisionMask.BIOMASS,
                MathF.PI
            );
            // Before each detection pass, the crew's last aggressor and whatever
            // Humans.AddCriminalsToSight adds for that crew member join the candidate bodies, so
            // the mech reacts to enemies its crew knows about.
            this.detector.OnBeforeDetectEnemies += OnBeforeDetectEnemies;
            this.targetAim = new SweepVector2(game.Engine, Vector2.Zero, speed: 2.5f);

            // Reset runs before controllee is assigned and touches only controller fields; the
            // lines after it then replace the direction and aim with the mech's current facing.
            Reset();

            this.controllee = controllee;

            this.walkDirection = controllee.Direction;
            this.aimX = walkDirection;
            this.targetAim.Set(new Vector2(walkDirection, 0));
            SetMode(Mode.WAIT);

            directionChangeTimer = new TimeTracker(game.Engine, 1.0f);
            detectionTimer = new TimeTracker(game.Engine, 5.00f);
        }

        private void OnBeforeDetectEnemies(List<Body> bodies)
        {
            if (controllee.FirstPassenger is Human crew)
            {
                if (crew.lastAggressor != null)
                {
                    bodies.Add(crew.lastAggressor.GetTargetBody());
                }
                game.Level.Humans.AddCriminalsToSight(crew, bodies);
            }
        }

        public override void DrawDebug(BatchManager batches)
        {
        }

        public override void Reset()
        {
            this.walkDirection = 0;
            this.lastModeChange = Double.PositiveInfinity;
            this.nextModeTime = Double.PositiveInfinity;
            this.nextMode = mode = Mode.NONE;
            this.targetAim.Set(Vector2.UnitX);
            this.offensiveAction = false;
            this.x = this.y = 0.0f;
            this.aimX = 1.0f;
            this.aimY = 0.0f;
            this.searchingCounter = 0;
        }
        private void SetMode(Mode newMode)
        {
            switch (newMode)
            {
                // NONE is treated as WALK. Walking has no timed follow-up, so it ends only through
                // DetectEdge or a detection in ProcessMode.
                case Mode.NONE:
                case Mode.WALK:
                    {
                        newMode = Mode.WALK;
                        nextMode = Mode.NONE;
                        nextModeTime = Double.PositiveInfinity;
                        DetectEdge();
                        break;
                    }
                case Mode.WAIT:
                    {
                        // From WAIT the mech attacks after 1.8-2.0 s if an enemy is detected right
                        // now, and otherwise resumes walking after 2.5 s.
                        nextMode = detector.IsEnemyDetected ? Mode.ATTACK : Mode.WALK;
                        nextModeTime = game.Engine.time + (detector.IsEnemyDetected ? game.Random.NextFloatRange(1.8f, 2.0f) : 2.50f);
                        break;
                    }
                case Mode.ATTACK:
                    {
                        // After 1.5 s of attacking, a coin flip picks WAIT or WALK; ProcessMode
                        // may push this time back while the mech is still alarmed.
                        nextMode = game.Random.NextFloat() >= 0.5f ? Mode.WAIT : Mode.WALK;
                        nextModeTime = game.Engine.time + 1.5;
                        break;
                    }
            }
            lastModeChange = game.Engine.time;
            this.mode = newMode;
        }
        public void ProcessAiming()
        {
            targetAim.ProcessAsymptotic();
        }
        /// <summary>
        /// Recomputes the movement and action outputs from scratch each tick, so a mode that sets
        /// nothing leaves the mech still and passive.
        /// </summary>
        private void ProcessMode()
        {
            x = y = 0.0f;
            offensiveAction = false;
            defensiveAction = false;

            Vector2 lastDetectedEnemyPos = detector.LastEnemyPosition;
            int dir = walkDirection;

            // Defensive while the detection timer runs, which is up to five seconds after the last
            // sighting or heard sound.
            defensiveAction = !detectionTimer.IsFinished;

            if (detector.IsEnemyDetected)
            {
                // firstDetected is reset only when a new alarm starts, so the two-second delay
                // counts from the first sighting of an episode, not the latest one.
                if (detectionTimer.IsFinished)
                {
                    this.firstDetected = game.Engine.time;
                }
                detectionTimer.Set();
            }

            switch (mode)
            {
                case Mode.NONE:
                    {
                        SetMode(Mode.WAIT);
                        break;
                    }
                case Mode.ATTACK:
                    {
                        // Fires only once the enemy has been known for over two seconds and the
                        // smoothed aim is within about 45.6 degrees of the enemy direction (dot
                        // above 0.7). While still alarmed but off target, the mode end is pushed 3
                        // s ahead, so the mech keeps attacking while its aim sweeps round.
                        if(game.Engine.time - firstDetected > 2.0 && Vector2.Dot((detector.LastEnemyPosition - controllee._Followable_ChamberPosition).SafeNormalize(), targetAim.current.SafeNormalize()) > 0.7f)
                        {
                            offensiveAction = isActive;
                            defensiveAction = false;
                        }else if (!detectionTimer.IsFinished)
                        {
                            nextModeTime = game.Engine.time + 3.0;
                        }

                        // The mech keeps walking while attacking and still turns at edges.
                        x = walkDirection;
                        DetectEdge();
                        break;
                    }
                case Mode.WALK:
                    {
                        if (detector.IsEnemyDetected && game.Engine.time - firstDetected > 2.0)
                        {
                            SetMode(Mode.ATTACK);
                        }
                        else
                        {
                            // Aim resets to straight ahead only when not alarmed, so during an
                            // alert the search logic below keeps control of it.
                            if (detectionTimer.IsFinished)
                                targetAim.target = new Vector2(walkDirection * 100.0f, 0.0f);

                            x = walkDirection;
                            DetectEdge();
                        }
                        break;
                    }
                case Mode.WAIT:
                    {
                        if (detector.IsEnemyDetected && game.Engine.time - firstDetected > 2.0)
                        {
                            SetMode(Mode.ATTACK);
                        }
                        // Aim returns forward only after the mech has stood still for more than a
                        // second since the last mode change.
                        if (detectionTimer.IsFinished && game.Engine.time - lastModeChange > 1.0)
                        {
                            targetAim.target = new Vector2(walkDirection * 100.0f, 0.0f);
                        }
                        x = 0.0f;
                        break;
                    }
            }

            // For the first 20% of the detection timer (one second) the aim tracks the last enemy
            // position. After that the mech searches, shifting the aim target by a random 128-unit
            // offset on every 41st tick, because the post-increment check trips when the counter
            // reads 40 and then restarts at 0.
            if (!detectionTimer.IsFinished)
            {
                if (detectionTimer.Progress > 0.2f)
                {
                    if (searchingCounter++ == 40)
                    {
                        searchingCounter = 0;
                        targetAim.target += game.Random.OnUnitCircle() * 128.0f;
                    }
                }
                else
                {
                    targetAim.target = detector.LastEnemyPosition - controllee._Followable_ChamberPosition;
                    if (directionChangeTimer.IsFinished)
                    {
                        aimX = (lastDetectedEnemyPos.X - controllee._Followable_ChamberPosition.X) > 0 ? 1 : -1; // to look behind, look at targetAim.target rather than aimX, aimY
                        directionChangeTimer.Set();
                    }
                }
                isAlarmed = true;
            }
            else
            {
                isAlarmed = false;
                searchingCounter = 0;
            }

            // walkDirection changed this tick because DetectEdge turned the mech round, so the
            // direction-change timer restarts.
            if (dir != walkDirection)
            {
                directionChangeTimer.Set();
            }
        }
        /// <summary>
        /// Walking into a left ledge or wall stops the mech in WAIT and turns it right, and the
        /// right side mirrors this. A direction of 0 is simply set to face away from the edge, with
        /// no wait.
        /// </summary>
        private void DetectEdge()
        {
            if (controllee.isOnLeftEdge || controllee.IsWallOnLeft)
            {
                if (walkDirection == -1)
                {
                    SetMode(Mode.WAIT);
                    this.x = 0.0f;
                }
                walkDirection = 1;
            }
            if (controllee.isOnRightEdge || controllee.IsWallOnRight)
            {
                if (walkDirection == 1)
                {
                    SetMode(Mode.WAIT);
                    this.x = 0.0f;
                }
                walkDirection = -1;
            }
        }

        /// <summary>
        /// Sets both the smoothed aim and the output aim, skipping the sweep, so this mech points
        /// the same way as other at once.
        /// </summary>
        public void MatchAim(Controller other)
        {
            targetAim.Set(new Vector2(other.aimX, other.aimY));
            this.aimX = other.aimX;
            this.aimY = other.aimY;
        }

        public override void Update()
        {
            UpdateActiveState(game, controllee._Followable_ChamberPosition);

            // An unmanned or destroyed mech stands still and takes no actions; its horizontal aim
            // is left as it was.
            if (controllee.SeatsOccupied == 0 || controllee.IsDestroyed)
            {
                x = y = aimY = 0.0f;
                offensiveAction = false;
                defensiveAction = false;
                return;
            }

            if (isActive)
            {
                // Sight is centred on the chamber and offset 0.4 units towards the mech's facing.
                detector.UpdateSightNoFOV(controllee._Followable_ChamberPosition, new Vector2(0.4f * controllee.Direction, 0.0f));
                detector.DetectEnemies(controllee, controllee._Followable_AABB);
            }
            else offensiveAction = defensiveAction = false;
            // ProcessMode runs even when inactive, so mode timers and edge turning go on; only
            // detection is skipped.
            ProcessMode();

            // check if time to switch modes
            if (game.Engine.time >= nextModeTime)
            {
                SetMode(nextMode);
            }

            this.aimX = targetAim.current.X;
            this.aimY = targetAim.current.Y;

            // Actions are allowed only while isInChamber holds; movement and aim are kept.
            if (!isInChamber)
            {
                offensiveAction = false;
                defensiveAction = false;
            }
        }

        /// <summary>
        /// A sound works like a sighting: the detector gets an imagined enemy at the position and
        /// the detection timer restarts. A new episode starts only if the mech was not already
        /// alarmed.
        /// </summary>
        public void DetectEnemy(Vector2 position) // from sound
        {
            detector.ImagineEnemy(position);
            if (detectionTimer.IsFinished)
            {
                this.firstDetected = game.Engine.time;
            }
            detectionTimer.Set();
        }

        /// <summary>
        /// Intensity and fear are not used, so every sound counts as an enemy position.
        /// </summary>
        public void HearSound(Vector2 position, float intensity, bool inflictsFear)
        {
            DetectEnemy(position);
        }
    }
}
