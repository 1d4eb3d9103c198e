/*
 * Controls a missile tank that latches onto one detected enemy part and aims at that part's
 * followable owner. It keeps attacking until it has no live drones and a short timeout has passed.
 * The Data model saves the two target handles and the alarm flags. The empty constructor plus
 * InitializeForLoad let a loaded instance be built before it has a game reference, while
 * Initialize does the same for new tanks.
 */
using Monster.Engine;
using Monster.Physics;
using Monster.Physics.Bodies;
using System;
using Monster.Gameplay.Objects;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.SaveState;
using static Monster.Gameplay.Objects.Monster.GrabSkill;
using Monster.Graphics;

namespace Monster.Gameplay.AI
{
    public class MissileTankController : AIController<MissileTank>, ISaveable
    {
        public class Data : DataModel<MissileTankController>
        {
            [BindData(DataBindMode.PRE_INIT)] public Ref DetectedEnemyParent;
            [BindData(DataBindMode.PRE_INIT)] public Ref DetectedEnemy;
            [BindData(DataBindMode.PRE_INIT)] public bool offensiveAction;
            [BindData(DataBindMode.PRE_INIT)] public bool isAlarmed;

            public override void OnSave(DataInstances instances, MissileTankController ai)
            {
                SaveData(instances, ai);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, MissileTankController ai)
            {
                LoadData(instances, game, ai);
            }
        }

        private GameSystem game;
        private EnemyDetector detector;

        private bool isAttacking;
        private TimeTracker attackTimeout;

        public Handle DetectedEnemyParent { get; private set; }
        public Handle DetectedEnemy { get; private set; }

        public MissileTankController()
        {

        }
        public MissileTankController Initialize(GameSystem game)
        {
            InitializeForLoad(game);
            return this;
        }
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            this.attackTimeout = new TimeTracker(game.Engine, 0.50f);
            this.detector = new EnemyDetector(
                game,
                new Vector2(400.0f, 400.0f),
                0.0f,
                0.0f,
                CollisionMask.HUMAN | CollisionMask.MONSTER | CollisionMask.TURRET | CollisionMask.ALIEN | CollisionMask.CRAWLER,
                CollisionMask.NOYZ2 | CollisionMask.MEDBAY | CollisionMask.ARMORY | CollisionMask.BIOMASS,
                MathF.PI
            );
        }

        public override void DrawDebug(BatchManager batches)
        {
        }

        public override void Reset()
        {
            isAttacking = false;
        }

        public override void Update()
        {
            UpdateActiveState(game, controllee.Position);

            if (!isActive)
            {
                offensiveAction = false;
                return;
            }

            // An unpowered circuit switches the tank off and clears the alarm, but keeps its
            // target handles.
            if (!controllee.CircuitNode.IsOn)
            {
                offensiveAction = false;
                isAlarmed = false;
                return;
            }

            detector.UpdateSightNoFOV(controllee.Position, Vector2.Zero);
            detector.DetectEnemies(controllee, controllee.AABB);

            // Defensive for the 0.5 s after latching a target, and utility only in the second half
            // of that window (after 0.25 s).
            defensiveAction = !attackTimeout.IsFinished;
            utilityAction = defensiveAction && attackTimeout.Progress > 0.50f;
            offensiveAction = isAttacking;

            // A new target is taken only while not attacking, so the tank stays locked on one
            // enemy for the whole attack.
            if (detector.IsEnemyDetected && !isAttacking)
            {
                Handle enemy = detector.DetectedEnemyPart;
                // Sentry drones and tentacle parts are never targeted.
                if(!(enemy.Value is SentryDrone || enemy.Value is TentacleBodyUserData))
                {
                    DetectedEnemy = enemy;
                    if(DetectedEnemy.IsValid)
                    {
                        // A bomb-target part resolves to the object it belongs to, falling back to
                        // the part itself if that owner is null or not followable. In every other
                        // case, including an invalid handle, the parent is the part itself.
                        if((DetectedEnemy.Value.interfaces & Interface.BOMB_TARGET) == Interface.BOMB_TARGET)
                        {
                            DetectedEnemyParent = new Handle(DetectedEnemy.Value._BombTarget_TargetObject);
                            if(DetectedEnemyParent.Value == null || (DetectedEnemyParent.Value.interfaces & Interface.FOLLOWABLE) != Interface.FOLLOWABLE)
                            {
                                DetectedEnemyParent = DetectedEnemy;
                            }
                        }
                        else
                        {
                            DetectedEnemyParent = DetectedEnemy;
                        }
                    }
                    else
                    {
                        DetectedEnemyParent = DetectedEnemy;
                    }

                    attackTimeout.Set();
                    isAlarmed = true;
                    isAttacking = true;
                }
            }
            if(DetectedEnemyParent.IsValid)
            {
                // The aim is the raw offset from the tank to the owner's chamber and is not
                // normalised.
                Vector2 aim = DetectedEnemyParent.Value._Followable_ChamberPosition;
                aimX = aim.X - controllee.Position.X;
                aimY = aim.Y - controllee.Position.Y;

                // When the latched part is gone but its owner is still valid, the owner is asked
                // for a new part near the aim point, so the attack stays on the same enemy.
                if(!DetectedEnemy.IsValid)
                {
                    if((DetectedEnemyParent.Value.interfaces & Interface.BOMB_TARGET) == Interface.BOMB_TARGET)
                    {
                        GameObject newTarget = DetectedEnemyParent.Value._BombTarget_GetNewPart(null, aim);
                        if (newTarget != null)
                            DetectedEnemy = new Handle(newTarget);
                    }
                }
            }

            // attackTimeout is set only when a target is latched, so once 0.5 s has passed the
            // attack ends as soon as the drone count reaches zero.
            if(controllee.DroneAliveCount == 0 && attackTimeout.IsFinished)
            {
                isAttacking = false;
            }
        }
    }
}
