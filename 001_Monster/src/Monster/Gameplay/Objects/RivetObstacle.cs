/*
 * Runs rivets: obstacles that break only when a qualified attack hits them from their weak side.
 * Each RivetObstacle wraps an Obstacle and answers its damage test; a hit that passes marks the
 * rivet destroyed and starts a half-second timer. Once that timer ends, Update tears the obstacle
 * off and throws sparks, once only. A rejected hit makes the rivet shake for a second.
 * RivetObstacleSystem updates every rivet and draws intact ones in the foreground layer and
 * destroyed ones in the background layer.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.SaveState;
using Monster.Graphics;
using Monster.Scene;
using Monster.Common;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// The Data model saves the obstacle reference and the destroyed flags, so a restored rivet
    /// does not break a second time.
    /// </summary>
    public class RivetObstacle : GameObject, ISaveable
    {
        private static readonly string[] rivetSprites =
        {
            "Objects/rivet_left",
            "Objects/rivet_top",
            "Objects/rivet_right",
            "Objects/rivet_bottom"
        };

        public class Data : DataModel<RivetObstacle>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 initPosition;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isDestroyed;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isPermaDestroyed;
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 weaknessOrientation;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref obstacle;

            public override void OnSave(DataInstances instances, RivetObstacle entity) => SaveData(instances, entity);
            public override void OnLoad(DataInstances instances, GameSystem game, RivetObstacle entity) => LoadData(instances, game, entity);
        }

        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var system = new RivetObstacleSystem();
            system.InitializeForLoad(game);
            return system;
        }

        private Vector2 initPosition;
        private Vector2 weaknessOrientation;
        private Obstacle obstacle;
        private bool isDestroyed;
        private bool isPermaDestroyed;
        private TimeTracker failedDamageFeedback;
        private TimeTracker destructionTimer;

        private GameSystem game;


        public RivetObstacle() { }

        /// <summary>
        /// obstacle must already be set when this runs, from Initialize or from loaded data, since
        /// its damage event is subscribed here.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            this.failedDamageFeedback = new TimeTracker(game.Engine, 1);
            destructionTimer = new TimeTracker(game.Engine, 0.5f);
            obstacle.OnMonsterDamageTest += Obstacle_OnMonsterDamageTest;
        }

        /// <summary>
        /// Returning true accepts the hit; false starts the shake feedback instead.
        /// </summary>
        private bool Obstacle_OnMonsterDamageTest(Monster aggressor, Vector2 damagePoint,
            Vector2 directionOfDamage, bool isSkillQualified, float skillDirectionMultiplier)
        {
            // Needs a qualified skill, a damage direction within 60 degrees of the weak side (dot
            // above 0.5), and damagePoint·weakness < 0.5 after both sides are scaled by the
            // multiplier; a negative multiplier reverses this to greater than 0.5, and a zero
            // multiplier never passes.
            if (isSkillQualified && Vector2.Dot(directionOfDamage, weaknessOrientation) > 0.5f
                && Vector2.Dot(damagePoint, weaknessOrientation)*skillDirectionMultiplier < 0.5f * skillDirectionMultiplier)
            {
                destructionTimer.Set();
                isDestroyed = true;
                return true;
            }
            failedDamageFeedback.Set();
            return false;
        }

        public RivetObstacle Initialize(GameSystem game, Vector2 position, int orientation)
        {
            initPosition = position;
            // Wraps any integer into 0–3, so 5 becomes 1 and -1 becomes 3.
            orientation &= 3;
            isDestroyed = false;

            int w;
            int h;

            // 0 to 3 put the weak side left, top, right and bottom; horizontal ones are 3×2 cells
            // (48×32) and vertical ones 2×3 (32×48).
            switch (orientation)
            {
                case 0:
                    weaknessOrientation = new Vector2(-1, 0);
                    w = 3;
                    h = 2;
                    break;
                case 1:
                    weaknessOrientation = new Vector2(0, -1);
                    w = 2;
                    h = 3;
                    break;
                case 2:
                    weaknessOrientation = new Vector2(1, 0);
                    w = 3;
                    h = 2;
                    break;
                default:
                    weaknessOrientation = new Vector2(0, 1);
                    w = 2;
                    h = 3;
                    break;
            }

            // The same sprite is used for every damage stage.
            var obstacleConfig = new ObstacleConfig
            {
                spriteNormal = rivetSprites[orientation],
                spriteDamaged = rivetSprites[orientation],
                spriteDemolished = rivetSprites[orientation],
                marginIsInward = false,
                marginSizeX = 10,
                minDeformation = 1.0f,
                maxDeformation = 1.0f,
                destructionForceMultiplier = 3f,
                mass = 6f
            };

            obstacle = new Obstacle().Initialize(game, initPosition, w * 16, h * 16, 2, obstacleConfig, false);


            InitializeForLoad(game);

            return this;
        }

        public void Update()
        {
            // The tear-off runs once, 0.5 s after an accepted hit; isPermaDestroyed stops it from
            // repeating.
            if (isDestroyed && destructionTimer.IsFinished && !isPermaDestroyed)
            {
                var objectPosition = obstacle.GetMiddlePosition();
                obstacle.DamageTornOff(1000);
                game.AllParticles.Sparks.Explode(objectPosition, 20, 12, Vector2.Zero, Color.White, 1, 1);
                isPermaDestroyed = true;
            }

            obstacle.Update();
        }

        /// <summary>
        /// Destroyed rivets are drawn in the background layer, intact ones in DrawForeground.
        /// </summary>
        public void Draw(BatchManager batches)
        {
            if (isDestroyed)
                DrawObstacle(batches);
        }

        public void DrawForeground(BatchManager batches)
        {
            if (!isDestroyed)
                DrawObstacle(batches);
        }

        private void DrawObstacle(BatchManager batches)
        {
            var shake = Vector2.Zero;
            if (!failedDamageFeedback.IsFinished)
            {
                // Shakes 2 pixels away from the weak side, switching every two physics frames:
                // frames 0 and 1 give 0, frames 2 and 3 give 2.
                shake = -weaknessOrientation * (game.Engine.CurrentPhysicsFrame >> 1 & 1) * 2;
            }

            obstacle.Draw(batches, shake.X, shake.Y);
        }
    }

    /// <summary>
    /// Registers the update, background-1 and foreground-1 layers, which match the three overrides
    /// below.
    /// </summary>
    public class RivetObstacleSystem : ObjectSystem<RivetObstacle>, ISaveable
    {
        public class Data : ObjectSystemData<RivetObstacleSystem>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;
            public override void OnSave(DataInstances instances, RivetObstacleSystem system) => SaveData(instances, system);
            public override void OnLoad(DataInstances instances, GameSystem game, RivetObstacleSystem system) => LoadData(instances, game, system);
        }

        protected override int EntitiesCount => entities.Count;
        public override void Add(RivetObstacle obj)
        {
            entities.Add(obj);
        }

        protected readonly List<RivetObstacle> entities = new List<RivetObstacle>();

        public RivetObstacleSystem() : base(ObjectTypeOrder.RIVET)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.RIVET);
            SetLayer(ObjectLayers.BG1, ObjectTypeOrder.RIVET);
            SetLayer(ObjectLayers.FG1, ObjectTypeOrder.RIVET);
        }

        public override void InitializeForLoad(GameSystem game) { }

        public override void Update()
        {
            for (int i = 0, count = entities.Count; i < count; ++i)
            {
                entities[i].Update();
            }
        }

        public override void DrawBackground1(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; ++i)
            {
                entities[i].Draw(batches);
            }
        }

        public override void DrawForeground1(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; ++i)
            {
                entities[i].DrawForeground(batches);
            }
        }
    }
}
