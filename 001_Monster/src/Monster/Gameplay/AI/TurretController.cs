/*
 * Drives a turret: while idle it sweeps its aim back and forth across a scan arc. When its
 * EnemyDetector reports a target, it leads the shot and sets offensiveAction. Angles are integers
 * in big degrees, with angleLoop as a full turn. InitializeForLoad derives the arc midpoint, the
 * sweep limit, the target-range edges and the detector from the stored angles and radius, so those
 * must be set first, as Initialize does. Update steps through inactive, attacking with a warm-up,
 * alarmed for a cool-off after the target is lost, then sweeping again from where it last aimed.
 */
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Runtime.CompilerServices;
using CarrionJson;
using FMOD;

namespace Monster.Gameplay.AI
{
    public class TurretController : AIController<Turret>, ISaveable
    {
        /// <summary>
        /// Fields bound for save and load; their names match the controller's own fields.
        /// </summary>
        public class Data : DataModel<TurretController>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public int visibilityFrames;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref controllee;
            [BindData(DataBindMode.PRE_INIT)]
            public int scanAngleStart;
            [BindData(DataBindMode.PRE_INIT)]
            public int scanAngleEnd;
            [BindData(DataBindMode.PRE_INIT)]
            public int currentAngle;
            [BindData(DataBindMode.PRE_INIT)]
            public int scanDirection;
            [BindData(DataBindMode.PRE_INIT)]
            public int rotationSpeed;
            [BindData(DataBindMode.PRE_INIT)]
            public float distanceRadius;

            public override void OnSave(DataInstances instances, TurretController ai) => SaveData(instances, ai);
            public override void OnLoad(DataInstances instances, GameSystem game, TurretController ai) => LoadData(instances, game, ai);
        }

        /// <summary>
        /// The delays are in the same units as game.Engine.time; fov is 21 degrees expressed in
        /// radians.
        /// </summary>
        const double attackWarmupDelay = 0.2;
        const double attackInvisibleWarmupDelay = 2f;
        const double alarmCooloffDelay = 2f;
        const float fov = 21f * MathF.PI / 180f;

        bool wasAttacking;
        bool wasDetectingInvisible;
        EnemyDetector detector;
        GameSystem game;

        //these are in big degrees (* 10000)
        const int bigDeg = 10000;
        const float invBigDeg = 1f / bigDeg;
        const float radToBigDeg = 57.29577812602232f * bigDeg;
        const float bigDegToRad = 1f / radToBigDeg;
        /// <summary>
        /// One full turn, 3,600,000 big degrees.
        /// </summary>
        const int angleLoop = 360 * bigDeg;

        int scanAngleStart;
        int scanAngleEnd;
        int currentAngle;
        int middleAngle;
        float angleSpan;
        float angleLimit;
        double attackWarmupTime;
        double alarmCooloffTime;
        /// <summary>
        /// Big degrees moved per sweeping Update; Initialize's default of 10 is 0.001 degree per
        /// Update.
        /// </summary>
        int rotationSpeed = 50;
        int scanDirection = 1;

        /// <summary>
        /// Current aim direction, eased toward targets by UpdateAim and normalized at the end of
        /// each Update.
        /// </summary>
        Vector2 aim;
        Vector2 targetRangeA;
        Vector2 targetRangeB;
        Vector2 fovAngle;
        
        float distanceRadius;                // This is how big the radius of the enemy detection is

        public Vector2 FovAngle => fovAngle;
        public Vector2 EnemyPosition => detector.EnemyPosition;

        public TurretController()
        {
        }

