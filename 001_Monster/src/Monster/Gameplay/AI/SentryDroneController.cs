/*
 * Controls a sentry drone that drifts on a random heading, turns away after collisions, and flees
 * from a remembered threat, then locks on and fires when it spots a monster. Spotting goes through
 * the drone's own DetectMonster. Once the drone is alarmed, a narrow-cone EnemyDetector refines
 * the remembered target during a 1.5 s shooting delay, after which offensiveAction stays on until
 * the 3 s alarm runs out. Each alarmed tick restarts a 2 s cooldown that must finish before the
 * drone can be alarmed again, and damage cancels the whole sequence.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using System;
using Monster.SaveState;
using Monster.Gameplay.Objects;

namespace Monster.Gameplay.AI
{
    public class SentryDroneController : AIController<SentryDrone>, ISaveable
    {
        public class Data : DataModel<SentryDroneController>
        {
            [BindData(DataBindMode.PRE_INIT)] public int visibilityFrames;
            /// <summary>
            /// These two timers are bound POST_INIT, matching that their TimeTracker objects are
            /// created only in InitializeForLoad.
            /// </summary>
            [BindData(DataBindMode.POST_INIT)] public CopiedData.TimeTracker alarmedCooldown;
            [BindData(DataBindMode.POST_INIT)] public CopiedData.TimeTracker shootingDelay;

            public override void OnSave(DataInstances instances, SentryDroneController ai)
            {
                SaveData(instances, ai);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, SentryDroneController ai)
            {
                LoadData(instances, game, ai);
            }
        }

        private GameSystem system;
        private EnemyDetector coneModeDetector;
        private Vector2 detectedPosition = Vector2.Zero;
        private Vector2 lastRememberedPosition = Vector2.Zero;
        private Vector2 lastRememberedVelocity = Vector2.Zero;
        private Handle<GameObject> detectedEnemy;
        private TimeTracker alarmedCooldown;
        private TimeTracker shootingDelay;
        private TimeTracker afterShootingCooldown;
        private TimeTracker duckProgress;
        public SentryDroneController()
        {
        }
        public SentryDroneController Initialize(GameSystem system)
        {
            InitializeForLoad(system);
            return this;
        }
        public void InitializeForLoad(GameSystem system)
        {
            this.system = system;
            // Reset draws from system.Random, so system must be assigned before it.
            this.Reset();
            this.coneModeDetector = new EnemyDetector(
                system,
                new Vector2(200, 200),
                0.0f,
                1.0f,
                CollisionMask.HUMAN | CollisionMask.MONSTER | CollisionMask.TURRET | CollisionMask.ALIEN | CollisionMask.CRAWLER,
                CollisionMask.BIOMASS,
                MathF.PI / 18.0f
            );
            this.alarmedCooldown = new TimeTracker(system.Engine, 3.0f);
            this.afterShootingCooldown = new TimeTracker(system.Engine, 2.0f);
            this.shootingDelay = new TimeTracker(system.Engine, 1.5f);
            this.duckProgress = new TimeTracker(system.Engine, 0.25f);
        }

        public override void DrawDebug(BatchManager batches)
        {
            batches.pixelBatch.PutLine(controllee.Position, controllee.Position + new Vector2(x, y) * 30, Color.Yellow);
            coneModeDetector.DrawDebug(batches.pixelBatch);
        }
        public override void Reset()
        {
            ResetValuesToDefault();
            Vector2 dir = system.Random.OnUnitCircle();
            x = dir.X;
            y = dir.Y;
        }
        public override void Update()
        {
            Vector2 aimDirection;
            // After a collision the heading becomes PropelDirection rotated by the angle of (1,
            // r), with r in [-1, 1], so up to 45 degrees either way.
            if (controllee.Collided)
            {
                Vector2 normal = controllee.PropelDirection.ComplexMul(
                    new Vector2(1, system.Random.NextFloatRange(-1, 1)).SafeNormalize()
                );
                this.x = normal.X;
                this.y = normal.Y;
            }

            if (!duckProgress.IsFinished)
            {
                isRunning = true;
            }
            else
            {
                isRunning = false;
            }

            // Damage cancels any alarm, finishes both timers and resets the drone's detector; the
            // aim stays as it was.
            if (controllee.IsDamaged)
            {
                isAlarmed = false;
                this.shootingDelay.Finish();
                this.alarmedCooldown.Finish();
                controllee.ResetDetector();
                return;
            }

            // While an enemy is remembered, the drone tries to move away from its last known
            // position.
            if (detectedEnemy.Value != null)
            {
                PerformDucking(lastRememberedPosition);
            }

            defensiveAction = false;
            // Utility is on during the second half of the after-shooting cooldown, which is 1 s to
            // 2 s after the last alarmed tick.
            utilityAction = afterShootingCooldown.Progress > 0.5f;
            if (!isAlarmed)
            {
                // DetectMonster runs before the cooldown check, so it still updates the remembered
                // position while the cooldown blocks the alarm; the handle is then cleared.
                if (controllee.DetectMonster(out detectedEnemy, ref lastRememberedPosition) && afterShootingCooldown.IsFinished)
                {
                    isAlarmed = true;
                    alarmedCooldown.Set();
                    shootingDelay.Set();
                    aimDirection = (lastRememberedPosition - controllee.Position).SafeNormalize();
                    controllee.SetLaserDirection(aimDirection, coneModeDetector.Fov);
                }
                else
                {
                    detectedEnemy = Handle<GameObject>.NULL;
                }
                offensiveAction = false;
                aimDirection = (lastRememberedPosition - controllee.Position).SafeNormalize();
            }
            else
            {
                if (alarmedCooldown.IsFinished)
                {
                    detectedEnemy = Handle<GameObject>.NULL;
                    isAlarmed = false;
                    controllee.ResetDetector();
                    aimDirection = (lastRememberedPosition - controllee.Position).SafeNormalize();
                }
                else
                {
                    Vector2 position = controllee.Position;
                    // Aims at where the target will be, one velocity step past its remembered
                    // position.
                    Vector2 transitionDirection = (lastRememberedPosition + lastRememberedVelocity - position).SafeNormalize();

                    // While the hold is below 1, the aim sweeps instead. The angle is clamp(2h -
                    // 1, 0, 1) * PI: it stays 0 up to h = 0.5, reaches PI/2 at h = 0.75 and nears
                    // PI as h nears 1. It is rotated by holdAngle, and the remembered point is
                    // placed 100 units along it.
                    if (controllee.HoldProgress < 1)
                    {
                        float angle = EngineMath.Clamp((controllee.HoldProgress * 2 - 1), 0.0f, 1.0f) * MathF.PI;
                        this.lastRememberedVelocity = Vector2.Zero;
                        transitionDirection = controllee.holdAngle.ComplexMul(new Vector2(
                            MathF.Cos(angle),
                            MathF.Sin(angle)
                        )).SafeNormalize();

                        lastRememberedPosition = position + transitionDirection * 100;
                    }

                    // The cone tracks only during the shooting delay, so the aim freezes on the
                    // last seen position once firing starts.
                    if (!shootingDelay.IsFinished)
                    {
                        coneModeDetector.UpdateSightWithFOV(position, transitionDirection);
                        coneModeDetector.DetectEnemies(controllee, controllee.AABB);
                        if (coneModeDetector.IsEnemyDetected)
                        {
                            this.lastRememberedPosition = coneModeDetector.EnemyPosition;
                            this.lastRememberedVelocity = coneModeDetector.EnemyVelocity;
                        }
                    }

                    // Utility is on during the delay, defensive after its first 10% (0.15 s), and
                    // offensive once the delay has run.
                    utilityAction = !shootingDelay.IsFinished;
                    defensiveAction = shootingDelay.Progress > 0.1f;
                    offensiveAction = shootingDelay.IsFinished;

                    // Restarted on every alarmed tick, so the 2 s cooldown counts from the end of
                    // the alarm.
                    afterShootingCooldown.Set();

                    aimDirection = transitionDirection;
                    controllee.SetLaserDirection(aimDirection, coneModeDetector.Fov);
                }

            }
            this.aimX = aimDirection.X;
            this.aimY = aimDirection.Y;
        }

        /// <summary>
        /// Reacts only to threats within 200 units: the drone heads straight away and restarts the
        /// 0.25 s duck timer that makes it run. A wall within 60 units ahead turns the move along
        /// the wall, using the hit normal rotated 90 degrees. When the dot of the flee direction
        /// and that normal is below 0.3, the drone tries one perpendicular and then the opposite
        /// one, and reverses if both are blocked.
        /// </summary>
        private void PerformDucking(Vector2 position)
        {
            Vector2 drone = controllee.Position;
            if ((drone - position).Length() > 200) return;

            Vector2 dir = (drone - position).SafeNormalize();
            x = dir.X;
            y = dir.Y;

            this.duckProgress.Set();
            if (system.Physics.Raycast(new Segment(drone, drone + dir * 60), out RaycastResult result))
            {
                x = -result.normal.Y;
                y = result.normal.X;
                if (Vector2.Dot(dir, result.normal) < 0.3f)
                {
                    if (system.Physics.Raycast(new Segment(drone, drone + dir * 60), out result))
                    {
                        Vector2 tangent = new Vector2(-dir.Y, dir.X);
                        if (!system.Physics.Raycast(new Segment(drone, drone + tangent * 60), out result))
                        {
                            x = tangent.X;
                            y = tangent.Y;
                            return;
                        }

                        x = result.normal.X;
                        y = result.normal.Y;
                        if (!system.Physics.Raycast(new Segment(drone, drone - tangent * 60), out result))
                        {
                            x = -tangent.X;
                            y = -tangent.Y;
                            return;
                        }

                        x = -dir.X;
                        y = -dir.Y;
                    }
                }
            }
        }
    }
}
