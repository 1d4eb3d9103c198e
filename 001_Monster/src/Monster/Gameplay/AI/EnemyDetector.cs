/*
 * Each frame, the owner calls UpdateSightNoFOV or UpdateSightWithFOV to place the sight box, and
 * then DetectEnemies to pick the nearest hostile, living, unobscured body inside it. When a
 * sighting begins, the detection window's start is pushed back by the lag. While the enemy stays
 * seen, the window's end keeps being extended, so IsEnemyDetected turns true only after the lag
 * and then holds for at least the minimum duration. The handle of the seen part and a separate
 * bomb-target handle persist between calls. When the part handle is lost, the bomb target is asked
 * for a new part near the last known position.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;

namespace Monster.Gameplay.AI
{
    public class EnemyDetector
    {
        private readonly GameSystem game;

        /// <summary>
        /// True on every call that finds a target, before the lag has passed; IsEnemyDetected is
        /// the lagged counterpart.
        /// </summary>
        public bool IsEnemyBeingDetected { get; private set; }
        public bool DetectedInvisible { get; private set; }

        public bool IsEnemyDetected { get; private set; }
        public bool IsEnemyInSightArea { get; private set; }

        public bool HasEnemyEverBeenSeen { get; private set; }
        public Vector2 EnemyPosition { get; private set; }
        public Vector2 LastEnemyPosition { get; private set; }
        public Vector2 EnemyVelocity { get; private set; }

        /// <summary>
        /// Set by whichever UpdateSight method ran last, and decides whether DetectEnemies and
        /// DrawDebug use the cone.
        /// </summary>
        private bool usesFOV;

        /// <summary>
        /// Returning false rejects a candidate that has already passed the line-of-sight raycast.
        /// </summary>
        public delegate bool CustomTestDelegate(Body body, Vector2 centerPosition, ref EnemyDetectorTestResult testResult);
        public CustomTestDelegate CustomTest;

        private Handle seenEnemyPart;
        private Body seenEnemyBody;

        private double detectStartTime;
        private double detectEndTime;

        private AABB sightAABB;

        public bool detectInvisible = false;
        public bool detectDuringCameraSweep = false;

        public AABB Sight { get { return sightAABB; } }
        public Vector2 Fov { get { return fov; } }
        public Handle DetectedEnemyPart { get { return seenEnemyPart; } }

        private readonly CollisionMask levelMask;
        private readonly CollisionMask enemyMask;

        private Camera camera;
        private Vector2 eyesPosition;
        private Vector2 centerPosition;
        private Vector2 fov;
        private Vector2 liveFovA;
        private Vector2 liveFovB;

        public Vector2 sightDimensions;
        /// <summary>
        /// Kept only so DrawDebug can show the most recent raycast.
        /// </summary>
        private Vector2 lastRaycastPosition;

        private readonly float minDetectionDuration;
        private readonly float detectionLag;
        /// <summary>
        /// Set to 4 on each sighting and lowered by one on each call without one. detectStartTime
        /// is only reset once it reaches 0, so a gap of up to four calls does not restart the lag.
        /// </summary>
        private int monsterDetectCooloff;

        /// <summary>
        /// A shared buffer from the game's main-thread buffers, filled by the bucket query and
        /// cleared after each pass.
        /// </summary>
        private readonly List<Body> tmpBodies;
        
        public delegate void BeforeDetectEnemiesEvent(List<Body> bodies);

        /// <summary>
        /// Lets subscribers edit the queried bodies before any filtering runs.
        /// </summary>
        public event BeforeDetectEnemiesEvent OnBeforeDetectEnemies;

        public EnemyDetector(GameSystem game, Vector2 sightDimensions, float detectionLag, float minDetectedDuration,
            CollisionMask levelMask = CollisionMask.ENEMY_SIGHT_OBSTACLES,
                CollisionMask enemyMask = CollisionMask.CHARACTERS, float fovAngle = MathF.PI)
        {
            this.game = game;
            tmpBodies = game.mainThreadBuffers.bodies;

            this.levelMask = levelMask;
            this.enemyMask = enemyMask;
            this.sightDimensions = sightDimensions;
            minDetectionDuration = minDetectedDuration;
            this.detectionLag = detectionLag;

            IsEnemyBeingDetected = false;
            IsEnemyDetected = false;
            IsEnemyInSightArea = false;
            HasEnemyEverBeenSeen = false;
            EnemyPosition = Vector2.Zero;
            // Unit vector of fovAngle; UpdateSightWithFOV combines it with the facing direction to
            // build the two cone edges.
            fov = new Vector2(MathF.Cos(fovAngle), MathF.Sin(fovAngle));
            sightAABB = new AABB();

            camera = game.Camera;
        }

        /// <summary>
        /// Sets a last known position without a seen-part handle; the detection flags and window
        /// are left unchanged.
        /// </summary>
        public void ImagineEnemy(Vector2 position)
        {
            LastEnemyPosition = position;
            EnemyVelocity = Vector2.Zero;
            HasEnemyEverBeenSeen = true;
        }

        public void UpdateSightNoFOV(Vector2 eyesPosition, Vector2 offset)
        {
            this.eyesPosition = eyesPosition;
            // The offset is a fraction of the box size, e.g. dimensions (200,100) and offset
            // (0.5,0) put the center 100 units along X from the eyes.
            centerPosition = eyesPosition + new Vector2(sightDimensions.X * offset.X, sightDimensions.Y * offset.Y);
            sightAABB.Update(centerPosition, sightDimensions.X, sightDimensions.Y);
            usesFOV = false;
        }

        public void UpdateSightWithFOV(Vector2 eyesPosition, Vector2 direction)
        {
            this.eyesPosition = eyesPosition;
            centerPosition = eyesPosition;
            // liveFovB is direction ComplexMul fov, and liveFovA uses fov with Y negated; these
            // two edges bound the cone.
            liveFovB = fov.ComplexMul(direction);
            liveFovA = new Vector2(fov.X, -fov.Y).ComplexMul(direction);
            sightAABB.Update(eyesPosition, sightDimensions.X, liveFovA, liveFovB);
            usesFOV = true;
        }

        public void DetectEnemies(GameObject owner, AABB ownAABB)
        {
            // Including the owner's own box means bodies touching the owner are queried and, as
            // shown below, pass even when outside the cone.
            sightAABB.UpdateAdd(ownAABB);

            // Returning here leaves every flag exactly as the previous call set it.
            if (!game.Engine.dutySlots.enemyDetector.IsOnDuty() || game.SecondsSinceStart < 2)
                return;
            
            // Off camera, or during an AI-disabled sweep, targeting is cleared. IsEnemyDetected is
            // still recomputed from the stored window, so a detection already under way lasts
            // until detectEndTime.
            if (!ownAABB.Overlaps(camera.BoundsWithinChamber) ||
                (camera.sweep.IsFlagSetAndSweeping(CameraSweepFlag.AI_DISABLED) && !detectDuringCameraSweep)
                )
            {
                CleanUp();
                IsEnemyInSightArea = false;
                IsEnemyBeingDetected = false;
                DetectedInvisible = false;
                
                IsEnemyDetected = game.Engine.time >= detectStartTime && game.Engine.time <= detectEndTime;
                return;
            }

            // BombTarget whenever detected has to refresh enemy part every time, no matter if monster is the one that realized
            
            if (!seenEnemyPart.IsValid)
            {
                // The part is gone but the bomb target remains, so a new part is requested near
                // LastEnemyPosition; it is adopted only if it has a body.
                if (detectedBombTargetEnemy.IsValid)
                {
                    var body = detectedBombTargetEnemy.Value._BombTarget_GetNewPart(null, LastEnemyPosition);
                    if ((body.interfaces & Interface.HAS_BODY) == Interface.HAS_BODY)
                    {
                        seenEnemyPart = new Handle(body);
                        seenEnemyBody = body._HasBody_OwnBody;
                    }
                }
                else
                {
                    CleanUp();
                }
            }
            else if (!detectedBombTargetEnemy.IsValid)
            {
                CleanUp();
            }

            
            // Holds a squared distance, compared against LengthSquared below.
            float nearestEnemyDistance = float.PositiveInfinity;
            Level level = game.Level;
            game.Physics.QueryBucketUnique(
                AABBUtils.GetBucketSpan(ref sightAABB, level.ForegroundLayer.bucketsW, level.ForegroundLayer.bucketsH)
                , enemyMask
                , tmpBodies
            );

            OnBeforeDetectEnemies?.Invoke(tmpBodies);

            GameObject seenCharacterPotential = null;
            Body seenCharacterBodyPotential = null;

            for (int i = 0, length = tmpBodies.Count; i < length; i++)
            {
                Body otherBody = tmpBodies[i];
                // Skips bodies with no owner object, the owner itself, and non-aggressive
                // affiliations.
                if (otherBody.userData == null || otherBody.userData == owner ||
                    !Affiliations.IsAggressive(owner.Affiliation, otherBody.userData.Affiliation)) continue;
                AABB otherBodyAABB = otherBody.AABB;
                if (!otherBodyAABB.Overlaps(sightAABB)) continue;
                Vector2 direction = eyesPosition - otherBody.center.Position;

                // A body outside the cone is skipped unless it overlaps the owner's own box.
                if (usesFOV &&
                    !EngineMath.IsVectorBetweenVectorsNonReflex(-direction, liveFovA, liveFovB) &&
                    !otherBodyAABB.Overlaps(ownAABB)
                ) continue;

                float distanceSquared = direction.LengthSquared();

                // Checking distance before the raycast spares farther candidates the raycast cost.
                if (distanceSquared >= nearestEnemyDistance) continue;

                // Casts from the eyes to the body's center against levelMask; a hit means the body
                // is hidden.
                bool isObscured = IsBodyObscured(otherBody);

                EnemyDetectorTestResult testResult = new EnemyDetectorTestResult();
                
                if (isObscured) continue;
                if (CustomTest != null && !CustomTest(otherBody, centerPosition, ref testResult)) continue;

                GameObject testEntity = otherBody.userData;

                bool invisible = false;
                bool detect = true;
                

                
                // Camouflaged bodies are rejected while invisible unless detectInvisible is set.
                if ((testEntity.interfaces & Interface.CAMOUFLAGE) == Interface.CAMOUFLAGE)
                {
                    invisible = testEntity._Camouflage_IsInvisible;
                    if (invisible && !detectInvisible)
                    {
                        detect = false;
                    }
                }

                if (!detect) continue;

                // Only living hurtable objects become candidates. An invisible one that gets here
                // has its invisibility bypassed and DetectedInvisible set.
                if (
                    testEntity != null &&
                        (testEntity.interfaces & Interface.HURTABLE) == Interface.HURTABLE &&
                        !testEntity._Hurtable_IsDead
                    )
                {
                    if (invisible)
                    {
                        testEntity._Camouflage_BypassInvisibility(false);
                        DetectedInvisible = true;
                    }

                    seenCharacterPotential = testEntity;
                    seenCharacterBodyPotential = otherBody;
                    nearestEnemyDistance = distanceSquared;
                }
            }
            
            // Cleared so the shared buffer is empty for its next user.
            tmpBodies.Clear();
            IsEnemyInSightArea = false;

            // The handle is replaced only when the nearest candidate differs from the current
            // part; finding none clears all targeting.
            if (seenEnemyPart.Value != seenCharacterPotential)
            {
                if (seenCharacterPotential == null)
                {
                    CleanUp();
                }
                else
                {
                    seenEnemyPart = new Handle(seenCharacterPotential);
                    seenEnemyBody = seenCharacterBodyPotential;
                    // Defaults to the seen part. If both it and its target object are bomb
                    // targets, the target object is tracked instead, so a later call can ask it
                    // for a new part.
                    detectedBombTargetEnemy = seenEnemyPart;
                    
                    if ((seenCharacterPotential.interfaces & Interface.BOMB_TARGET) == Interface.BOMB_TARGET)
                    {
                        var seenCharacter = seenCharacterPotential._BombTarget_TargetObject;
                        if ((seenCharacter.interfaces & Interface.BOMB_TARGET) == Interface.BOMB_TARGET)
                        {
                            detectedBombTargetEnemy = new Handle(seenCharacter);
                        }
                    }
                }
            }
            
            
            
            if (seenEnemyPart.Value != null)
            {
                HasEnemyEverBeenSeen = true;
                IsEnemyInSightArea = true;
                
                EnemyPosition = seenEnemyBody.center.Position;
                EnemyVelocity = seenEnemyBody.center.Velocity;
                LastEnemyPosition = EnemyPosition;

                // Example with lag 0.5 and minimum 1.0: first seen at t=10 gives start 10.5 and
                // end 11.5; seen again at t=10.1 keeps start 10.5 and moves end to 11.6.
                if (monsterDetectCooloff == 0)
                {
                    detectStartTime = game.Engine.time + detectionLag;
                }
                monsterDetectCooloff = 4;
                IsEnemyBeingDetected = true;
                detectEndTime = game.Engine.time + detectionLag + minDetectionDuration;


            }
            else
            {
                // DetectedInvisible and IsEnemyBeingDetected drop at once, but IsEnemyDetected
                // stays true until the stored window ends.
                if (monsterDetectCooloff > 0) monsterDetectCooloff--;
                DetectedInvisible = false;
                IsEnemyBeingDetected = false;
            }

            IsEnemyDetected = game.Engine.time >= detectStartTime && game.Engine.time <= detectEndTime;
        }

        /// <summary>
        /// Resets flags and handles but keeps the positions, the detection window and the cooloff
        /// counter.
        /// </summary>
        private void CleanUp()
        {
            IsEnemyInSightArea = false;
            IsEnemyBeingDetected = false;
            DetectedInvisible = false;
            IsEnemyDetected = false;
            seenEnemyPart = Handle.NULL;
            detectedBombTargetEnemy = Handle.NULL;
            seenEnemyBody = null;
        }


        /// <summary>
        /// Records the target for DrawDebug and returns whether the raycast hit level geometry.
        /// </summary>
        public bool IsBodyObscured(Body seenMonsterPart, out RaycastResult result)
        {
            lastRaycastPosition = seenMonsterPart.center.Position;

            return game.Physics.Raycast(new Segment(eyesPosition, seenMonsterPart.center.Position), levelMask, out result);
        }

        public bool IsBodyObscured(Body seenMonsterPart)
        {
            return IsBodyObscured(seenMonsterPart, out var result);
        }

        /// <summary>
        /// Lime while a target is seen, red otherwise; the raycast line is always red.
        /// </summary>
        public void DrawDebug(PixelBatch batch)
        {
            Color color = IsEnemyBeingDetected ? Color.Lime : Color.Red;

            sightAABB.DrawDebug(batch, color);

            if (usesFOV)
            {
                batch.PutLine(eyesPosition, eyesPosition + liveFovA * sightDimensions.X, color);
                batch.PutLine(eyesPosition, eyesPosition + liveFovB * sightDimensions.X, color);
            }

            batch.PutLine(eyesPosition, lastRaycastPosition, Color.Red);

            if (IsEnemyInSightArea)
            {
                batch.PutLine(eyesPosition, EnemyPosition, color);
            }

            // Marks the last known position, which can also come from ImagineEnemy.
            batch.PutCross(LastEnemyPosition, color, 16);
        }

        /// <summary>
        /// Passed by ref to CustomTest, created fresh for each candidate.
        /// </summary>
        public struct EnemyDetectorTestResult
        {
            public Gameplay.Objects.MonsterNode nodeDetected;
            public GameObject characterDetected;
        }


        //need own code for bomb target detection
        private Handle detectedBombTargetEnemy;
    }
}