        /// <summary>
        /// The fields are assigned before InitializeForLoad because it derives the midpoint, limits
        /// and detector from them. A negative initAngle starts the sweep at the arc midpoint.
        /// </summary>
        public TurretController Initialize(GameSystem game, int scanAngleStart, int scanAngleEnd, int initAngle = -1, int initDirection = 1, int rotationSpeed = 10, float distanceRadius = 900)
        {
            this.distanceRadius = distanceRadius;
            this.rotationSpeed = rotationSpeed;

            this.scanAngleStart = scanAngleStart;
            this.scanAngleEnd = scanAngleEnd;
            scanDirection = initDirection;
            InitializeForLoad(game);
            if (initAngle >= 0)
                currentAngle = initAngle;
            else
                currentAngle = middleAngle;
            return this;
        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            // Midpoint of the arc measured counter-clockwise from scanAngleStart to scanAngleEnd,
            // in big degrees.
            middleAngle = (int)EngineMath.AngleLerpCCW(scanAngleStart, scanAngleEnd, 0.5f, 360f * bigDeg);

            // The detection area is distanceRadius on each side; DetectionTest narrows the
            // candidates further.
            detector = new EnemyDetector(game, new Vector2(distanceRadius, distanceRadius), 0, 0, CollisionMask.ENEMY_SIGHT_OBSTACLES, CollisionMask.BIOMASS, fov)
            {
                CustomTest = DetectionTest,
                detectInvisible = false
            };
            fovAngle = new Vector2(MathF.Cos(TurretController.fov), MathF.Sin(TurretController.fov));

            // The arc edges are pulled in by fov so a target counts only where the cone can reach
            // it; fov is in radians and is converted to big degrees before it is applied.
            targetRangeA = new Vector2(MathF.Cos((scanAngleStart + TurretController.fov * radToBigDeg) * bigDegToRad), MathF.Sin((scanAngleStart + TurretController.fov * radToBigDeg) * bigDegToRad));
            targetRangeB = new Vector2(MathF.Cos((scanAngleEnd - TurretController.fov * radToBigDeg) * bigDegToRad), MathF.Sin((scanAngleEnd - TurretController.fov * radToBigDeg) * bigDegToRad));
            angleSpan = EngineMath.AngleBetweenCCW(scanAngleStart * bigDegToRad, scanAngleEnd * bigDegToRad, EngineMath.fTAU);
            // Distance from the midpoint to the arc end; Update uses it as the sweep's turning
            // threshold on either side.
            angleLimit = EngineMath.AngleBetweenCCW(middleAngle, scanAngleEnd, angleLoop);
        }

        /// <summary>
        /// Rejects bodies farther than distanceRadius from center. It then keeps only those whose
        /// direction from the turret lies between targetRangeA and targetRangeB.
        /// </summary>
        public bool DetectionTest(Body b, Vector2 center, ref EnemyDetector.EnemyDetectorTestResult result)
        {
            if ((b.center.Position - center).Length() > distanceRadius)
                return false;
            return EngineMath.IsVectorBetweenVectors(b.center.Position - controllee.Position, targetRangeA, targetRangeB);
        }

        public override void DrawDebug(BatchManager batches)
        {
            detector.DrawDebug(batches.pixelBatch);

            // The debug lines show the two narrowed arc edges, each 1000 units long.
            batches.pixelBatch.PutLine(controllee.Position, controllee.Position + targetRangeA * 1000, Color.Yellow);
            batches.pixelBatch.PutLine(controllee.Position, controllee.Position + targetRangeB * 1000, Color.Yellow);
        }

        public override void Reset()
        {

        }

