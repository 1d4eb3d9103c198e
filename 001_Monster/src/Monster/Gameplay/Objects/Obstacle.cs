/*
 * Models a destructible wall as a grid of point bodies joined by distance joints and drawn from
 * one tiled sprite, with a nested system that manages the obstacles of a chamber. Initialize picks
 * a config by strength, and InitializeCore builds the bodies, joints, sprites and sounds. Loading
 * calls InitializeForLoad, which reruns InitializeCore and then reapplies the saved torn-off,
 * destroyed and frozen states. An intact obstacle is torn off by a monster dash, a tentacle
 * vortex, a grab pull or a shotgun hit, and after that its bodies fall freely under looser
 * collision masks. While torn off, hits drain hurtLife until DestroyPermanently detaches
 * everything, and bodies that stay still for freezeFrames updates are frozen until a pull wakes
 * them. Each draw interpolates body positions, derives each body's rotation and stretch from its
 * neighbours, and draws sprite tiles plus margin strips around the grid edge.
 */
using System;
using System.Collections.Generic;
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.Gameplay.Objects.Components;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.Scene;
using Monster.SaveState;
using Monster.Particles;
using Monster.Engine.Materials;
using Monster.Sounds;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Objects
{
    // Destructible objects made of many rigid bodies i.e. walls and pillars.

    public class Obstacle : GameObject, ISaveable
    {
        public delegate void DestroyEvent();
        /// <summary>
        /// The tester receives the aggressor, the hit point relative to the obstacle centre, the
        /// hit direction, whether the built-in skill check already passes, and a multiplier that is
        /// 1 for dashes and -1 for tentacle vortex hits. Returning true tears the obstacle off.
        /// </summary>
        public delegate bool MonsterDamageTester(Monster aggressor, Vector2 damagePoint, Vector2 directionOfDamage, bool isSkillQualified, float skillDirectionMultiplier);

        /// <summary>
        /// Raised from TearOff only, on the first tear-off. Permanent destruction does not raise
        /// it.
        /// </summary>
        public event Action OnDestroy;
        /// <summary>
        /// When any handler is attached, its result replaces the built-in skill check, and
        /// canSmashIt is only passed along. As with any multicast delegate that returns a value,
        /// only the last handler's result counts.
        /// </summary>
        public event MonsterDamageTester OnMonsterDamageTest;

        /// <summary>
        /// Builds the system that owns the obstacles of a chamber. Its InitializeForLoad is empty,
        /// so the returned system starts with no obstacles.
        /// </summary>
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0u)
        {
            ObstacleSystem ret = new ObstacleSystem();
            ret.InitializeForLoad(game);

            return ret;
        }

        /// <summary>
        /// Keeps one chamber's obstacles in a flat list and forwards chamber activation, per-frame
        /// update and background drawing to each of them in insertion order.
        /// </summary>
        public class ObstacleSystem : ObjectSystem<Obstacle>, ISaveable
        {
        #region Serialization

            /// <summary>
            /// Save and load of the obstacle list are passed whole to the base SaveData and
            /// LoadData helpers.
            /// </summary>
            public new class Data : ObjectSystemData<ObstacleSystem>
            {
                [SaveState.BindData(DataBindMode.PRE_INIT)]
                public RefList entities;

                public override void OnSave(DataInstances instances, ObstacleSystem system)
                {
                    SaveData(instances, system); 
                }

                public override void OnLoad(DataInstances instances, GameSystem game, ObstacleSystem system)
                {
                    LoadData(instances, game, system);
                }
            }

		#endregion

            /// <summary>
            /// Obstacles leave this list only through TakeOverIntersectingObjects.
            /// </summary>
            protected readonly List<Obstacle> entities = new List<Obstacle>();


            /// <summary>
            /// Registers under the OBSTACLE order on the UPDATE and BG2 layers. The per-frame work
            /// happens in the Update and DrawBackground2 overrides.
            /// </summary>
            public ObstacleSystem() : base(ObjectTypeOrder.OBSTACLE)
            {
                SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.OBSTACLE);
                SetLayer(ObjectLayers.BG2, ObjectTypeOrder.OBSTACLE);
            }


            protected override int EntitiesCount => entities.Count;


            /// <summary>
            /// There is no duplicate check, so adding the same obstacle twice makes it update and
            /// draw twice per frame.
            /// </summary>
            public override void Add(Obstacle obj)
            {
                entities.Add(obj);
            }


            public override void InitializeForLoad(GameSystem game)
            {
            }


            public override void OnChamberActivate()
            {
                for (int i = 0; i < entities.Count; i++)
                    entities[i].OnChamberActivate();
            }


            public override void OnChamberDeactivate()
            {
                for (int i = 0; i < entities.Count; i++)
                    entities[i].OnChamberDeactivate();
            }


            /// <summary>
            /// The count is read once before the loop, so an obstacle added during the loop is not
            /// updated until the next frame.
            /// </summary>
            public override void Update()
            {
                for (int i = 0, e = entities.Count; i < e; i++)
                    entities[i].Update();
            }


            public override void DrawBackground2(BatchManager batches)
            {
                // Draw itself skips obstacles that are off camera or permanently destroyed, so the
                // whole list can be passed through here.
                for (int i = 0, e = entities.Count; i < e; i++)
                    entities[i].Draw(batches);
            }


            /// <summary>
            /// Moves every obstacle whose current box overlaps the new chamber into that chamber.
            /// oldChamber is not read.
            /// </summary>
            public override void TakeOverIntersectingObjects(Chamber oldChamber, Chamber newChamber)
            {
                int i = 0;
                // i only advances when nothing is removed, because RemoveAt shifts the next
                // obstacle into slot i. For example, with [a, b] both overlapping, a is removed at
                // index 0, b moves to index 0 and is checked next.
                while (i < entities.Count)
                {
                    Obstacle e = entities[i];
                    // ComputeAABB refreshes every body box first, so the test uses current body
                    // positions, even for frozen or intact obstacles.
                    if (e.ComputeAABB().Overlaps(newChamber.AABB))
                    {
                        entities.RemoveAt(i);
                        newChamber.AddObject(e, ObjectSystemAssignMode.SORT_IMMEDIATELY);
                    }
                    else i++;
                }
            }
        }

        /// <summary>
        /// Strength picks the default config in Initialize and sets the skill levels needed to
        /// break the obstacle.
        /// </summary>
        public int Strength => strength;
        /// <summary>
        /// Stays true from the first TearOff onward, including after permanent destruction.
        /// </summary>
        public bool IsTornOff => isDestroyed;
        public bool IsAtLeastDestroyed => isDestroyed || isPermanentlyDestroyed;
        /// <summary>
        /// Number of bodies in the grid. For example, a 4 by 3 grid gives 12.
        /// </summary>
        public int Count => bodiesX * bodiesY;


        /// <summary>
        /// Minimum ENFORCER_OFFENSIVE level for a dash or pull to break through. Strength 3 needs
        /// level 2, and strength 0 needs -1, so any level passes.
        /// </summary>
        public static int GetRequiredDashLevel(int strength)
        {
            return strength - 1;
        }

        /// <summary>
        /// The same strength minus one rule, checked against EXTERMINATOR_OFFENSIVE in
        /// UnattachByTentacleVortex.
        /// </summary>
        public static int GetRequiredTentacleVortexLevel(int strength)
        {
            return strength - 1;
        }


        /// <summary>
        /// Obstacles never report themselves as stunned or dead to the hurt system. Their state
        /// lives in isDestroyed, isPermanentlyDestroyed and hurtLife instead.
        /// </summary>
        public override bool _Hurtable_IsStunned => false;
        public override bool _Hurtable_IsDead => false;


        /// <summary>
        /// Added to config.unitRadius before dividing by unitRealRadius, which gives
        /// unitBoxRaycastRadius.
        /// </summary>
        private const float boxRaycastSafety = 0.25f;

        /// <summary>
        /// Masks for intact bodies when config.startWithEnabledPhysics is set. The noPhysics pair
        /// below replaces them when it is not.
        /// </summary>
        private const CollisionMask collideWith = (CollisionMask)1609807UL;
        private const CollisionMask collisionFlags = (CollisionMask)25362496UL;

        /// <summary>
        /// The torn pair is applied by SetBodiesTornOff and restored by Unfreeze. Update then
        /// toggles only the CHARACTER bit on top of it.
        /// </summary>
        private const CollisionMask tornCollideWith = (CollisionMask)528589UL;
        private const CollisionMask noPhysicsCollideWith = (CollisionMask)528577UL;

        private const CollisionMask tornCollisionFlags = (CollisionMask)197120UL;
        private const CollisionMask noPhysicsCollisionFlags = (CollisionMask)131584UL;

        /// <summary>
        /// Used for strengths 0 and 1, for any strength outside obstacleConfigs, and whenever no
        /// custom config is given. Fields not set here keep the ObstacleConfig defaults.
        /// </summary>
        private static readonly ObstacleConfig defaultConfig = new ObstacleConfig
        {
            allowGlobalOffset = true,
            marginSizeX = 2,
            buoyancy = 1f
        };

        /// <summary>
        /// Indexed directly by strength in Initialize, so the array position is the strength value.
        /// </summary>
        private static readonly ObstacleConfig[] obstacleConfigs = new ObstacleConfig[]
        {
            defaultConfig,      // strength 0 uses default offsets (2)
            defaultConfig,      // strength 1 uses default offsets (2)
            new ObstacleConfig  // strength 2 is thinner (no margins) wood box
            {
                allowGlobalOffset = true,
                marginSizeX = 0,

                spriteNormal = "Objects/obstacle2",
                spriteDamaged = "Objects/obstacle2_damaged",
                spriteDemolished = "Objects/obstacle2_destroyed",

                poundWeakSound = "sounds/demolition/obstacles/wood_pound_weak",
                poundStrongSound = "sounds/demolition/obstacles/wood_pound_strong",
                demolitionWeakSound = "sounds/demolition/obstacles/wood_tearoff_weak",
                demolitionStrongSound = "sounds/demolition/obstacles/wood_tearoff_strong",

                buoyancy = 2f,
                mass = 1f
            },
            new ObstacleConfig  // strength 3 is brick
            {
                allowGlobalOffset = true,
                marginSizeX = 5,

                spriteNormal = "Objects/obstacle3",
                spriteDamaged = "Objects/obstacle3_damaged",
                spriteDemolished = "Objects/obstacle3_destroyed",

                poundWeakSound = "sounds/demolition/obstacles/brick_pound_weak",
                poundStrongSound = "sounds/demolition/obstacles/brick_pound_strong",
                demolitionWeakSound = "sounds/demolition/obstacles/brick_tearoff_weak",
                demolitionStrongSound = "sounds/demolition/obstacles/brick_tearoff_strong",

                mass = 1.5f
            },
            new ObstacleConfig  // strength 4 is metal latticework
            {
                allowGlobalOffset = true,
                marginSizeX = 6,

                spriteNormal = "Objects/obstacle4",
                spriteDamaged = "Objects/obstacle4_damaged",
                spriteDemolished = "Objects/obstacle4_destroyed",

                poundWeakSound = "sounds/demolition/obstacles/reinforced_pound_weak",
                poundStrongSound = "sounds/demolition/obstacles/reinforced_pound_strong",
                demolitionWeakSound = "sounds/demolition/obstacles/reinforced_tearoff_weak",
                demolitionStrongSound = "sounds/demolition/obstacles/reinforced_tearoff_strong",

                mass = 2f
            }
        };

        /// <summary>
        /// Life lost by a torn-off obstacle each time a wall impact is strong enough to play a
        /// sound.
        /// </summary>
        private const int strengthToMonsterSize = 2;

        /// <summary>
        /// Integer cell size in pixels, truncated from (unitRadius + spacing) * 2. For example, 7.5
        /// and 0.5 give 16. It sets the body count, the sprite tile size and the margin offsets.
        /// </summary>
        private int partSize;
        /// <summary>
        /// Computed from the truncated partSize, so stretch is measured in sprite tile units.
        /// </summary>
        private float invDiameter;        // 1 / diameter
        private float unitBoxRaycastRadius, unitRaycastRadius;
        /// <summary>
        /// Counts down updates of a torn-off obstacle in which no body moves, and freezes it on
        /// reaching zero. Any movement, collision, tear-off or pull while torn off resets it to
        /// freezeFrames.
        /// </summary>
        private int freezeTime = freezeFrames;
        private int marginSizeX;
        /// <summary>
        /// Falls back to marginSizeX when the config value is negative.
        /// </summary>
        private int marginSizeY;
        /// <summary>
        /// Distance from an edge body's centre to the centre of its margin strip. With partSize 16
        /// and margin 2 it is 7 for inward margins and 9 for outward ones.
        /// </summary>
        private int edgeOffsetX;
        private int edgeOffsetY;
        private float marginMultiplier = 0.5f;

        /// <summary>
        /// Number of consecutive still updates before a torn-off obstacle freezes.
        /// </summary>
        private const int freezeFrames = 120;

        private SoundDescription demolitionWeakSound;
        private SoundDescription demolitionStrongSound;
        private SoundDescription poundWeakSound;
        private SoundDescription poundStrongSound;
        /// <summary>
        /// May be null, in which case DamageTornOff destroys the obstacle without this sound.
        /// </summary>
        private SoundDescription damagedDestructionSound;       // played when life has been depleted

        private GameSystem game;
        private ObstacleConfig config;
        private Sprite sprite, spriteDamaged, spriteDemolished;
        private Vector2 startPosition;
        /// <summary>
        /// Damage cooldown for a torn-off obstacle. TearOff and each speed hurt restart it, and
        /// speed hurts and shotgun damage wait for it to finish.
        /// </summary>
        private TimeTracker hurtTracker;
        /// <summary>
        /// Starts at config.maxHealth in Initialize only, so a loaded obstacle keeps its saved
        /// value. At zero or below, DestroyPermanently runs.
        /// </summary>
        private int hurtLife;
        /// <summary>
        /// stride always equals bodiesX and is the index step between vertical neighbours.
        /// </summary>
        private int width, height, stride;
        private int strength;
        /// <summary>
        /// Index of the first body in the last row. Adding it to a top-row index gives the
        /// bottom-row body of the same column, for example 8 in a 4 by 3 grid.
        /// </summary>
        private int theOtherVerticalEdge;
        private bool isDestroyed;
        private bool isFrozen;              // physics is deactivated when frozen
        /// <summary>
        /// Only strength 1 obstacles respond to grab pulls while intact.
        /// </summary>
        private bool canBePulled;
        /// <summary>
        /// Sets IsDynamic on the bodies at creation. SetBodiesTornOff later makes every body
        /// dynamic regardless of this flag.
        /// </summary>
        private bool initDynamic;
        private bool isPermanentlyDestroyed;
        private int bodiesX, bodiesY;   // horizontal count, vertical count
        /// <summary>
        /// These are the first tile column and row used in the sprite. InitializeCore derives them
        /// from world position when allowGlobalOffset is set.
        /// </summary>
        private int offsetX, offsetY;   // sprite offsets
        /// <summary>
        /// Cooldown shared by dash and tentacle vortex knock tests. A test only runs when it
        /// reports finished, and every test that runs restarts it.
        /// </summary>
        private TimeTracker knockTime;
        /// <summary>
        /// Plays pound sounds for impacts. The strong sound is also an AI-audible TERRIFYING event.
        /// </summary>
        private ImpactSound impactSound;

        /// <summary>
        /// Joints link each body to its right and lower neighbours, and two crossing diagonals
        /// brace each cell. The count is fixed by the grid size in InitializeCore.
        /// </summary>
        private MalleableDistanceJoint[] constraints;
        /// <summary>
        /// Same row-major order as bodies, so index r * bodiesX + c addresses one body in every
        /// per-body array.
        /// </summary>
        private PhysicalPoint[] points;
        private SinglePointBody[] bodies;
        private Vector2[] positions;        // interpolated positions, tied to positions of each body
        private Vector2[] angles;           // obviously also interpolated, each unit vector
        /// <summary>
        /// Stretch of each body's tile along its row and its column, never below 1, recomputed in
        /// ComputePositionsAndAngles every draw.
        /// </summary>
        private float[] scaleHoriz;
        private float[] scaleVert;

        /// <summary>
        /// Camera culling box. It is refreshed every update only while torn off and awake, and
        /// otherwise at creation and on chamber activation.
        /// </summary>
        private AABB realtimeAABB;
        /// <summary>
        /// Source rectangles into the sprite. Their sizes are set once in InitializeCore and their
        /// positions are rewritten for every tile drawn.
        /// </summary>
        private FloatRect part;
        private FloatRect marginPartV;  // left and right
        private FloatRect marginPartH;  // top and bottom
        private FloatRect marginCorner;

        /// <summary>
        /// Accumulates pull force on intact, pullable obstacles until CanTearOff reports true.
        /// </summary>
        private GrabForceTrack grabTrack;

        /// <summary>
        /// Stored once, so every body subscribes the same delegate instances.
        /// </summary>
        private readonly CollisionEvent onCollisionEventHandler;
        private readonly WallCollisionEvent onWallCollisionEventHandler;


        /// <summary>
        /// Only caches the collision handlers. Bodies and resources come from Initialize or
        /// InitializeForLoad.
        /// </summary>
        public Obstacle() : base(4098u)
        {
            onCollisionEventHandler = Body_OnCollision;
            onWallCollisionEventHandler = Body_OnWallCollision;
        }


        /// <summary>
        /// Load path. The saved config, startPosition, size, strength and flags must already be in
        /// place, because InitializeCore rebuilds the bodies from them.
        /// </summary>
        public void InitializeForLoad(GameSystem system)
        {
            InitializeCore(system);

            // Reapplies the torn-off masks and joints without the sounds, sparks or OnDestroy
            // event that TearOff would produce.
            if (isDestroyed)
                SetBodiesTornOff();

            // A saved life of zero or less means the obstacle had been destroyed for good.
            // DestroyPermanently runs again to detach the bodies that were just rebuilt.
            if (hurtLife <= 0)
                DestroyPermanently();

            // Runs after SetBodiesTornOff so the frozen masks win over the torn-off ones.
            if (isFrozen)
                Freeze();
        }


        public override MaterialType _Material_GetMaterial
        {
            get
            {
                if (sprite == null) return MaterialType.CONCRETE;   // chambers without sprites activate objects too
                return sprite.Material;
            }
        }


        /// <summary>
        /// Fresh creation path. The config is customConfig if given, otherwise
        /// obstacleConfigs[strength], otherwise defaultConfig. For example, strength 7 falls back
        /// to defaultConfig.
        /// </summary>
        public Obstacle Initialize(GameSystem game, Vector2 position, int width, int height, int strength, ObstacleConfig customConfig = null, bool initDynamic = false)
        {
            this.width = width;
            this.height = height;
            this.strength = strength;
            this.initDynamic = initDynamic;
            startPosition = position;
            config = customConfig;

            if (config == null)
            {
                config = defaultConfig;
                if (strength >= 0 && strength < obstacleConfigs.Length)
                    config = obstacleConfigs[strength];
            }
            hurtLife = config.maxHealth;

            InitializeCore(game);

            // Only fresh obstacles start with UnitX angles. On load, angles come from saved data.
            for (int i = 0; i < bodies.Length; i++)
                angles[i] = Vector2.UnitX;

            return this;
        }


        /// <summary>
        /// Shared by creation and loading. It rebuilds everything derived from config, size and
        /// startPosition, replacing any previous bodies, points and joints.
        /// </summary>
        private void InitializeCore(GameSystem game)
        {
            this.game = game;
            canBePulled = strength == 1;

            Vector2 pos = startPosition;
            // Distance between neighbouring body centres. For example, unitRadius 7.5 and spacing
            // 0.5 give 16.
            float spacedDiameter = (this.config.unitRadius + this.config.spacing) * 2f;
            this.partSize = (int)spacedDiameter;
            invDiameter = 1f / this.partSize;
            // Expressed relative to unitRealRadius. For example, unitRadius 7.5 and unitRealRadius
            // 5 give (7.5 + 0.25) / 5 = 1.55.
            unitBoxRaycastRadius = (this.config.unitRadius + boxRaycastSafety) / this.config.unitRealRadius;
            unitRaycastRadius = 1.1666666f;
            offsetX = offsetY = 0;

            float buoyancy = this.config.buoyancy;
            marginMultiplier = this.config.marginIsInward ? 0.5f : 0f;
            float minDeformation = this.config.minDeformation;
            float maxDeformation = this.config.maxDeformation;
            // Each sprite is looked up by name and then by variant, and all three states use the
            // same variant index.
            sprite = game.Engine.Sprites[this.config.spriteNormal][this.config.spriteVariant];
            spriteDamaged = game.Engine.Sprites[this.config.spriteDamaged][this.config.spriteVariant];
            spriteDemolished = game.Engine.Sprites[this.config.spriteDemolished][this.config.spriteVariant];

            demolitionStrongSound = game.SoundSystem.FindSoundDescription(this.config.demolitionStrongSound);
            demolitionWeakSound = game.SoundSystem.FindSoundDescription(this.config.demolitionWeakSound);
            poundStrongSound = game.SoundSystem.FindSoundDescription(this.config.poundStrongSound);
            poundWeakSound = game.SoundSystem.FindSoundDescription(this.config.poundWeakSound);

            if (this.config.damagedDestructionSound != null)
                damagedDestructionSound = game.SoundSystem.FindSoundDescription(this.config.damagedDestructionSound);
            else
                damagedDestructionSound = null;

            marginSizeX = this.config.marginSizeX;
            // A negative marginSizeY means the horizontal margin is reused. For example, -1 with
            // marginSizeX 5 gives 5.
            marginSizeY = this.config.marginSizeY >= 0 ? this.config.marginSizeY : this.marginSizeX;
            var allowGlobalOffset = this.config.allowGlobalOffset;
            if (this.config.marginIsInward)
            {
                // The shift binds after the subtraction, so this is (partSize - margin) / 2
                // rounded down. For example, 16 and 5 give 5.
                edgeOffsetX = partSize - marginSizeX >> 1;
                edgeOffsetY = partSize - marginSizeY >> 1;
            }
            else
            {
                // Outward margins sit beyond the grid edge. For example, 16 and 5 give 10.
                edgeOffsetX = partSize + marginSizeX >> 1;
                edgeOffsetY = partSize + marginSizeY >> 1;
            }

            part = new FloatRect(0f, 0f, partSize, partSize);
            marginPartV = new FloatRect(0f, 0f, marginSizeX, partSize);
            marginPartH = new FloatRect(0f, 0f, partSize, marginSizeY);
            marginCorner = new FloatRect(0f, 0f, marginSizeX, marginSizeY);

            impactSound = new ImpactSound(game, poundWeakSound, poundStrongSound)
            {
                strongSoundType = AISoundType.TERRIFYING
            };

            knockTime = new TimeTracker(game.Engine, 0.2f);

            // Integer division drops any leftover size. For example, width 100 with partSize 16
            // gives 6 bodies across, and a size below partSize gives none.
            bodiesX = width / partSize;
            bodiesY = height / partSize;

            if (allowGlobalOffset)
            {
                // Derives the starting tile column from world position. For example, pos.X 80 with
                // partSize 16 and 4 bodies across gives 5 % 4 = 1.
                offsetX = (int)(pos.X / partSize) % bodiesX;
                offsetY = (int)(pos.Y / partSize) % bodiesX;
            }

            stride = bodiesX;
            theOtherVerticalEdge = bodiesX * bodiesY - bodiesX;

            // Moves pos from the top-left corner to the centre of the first cell.
            pos.X += spacedDiameter * 0.5f;
			pos.Y += spacedDiameter * 0.5f;

            int k = 0;

            bodies = new SinglePointBody[bodiesX * bodiesY];
            points = new PhysicalPoint[bodies.Length];
            scaleHoriz = new float[bodies.Length];
            scaleVert = new float[bodies.Length];
            angles = new Vector2[bodies.Length];
            positions = new Vector2[bodies.Length];

            // Bodies start with either the full intact masks or the reduced noPhysics pair, chosen
            // by config.startWithEnabledPhysics.
            CollisionMask startCollideWith = this.config.startWithEnabledPhysics ? collideWith : noPhysicsCollideWith;
            CollisionMask startCollisionFlags = this.config.startWithEnabledPhysics ? collisionFlags : noPhysicsCollisionFlags;
            GrabPriority startGrabImportance = this.config.startWithEnabledPhysics ? GrabPriority.OBSTACLE : GrabPriority.OBSTACLE_BROKEN;

            for (int r = 0; r < bodiesY; r++)
            {
                for (int c = 0; c < bodiesX; c++)
                {
                    Vector2 bodyPosition = pos + new Vector2(c * spacedDiameter, r * spacedDiameter);

                    PhysicalPoint point = new PhysicalPoint(bodyPosition, this.config.mass, 0.999f, 1f);

                    SinglePointBody body = new SinglePointBody(game.Physics, point, this.config.unitRealRadius, unitRaycastRadius, true, unitBoxRaycastRadius)
                    {
                        collideWith = startCollideWith,
                        collisionFlags = startCollisionFlags,
                        grabImportance = strength <= 1 ? startGrabImportance : GrabPriority.OTHER_SHAPE,
                        sponge = this.config.sponge,
                        restitution = this.config.restitution,
                        BuoyancyCoef = buoyancy,
                        wallCollisionVelocityDecay = 0.9f,
                        IsDynamic = this.initDynamic,
                    };
                    // Every body is activated at creation, whatever startWithEnabledPhysics says.
                    body.Activate();

                    body.OnCollision += onCollisionEventHandler;
                    body.OnWallCollision += onWallCollisionEventHandler;
                    // userData lets collision code reach the owning Obstacle from any of its
                    // bodies.
                    body.userData = this;

                    points[k] = point;
                    bodies[k] = body;
                    scaleHoriz[k] = 1f;
                    scaleVert[k] = 1f;
                    k++;
                }
            }
            
            // A is the current body, B its right neighbour, D the one below, and C the one
            // diagonally below right. B is set in the hasRight branch and reused by the diagonal
            // branch.
            SinglePointBody A = null;
            SinglePointBody B = null;
            SinglePointBody C = null;
            SinglePointBody D = null;

            k = 0;
            // For an X by Y grid this is (X-1)Y horizontal + X(Y-1) vertical + 2(X-1)(Y-1)
            // diagonal joints, which equals 4XY - 3X - 3Y + 2. For example, 3 by 2 gives 4 + 3 + 4
            // = 11.
            constraints = new MalleableDistanceJoint[bodiesY * (bodiesX << 2) - (bodiesY * 3 + bodiesX * 3) + 2];
            for (int r = 0; r < bodiesY; r++)
                for (int c = 0; c < bodiesX; c++)
                {
                    bool hasRight = c != bodiesX - 1;
                    bool hasDown = r != bodiesY - 1;

                    A = bodies[r * bodiesX + c];

                    if (hasRight)
                    {
                        B = bodies[r * bodiesX + c + 1];
                        constraints[k++] = AddJoint(minDeformation, maxDeformation, A.center, B.center);
                    }

                    if (hasDown)
                    {
                        D = bodies[r * bodiesX + bodiesX + c];
                        constraints[k++] = AddJoint(minDeformation, maxDeformation, D.center, A.center);
                    }

                    // Both diagonals exist only for cells with a right and a lower neighbour, so
                    // the last row and last column add none.
                    if (hasRight & hasDown)
                    {
                        C = bodies[r * bodiesX + bodiesX + c + 1];
                        constraints[k++] = AddJoint(minDeformation, maxDeformation, B.center, D.center);
                        constraints[k++] = AddJoint(minDeformation, maxDeformation, A.center, C.center);
                    }
                }

            // Initial culling box from the freshly placed bodies.
            realtimeAABB = ComputeAABB();

            hurtTracker = new TimeTracker(game.Engine, 0.1f);
            grabTrack = new GrabForceTrack();
        }


        /// <summary>
        /// Returns the middle body at index bodiesX / 2 + bodiesX * (bodiesY / 2). For example, a 4
        /// by 3 grid gives 2 + 4 = 6, which is row 1, column 2. Returns null when there are no
        /// bodies.
        /// </summary>
        public Body GetBody()
        {
            if (bodies.Length == 0)
                return null;
            
            return bodies[(bodiesX >> 1) + bodiesX * (bodiesY >> 1)];
        }


        /// <summary>
        /// Linear scan on squared distance. Ties keep the earlier body in row-major order.
        /// </summary>
        public Body GetClosestBody(Vector2 position)
        {
            if (bodies.Length == 0)
                return null;

            Body closestBody = bodies[0];
            float closestDistance = Single.PositiveInfinity;

            for (int i = 0, e = bodies.Length; i < e; i++)
            {
                SinglePointBody body = bodies[i];
                float distance = (body.center.Position - position).LengthSquared();

                if (distance < closestDistance)
                {
                    closestBody = body;
                    closestDistance = distance;
                }
            }

            return closestBody;
        }


        /// <summary>
        /// Shifts every body by the same offset, so the grid keeps its shape and the average body
        /// position lands on point.
        /// </summary>
        public void TeleportMiddleTo(Vector2 point)
        {
            Vector2 middle = Vector2.Zero;
            for (int i = 0; i < bodies.Length; i++)
                middle += bodies[i].center.Position;
            middle /= bodies.Length;

            for (int i = 0; i < bodies.Length; i++)
                bodies[i].TeleportTo(point + bodies[i].center.Position - middle);
        }


        /// <summary>
        /// Also refreshes each body's own box as a side effect. With no bodies, the cleared box is
        /// returned.
        /// </summary>
        public AABB ComputeAABB()
        {
            AABB aabb = new AABB();
            aabb.Clear();

            for (int i = 0; i < bodies.Length; i++)
            {
                var body = bodies[i];
                body.UpdateAABB();
                aabb.UpdateAdd(body.AABB);
            }

            return aabb;
        }


        public void SetCustomConfig(ObstacleConfig config)
        {

        }


        /// <summary>
        /// A wall hit damages only if it is strong enough for TryPlayImpact to play a sound and the
        /// obstacle is already torn off.
        /// </summary>
        private void Body_OnWallCollision(Body own, WallCollision wc)
        {
            if (impactSound.TryPlayImpact(null, own.center.Position, wc.velocity) && isDestroyed)
            {
                DamageTornOff(strengthToMonsterSize);
            }
        }


        /// <summary>
        /// bc.a is treated as this obstacle's body and bc.b as the other party. A monster is
        /// recognised by a MonsterNode in b's userData.
        /// </summary>
        private void Body_OnCollision(BodyCollision bc)
        {
            Body a = bc.a, b = bc.b;

            SinglePointBody sba = a as SinglePointBody;
            MonsterNode mb = b.userData as MonsterNode;

            // Any collision restarts the freeze countdown.
            freezeTime = freezeFrames;

            // active SinglePointBody with a monster collided
            if (sba != null && mb != null)
            {
                // initialize monster dash torn off test
                if (knockTime.IsFinished && mb.IsDamaging(bc, 3f))
                {
                    // From here, knock tests pause until knockTime finishes again, whether or not
                    // this one breaks the obstacle.
                    knockTime.Set();

                    // For example, strength 3 needs ENFORCER_OFFENSIVE level 2.
                    bool canSmashIt = mb.parent.SkillLevels.GetSkillLevel(SkillUpgradeType.ENFORCER_OFFENSIVE) >= GetRequiredDashLevel(strength);

                    // The hit point given to the tester is relative to the obstacle centre. For
                    // example, a body at startPosition + (8, 8) in a 64 by 32 obstacle gives (-24,
                    // -8).
                    if ((OnMonsterDamageTest == null ? canSmashIt : OnMonsterDamageTest(mb.parent, sba.center.Position - startPosition - new Vector2(width * 0.5f, height * 0.5f), bc.velocityDifference, canSmashIt, 1f)))
                    {
                        // Both clamps are 15 here, far above Unattach's defaults, so a dash pushes
                        // all bodies hard.
                        Unattach(bc.velocityDifference, sba, 15f, 15f);
                    }
                    else
                    {
                        // play sound but without ruckus
                        game.AISoundSystem.PlayOneShot(sba.center.Position, 0.6f, 0.4f, poundStrongSound, AISoundType.TERRIFYING);
                    }
                }
            }

            // Once torn off, contacts with other bodies play pound sounds.
            if (isDestroyed)
                impactSound.TryPlayImpact(bc.b, a.center.Position, bc.velocityDifference);

            // SpeedHurt only gets permission when the obstacle is torn off, hurtTracker has
            // finished and life remains. When it returns true, the obstacle loses 10 life and the
            // cooldown restarts.
            if (GameWorld.SpeedHurt(isDestroyed && hurtTracker.IsFinished && hurtLife > 0, bc.positionDifference, bc.velocityDifference, this, b, config.speedHurtModifier))
            {
                hurtTracker.Set();
                DamageTornOff(10);
            }
        }


        /// <summary>
        /// Tentacle vortex counterpart of the dash test. It uses EXTERMINATOR_OFFENSIVE, shares
        /// knockTime with dashes, and passes -1 so the tester can tell the two apart.
        /// </summary>
        public void UnattachByTentacleVortex(Monster monster, Vector2 force, Body ownBody)
        {
            if (knockTime.IsFinished)
            {
                knockTime.Set();
                bool canSmashIt = monster.SkillLevels.GetSkillLevel(SkillUpgradeType.EXTERMINATOR_OFFENSIVE) >= GetRequiredTentacleVortexLevel(strength);

                if (OnMonsterDamageTest == null ? canSmashIt : OnMonsterDamageTest(monster, ownBody.center.Position - startPosition - new Vector2(width * 0.5f, height * 0.5f), force, canSmashIt, -1f))
                {
                    Unattach(force, ownBody, 15f, 15f);
                }
                else
                {
                    // play sound but without ruckus
                    game.AISoundSystem.PlayOneShot(ownBody.center.Position, 0.6f, 0.4f, poundStrongSound, AISoundType.TERRIFYING);
                }
            }
        }


        /// <summary>
        /// Tears off first, which returns null if already torn. Then every body, including own, is
        /// pushed by force passed through Clamp(clampOthers), and own is pushed again by force
        /// passed through Clamp(clamp), both scaled by destructionForceMultiplier. A force longer
        /// than 0.5 counts as a strong tear-off.
        /// </summary>
        public Body Unattach(Vector2 force, Body own, float clamp = 3f, float clampOthers = 1.2f)
        {
            Body ret = TearOff(own.center.Position, force.Length() > 0.5f);

            for (int i = 0, e = bodies.Length; i < e; i++)
                bodies[i].AddForce(force.Clamp(clampOthers) * config.destructionForceMultiplier);

            own.AddForce(force.Clamp(clamp) * config.destructionForceMultiplier);
            return ret;
        }


        /// <summary>
        /// Only torn-off obstacles change their bodies on activation. Frozen ones have their bodies
        /// activated but stay static with joints off until unfrozen.
        /// </summary>
        public void OnChamberActivate()
        {
            if (isPermanentlyDestroyed)
                return;

            if (isDestroyed)
            {
                for (int i = 0, e = bodies.Length; i < e; i++)
                    bodies[i].Activate();

                if (!isFrozen)
                {
                    for (int i = 0, e = bodies.Length; i < e; i++)
                        bodies[i].IsDynamic = true;

                    for (int i = 0, e = constraints.Length; i < e; i++)
                        constraints[i].Activate();
                }

                realtimeAABB = ComputeAABB();
            }
        }


        /// <summary>
        /// Torn-off bodies and joints drop their references. Intact obstacles are left as they are.
        /// </summary>
        public void OnChamberDeactivate()
        {
            if (isPermanentlyDestroyed)
                return;

            if (isDestroyed)
            {
                for (int i = 0, e = bodies.Length; i < e; i++)
                    bodies[i].RemoveReferences();

                for (int i = 0, e = constraints.Length; i < e; i++)
                    constraints[i].RemoveReferences();
            }
        }


        /// <summary>
        /// While torn off, a pull wakes a frozen obstacle or restarts the countdown. While intact,
        /// only pullable obstacles accumulate force, and tearing also needs CanTearOff and the
        /// ENFORCER_OFFENSIVE level.
        /// </summary>
        public void Pull(Monster monster, Body body, Vector2 force)
        {
            if (isDestroyed)
            {
                if (isFrozen)
                    Unfreeze();
                else
                    freezeTime = freezeFrames;

                return;
            }

            if (canBePulled)
            {
                grabTrack.TrackForce(force);

                if (grabTrack.CanTearOff)
                {
                    if (monster.SkillLevels.GetSkillLevel(SkillUpgradeType.ENFORCER_OFFENSIVE) >= GetRequiredDashLevel(strength))
                    {
                        TearOff(body.center.Position, grabTrack.Force > 0.5f);
                    }
                }
            }
        }


        /// <summary>
        /// Only the first call acts, and later calls return null. Strong tear-offs go through
        /// AISoundSystem as TERRIFYING, weak ones through the plain SoundSystem. Returns the body
        /// nearest position.
        /// </summary>
        public Body TearOff(Vector2 position, bool isStrong)
        {
            if (isDestroyed)
                return null;

            isDestroyed = true;

            if (isStrong)
            {
                game.AISoundSystem.PlayOneShot(position, 1f, 0.3f, demolitionStrongSound, AISoundType.TERRIFYING);
            }
            else
            {
                game.SoundSystem.PlayOneShot(position, 1f, demolitionWeakSound);
            }

            // Starts the damage cooldown, so speed hurts and shotgun damage must wait for it after
            // the tear-off.
            hurtTracker.Set();

            float closestDistance = float.PositiveInfinity;
            Body closestBody = null;

            for (int i = 0, e = bodies.Length; i < e; i++)
            {
                SinglePointBody curBody = bodies[i];

                // Emits six sparks per body, each with a random velocity inside a circle of radius
                // 2.
                for (int j = 0; j < 6; j++)
                {
                    game.AllParticles.Sparks.AddParticle(
                        curBody.center.Position,
                        game.Random.InsideUnitCircle() * 2f,
                        0.0f
                        );
                }

                float distance = (curBody.center.Position - position).LengthSquared();
                if (distance < closestDistance)
                {
                    closestDistance = distance;
                    closestBody = curBody;
                }
            }

            SetBodiesTornOff();

            // A newly torn-off obstacle starts awake with a full countdown.
            isFrozen = false;
            freezeTime = freezeFrames;

            OnDestroy?.Invoke();

            return closestBody;
        }


        /// <summary>
        /// A tearing shot on an intact obstacle tears it off strongly and gives the whole force to
        /// the body nearest the hit. Once torn off and off cooldown, a shot removes all remaining
        /// life. Because the tear-off just restarted hurtTracker, that second step depends on the
        /// tracker state at that moment.
        /// </summary>
        public void ShotgunImpact(Vector2 position, Vector2 force, bool tearOff)
        {
            // if tear off = true and not destroyed -> set destroyed = true
            if (!isDestroyed && tearOff)
            {
                Body body = TearOff(position, true);

                body.AddForce(force); // last body gets the entire force (small area of impact)
            }

            if (isDestroyed && hurtTracker.IsFinished)
            {
                DamageTornOff(hurtLife);
            }
        }


        /// <summary>
        /// Puts every body into the torn-off state: radius 0.8 of unitRadius, torn masks,
        /// background grab priority, full sponge and dynamic, then activates all joints. It is
        /// shared by TearOff and load.
        /// </summary>
        private void SetBodiesTornOff()
        {
            for (int i = 0, e = bodies.Length; i < e; i++)
            {
                var body = bodies[i];
                body.radius = config.unitRadius * 0.8f;
                body.collideWith = tornCollideWith;
                body.grabImportance = GrabPriority.BACKGROUND;
                body.collisionFlags = tornCollisionFlags;
                body.sponge = 1f;

                body.IsDynamic = true;
                if (!config.startWithEnabledPhysics)
                    body.Activate();
            }

            for (int i = 0, e = constraints.Length; i < e; i++)
                constraints[i].Activate();
        }


        /// <summary>
        /// Every joint uses the config deformation limits and a fixed hardness of 0.8.
        /// </summary>
        private MalleableDistanceJoint AddJoint(float minDeformation, float maxDeformation, PhysicalPoint a, PhysicalPoint b)
        {
            return new MalleableDistanceJoint(game.Physics, a, b, minDeformation, maxDeformation)
            {
                hardness = 0.8f
            };
        }


        /// <summary>
        /// Nothing runs once permanently destroyed. While torn off and awake, it refreshes the
        /// culling box, toggles character collisions by speed and runs the freeze countdown. While
        /// intact, it updates grabTrack and clears forces on static bodies.
        /// </summary>
        public void Update()
        {
            // destroyed and all dislocated
            if (isPermanentlyDestroyed)
                return;

            if (isDestroyed)
            {
                if (!isFrozen)
                {
                    bool inactivityTest = true; // must check for all bodies
                    realtimeAABB.Clear();       // update torn off AABB

                    for (int i = 0, e = bodies.Length; i < e; i++)
                    {
                        SinglePointBody body = bodies[i];
                        float squaredSpeed = body.center.Velocity.LengthSquared();
                        realtimeAABB.UpdateAdd(body.AABB);

                        // allow interaction with player if going fast
                        if (squaredSpeed > 4f)
                            body.collideWith |= CollisionMask.CHARACTER;
                        else
                            body.collideWith &= ~CollisionMask.CHARACTER;

                        // A body counts as moving at speed above 0.1 or force length above 0.01.
                        if (squaredSpeed > 0.01f || body.center.Force.LengthSquared() > 0.0001f)
                            inactivityTest = false;
                    }

                    // saved, frozen
                    if (inactivityTest)
                    {
                        // The countdown only ticks in updates where every body is still. For
                        // example, 120 still updates in a row freeze the obstacle, and one moving
                        // update resets the count.
                        if (freezeTime > 0)
                        {
                            freezeTime--;

                            if (freezeTime == 0)
                            {
                                Freeze();
                                return;
                            }
                        }
                    }
                    // reset if any moved
                    else
                        freezeTime = freezeFrames;
                }

                return;
            }

            grabTrack.Update(0f);

            // reset externally affected forces
            for (int i = 0, e = bodies.Length; i < e; i++)
            {
                var body = bodies[i];
                if (!body.IsDynamic)
                    body.center.Force = Vector2.Zero;
            }
        }


        // used when torn off and stopped moving, saved
        private void Freeze()
        {
            // Frozen bodies test against nothing and stop simulating, and joints stop solving.
            // Only Unfreeze, reached through Pull, restores them.
            for (int i = 0, e = bodies.Length; i < e; i++)
            {
                bodies[i].collideWith = CollisionMask.NONE;     // Remove unnecessary checks
                bodies[i].collisionFlags = CollisionMask.TRANSPARENT_IF_SLOW; // Remove unnecessary checks
                bodies[i].IsDynamic = false;    // Remove unnecessary updates
            }

            for (int i = 0, e = constraints.Length; i < e; i++)
                constraints[i].Deactivate();    // Remove unnecessary constraint solving

            isFrozen = true;
        }


        /// <summary>
        /// Restores the masks, dynamics and joints that SetBodiesTornOff set. Radius and grab
        /// priority need no restoring because Freeze never changed them.
        /// </summary>
        private void Unfreeze()
        {
            isFrozen = false;
            freezeTime = freezeFrames;

            for (int i = 0, e = bodies.Length; i < e; i++)
            {
                SinglePointBody body = bodies[i];
                body.collideWith = tornCollideWith;
                body.collisionFlags = tornCollisionFlags;
                body.IsDynamic = true;
            }

            for (int i = 0, e = constraints.Length; i < e; i++)
                constraints[i].Activate();
        }


        /// <summary>
        /// Skips drawing when permanently destroyed or when the culling box is off camera. Intact
        /// obstacles use the normal sprite and torn-off ones use the demolished sprite. The offset
        /// parameters shift every drawn piece.
        /// </summary>
        public void Draw(BatchManager batches, float positionOffsetX = 0f, float positionOffsetY = 0f)
        {
            if (isPermanentlyDestroyed || !game.Camera.IsVisible(realtimeAABB))
                return;
            Sprite sprite = this.sprite;

            if (isDestroyed)
            {
                sprite = spriteDemolished;
            }

            ComputePositionsAndAngles(batches.lerp);

			if (!config.drawSingleSprite)
				DrawSubdividedSprite(batches, positionOffsetX, positionOffsetY, sprite);
			else
			{
				// Single-sprite mode centres the sprite between the first and last bodies, which
				// are opposite grid corners. It rotates the sprite by the first body's angle and
				// ignores stretch.
				Vector2 start = positions[0];
				Vector2 end = positions[bodies.Length - 1];
				Vector2 centerPosition = (start + end) * 0.5f;
				centerPosition.X += positionOffsetX;
				centerPosition.Y += positionOffsetY;
				sprite.DrawRotated(centerPosition, angles[0], Color.White);
			}
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void DrawSubdividedSprite(BatchManager batches, float positionOffsetX, float positionOffsetY, Sprite sprite)
        {
	        // Number of whole tiles in the sprite interior after removing both margins, at least
	        // 1. For example, width 68, margin 2 and partSize 16 give 4.
	        int newOffsetXCount = Math.Max(1, ((int)sprite.Width - (marginSizeX << 1)) / partSize);
	        int newOffsetYCount = Math.Max(1, ((int)sprite.Height - (marginSizeY << 1)) / partSize);
	        int i = 0;
	        for (int by = 0; by < bodiesY; by++)
	        {
		        // Tile rows wrap modulo the tile count, then skip the top margin. For example,
		        // body row 5 with offset 0 and 4 tile rows uses tile row 1, at y = 16 +
		        // marginSizeY.
		        int y = (by + offsetY) % newOffsetYCount * partSize + marginSizeY;

		        for (int bx = 0; bx < bodiesX; bx++)
		        {
			        int x = (bx + offsetX) % newOffsetXCount * partSize + marginSizeX;

			        part.position.X = x;
			        part.position.Y = y;
			        Vector2 rotation = angles[i];
			        float scaleX = scaleHoriz[i];
			        float scaleY = scaleVert[i];
			        Vector2 position = positions[i];
			        position.X += positionOffsetX;
			        position.Y += positionOffsetY;
			        sprite.DrawPart(position, rotation, Color.White, scaleX, scaleY, part);
			        i++;
		        }
	        }

	        // Margins are drawn only from edge bodies, each using that body's own rotation and
	        // stretch.
	        if (marginSizeY > 0 || marginSizeX > 0)
	        {
		        i = 0;

		        for (int bx = 0; bx < bodiesX; bx++)
		        {
			        int partX = (bx + offsetX) % newOffsetXCount * partSize + marginSizeX;
			        Vector2 rotation = angles[i];
			        float scaleX = scaleHoriz[i];
			        float scaleY = scaleVert[i];
			        // The perpendicular of rotation (x, y) is (-y, x). For UnitX this is (0, 1),
			        // so subtracting it moves the top strip toward smaller Y and adding it moves
			        // the bottom strip toward larger Y.
			        var perpendicularTL = new Vector2(-rotation.Y, rotation.X);
			        Vector2 position = positions[i];
			        marginPartH.position = new Vector2(partX, 0f);
			        position.X += positionOffsetX;
			        position.Y += positionOffsetY;
			        sprite.DrawPart(position - perpendicularTL * edgeOffsetY, rotation, Color.White, scaleX, scaleY, marginPartH);

			        int bottom = i + theOtherVerticalEdge;
			        rotation = angles[bottom];
			        scaleX = scaleHoriz[bottom];
			        scaleY = scaleVert[bottom];
			        perpendicularTL = new Vector2(-rotation.Y, rotation.X);
			        position = positions[bottom];
			        marginPartH.position = new Vector2(partX, sprite.Height - marginSizeY);
			        position.X += positionOffsetX;
			        position.Y += positionOffsetY;
			        sprite.DrawPart(position + perpendicularTL * edgeOffsetY, rotation, Color.White, scaleX, scaleY, marginPartH);
			        i++;
		        }

		        bool drawCorners = marginSizeX > 0 && marginSizeY > 0;
		        i = 0;

		        for (int by = 0; by < bodiesY; by++)
		        {
			        int partY = (by + offsetY) % newOffsetYCount * partSize + marginSizeY;

			        Vector2 rotationL = angles[i];
			        float scaleXL = scaleHoriz[i];
			        float scaleYL = scaleVert[i];
			        var perpendicularL = new Vector2(-rotationL.Y, rotationL.X);
			        Vector2 positionL = positions[i];

			        // Jumps to the last body of the row, and the i++ at the loop end lands on the
			        // next row's first body. For example, with 4 across, i goes 0, 3, 4, 7.
			        i += bodiesX - 1;
			        Vector2 rotationR = angles[i];
			        float scaleXR = scaleHoriz[i];
			        float scaleYR = scaleVert[i];
			        var perpendicularR = new Vector2(-rotationR.Y, rotationR.X);
			        Vector2 positionR = positions[i];

			        marginPartV.position = new Vector2(0f, partY);
			        positionL.X += positionOffsetX;
			        positionL.Y += positionOffsetY;
			        // The left strip moves back along the row direction by edgeOffsetX, and the
			        // right strip moves forward by the same amount.
			        sprite.DrawPart(positionL - rotationL * edgeOffsetX, rotationL, Color.White, scaleXL, scaleYL, marginPartV);

			        marginPartV.position = new Vector2(sprite.Width - marginSizeX, partY);
			        positionR.X += positionOffsetX;
			        positionR.Y += positionOffsetY;
			        sprite.DrawPart(positionR + rotationR * edgeOffsetX, rotationR, Color.White, scaleXR, scaleYR, marginPartV);

			        // Corners need both margins and are drawn only beside the first and last rows,
			        // offset along both axes.
			        if (drawCorners)
			        {
				        if (by == 0)
				        {
					        marginCorner.position = new Vector2(0f, 0f);
					        sprite.DrawPart(positionL - rotationL * edgeOffsetX - perpendicularL * edgeOffsetY, rotationL, Color.White, scaleXL, scaleYL, marginCorner);

					        marginCorner.position = new Vector2(sprite.Width - marginSizeX, 0f);
					        sprite.DrawPart(positionR + rotationR * edgeOffsetX - perpendicularR * edgeOffsetY, rotationR, Color.White, scaleXR, scaleYR, marginCorner);
				        }

				        if (by == bodiesY - 1)
				        {
					        marginCorner.position = new Vector2(0f, sprite.Height - marginSizeY);
					        sprite.DrawPart(positionL - rotationL * edgeOffsetX + perpendicularL * edgeOffsetY, rotationL, Color.White, scaleXL, scaleYL, marginCorner);

					        marginCorner.position = new Vector2(sprite.Width - marginSizeX, sprite.Height - marginSizeY);
					        sprite.DrawPart(positionR + rotationR * edgeOffsetX + perpendicularR * edgeOffsetY, rotationR, Color.White, scaleXR, scaleYR, marginCorner);
				        }
			        }

			        i++;
		        }
	        }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ComputePositionsAndAngles(float lerp)
        {
			// pos, rot and len carry over between iterations, so a body with no right neighbour
			// reuses the values from the body to its left.
			Vector2 pos = Vector2.UnitX;
			Vector2 rot = Vector2.UnitX;
			float len = 1f;
			int i;
			for (i = 0; i < bodies.Length; i++)
				positions[i] = bodies[i].center.Interpolate(lerp);

			// A single column has no right neighbour, so the row direction is the vector to the
			// body below turned a quarter turn, (x, y) to (y, -x). For example, (0, 16) becomes
			// (16, 0) and normalises to UnitX. The last body reuses the previous rotation.
			if (stride == 1)
			{
				for (int j = 0, e = bodies.Length; j < e; j++)
				{
					if (j < e - 1)
					{
						pos = positions[j + 1] - positions[j];
						pos *= invDiameter;
						pos = new Vector2(pos.Y, -pos.X);
						len = pos.Length();
						if (len >= 1e-20f)
							rot = pos / len;
						else
							rot = Vector2.UnitX;
					}
					// Length is in tile units and stretch never drops below 1. For example,
					// neighbours 20 apart with partSize 16 give 1.25, and 12 apart give 1.
					scaleVert[j] = Math.Max(1f, len);
					angles[j] = rot;
				}
				return;
			}

			for (int j = 0, e = bodies.Length, h = 0; j < e; j++)
			{
				// h is the column within the current row. At the last column it resets, and that
				// body keeps its left neighbour's rotation and horizontal stretch.
				if (h == stride - 1)
					h = 0;
				else
				{
					pos = positions[j + 1] - positions[j];
					pos *= invDiameter;
					len = pos.Length();
					if (len >= 1e-20f)
						rot = pos / len;
					else
						rot = Vector2.UnitX;
					h++;
				}
				scaleHoriz[j] = Math.Max(1f, len);
				// Every row but the last takes vertical stretch from the body below. The last row
				// keeps whatever value it already had.
				if (j < e - stride)
				{
					pos = positions[j + stride] - positions[j];
					pos *= invDiameter;
					scaleVert[j] = Math.Max(1f, pos.Length());
				}
				angles[j] = rot;
			}
        }


        public void DrawDebug(BatchManager batches)
        {
            for (int i = 0, e = bodies.Length; i < e; i++)
                bodies[i].DrawDebug(batches.lerp, batches.pixelBatch);
        }


        public override void _Hurtable_ForceVulnerability() { }


        /// <summary>
        /// Weapon damage is absorbed once torn off, or from the start when
        /// config.startWithEnabledPhysics is set.
        /// </summary>
        public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null)
        {
            return isDestroyed || config.startWithEnabledPhysics;
        }


        /// <summary>
        /// Only MACHINE_GUN and SAW_BLADES hits count, each for 1 life, and only after tear-off.
        /// Amount, force and aggressor are ignored.
        /// </summary>
        public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
        {
            if (type == HurtType.MACHINE_GUN || type == HurtType.SAW_BLADES)
            {
                if (_Hurtable_AbsorbsDamage(type) && isDestroyed)
                {
                    DamageTornOff(1);
                }
            }
        }


        /// <summary>
        /// Subtracts the amount, and at zero or below emits particles, plays the optional sound and
        /// destroys the obstacle for good. For example, life 15 after a speed hurt of 10 is 5, and
        /// a wall hit of 2 then leaves 3.
        /// </summary>
        public void DamageTornOff(int amount)
        {
            hurtLife -= amount;

            if (hurtLife <= 0)
            {
                CPUParticleSystem particles;
                // RUBBLE picks rubble particles, and any other value picks glass shards.
                if (config.destructionParticle == ObstacleDestructionParticle.RUBBLE)
                    particles = game.AllParticles.Rubble;
                else
                    particles = game.AllParticles.GlassShards;

                for (int i = 0, e = bodies.Length; i < e; i++)
                {
                    // Ten particles burst from each body, carrying 0.3 of that body's velocity.
                    particles.Explode(bodies[i].center.Position, 10, 3, bodies[i].center.Velocity * 0.3f, Color.LightGray, 1f, 1f);
                }

                if (damagedDestructionSound != null)
                    game.AISoundSystem.PlayOneShot(GetMiddlePosition(), 1f, 1f, damagedDestructionSound, AISoundType.TERRIFYING);

                DestroyPermanently();
            }
        }


        /// <summary>
        /// Average of all body positions.
        /// </summary>
        public Vector2 GetMiddlePosition()
        {
            Vector2 middle = Vector2.Zero;
            for (int i = 0, e = bodies.Length; i < e; i++)
                middle += bodies[i].center.Position;

            return middle / bodies.Length;
        }


        /// <summary>
        /// Final state. Life is zero, the flag makes Update, Draw and both chamber hooks return
        /// early, and bodies and joints drop their references.
        /// </summary>
        private void DestroyPermanently()
        {
            hurtLife = 0;
            isPermanentlyDestroyed = true;

            for (int i = 0, e = bodies.Length; i < e; i++)
                bodies[i].RemoveReferences();

            for (int i = 0, e = constraints.Length; i < e; i++)
                constraints[i].RemoveReferences();
        }


        /// <summary>
        /// PRE_INIT fields are the values InitializeCore and InitializeForLoad read. The POST_INIT
        /// arrays hold per-body state, which only exists once InitializeCore has built the bodies.
        /// </summary>
        public class Data : DataModel<Obstacle>
        {
            // to be instantiated by ObstacleSystem.Data

            [SaveState.BindData(DataBindMode.PRE_INIT, "", true)]
            public ObstacleConfig config;

            [SaveState.BindData(DataBindMode.PRE_INIT)]
            public Vector2 startPosition;

            [SaveState.BindData(DataBindMode.PRE_INIT)]
            public int width;

            [SaveState.BindData(DataBindMode.PRE_INIT)]
            public int height;

            /// <summary>
            /// Saved so a torn-off obstacle resumes its freeze countdown where it stopped.
            /// </summary>
            [SaveState.BindData(DataBindMode.PRE_INIT)]
            public int freezeTime;

            [SaveState.BindData(DataBindMode.PRE_INIT)]
            public int strength;

            [SaveState.BindData(DataBindMode.PRE_INIT)]
            public int hurtLife;

            [SaveState.BindData(DataBindMode.PRE_INIT)]
            public bool isDestroyed;

            [SaveState.BindData(DataBindMode.PRE_INIT)]
            public bool initDynamic;

            [SaveState.BindData(DataBindMode.PRE_INIT)]
            public bool isFrozen;

            [SaveState.BindData(DataBindMode.PRE_INIT)]
            public bool isPermanentlyDestroyed;

            [SaveState.BindData(DataBindMode.POST_INIT)]
            public Vector2[] angles;

            [SaveState.BindData(DataBindMode.POST_INIT)]
            public CopiedData.PhysicalPointSmall[] points;

            [SaveState.BindData(DataBindMode.POST_INIT)]
            public CopiedData.DistanceJointSmall[] constraints;


			public override void OnSave(DataInstances instances, Obstacle obstacle)
            {
                SaveData(instances, obstacle);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, Obstacle obstacle)
            {
                // Caps the loaded multiplier at 3 before the data is applied. For example, a saved
                // 5 becomes 3, while 2 stays 2.
                config.destructionForceMultiplier = Math.Min(3f, config.destructionForceMultiplier);
                LoadData(instances, game, obstacle);

                // Refreshes each body's box from its restored position.
                for (int i = 0, e = obstacle.bodies.Length; i < e; i++)
                    obstacle.bodies[i].UpdateAABB();
            }
        }
    }
}
