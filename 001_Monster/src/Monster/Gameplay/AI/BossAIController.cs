/*
 * Steers a Monster through a frame-by-frame state machine and writes its choices into the
 * inherited Controller outputs: x, y, aimX, aimY, isMoving and the interaction and action flags.
 * The generic base keeps the controller active while the controllee has been in the camera's
 * current chamber within the last 240 updates. When the controller is inactive, Update only clears
 * the interaction flags. When it is active, Update first refreshes the enemy detector and then
 * dispatches on the StateTracker state. MOVEMENT wanders and reacts to obstacles, and a detected
 * enemy leads to ATTACK or a USE state. Holding an object leads to TOSS_AROUND, then EAT, then
 * back to MOVEMENT.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.SaveState;
using Monster.Gameplay.Objects;
using Monster.Gameplay.Logic;
using Monster.Physics.Bodies;
using Monster.Graphics;
using System;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.AI
{
    public abstract class AIController<T> : Controller
    {
        /// <summary>
        /// The object this controller steers; subclasses read its position, bounds and skills every
        /// update.
        /// </summary>
        public T controllee;
        /// <summary>
        /// Updates left before the controller goes inactive; refilled to 240 whenever the
        /// controllee is seen in the current chamber.
        /// </summary>
        protected int visibilityFrames;
        public bool isActive;
        protected bool isInChamber;

        protected AIController()
        {
            aimMode = ControllerAimMode.ATTACHED_AIM;
        }

        /// <summary>
        /// Point test: the controllee counts as inside only if the camera has a current chamber
        /// whose AABB contains the position; a null chamber means outside.
        /// </summary>
        protected void UpdateActiveState(GameSystem system, Vector2 position)
        {
            var chamber = system.Camera.CurrentChamber;
            isInChamber = chamber != null && chamber.AABB.Contains(position);
            if (isInChamber)
                visibilityFrames = 240;
            UpdateActiveState();
        }

        /// <summary>
        /// Box variant of the same check using overlap, so a controllee only partly inside the
        /// chamber still counts.
        /// </summary>
        protected void UpdateActiveState(GameSystem system, AABB aabb)
        {
            var chamber = system.Camera.CurrentChamber;
            isInChamber = chamber != null && chamber.AABB.Overlaps(aabb);
            if (isInChamber)
                visibilityFrames = 240;
            UpdateActiveState();
        }

        /// <summary>
        /// Counts down one step per call. After the last update inside the chamber the counter runs
        /// 239, 238, ... 0 with isActive still true, so the controller keeps running for 239
        /// updates and turns off on the 240th.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void UpdateActiveState()
        {
            if (visibilityFrames > 0)
            {
                visibilityFrames--;
                isActive = true;
            }
            else
                isActive = false;
        }
    }

    public class BiomassAIController : AIController<Monster.Gameplay.Objects.Monster>
    {
        public static readonly Vector2 sight = new Vector2(450, 450);
        private readonly GameSystem game;
        private readonly EnemyDetector detector;
        private readonly Common.StateTracker<BiomassAIState> stateTracker;
        private readonly Common.TimeTracker randomMovementTimer;
        private readonly Common.TimeTracker attackCooldownTimer;
        /// <summary>
        /// These two timers make ATTACK alternate between charging and backing off; see
        /// ProcessAttack.
        /// </summary>
        private readonly Common.TimeTracker attackTimeout;
        private readonly Common.TimeTracker runningAwayTimeout;

        public BiomassAIController(GameSystem game, Monster.Gameplay.Objects.Monster monster)
        {
            this.game = game;
            this.controllee = monster;
            // Candidates must pass HostilityTest as well as the collision masks to count as
            // enemies.
            detector = new EnemyDetector(game, sight, 1, 1, CollisionMask.CAMERA | CollisionMask.MONSTER_BODY | CollisionMask.MOUTH, CollisionMask.MONSTER_NODE | CollisionMask.FAR_MONSTER_PART, MathF.Tau * 0.5f)
            {
                CustomTest = HostilityTest
            };

            randomMovementTimer = new Common.TimeTracker(game.Engine, 1.5f);
            attackCooldownTimer = new Common.TimeTracker(game.Engine, 2);
            attackTimeout = new Common.TimeTracker(game.Engine, 5);
            runningAwayTimeout = new Common.TimeTracker(game.Engine, 3);
            stateTracker = new Common.StateTracker<BiomassAIState>(game.Engine, BiomassAIState.MOVEMENT);

            aimMode = ControllerAimMode.ATTACHED_AIM;
        }

        /// <summary>
        /// Accepts any body that is not a MonsterNode and stores the node in result for the
        /// detector. A node is rejected when its parent's class has every flavor bit this monster
        /// has. With no flavor bits at all the AND gives zero, so every MonsterNode is rejected.
        /// </summary>
        private bool HostilityTest(Body body, Vector2 centerPosition, ref EnemyDetector.EnemyDetectorTestResult result)
        {
            result.nodeDetected = body.userData as MonsterNode;
            var flavorClass = controllee.ClassSkills.CurrentClass & MonsterClass.FLAVOR;
            return result.nodeDetected == null || !((result.nodeDetected.parent.ClassSkills.CurrentClass & flavorClass) == flavorClass);
        }

        public override void Reset()
        {

        }

        public override void Update()
        {
            UpdateActiveState(game, controllee.AABB);
            stateTracker.Update();
            // Cleared every frame, so these flags are true only in frames where a USE state sets
            // them.
            defensiveAction = false;
            offensiveAction = false;
            // When inactive, only the interaction flags are cleared; x, y, aim and isMoving keep
            // their last values.
            if (isActive)
            {
                detector.UpdateSightNoFOV(controllee.RootPartPosition, Vector2.Zero);
                detector.DetectEnemies(controllee, controllee.AABB);

                switch (stateTracker.CurrentState)
                {
                    case BiomassAIState.MOVEMENT:
                        ProcessMovement();
                        break;

                    case BiomassAIState.ATTACK:
                        ProcessAttack();
                        break;

                    case BiomassAIState.USE_DEFENSIVE:
                        // After 120 frames the state falls back to MOVEMENT, but this frame still
                        // presses interaction. The grab check runs afterwards, so when an object
                        // is held, TOSS_AROUND is the later SetState call.
                        if (stateTracker.stateFrames > 120)
                            stateTracker.SetState(BiomassAIState.MOVEMENT);
                        interaction = interactionTrigger = true;
                        defensiveAction = true;
                        if(controllee.ClassSkills.GrabSkill.IsHoldingAnObject)
                            stateTracker.SetState(BiomassAIState.TOSS_AROUND);
                        break;

                    case BiomassAIState.USE_OFFENSIVE:
                        if (stateTracker.stateFrames > 120)
                            stateTracker.SetState(BiomassAIState.MOVEMENT);
                        interaction = interactionTrigger = true;
                        offensiveAction = true;
                        if (controllee.ClassSkills.GrabSkill.IsHoldingAnObject)
                            stateTracker.SetState(BiomassAIState.TOSS_AROUND);
                        break;

                    case BiomassAIState.TOSS_AROUND:
                        ProcessTossAround();
                        break;

                    case BiomassAIState.EAT:
                        ProcessEat();
                        break;

                    // Nothing in this class enters RUNAWAY; in that state the outputs are left
                    // untouched.
                    case BiomassAIState.RUNAWAY:
                        break;
                }
            }
            else
                interaction = interactionTrigger = false;
        }

        /// <summary>
        /// Losing the enemy ends the attack. Otherwise the monster charges while attackTimeout
        /// runs. It then backs away with its aim still on the enemy until runningAwayTimeout ends
        /// and attackTimeout is restarted.
        /// </summary>
        private void ProcessAttack()
        {
            if(!detector.IsEnemyDetected)
            {
                stateTracker.SetState(BiomassAIState.MOVEMENT);
                return;
            }

            var dir = detector.EnemyPosition - controllee.EatingPartPosition;
            dir = dir.SafeNormalize();

            if (!attackTimeout.IsFinished)
            {
                // Interaction is held off for the first 15 frames in the state, so the charge
                // starts before interaction is pressed.
                interaction = interactionTrigger = stateTracker.stateFrames > 15;
                aimX = dir.X;
                aimY = dir.Y;
                x = dir.X;
                y = dir.Y;
                isMoving = true;
                if (controllee.ClassSkills.GrabSkill.IsHoldingAnObject)
                    stateTracker.SetState(BiomassAIState.TOSS_AROUND);
                // Restarted on every charging frame, so the retreat timer only starts counting
                // once charging stops, and the retreat then lasts its full duration.
                runningAwayTimeout.Set();
            }
            else
            {
                interaction = interactionTrigger = false;
                aimX = dir.X;
                aimY = dir.Y;
                x = -dir.X;
                y = -dir.Y;
                isMoving = true;
                if (runningAwayTimeout.IsFinished)
                    attackTimeout.Set();
            }
        }

        /// <summary>
        /// Any detected enemy hands this frame to UseRandomStrategy. Otherwise a new heading is
        /// picked each time randomMovementTimer expires, and a short raycast ahead turns the
        /// monster away from surfaces it runs into.
        /// </summary>
        private void ProcessMovement()
        {
            if (detector.IsEnemyDetected)
            {
                UseRandomStrategy();
                return;
            }

            if(randomMovementTimer.IsFinished)
            {
                interaction = interactionTrigger = false;
                var currentDir = new Vector2(aimX, aimY);
                // A zero aim, as ProcessEat leaves it, has no direction to turn, so a fresh random
                // unit heading is used instead.
                if (currentDir.LengthSquared() == 0)
                    currentDir = game.Random.OnUnitCircle();
                else
                {
                    // Turns the current heading by combining it with a vector whose second
                    // component is random, then renormalizes it to unit length.
                    var additional = new Vector2(1, game.Random.NextFloatRange(-20, 20));
                    currentDir = currentDir.ComplexMul(additional).SafeNormalize();
                }
                aimX = currentDir.X;
                aimY = currentDir.Y;
                x = aimX;
                y = aimY;
                randomMovementTimer.Set();
                isMoving = true;
            }

            var start = controllee.RootPartPosition;
            var direction = new Vector2(x, y);

            // The ray is 40 times the length of (x, y), so each halving below also shortens it:
            // 40, then 20, then 10.
            if(game.Physics.Raycast(new Segment(start, start + direction * 40), CollisionMask.OBSTACLES | CollisionMask.STATIC_OBSTACLE, out var result))
            {
                if(result.body != null && (result.body.collisionFlags & CollisionMask.STATIC_OBSTACLE) != 0)
                {
                    // A static obstacle ahead becomes an imagined enemy at its center, and
                    // RemoveObstacle then picks a state to deal with it.
                    detector.ImagineEnemy(result.body.center.Position);
                    var obstacle = result.body.userData as Obstacle;
                    RemoveObstacle(obstacle);
                }

                // Only surfaces that face against the motion by more than 0.2 count. x and y are
                // halved on every such frame until the timer restores a unit heading, and aim
                // turns to the surface normal with a random deviation.
                if(Vector2.Dot(result.normal, direction) < -0.2f)
                {
                    var newDirection = result.normal.ComplexMul(new Vector2(1, game.Random.NextFloatRange(-100, 100))).SafeNormalize();
                    x *= 0.5f;
                    y *= 0.5f;
                    aimX = newDirection.X;
                    aimY = newDirection.Y;
                }
            }
        }

        /// <summary>
        /// An obstacle with Strength above 1 leads to USE_OFFENSIVE when the offensive skill is
        /// ENFORCER_OFFENSIVE. A null obstacle counts as strength 0 and, like every other case,
        /// falls through to UseRandomStrategy.
        /// </summary>
        private void RemoveObstacle(Obstacle o)
        {
            if((o?.Strength ?? 0) > 1)
            {
                var skill = controllee.ClassSkills.CurrentSkillProfile.Offensive;
                if(skill != null && skill.upgradeType == SkillUpgradeType.ENFORCER_OFFENSIVE)
                {
                    stateTracker.SetState(BiomassAIState.USE_OFFENSIVE);
                    return;
                }
            }
            UseRandomStrategy();
        }

        /// <summary>
        /// If NextDouble is uniform in [0, 1), ATTACK is picked about 60% of the time and each USE
        /// state about 20%.
        /// </summary>
        private void UseRandomStrategy()
        {
            if (game.Random.NextDouble() > 0.4)
                stateTracker.SetState(BiomassAIState.ATTACK);
            else
            {
                var rng = game.Random.NextDouble() > 0.5 ? BiomassAIState.USE_DEFENSIVE : BiomassAIState.USE_OFFENSIVE;
                stateTracker.SetState(rng);
            }
        }

        /// <summary>
        /// Holds still with the object. After 30 frames a detected enemy sends it to ATTACK, and
        /// after 120 frames it moves on to EAT.
        /// </summary>
        private void ProcessTossAround()
        {
            if (stateTracker.stateFrames > 30 && detector.IsEnemyDetected)
            {
                stateTracker.SetState(BiomassAIState.ATTACK);
                attackCooldownTimer.Set();
                return;
            }

            if (stateTracker.stateFrames > 120)
            {
                stateTracker.SetState(BiomassAIState.EAT);
                attackCooldownTimer.Set();
                return;
            }

            isMoving = false;
            // Every 30 frames the aim swings a quarter turn to one side, mixed 70/30 with a random
            // unit vector. Multiples of 60 flip the sign, so frame 30 uses +1, frame 60 uses -1,
            // frame 90 uses +1 again.
            if(stateTracker.stateFrames % 30 == 0)
            {
                var dir = (stateTracker.stateFrames % 60 == 0 ? -1 : 1);
                var newDir = (new Vector2(-aimY, aimX) * dir * 0.7f) + (game.Random.OnUnitCircle() * 0.3f);
                newDir = newDir.SafeNormalize();
                aimX = newDir.X;
                aimY = newDir.Y;
            }
        }

        /// <summary>
        /// Leaves after 80 frames, or as soon as GrabSkill reports the body is not edible. Zeroing
        /// the aim here makes the next heading change in MOVEMENT pick a random direction.
        /// </summary>
        private void ProcessEat()
        {
            if (stateTracker.stateFrames > 80 || !controllee.ClassSkills.GrabSkill.IsBodyEdible)
            {
                stateTracker.SetState(BiomassAIState.MOVEMENT);
                attackCooldownTimer.Set();
                return;
            }

            aimX = 0;
            aimY = 0;
            isMoving = false;
        }

        public override void DrawDebug(BatchManager batches)
        {
            detector.DrawDebug(batches.pixelBatch);
        }
    }
}