        public override void Update()
        {
            UpdateActiveState(game, controllee.Position);
            // When off or outside the active chamber, the turret neither fires nor moves its aim.
            if (!isInChamber || !controllee.CircuitNode.IsOn)
            {
                offensiveAction = false;
                return;            }

            detector.DetectEnemies(controllee, controllee.AABB);
            if(detector.IsEnemyDetected)
            {
                // Aims where a bullet at bulletSpeed would meet the moving enemy; with no
                // solution, offensiveAction, the alarm and the warm-up are left unchanged this
                // frame.
                if (EngineMath.AimProjectileAtMovingTarget(controllee.bulletSpeed, controllee.Position, detector.EnemyPosition, detector.EnemyVelocity, out var targetAim, out _))
                {
                    var target = targetAim.SafeNormalize();
                    // A smoothing of 0.2 moves the aim a fifth of the way toward the target each
                    // Update.
                    UpdateAim(target, (float)attackWarmupDelay);
                    var detectingInvisible = detector.DetectedInvisible;

                    // The warm-up restarts on first alarm and whenever invisible detection starts
                    // or stops; invisible targets get the longer delay of 2.
                    if (!isAlarmed || detectingInvisible != wasDetectingInvisible)
                        attackWarmupTime = game.Engine.time + (detector.DetectedInvisible ? attackInvisibleWarmupDelay : TurretController.attackWarmupDelay);
                    wasDetectingInvisible = detectingInvisible;

                    isAlarmed = true;
                    // aimX and aimY still hold the aim written at the end of the previous Update.
                    // Firing needs that aim within 0.1 of the new target direction and the warm-up
                    // to have passed.
                    offensiveAction = (new Vector2(aimX, aimY) - target).Length() < 0.1f && game.Engine.time >= attackWarmupTime;
                    // Each sighting pushes the alarm's end alarmCooloffDelay ahead of now.
                    alarmCooloffTime = game.Engine.time + alarmCooloffDelay;
                    wasAttacking = true;
                }
            }
            else
            {
                wasDetectingInvisible = false;
                if (wasAttacking)
                {
                    // Converts the last attack aim back to big degrees so the sweep resumes from
                    // where the turret pointed.
                    currentAngle = (int)(Math.Atan2(aim.Y, aim.X) * radToBigDeg);
                    wasAttacking = false;
                }

                // While still alarmed, the sweep pauses and the aim holds.
                if (!isAlarmed)
                {
                    var testAngleU = currentAngle + rotationSpeed * scanDirection;

                    if (scanDirection > 0)
                    {
                        // When the next step lies more than angleLimit past the midpoint, the
                        // angle snaps to scanAngleEnd and the sweep reverses, playing the rotate
                        // sound.
                        if (EngineMath.AngleDifferenceWithSide(testAngleU, middleAngle, angleLoop) < -angleLimit)
                        {
                            controllee.RotateSound();
                            scanDirection = -1;
                            currentAngle = scanAngleEnd;
                        }
                        else
                        {
                            currentAngle = testAngleU;
                        }
                    }
                    else
                    {
                        // Mirror case for the negative direction, snapping to scanAngleStart.
                        if (EngineMath.AngleDifferenceWithSide(testAngleU, middleAngle, angleLoop) > angleLimit)
                        {
                            controllee.RotateSound();
                            scanDirection = 1;
                            currentAngle = scanAngleStart;
                        }
                        else
                        {
                            currentAngle = testAngleU;
                        }
                    }
                    

                    var radAngle = currentAngle * bigDegToRad;
                    // A smoothing of 1 snaps the aim straight to the sweep angle.
                    UpdateAim(new Vector2(MathF.Cos(radAngle), MathF.Sin(radAngle)), 1);
                }

                offensiveAction = false;
                // The alarm ends once engine time reaches alarmCooloffTime.
                isAlarmed = game.Engine.time < alarmCooloffTime;
            }

            aimX = aim.X;
            aimY = aim.Y;

            aim = aim.SafeNormalize();
            // The detector's sight cone follows the normalized aim.
            detector.UpdateSightWithFOV(controllee.Position, aim);
        }

        /// <summary>
        /// Moves aim toward target by the given fraction. Example: aim (1,0), target (0,1) and
        /// smoothing 0.2 give (0.8,0.2).
        /// </summary>
        private void UpdateAim(Vector2 target, float smoothing)
        {
            var aimAdd = (target - aim) * smoothing;

            aim += aimAdd;
        }
    }
}
