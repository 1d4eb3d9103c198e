/*
 * Steers a scout drone that, once deployed, pushes along negative Y for half a second and then
 * hunts its followed object. It paths towards the enemy through PathFollower and switches to a
 * straight chase when it has a clear line within 256 units or the path is complete. Without a
 * target it drifts back to the last position it held. Two PID controllers turn the wanted per-axis
 * displacement into the x and y inputs, and the Data model saves the target, attack direction,
 * home position, heuristic and flags.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Objects;
using static Monster.Gameplay.Objects.Monster.GrabSkill;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using Monster.SaveState;

namespace Monster.Gameplay.AI
{
    public class ScoutDroneController : AIController<ScoutDrone>, ISaveable
    {
        public class Data : DataModel<ScoutDroneController>
        {
            [BindData(DataBindMode.PRE_INIT)] public Ref followedObject;
            [BindData(DataBindMode.PRE_INIT)] public Vector2 attackDirection;
            [BindData(DataBindMode.PRE_INIT)] public Vector2 lastPosition;
            [BindData(DataBindMode.PRE_INIT)] public float heuristicMultiplier;
            [BindData(DataBindMode.PRE_INIT)] public bool offensiveAction;
            [BindData(DataBindMode.PRE_INIT)] public bool isAlarmed;

            public override void OnSave(DataInstances instances, ScoutDroneController ai)
            {
                SaveData(instances, ai);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, ScoutDroneController ai)
            {
                LoadData(instances, game, ai);
            }
        }

        private GameSystem game;

        private PathFollower pathFollower;
        private PIDController controller1, controller2;
        private TimeTracker deploymentTimer;

        private Vector2 lastPosition;

        private Vector2 velocityCorrection = Vector2.Zero;

        private Vector2 pathfinderEnemyPosition;

        private Vector2 attackDirection;

        private float heuristicMultiplier;
        public Handle followedObject;
        /// <summary>
        /// Static and shared by all instances, so every drone deploys along negative Y.
        /// </summary>
        private static Vector2 deploymentDirection = -Vector2.UnitY;

        public ScoutDroneController()
        {
        }
        public ScoutDroneController Initialize(GameSystem game, float heuristicMultiplier)
        {
            // Must be stored before InitializeForLoad, because the PathFollower constructor takes
            // it.
            this.heuristicMultiplier = heuristicMultiplier;

            InitializeForLoad(game);

            return this;
        }
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            this.pathFollower = new PathFollower(
                game,
                game.Level.Pathfinder,
                Pathfinder.QueryFloaterNodes,
                1024,
                heuristicMultiplier
            )
            {
                pathCrawlerSpeed = 120.0f,
            };

            this.controller1 = new PIDController(2, 0.0f, 14);
            this.controller2 = new PIDController(2, 0.0f, 9);
            this.deploymentTimer = new TimeTracker(game.Engine, 0.5f);
        }

        public override void DrawDebug(BatchManager batches)
        {
            Vector2 position = controllee._Followable_Position(batches.lerp);
            batches.pixelBatch.PutLine(position, position + new Vector2(x, 0), Color.Red);
            batches.pixelBatch.PutCross(velocityCorrection, Color.Red, 16);

            pathFollower.DrawDebug(batches);
        }

        /// <summary>
        /// Makes the current position both the home point and the pathfinding goal, and restarts
        /// the deployment push.
        /// </summary>
        public override void Reset()
        {
            isAlarmed = false;
            followedObject = Handle.NULL;
            offensiveAction = false;
            pathFollower.ClearPath(controllee._Followable_ChamberPosition);
            pathfinderEnemyPosition = lastPosition = controllee._Followable_ChamberPosition;
            deploymentTimer.Set();
        }

        /// <summary>
        /// Only followable objects are kept; a null value or anything else clears the target.
        /// </summary>
        public void Follow(Handle handle)
        {
            GameObject obj = handle.Value;
            if (obj != null && (obj.interfaces & Interface.FOLLOWABLE) == Interface.FOLLOWABLE)
            {
                followedObject = new Handle(obj);
                return;
            }
            followedObject = Handle.NULL;
        }
        public override void Update()
        {
            UpdateActiveState(game, controllee._Followable_ChamberPosition);
            if (!isActive)
            {
                offensiveAction = false;
                return;
            }

            if (!controllee.IsDeployed)
            {
                offensiveAction = false;
                isAlarmed = false;
                return;
            }

            isMoving = false;
            // While deploying, the home and goal snapshots are refreshed and the PIDs get a fixed
            // displacement of (0, -2).
            if (!deploymentTimer.IsFinished)
            {
                lastPosition = controllee._Followable_ChamberPosition;
                if (followedObject.IsValid)
                {
                    pathfinderEnemyPosition = followedObject.Value._Followable_ChamberPosition;
                }

                x = controller1.Update(deploymentDirection.X * 2);
                y = controller2.Update(deploymentDirection.Y * 2);

                isMoving = true;
                return;
            }

            if (followedObject.IsValid)
            {
                GameObject enemy = followedObject.Value;
                // Targets that are no longer hostile, other scout drones and tentacle parts are
                // dropped, and the drone does nothing more this tick.
                if (
                    !Affiliations.IsAggressive(controllee.Affiliation, enemy.Affiliation) ||
                    enemy is ScoutDrone ||
                    enemy is TentacleBodyUserData)
                {
                    followedObject = Handle.NULL;
                    return;
                }
                lastPosition = controllee._Followable_ChamberPosition;

                Vector2 position = enemy._Followable_ChamberPosition;
                // The path goal moves only when the enemy drifts more than 128 units from it, so
                // small movements keep the current goal.
                if ((pathfinderEnemyPosition - position).Length() > 128.0f)
                {
                    pathfinderEnemyPosition = position;
                }

                Segment seg = new Segment(lastPosition, position);
                // In chase mode the attack direction follows the straight line to the enemy every
                // tick. If environment or a medbay blocks that line, the chase ends and the drone
                // goes back to pathing from a cleared path.
                if (offensiveAction)
                {
                    attackDirection = seg.Direction.SafeNormalize();

                    Chase();
                    // completely ignore path while colliding with the lethal object
                    if (game.Physics.Raycast(seg, CollisionMask.ENVIRONMENT | CollisionMask.MEDBAY, out _))
                    {
                        pathFollower.ClearPath(lastPosition);
                        offensiveAction = false;
                        isAlarmed = false;
                        return;
                    }
                }
                else
                {
                    // Within 256 units and with a clear line, the drone switches to chasing, but
                    // it still follows the path for this tick.
                    if (seg.Direction.Length() < 256 &&
                        !game.Physics.Raycast(seg, CollisionMask.ENVIRONMENT | CollisionMask.MEDBAY, out _))
                        {
                        offensiveAction = true;
                        isAlarmed = true;
                    }
                    Vector2 destination = pathFollower.Update(lastPosition, pathfinderEnemyPosition, 8, 16);

                    // An empty, complete path means arrival and starts a straight attack towards
                    // the goal; otherwise the path is cleared at the current position.
                    if (pathFollower.NodeCount == 0)
                    {
                        if (pathFollower.isComplete)
                        {
                            attackDirection = (pathfinderEnemyPosition - lastPosition).SafeNormalize();
                            isAlarmed = true;
                            offensiveAction = true;
                        }
                        else
                        {
                            pathFollower.ClearPath(lastPosition);
                        }
                    }
                    // velocityCorrection is a running average of 16 times the velocity that closes
                    // 10% of the gap each tick; a steady velocity of (2, 0) settles it at (32, 0).
                    // Subtracting it makes the drone brake before reaching the waypoint, and the
                    // result is clamped to length 4.
                    velocityCorrection += (controllee._Followable_Velocity * 16 - velocityCorrection) * 0.1f;
                    Vector2 moveDirection = (destination - velocityCorrection - lastPosition).Clamp(4);
                    isMoving = true;
                    x = controller1.Update(moveDirection.X); // raw distance, includes inertia to be corrected
                    y = controller2.Update(moveDirection.Y);
                    return;
                }
            }
            else // move to last position
            {
                // With no target, the drone heads back to the last position it held while
                // following. It uses the same drift correction, is clamped to length 2 and is fed
                // in directly, without the PIDs.
                Vector2 moveDirection = (lastPosition - velocityCorrection - controllee._Followable_ChamberPosition).Clamp(2);
                x = moveDirection.X;
                y = moveDirection.Y;
                isMoving = true;
            }
        }

        /// <summary>
        /// Feeds the PIDs a constant 10-unit displacement along attackDirection, so the chase keeps
        /// pushing rather than settling on a point.
        /// </summary>
        private void Chase() // aka pursue
        {
            Vector2 direction = attackDirection * 10;
            x = controller1.Update(direction.X); // raw distance, includes inertia to be corrected
            y = controller2.Update(direction.Y); 
            isMoving = true;
        }

        
    }

}
