using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Gameplay.Overworld;
using Monster.Graphics;
using Monster.Postprocessing;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using System;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// Manages the monsters
    /// </summary>
    public class PlayerManager : GameObject, ISaveable
    {
        #region Helpers
        /// <summary>
        /// Class for pooling the nodes
        /// </summary>
        public class MonsterNodePool
        {
            /// <summary>
            /// Reference to the game
            /// </summary>
            private readonly GameSystem game;

            /// <summary>
            /// Reference to the manager
            /// </summary>
            private readonly PlayerManager manager;

            /// <summary>
            /// The free nodes
            /// </summary>
            private readonly Stack<MonsterNode> freeNodes = new Stack<MonsterNode>(32);

            /// <summary>
            /// Creates the node list
            /// </summary>
            public MonsterNodePool(GameSystem game, PlayerManager manager)
            {
                this.game = game;
                this.manager = manager;
            }

            /// <summary>
            /// Gets a new node
            /// </summary>
            public MonsterNode Get(Vector2 position, NodeResource resource = NodeResource.HIVE)
            {
                MonsterNode node;
                if (freeNodes.Count == 0)
                {
                    node = new MonsterNode().Initialize(game, position, 10);
                }
                else
                {
                    node = freeNodes.Pop();
                }
                
                if (resource == NodeResource.HIVE)
                {
                    game.Level.Overworld.WormsStored--;
                }

                node.OnRevive();
                node.SinglePointBody.center.TeleportTo(position);
                return node;
            }

            /// <summary>
            /// Frees the node
            /// </summary>
            /// <param name="node"></param>
            public void Free(MonsterNode node)
            {
                node.OnReturnToPool();
                node.parent = null;
                freeNodes.Push(node);
            }
        }

        /// <summary>
        /// Death worm with cute roundish tracking 
        /// </summary>
        private class WormRunningAway : GameObject
        {
            /// <summary>
            /// Reference to the manager
            /// </summary>
            private readonly PlayerManager manager;

            /// <summary>
            /// Old position of the worm
            /// </summary>
            private Vector2 oldPosition;

            /// <summary>
            /// Position of the worm
            /// </summary>
            private Vector2 position;

            /// <summary>
            /// Direction of the worm
            /// </summary>
            private Vector2 direction;

            /// <summary>
            /// Start position
            /// </summary>
            private Vector2 startPosition;

            /// <summary>
            /// Bezier curve position
            /// </summary>
            private Vector2 bezierPosition1, bezierPosition2;

            /// <summary>
            /// Target hive
            /// </summary>
            private HivePlace targetHivePlace;

            /// <summary>
            /// Monster being targeted for regrowing
            /// </summary>
            private Handle<Monster> regrowingMonster;

            /// <summary>
            /// Time this is alive
            /// </summary>
            private float time;
            /// <summary>
            /// speed of the worm
            /// </summary>
            private float speed;

            /// <summary>
            /// Inverted distance
            /// </summary>
            private float invDistance;

            /// <summary>
            /// Index is own
            /// </summary>
            public int poolIndex = -1;

            private float spriteOffset = 0;

            /// <summary>
            /// Constructor
            /// </summary>
            public WormRunningAway(PlayerManager manager) : base(0)
            {
                this.manager = manager;
            }

            /// <summary>
            /// Starts a worm
            /// </summary>
            public void Start(GameSystem game, Vector2 position, Monster targetMonster)
            {
                this.position = oldPosition = startPosition = position;
                this.regrowingMonster = new Handle<Monster>(targetMonster);

                var pos = startPosition - targetMonster.Position(0);
                var distance = pos.Length();
                invDistance = 1 / distance;
                bezierPosition1 = startPosition + distance * game.Random.NextFloatRange(0.25f, 0.5f) * game.Random.OnUnitCircle();
                bezierPosition2 = distance * game.Random.NextFloatRange(0.25f, 0.5f) * game.Random.OnUnitCircle();
                spriteOffset = game.Random.NextFloatRange(0, 1);
            }

            /// <summary>
            /// Starts a worm
            /// </summary>
            public void Start(GameSystem game, Vector2 position, HivePlace targetHivePlace)
            {
                this.position = oldPosition = startPosition = position;
                this.targetHivePlace = targetHivePlace;

                var pos = startPosition - targetHivePlace.SpawnPosition;
                var distance = pos.Length();
                invDistance = 1 / distance;
                bezierPosition1 = startPosition + distance * game.Random.NextFloatRange(0.25f, 0.5f) * game.Random.OnUnitCircle();
                bezierPosition2 = distance * game.Random.NextFloatRange(0.25f, 0.5f) * game.Random.OnUnitCircle();
                spriteOffset = game.Random.NextFloatRange(0, 1);
            }

            /// <summary>
            /// Updates the worm
            /// </summary>
            public void Update(GameSystem game)
            {
                if (time < 0 || time >= 1)
                {
                    return;
                }
                if (speed < 4)
                {
                    speed = Math.Min(4, speed + 0.1f);
                }
                time += speed * invDistance;

                var target = Vector2.Zero;
                oldPosition = position;
                if (regrowingMonster.Value != null)
                {
                    target = regrowingMonster.Value.Position(0);
                }
                else if (targetHivePlace != null)
                {
                    target = targetHivePlace.SpawnPosition;
                }

                position = EngineMath.CubicBezierCurve(
                    startPosition,
                    bezierPosition1,
                    target + bezierPosition2,
                    target,
                    time
                );

                direction = (position - oldPosition).SafeNormalize();

                AABB aabb = new AABB();
                aabb.Update(position, 16);
                if (!game.Camera.IsVisible(aabb) || time >= 1)
                {
                    if (targetHivePlace != null)
                    {
                        targetHivePlace.AddWorm();
                    }
                    KillMe();
                }
            }

            /// <summary>
            /// Draws the worm
            /// </summary>
            public void Draw(SpriteCollection sprite, BatchManager batches)
            {
                if (time < 0 || time >= 1)
                {
                    return;
                }
                var drawPos = Vector2.Lerp(oldPosition, position, batches.lerp);
                sprite[(int)((batches.time + spriteOffset * 10) * 40)].DrawRotated(
                    drawPos, direction,
                    Color.Lerp(Color.Gray, Color.White, spriteOffset));
            }

            /// <summary>
            /// Kills the worm
            /// </summary>
            public void KillMe()
            {
                manager.KillWorm(this);
            }

            /// <summary>
            /// Returns true if equal
            /// </summary>
            public bool Equals(WormRunningAway other)
            {
                return this == other;
            }

            /// <summary>
            /// Revives the worm
            /// </summary>
            public void OnRevive()
            {
                time = 0;
                speed = 0;
            }

            /// <summary>
            /// Returns the worm to the pool
            /// </summary>
            public void OnReturnToPool(WormRunningAway takingPlace)
            {
                takingPlace.poolIndex = this.poolIndex;
                this.poolIndex = -1;
                regrowingMonster = Handle<Monster>.NULL;
                targetHivePlace = null;
            }
        }
        #endregion

        /// <summary>
        /// Global count of monsters
        /// </summary>
        public int Count
        {
            get
            {
                return monsterPool.Count;
            }
        }

        /// <summary>
        /// Allocated monsters so far
        /// </summary>
        public int Allocated
        {
            get
            {
                return monsterPool.TotalCount;
            }
        }

        public int AliveCount
        {
            get
            {
                return aliveCount;
            }
        }

        /// <summary>
        /// Number of nodes per hive node
        /// </summary>
        public const int foodPerNewNode = 2;

        /// <summary>
        /// Global monster pool
        /// </summary>
        private readonly ObjectPool<Monster> monsterPool = new ObjectPool<Monster>(16);

        /// <summary>
        /// Tadpole pool
        /// </summary>
        private readonly ObjectPool<Tadpole> tadpolePool = new ObjectPool<Tadpole>(16);

        /// <summary>
        /// Player list
        /// </summary>
        private readonly List<Monster> tmpMonsters = new List<Monster>();

        /// <summary>
        /// Worm list
        /// </summary>
        private readonly ObjectPool<WormRunningAway> wormsRunningAway = new ObjectPool<WormRunningAway>(16);

        /// <summary>
        /// Node pool
        /// </summary>
        public MonsterNodePool PendingNodes { get; private set; }

        /// <summary>
        /// The taunt system
        /// </summary>
        public MonsterTauntSystem Taunts { get; private set; }

        /// <summary>
        /// The player impersonation system
        /// </summary>
        public PlayerImpersonation Impersonation { get; private set; }

        /// <summary>
        /// The birth effect
        /// </summary>
        private BirthEffect birthEffect;

        /// <summary>
        /// The game state
        /// </summary>
        private GameSystem game;

        /// <summary>
        /// The player controller
        /// </summary>
        private Monster player;

        /// <summary>
        /// The HUD
        /// </summary>
        private Monster.HUD hud;

        /// <summary>
        /// Worm animations
        /// </summary>
        private SpriteCollection wormSprites;

        /// <summary>
        /// Switch cooldown for hud
        /// </summary>
        private TimeTracker switchCooldown;

        /// <summary>
        /// Number of alive monsters
        /// </summary>
        private int aliveCount;

        /// <summary>
        /// Bait light
        /// </summary>
        public Light baitLight;

        /// <summary>
        /// Amount of food collected so far
        /// </summary>
        public int foodCollected = 0;
        
        /// <summary>
        /// Periodic event notifier
        /// </summary>
        private Timeout<Monster> nextPlayerTimeout;

        /// <summary>
        /// Color of the monster
        /// </summary>
        private Color color;

        /// <summary>
        /// Player controller
        /// </summary>
        private Controller playerController;

        /// <summary>
        /// Handle of the special player and its last valid position
        /// </summary>
        private Handle specialPlayer = Handle.NULL;

        public bool isInitialPosition;
        private Vector2 lastKnownPosition = Vector2.Zero;
        private Vector2 lastKnownChamberPosition = Vector2.Zero;

        /// <summary>
        /// Last upgraded skill
        /// </summary>
        private SkillUpgradeType lastUpgradedSkill = SkillUpgradeType.NONE;

        /// <summary>
        /// Last upgraded skill
        /// </summary>
        private SkillUpgradeType upgradedType;

        /// <summary>
        /// Passive timeout
        /// </summary>
        private TimeTracker passiveUpgradeTimeout;

        /// <summary>
        /// Skill levels
        /// </summary>
        private MonsterSkillState skillLevels;

        private MonsterSkillState darkSkillLevels;

        private SpriteFont headerFont;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public PlayerManager() : base(Interface.FOLLOWABLE)
        {
        }

        /// <summary>
        /// Returns skill levels
        /// </summary>
        /// <param name="flavor"></param>
        public MonsterSkillState GetSkillLevels(MonsterClass flavor)
        {
            if ((flavor & MonsterClass.FLAVOR) == MonsterClass.DARK)
            {
                return darkSkillLevels;
            }
            else
            {
                return skillLevels;
            }
        }

        /// <summary>
        /// Returns true if the player can act
        /// </summary>
        public bool IsAble()
        {
            if (player != null)
            {
                if (player.IsDead())
                {
                    return true;
                }
                return player.ClassSkills.CanUseSkill && !player.IsHurtCooldown;
            }
            return false;
        }

        /// <summary>
        /// Returns true if the player is hurt
        /// </summary>
        public bool IsHurt()
        {
            return player != null && player.IsHurt;
        }

        /// <summary>
        /// Disposes the object
        /// </summary>
        protected override void DisposeManaged()
        {
            Impersonation.Dispose();
            birthEffect.Dispose();
        }

        /// <summary>
        /// Initializes for loading
        /// </summary>
        /// <param name="game"></param>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            birthEffect = new BirthEffect(game);
            Impersonation = new PlayerImpersonation(game, this);
            PendingNodes = new MonsterNodePool(game, this);
            Taunts = new MonsterTauntSystem(game, this);

            tadpolePool.AddDead(new Tadpole().Initialize(game, this));
            nextPlayerTimeout = new Timeout<Monster>(game.Engine, ChooseClosestPlayer);
            switchCooldown = new TimeTracker(game.Engine, 0.1f);
            passiveUpgradeTimeout = new TimeTracker(game.Engine, 8f);
            wormSprites = game.Engine.Sprites["Monsters/death_worm"];
            hud = new Monster.HUD(game, this);
            ReloadLocale();

            baitLight = new Light(game, game.Lighting, Vector2.Zero, 100f, 16f, new Color(24, 220, 255), true, 1.3f, 63, LightCreateMode.DONT_UPDATE_MESH_ON_INIT);

            for (int i = 0; i < monsterPool.Count; i++)
            {
                monsterPool[i].poolIndex = i;
            }
            for (int i = 0; i < tadpolePool.Count; i++)
            {
                tadpolePool[i].poolIndex = i;
            }
            for (int i = 0; i < wormsRunningAway.Count; i++)
            {
                wormsRunningAway[i].poolIndex = i;
            }

            game.Engine.PlayerControls.SwitchToVariant(Impersonation.IsImpersonating ? ControlsVariant.IMPERSONATION : ControlsVariant.MONSTER);
        }

        /// <summary>
        /// Loads locale
        /// </summary>
        public void ReloadLocale()
        {
            headerFont = game.Engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE);            
            hud.ReloadLocale();
        }

        /// <summary>
        /// Reloads controller name
        /// </summary>
        public void ReloadControls()
        {
            headerFont = game.Engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE);
            hud.ReloadControls();
        }

        /// <summary>
        /// Initializes the player
        /// </summary>
        /// <param name="game"></param>
        /// <param name="color"></param>
        public PlayerManager Initialize(GameSystem game, Controller playerController, Color color)
        {
            this.playerController = playerController;
            this.color = color;
            this.darkSkillLevels = game.Overworld.DarkBiomassSkills;
            this.skillLevels = game.Overworld.LightBiomassSkills;
            InitializeForLoad(game);
            return this;
        }

        /// <summary>
        /// Controls a monster
        /// </summary>
        /// <param name="brainyObject"></param>
        public void Control(Handle brainyObject)
        {
            var go = brainyObject.Value;
            if (go != null && playerController != null)
            {
                if ((go.interfaces & Interface.HAS_BRAIN) != Interface.HAS_BRAIN)
                {
                    return;
                }
                Impersonation.Impersonate(playerController, go, null, false, true, false);
                specialPlayer = brainyObject;
            }
        }

        /// <summary>
        /// Upgrades skill type (or a new skill)
        /// </summary>
        /// <param name="upgrade"></param>
        public void UpgradeSkillTypes(SkillUpgradeType upgrade)
        {
            upgradedType = upgrade;
            skillLevels.UpgradeSkill(upgrade);
            game.InGameMenu.SetUpgradedSkills(upgrade);

            if (player != null)
            {
                var classType = MonsterClassSkills.GetUpgradeClass(upgrade);
                var skillInstance = (player.ClassSkills.GetSkillByType<Monster.MonsterSkill>(upgrade));
                if (skillInstance != null)
                {
                    if (!player.IsDead() && player.ClassSkills.CurrentClass != classType)
                    {
                        player.ChangeClass(classType, NodeResource.NONE, 0, Monster.MonsterSizeChange.DEFAULT);
                    }
                    skillInstance.Upgrade();
                }

                var currentSkills = player.ClassSkills.CurrentSkillProfile;
                game.Engine.Input.PlayVibration(VibrationCurves.upgrade, 0, 0, 1f);

                if (currentSkills.Defensive == skillInstance)
                {
                    hud.NotifyDefensiveSkillUpgrade();
                }
                else if (currentSkills.Offensive == skillInstance)
                {
                    hud.NotifyOffensiveSkillUpgrade();
                }
                else if (currentSkills.Impersonation == skillInstance)
                {
                    hud.NotifyImpersonationUpgrade();
                }
                else if (currentSkills.Echolocation == skillInstance)
                {
                    hud.NotifyEcholocationUpgrade();
                }
                else
                {
                    hud.NotifyOptionalUpgrade();
                }
            }
            lastUpgradedSkill = upgrade;
            passiveUpgradeTimeout.Set();
            game.MusicState.NotifyUpgrade(1f);
        }

        /// <summary>
        /// Prevents splitting
        /// </summary>
        public void PreventSplitting()
        {
            if (player != null)
            {
                player.PreventSplitting();
            }
        }

        /// <summary>
        /// Notifies kill
        /// </summary>
        public void NotifyKill(Vector2 position)
        {
            hud?.NotifyKill(position);
            game.MusicState.NotifyKill();
        }

        /// <summary>
        /// Sets the initial position
        /// </summary>
        public void SetInitialPosition(Vector2 position)
        {
            this.lastKnownPosition = position;
        }

        /// <summary>
        /// Spawns a monster from a certain size
        /// </summary>
        /// <param name="biomassSize"></param>
        /// <param name="startPosition"></param>
        public Monster SpawnMonster(int biomassSize, Vector2 startPosition, bool startsInJar)
        {
            var monster = GetNewMonster();
            monster.CreateBiomassOfCertainSize(biomassSize, startPosition, startsInJar);
            return monster;
        }

        /// <summary>
        /// Spawns a cocoon as special type of monster
        /// </summary>
        public Monster SpawnCocoon(Vector2 startPosition)
        {
            var monster = GetNewMonster();
            monster.CreateClassBiomass(MonsterClass.INFILTRATOR, startPosition, false);
            monster.Die();
            return monster;
        }

        /// <summary>
        /// Spawns a monster with a certain class
        /// </summary>
        /// <param name="monsterClass"></param>
        /// <param name="startPosition"></param>
        public Monster SpawnMonster(MonsterClass monsterClass, Vector2 startPosition, bool startsInJar)
        {
            var monster = GetNewMonster();
            monster.CreateClassBiomass(monsterClass, startPosition, startsInJar);
            return monster;
        }

        /// <summary>
        /// Spawns a monster from list of existing nodes
        /// </summary>
        /// <param name="nodes"></param>
        public Monster SpawnMonster(List<MonsterNode> nodes)
        {
            var monster = GetNewMonster();
            monster.CreateBiomassFromExistingStructure(nodes);
            return monster;
        }

        /// <summary>
        /// Spawns a tadpole
        /// </summary>
        public Tadpole SpawnTadpole(Monster parent, Vector2 aim)
        {
            var monster = GetNewTadpole();
            monster.Setup(parent, aim);
            return monster;
        }

        /// <summary>
        /// Kills a monster
        /// </summary>
        /// <param name="killed"></param>
        public void KillMonster(Monster killed)
        {
            if (killed.poolIndex == -1)
            {
                return;
            }
            if (monsterPool.ReturnToPool(killed.poolIndex, out var swapped))
            {
                killed.OnReturnToPool(swapped);
            }
            else
            {
                throw new Exception("Something desynchronized in the MonsterManager.");
            }
        }

        /// <summary>
        /// Kills a tadpole
        /// </summary>
        public void KillTadpole(Tadpole killed)
        {
            if (killed.poolIndex == -1)
            {
                return;
            }
            if (tadpolePool.ReturnToPool(killed.poolIndex, out var swapped))
            {
                killed.OnReturnToPool(swapped);
            }
            else
            {
                throw new Exception("Something desynchronized in the MonsterManager.");
            }
        }

        /// <summary>
        /// Kills a death worm
        /// </summary>
        private void KillWorm(WormRunningAway killed)
        {
            if (killed.poolIndex == -1)
            {
                return;
            }
            if (wormsRunningAway.ReturnToPool(killed.poolIndex, out var swapped))
            {
                killed.OnReturnToPool(swapped);
            }
            else
            {
                throw new Exception("Something desynchronized in the MonsterManager.");
            }
        }

        /// <summary>
        /// Gets or sets the player
        /// </summary>
        public Monster Player
        {
            get
            {
                return player;
            }
            set
            {
                if (player != null && (player.ClassSkills?.CurrentClass & MonsterClass.DARK) == 0)
                {
                    player.Controller = null;
                }
                player = value;
                if (player != null && (player.ClassSkills?.CurrentClass & MonsterClass.DARK) == 0)
                {
                    player.Controller = playerController;
                }
            }
        }

        /// <summary>
        /// Gets position of the player
        /// </summary>
        public override Vector2 _Followable_Position(float lerp)
        {
            if (Impersonation.IsImpersonating)
            {
                lastKnownPosition = Impersonation.Followable_Position(lerp);
            }
            else if (player != null && !player.IsDead())
            {
                lastKnownPosition = player.FollowPosition(lerp);
            }
            return lastKnownPosition;
        }

        /// <summary>
        /// Gets axis-aligned bounding box
        /// </summary>
        public override AABB _Followable_AABB
        {
            get
            {
                if (Impersonation.IsImpersonating)
                {
                    return Impersonation.Followable_AABB;
                }
                else if (player == null || player.IsDead())
                {
                    AABB v = new AABB();
                    v.Update(lastKnownPosition, 16f / 2);
                    return v;
                }
                else
                {
                    return player.AABB;
                }
            }
        }

        /// <summary>
        /// Gets chamber position
        /// </summary>
        public override Vector2 _Followable_ChamberPosition
        {
            get
            {
                if (Impersonation.IsImpersonating)
                {
                    lastKnownChamberPosition = Impersonation.Followable_ChamberPosition;
                }
                else if (player != null && !player.IsDead())
                {
                    lastKnownChamberPosition = player.CurrentPosition;
                }
                return lastKnownChamberPosition;
            }
        }

        /// <summary>
        /// Gets follow velocity
        /// </summary>
        public override Vector2 _Followable_Velocity
        {
            get
            {
                if (Impersonation.IsImpersonating)
                {
                    return Impersonation.Followable_Velocity;
                }
                else if (player != null)
                {
                    return player.FollowVelocity;
                }
                return Vector2.Zero;
            }
        }

        /// <summary>
        /// Gets the HUD
        /// </summary>
        public Monster.HUD HUD => hud;

        /// <summary>
        /// Should be called when the level has ended
        /// </summary>
        public void OnChamberActivate()
        {
            for (int i = 0, c = monsterPool.Count; i < c; i++)
            {
                var mm = monsterPool[i];
                mm.OnChamberActivate();
            }
        }

        /// <summary>
        /// Returns if the object belongs to a player
        /// </summary>
        public bool IsPlayer(GameObject go)
        {
            return go is MonsterNode mn && mn.parent == player || Impersonation.IsImpersonating && Impersonation.ImpersonatedObject == go;
        }

        /// <summary>
        /// Returns if a monster is the player
        /// </summary>
        /// <param name="m"></param>
        public bool IsPlayer(Monster m)
        {
            return m == player;
        }

        /// <summary>
        /// Changes monster into a new checkpoint
        /// </summary>
        /// <param name="checkpoint"></param>
        public void ContinueFromPreviousLevel(Checkpoint checkpoint, OverworldState overworld, bool spawnImmediately)
        {
            if (player != null)
            {
                player.KillMe(false);
            }

            if (spawnImmediately)
            {
                Vector2 position = checkpoint.SpawnPosition;
                Player = SpawnMonster(overworld.LastMonsterSize, position, false);
            }

        }

        /// <summary>
        /// Called before anything else
        /// </summary>
        public void PreUpdate()
        {
            var container = game.Engine.PlayerControls;
            if (Impersonation.IsImpersonating && Impersonation.OccupiedBrain != null)
            {
                container.SwitchToVariant(Impersonation.OccupiedBrain.controlsVariant);
            }
            else
            {
                container.SwitchToVariant(ControlsVariant.MONSTER);
            }
            Impersonation.Update();
        }

        /// <summary>
        /// Updates the monsters
        /// </summary>
        public void Update()
        {
            if (player != null)
            {
                birthEffect.Level = player.IsInJar * 0.1f;
            }
            else
            {
                birthEffect.Level = 0;
            }

            for (int i = 0, c = wormsRunningAway.Count; i < c;)
            {
                var worm = wormsRunningAway[i];
                worm.Update(game);

                if (worm.poolIndex != -1)
                {
                    i++;
                }
                else
                {
                    c--;
                }
            }
            for (int i = 0, c = tadpolePool.Count; i < c;)
            {
                var tp = tadpolePool[i];
                tp.Update();

                if (tp.poolIndex != -1)
                {
                    i++;
                }
                else
                {
                    c--;
                }
            }

            aliveCount = 0;
            for (int i = 0, c = monsterPool.Count; i < c;)
            {
                var mm = monsterPool[i];
                mm.Update();

                if (mm.poolIndex != -1)
                {
                    i++;
                    if (mm.IsPlayable)
                    {
                        aliveCount++;
                    }
                }
                else
                {
                    c--;
                }
            }
            if (game.Level.IsCompleted)
            {
                aliveCount = Math.Max(1, aliveCount);
            }
            else
            {
                nextPlayerTimeout.Update();
            }

            if (!game.Camera.IsTransition && !game.Engine.UIManager.IsActive)
            {
                if (Impersonation.IsImpersonating)
                {
                    hud.UpdateImpersonation(Impersonation);
                }
                else if (player != null)
                {
                    hud.Update(player);
                } 
            }
            Taunts.Update();

            if (player != null)
            {
                game.SoundSystem.SetUnderwater(player.UnderwaterCount > Math.Round(player.NodeCount * 0.5f));
            }
        }

        /// <summary>
        /// Draws the background (jar)
        /// </summary>
        public void DrawBackground(BatchManager batches)
        {
            Impersonation.DrawBackground(batches);
        }

        /// <summary>
        /// Draws the monsters and buildings
        /// </summary>
        public void Draw(BatchManager batches)
        {
            if (player != null)
            {
                birthEffect.position = player.CurrentPosition;
                game.Engine.Screen.SchedulePostprocessingEffect(birthEffect);
            }

            batches.BeginFastSpritePixel();
            for (int i = 0, c = wormsRunningAway.Count; i < c; i++)
            {
                var worm = wormsRunningAway[i];
                worm.Draw(wormSprites, batches);
            }
            for (int i = 0, c = monsterPool.Count; i < c; i++)
            {
                var mm = monsterPool[i];
                mm.Draw(batches, color);
            }
            for (int i = 0, c = tadpolePool.Count; i < c; i++)
            {
                var mm = tadpolePool[i];
                mm.Draw(batches);
            }
            batches.EndFastSpritePixel();
            Impersonation.Draw(batches);
        }

        /// <summary>
        /// Draws the monster additives
        /// </summary>
        public void DrawAdditive(BatchManager batches)
        {
            for (int i = 0, c = monsterPool.Count; i < c; i++)
            {
                var mm = monsterPool[i];
                mm.DrawAdditive(batches);
            }
            Taunts.Draw(batches);
        }

        /// <summary>
        /// Close upgrade messages
        /// </summary>
        public void CloseUpgradeMessage()
        {
            lastUpgradedSkill = SkillUpgradeType.NONE;
        }

        /// <summary>
        /// Draws the monster UI
        /// </summary>
        public void DrawUI(BatchManager batches)
        {
            var lang = game.Engine.Localization;
            var font = lang.DefaultFont;
            if (lastUpgradedSkill != SkillUpgradeType.NONE && player != null && player.ClassSkills != null)
            {
                var skills = player.ClassSkills;
                var monsterSkill = skills.GetSkillByType<Monster.MonsterSkill>(lastUpgradedSkill);
                bool isPassive = monsterSkill == null || monsterSkill.IsLikePassive;
                if ((isPassive && !passiveUpgradeTimeout.IsFinished || !isPassive && monsterSkill.IsUpgraded))
                {
                    var config = MonsterSkillDisplayedTexts.GetSkillConfig(upgradedType);
                    if (config.monsterClass == MonsterClass.ANY || (int)config.monsterClass == ((int)skills.CurrentClass & 0xF))
                    {
                        Color color = Color.Lerp(
                            MonsterClassSkills.GetMonsterClassColor(config.monsterClass),
                            Color.White,
                            EngineMath.QuickSin(batches.time % MathHelper.TwoPi)*0.5f + 0.5f
                        );
                        int width = game.Engine.Screen.PixelWidth >> 1;

                        var sb = game.Engine.tmpString;
                        
                        sb.Clear();
                        sb.Append(lang.Translate(PlayerLocalization.SKILL_UPGRADE_NOTIFICATION));
                        var size = font.MeasureString(sb);
                        var position = new Vector2(width - size.X * 0.5f, 80).ReturnFloor();
                        batches.DrawText(font, sb, position + Vector2.One, Color.Black);
                        batches.DrawText(font, sb, position, Color.White);

                        sb.Clear();
                        if (upgradedType != SkillUpgradeType.NONE)
                            sb.Append(lang.Translate(config.name));
                        size = headerFont.MeasureString(sb);
                        position = new Vector2(width - size.X * 0.5f, 96).ReturnFloor();
                        batches.DrawText(headerFont, sb, position + Vector2.One, Color.Black);
                        batches.DrawText(headerFont, sb, position, color);

                        float y = 100 + size.Y;
                        if (upgradedType != SkillUpgradeType.NONE)
                            sb.Append(lang.Translate(config.name));
                        if (upgradedType != SkillUpgradeType.NONE)
                        {
                            string str = game.Engine.Localization.Translate(
                                config.GetUpgradeText(skillLevels.GetSkillLevel(upgradedType)));
                            size = font.MeasureString(str);
                            position = new Vector2(width - size.X * 0.5f, y).ReturnFloor();
                            batches.DrawText(font, str, position + Vector2.One, Color.Black);
                            batches.DrawText(font, str, position, Color.White);
                        }

                        sb.Clear();
                        size = font.MeasureString(sb);
                        position = new Vector2(width - size.X * 0.5f, y + 10).ReturnFloor();
                        batches.DrawText(font, sb, position + Vector2.One, Color.Black);
                        batches.DrawText(font, sb, position, Color.White);
                    }
                }
                else
                {
                    lastUpgradedSkill = SkillUpgradeType.NONE;
                }
            }
            if (!game.Camera.IsTransition && !game.Engine.UIManager.IsActive)
            {
                if (Impersonation.IsImpersonating)
                {
                    hud.DrawImpersonation(Impersonation, batches);
                }
                else if (player != null)
                {
                    hud.Draw(player, batches);
                }
            }
        }

        /// <summary>
        /// Spawns a death worm swarm
        /// </summary>
        /// <param name="startPosition"></param>
        public void SpawnDeathWormSwarm(Vector2 startPosition, Monster targetMonster)
        {
            for (int i = 0; i < 4; i++)
            {
                var worm = GetWorm();
                worm.Start(game, startPosition, targetMonster);
            }
        }

        /// <summary>
        /// Spawns a death worm swarm towards the hives
        /// </summary>
        /// <param name="deathPosition"></param>
        public void SpawnDeathWormSwarm(Vector2 deathPosition)
        {
            HivePlace nearestHive = null;
            var level = game.Level;
            float distance = float.PositiveInfinity;
            for (int i = 0, c = level.allHivePlaces.Count; i < c; i++)
            {
                if (level.allHivePlaces[i].IsCorrupted)
                {
                    float hiveDistance = (level.allHivePlaces[i].SpawnPosition - deathPosition).LengthSquared();
                    if (hiveDistance < distance &&
                        level.allHivePlaces[i].IsCorrupted)
                    {
                        distance = hiveDistance;
                        nearestHive = level.allHivePlaces[i];
                    }
                }
            }

            game.Level.Overworld.WormsStored++;

            if (nearestHive != null)
            {
                for (int i = 0; i < 4; i++)
                {
                    var worm = GetWorm();
                    worm.Start(game, deathPosition, nearestHive);
                }
            }
        }

        /// <summary>
        /// Gets a free death worm
        /// </summary>
        private WormRunningAway GetWorm()
        {
            WormRunningAway worm = null;
            int index;
            if (wormsRunningAway.GetFree(out worm, out index))
            {
            }
            else
            {
                worm = new WormRunningAway(this);
                wormsRunningAway.Add(worm);
            }
            worm.poolIndex = index;
            worm.OnRevive();
            return worm;
        }

        /// <summary>
        /// Chooses the next player. The nearest monster is preferred, or otherwise
        /// the direction is taken into consideration
        /// </summary>
        /// <param name="oldPlayer"></param>
        /// <param name="direction"></param>
        public void ChooseNextPlayer(Monster oldPlayer, int direction)
        {
            if (!switchCooldown.IsFinished)
            {
                return;
            }

            switchCooldown.Set();
            if (oldPlayer.IsDead())
            {
                if (monsterPool.Count > 0)
                {
                    this.Player = monsterPool[0];
                }
                return;
            }

            for (int i = 0, c = monsterPool.Count; i < c; i++)
            {
                if (!monsterPool[i].IsDead() && monsterPool[i].IsPlayable)
                {
                    tmpMonsters.Add(monsterPool[i]);
                }
            }

            int index = tmpMonsters.IndexOf(oldPlayer);
            if (index > -1)
            {
                var previousPlayer = player;
                this.Player = tmpMonsters[(index + tmpMonsters.Count + direction) % tmpMonsters.Count];
                player.SetAim(previousPlayer);
            }
            tmpMonsters.Clear();
        }

        /// <summary>
        /// Chooses the next player as closest monster. If a new monster is spawned afterwards,
        /// it is necessary to call again this method or to set the next player directly.
        /// </summary>
        /// <param name="oldPlayer"></param>
        public void ChooseClosestPlayer(Monster oldPlayer)
        {
            var oldPosition = oldPlayer.FollowPosition(0);
            var distance = float.PositiveInfinity;
            Monster nextPlayer = null;
            for (int i = 0, c = monsterPool.Count; i < c; i++)
            {
                var monster = monsterPool[i];
                if (monster.IsDead() || monster == oldPlayer)
                {
                    continue;
                }
                var monsterDist = (monster.FollowPosition(0) - oldPosition).LengthSquared();
                if (monsterDist < distance)
                {
                    distance = monsterDist;
                    nextPlayer = monster;
                }
            }
            var previousPlayer = player ?? oldPlayer;
            this.Player = nextPlayer;
            player.SetAim(previousPlayer);
        }

        /// <summary>
        /// Delays the closest player
        /// </summary>
        public void DelayChooseClosestPlayer()
        {
            nextPlayerTimeout.Schedule(2, this.Player);
            this.Player = null;
        }

        /// <summary>
        /// Gets a free monster object
        /// </summary>
        private Monster GetNewMonster()
        {
            int index;
            Monster monster;
            if (monsterPool.GetFree(out monster, out index))
            {
                monster.OnRevive();
            }
            else
            {
                monster = new Monster().Initialize(game, this);
                monsterPool.Add(monster);
            }

            monster.poolIndex = index;
            return monster;
        }

        /// <summary>
        /// Gets a free tadpole object
        /// </summary>
        private Tadpole GetNewTadpole()
        {
            int index;
            Tadpole tadpole;
            if (tadpolePool.GetFree(out tadpole, out index))
            {
                tadpole.OnRevive();
            }
            else
            {
                tadpole = new Tadpole().Initialize(game, this);
                tadpolePool.Add(tadpole);
            }

            tadpole.poolIndex = index;
            return tadpole;
        }

        public enum NodeResource
        {
            HIVE,
            NONE
        }

    #region Saving
        /// <summary>
        /// Savedata for monster manager
        /// </summary>
        public class Data : DataModel<PlayerManager>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 8)]
            public Color color;

            [BindData(DataBindMode.PRE_INIT, "Player", false, LevelObjectSaveMode.ANY, 13)]
            public Ref player;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 9)]
            public RefList monsterPool = new RefList();

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 14)]
            public Ref specialPlayer;

            public int wormsStored = -1;

            /// <summary>
            /// Saves the state
            /// </summary>
            public override void OnSave(DataInstances instances, PlayerManager manager)
            {
                SaveData(instances, manager);
            }

            /// <summary>
            /// Loads the state to the current instance
            /// </summary>
            /// <param name="instances"></param>
            public override void OnLoad(DataInstances instances, GameSystem game, PlayerManager manager)
            {
                manager.playerController = game.Engine.PlayerControls;
                manager.skillLevels = game.Overworld.LightBiomassSkills;
                manager.darkSkillLevels = game.Overworld.DarkBiomassSkills;
                if (wormsStored != -1)
                {
                    game.Overworld.WormsStored = Math.Max(game.Overworld.WormsStored, wormsStored);
                }
                LoadData(instances, game, manager);
                if (manager.specialPlayer.IsValid)
                {
                    manager.Control(manager.specialPlayer);
                }
            }
        }
    #endregion
    }
}
