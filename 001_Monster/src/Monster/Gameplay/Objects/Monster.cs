/*
 * A Monster is one creature built from a list of MonsterNode physics bodies, and most of its
 * values come from those nodes: position and follow velocity are averages over allNodes, and the
 * AABB and root are kept beside them. Initialize sets ClassSkills and manager and then calls
 * InitializeForLoad, which needs both, and OnRevive follows. Growing, shrinking and building the
 * biomass take nodes from and return them to manager.PendingNodes, linking each node to a
 * neighbour. Squeezing sweeps a 0..1 value toward 1 and then teleports every node back out. The
 * class flavor selects the affiliation, sounds, skill levels and AI.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using System.Runtime.CompilerServices;
using Monster.Gameplay.AI;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
    public partial class Monster : GameObject, ISaveable, IEquatable<Monster>
    {
        public const string notEnoughBiomass = "Not enough biomass to deposit.";
        public const int maxJarLevels = 10;
        public const int radius = 10;
        public const float cameraFollowOffset = 110;
        /// <summary>
        /// Fixed at 0.1 because maxJarLevels is 10.
        /// </summary>
        public const float invMaxJarLevels = 1f / maxJarLevels;
        public const float gamepadCameraSpeed = 20f;
        /// <summary>
        /// IsInvisible compares the swept invisibility value against this, so the monster only
        /// counts as invisible once the sweep passes 0.7, not when it starts.
        /// </summary>
        private const float invisibilityThreshold = 0.7f;
        private const float partialInvisibilityLevel = 0.6f;
        private const int maxSize = 20;
        private const int maxCocoonCounter = 16;
        private bool isDead;
        private bool isTouchingWalls;
        private int cocoonCounter;
        private int isElectrocutedByGrid;
        private Color classDecorationTentacleColor;
        private TimeTracker rootChange;
        private TimeTracker assimilationCooldown;
        private TimeTracker splitCooldown;
        private TimeTracker shieldCooldown;
        private SweepFloat mouthsOpeness;
        private SweepFloat invisibility;
        private SweepFloat squeezing;
        private int autoUnsqueeze;
        private Vector2 squeezingTargetPosition;
        private Vector2 autoUnsqueezePosition;
        private bool isArmored;
        private bool isBurning;
        private bool isFlameDeflected;
        private float burning;
        private float burnBuildup;
        private GameSystem game;
        public PlayerManager manager;
        private byte isInJar;
        private BurnerParticleDamager burnerDamager;
        private AffiliationType affiliation;
        public bool lastSkillHadNoAmmo;
        public bool isSneaking;
        public bool canMorphInWater;
        public bool isImpersonating;
        private SoundDescription hurtSound;
        private SoundDescription dashSound;
        private SoundDescription dashFailSound;
        private SoundDescription electricShock;
        private Sprite heartVeins;
        private MonsterNode tmpRoot;
        private float theHighestDamage;
        private float concussion;
        private ControllerAim aim;
        private ControllerAim grabAim;
        /// <summary>
        /// The three lists start with a capacity of maxSize (20), which is only a starting
        /// capacity; a List grows past it.
        /// </summary>
        private readonly List<MonsterNode> tmpNodes = new List<MonsterNode>(maxSize);
        public readonly List<MonsterNode> allNodes = new List<MonsterNode>(maxSize);
        private readonly List<int> nodesToDelete = new List<int>(maxSize);

        private Vector2 currentPosition;
        /// <summary>
        /// Returned by FollowPosition when the monster has no nodes, so the camera stays at the
        /// last point it was given.
        /// </summary>
        private Vector2 lastKnownPosition = Vector2.Zero;
        private Vector2 lastCameraPosition = Vector2.Zero;

        private Vector2 followVelocity;
        private Vector2 followVelocitySmoothed;
        private TimeTracker invisibilityBypass;
        private TimeTracker invulnerability;
        private TimeTracker armorBreakInvulnerability;
        private TimeTracker hintTimeout;
        private int hotSpringCounter;
        private int underwaterCounter;
        public double lastBounceSoundTime;
        private CollisionMask alienBiomass = CollisionMask.DARK_BIOMASS;
        private SoundSource vocalInstance;
        private SoundSource dashSoundInstance;
        private SoundDescription swimSound;
        private TimeTracker swimCooldown;
        private MonsterClass displayedClass;
        public float bloodColor = 1f;
        private Handle<PuzzleItem> heldPuzzleItem = Handle<PuzzleItem>.NULL;
        private int swimmingNodes;

        private AABB aabb;
        private Sprite classChangeSprite;
        private TimeTracker fireCooldown;
        private TimeTracker hurtCooldown;
        private TimeTracker hurtFeedbackCooldown;
        private TimeTracker classChangeCooldown;
        private int classChangeDirection = 1;
        private SweepVector2 cameraOffset;
        private AIController<Monster> aiController;
        private Controller controller;

        /// <summary>
        /// Orders monsters by the squared distance of their node centroid (at interpolation 0) from
        /// the world origin. The squares keep the same order as the plain distances, so no square
        /// root is needed.
        /// </summary>
        private static int CompareMonsters(Monster a, Monster b)
        {
            float aLen = (a.Position(0f)).LengthSquared();
            float bLen = (b.Position(0f)).LengthSquared();
            return aLen.CompareTo(bLen);
        }

        public BurnerParticleDamager BurnerDamager => burnerDamager;

        public override uint Affiliation => (uint) affiliation;
        /// <summary>
        /// -1 marks a monster with no pool slot. OnReturnToPool hands this index to the replacing
        /// monster and then resets it to -1.
        /// </summary>
        public int poolIndex = -1;
        public double lastSkillUsedUnsuccessfully = -9.223372036854775e+11;
        
        public MonsterSkillState SkillLevels { get; private set; }

        public MonsterClassSkills ClassSkills { get; private set; }

        /// <summary>
        /// True for zero nodes as well as one.
        /// </summary>
        public bool IsTadpole => allNodes.Count <= 1;

        public int NodeCount => allNodes.Count;

        public int UnderwaterCount => underwaterCounter;

        public bool IsDamaging => ClassSkills.IsSkillDamaging;

        /// <summary>
        /// Is this monster completely invisible? Usually not...
        /// </summary>
        public bool IsInvisible
        {
            // A value of 0.7 or lower still reports visible, even while the target is 1 and the
            // sweep is rising.
            get => invisibility.current > invisibilityThreshold;
            private set
            {
                // Only the target moves here, and the current value sweeps toward it over time.
                // Finishing the bypass tracker cancels any running bypass from BypassInvisibility.
                invisibility.target = value ? 1f : 0f;
                invisibilityBypass.Finish();
            }
        }

        public bool IsHoldingPuzzleItem => heldPuzzleItem.IsValid;
        public PuzzleItem PuzzleItem => heldPuzzleItem.Value;

        /// <summary>
        /// Stays true for the whole armorBreakInvulnerability window after the armor charge is hit,
        /// even once isArmored is false.
        /// </summary>
        public bool IsArmored => isArmored || !armorBreakInvulnerability.IsFinished;

        public byte IsInJar => isInJar;

        /// <summary>
        /// Indicate if the monster can assimilate other monster
        /// </summary>
        public bool CanBeAssimilated => assimilationCooldown.IsFinished && splitCooldown.IsFinished && !isDead && (ClassSkills.CurrentClass & MonsterClass.FLAVOR) == 0;

        /// <summary>
        /// For player, indicate if the hurt feedback is currently displayed.
        /// </summary>
        public bool IsHurt => !hurtFeedbackCooldown.IsFinished;

        public bool IsHurtCooldown => !hurtCooldown.IsFinished || !armorBreakInvulnerability.IsFinished;

        /// <summary>
        /// Used to handle HUD display of monster's health bar
        /// </summary>
        public float TheHighestDamage => theHighestDamage;

        // Hack for AI to disable HUD throbbing
        public float HurtCooldownProgress => hurtCooldown.Progress;

        /// <summary>
        /// Copies both the normal and the grab aim state from another monster, so that one monster
        /// taking another's place keeps its aim.
        /// </summary>
        public void SetAim(Monster previous)
        {
            aim.SetAim(previous.aim);
            grabAim.SetAim(previous.grabAim);
        }

        public CollisionMask AlienBiomass => alienBiomass;

        /// <summary>
        /// Computes the camera target. It updates lastKnownPosition to the node centroid, and then
        /// either forces the level's initial camera position or adds a look offset scaled by the
        /// squeeze state.
        /// </summary>
        public Vector2 FollowPosition(float lerp)
        {
            if (allNodes.Count == 0) return lastKnownPosition;

            lastKnownPosition = Position(lerp);

            // The offset scale falls as the monster squeezes. At squeezing 0 it is
            // clamp(2,0,1)*110 = 110, at 0.75 it is 0.5*110 = 55, and at 0.5 or more it is 0, so a
            // squeezed monster gets no look offset.
            float cameraOffsetScale = cameraFollowOffset * MathHelper.Clamp((1f - squeezing.current) * 2f, 0f, 1f);

            if (game.Engine.isRecordMode)
            {
                cameraOffsetScale = 0f;
            }

            // On this branch lastKnownPosition still holds the plain centroid, while the returned
            // value is the level's initial camera position.
            if (manager.isInitialPosition || isInJar != 0)
            {
                // override camera position on initial post side and when inside jar
                lastCameraPosition = game.Level.initCamPosition;
            }
            else
            {
                // Each aim axis is clamped to [-1,1]. Full right aim with no squeeze moves the
                // camera 110 units right of the centroid.
                Vector2 look = controller != null ? new Vector2(controller.aimX, controller.aimY) : Vector2.Zero;
                look.X = EngineMath.Clamp(look.X, -1, 1);
                look.Y = EngineMath.Clamp(look.Y, -1, 1);

                // Gamepad aim is smoothed through the cameraOffset sweep at speed 20. Other input
                // types use the clamped aim directly.
                if (game.Engine.Input.IsInputType(global::Monster.Engine.Input.InputType.GAMEPAD))
                {
                    cameraOffset.sweepSpeed = gamepadCameraSpeed;
                    cameraOffset.target = look;
                    look = cameraOffset.current;
                }

                // lastKnownPosition keeps the offset, so a later call on an empty monster returns
                // the offset camera point.
                lastKnownPosition += look * cameraOffsetScale;
                lastCameraPosition = lastKnownPosition;
            }

            return lastCameraPosition;
        }

        /// <summary>
        /// Averages the interpolated centers of all node bodies and returns zero with no nodes.
        /// Nodes at (0,0) and (10,4) give (5,2).
        /// </summary>
        public Vector2 Position(float lerp)
        {
            Vector2 pos = Vector2.Zero;
            int count = allNodes.Count;
            if (count == 0)
                return pos;

            for (int i = 0; i < count; i++)
            {
                pos += allNodes[i].SinglePointBody.center.Interpolate(lerp);
            }
            return pos / count;
        }

        public AABB AABB => aabb;
        public override AABB _Followable_AABB => aabb;

        public override Vector2 _Followable_ChamberPosition => currentPosition;

        public override Vector2 _Followable_JammerPosition(float lerp) => Position(lerp);

        public override Vector2 _Followable_Position(float lerp) => Position(lerp);

        public override void _Camouflage_BypassInvisibility(bool hard = false) => BypassInvisibility(hard);

        public override bool _Camouflage_IsInvisible => IsInvisible;

        public override Vector2 _Followable_Velocity => followVelocity;

        public Vector2 CurrentPosition => currentPosition;

        public Vector2 RootPartPosition => tmpRoot.Position;

        public Vector2 EatingPartPosition => ClassSkills.GetEatingNode(tmpRoot).Position;

        public Monster() : base(24608u)
        {
            
        }

        /// <summary>
        /// Builds the trackers, sweeps, sounds and sprites that are not saved. It reads manager and
        /// ClassSkills, so both must already be set. Initialize sets them before calling it.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            burnerDamager = new BurnerParticleDamager(this);
            assimilationCooldown = new TimeTracker(game.Engine, 1f);
            splitCooldown = new TimeTracker(game.Engine, 2f);
            rootChange = new TimeTracker(game.Engine, 1f/12f);
            hintTimeout = new TimeTracker(game.Engine, 1f/20f);
            hurtCooldown = new TimeTracker(game.Engine, 0.25f);
            hurtFeedbackCooldown = new TimeTracker(game.Engine, 1f);
            fireCooldown = new TimeTracker(game.Engine, 0.25f);
            // The sweep speed of 50000 is replaced by gamepadCameraSpeed in FollowPosition
            // whenever gamepad input is active.
            cameraOffset = new SweepVector2(game.Engine, Vector2.Zero, 50000f);
            electricShock = game.SoundSystem.FindSoundDescription("sounds/weapons/electric_shock");
            classChangeSprite = game.Engine.Sprites["Monsters/class_change_feedback"].Sprite;
            classChangeCooldown = new TimeTracker(game.Engine, 0.5f);
            swimSound = game.SoundSystem.FindSoundDescription("sounds/water/water_swim");
            swimCooldown = new TimeTracker(game.Engine, 1f);
            heartVeins = game.Engine.Sprites["Monsters/heart_veins"].Sprite;
            aabb = new AABB();
            vocalInstance = new SoundSource(game.SoundSystem, game.AISoundSystem);
            dashSoundInstance = new SoundSource(game.SoundSystem, game.AISoundSystem);
            shieldCooldown = new TimeTracker(game.Engine, 0.5f);
            invulnerability = new TimeTracker(game.Engine, 1f);
            armorBreakInvulnerability = new TimeTracker(game.Engine, 1f/10f);
            mouthsOpeness = new SweepFloat(game.Engine, 0f, 1f);
            invisibility = new SweepFloat(game.Engine, 0f, 4f);
            invisibilityBypass = new TimeTracker(game.Engine, 1.5f);
            // 1.4 is the same value that SqueezeTo and Unsqueeze use as their default speed.
            squeezing = new SweepFloat(game.Engine, 1f, 1.4f);
            aim = new ControllerAim(game);
            grabAim = new ControllerAim(game);
            // UpdateClassAppearance below replaces this SkillLevels according to the flavor of the
            // class it is given.
            SkillLevels = manager.GetSkillLevels(MonsterClass.NONE);
            UpdateClassAppearance(MonsterClass.INFILTRATOR);
            ClassSkills.DetectClassChange(MonsterSizeChangeMode.NO_CHANGE, PlayerManager.NodeResource.NONE);
        }

        /// <summary>
        /// The order matters. ClassSkills and manager must exist before InitializeForLoad, and
        /// OnRevive then clears the nodes and cooldowns for a fresh life.
        /// </summary>
        public Monster Initialize(GameSystem game, PlayerManager manager)
        {
            ClassSkills = new MonsterClassSkills().Initialize(game, this);
            this.manager = manager;
            InitializeForLoad(game);
            OnRevive();

            return this;
        }

        /// <summary>
        /// Starts sweeping toward fully squeezed and records the point that the parameterless
        /// Unsqueeze returns to. If startSqueeze is positive, it jumps the current value there.
        /// </summary>
        public void SqueezeTo(Vector2 position, float startSqueeze = -1, float speed = 1.4f, bool resetSkills = true)
        {
            squeezingTargetPosition = position;
            squeezing.target = 1f;
            squeezing.sweepSpeed = speed;

            // With resetSkills the whole skill profile is reset; otherwise only the grab skill is.
            // The grab skill's bowels are removed in both cases.
            if (resetSkills)
                ClassSkills?.CurrentSkillProfile?.Reset();

            var grabSkill = ClassSkills?.GrabSkill;
            if (grabSkill != null)
            {
                if (!resetSkills)
                    grabSkill.Reset();

                grabSkill.RemoveAllBowels();
            }

            if (startSqueeze > 0f)
                squeezing.current = startSqueeze;

            // Every node lets go of its tentacles and adhesives so that no attachment holds the
            // biomass while it squeezes.
            for (int i = 0; i < allNodes.Count; i++)
            {
                allNodes[i].ReleaseAllTentaclesAndAdhesives(false);
            }
        }

        /// <summary>
        /// Only stores a position and a countdown. Unsqueeze(position) sets the countdown back to
        /// 0.
        /// </summary>
        public void AutoUnsqueeze(Vector2 position, int timeout = 40)
        {
            autoUnsqueezePosition = position;
            autoUnsqueeze = timeout;
        }

        public void Unsqueeze()
        {
            Unsqueeze(squeezingTargetPosition);
        }

        /// <summary>
        /// Sweeps toward unsqueezed and teleports every node, with velocity and force zeroed, onto
        /// a slowly turning path that starts at position.
        /// </summary>
        public void Unsqueeze(Vector2 position, float speed = 1.4f)
        {
            squeezing.target = 0f;
            squeezing.sweepSpeed = speed;
            autoUnsqueeze = 0;
            Vector2 rot = game.Random.OnUnitCircle();
            // vv is a unit vector at about ±0.1 rad. Complex multiplication rotates rot by that
            // angle at each node, and each later node is placed 0.1 further along, so the first
            // node sits exactly at position, the second 0.1 away and the third about 0.2 away, and
            // no two nodes share a point.
            Vector2 vv = new Vector2(1f, game.Random.NextFloat() > 0.5 ? 0.1f : -0.1f).SafeNormalize();
            for (int i = 0; i < allNodes.Count; i++)
            {
                MonsterNode node = allNodes[i];

                SinglePointBody singlePointBody = node.SinglePointBody;
                singlePointBody.center.Velocity = singlePointBody.center.Force = Vector2.Zero;
                singlePointBody.TeleportTo(position);

                rot = Vector2Extensions.ComplexMul(rot, vv).SafeNormalize();
                position += rot * 0.1f;

                node.ResetAllTentacles();

                // Nodes whose bodies were deactivated while squeezed are made dynamic and active
                // again.
                if (!singlePointBody.IsActive)
                {
                    singlePointBody.IsDynamic = true;
                    singlePointBody.Activate();
                }
            }
        }

        /// <summary>
        /// Gives 1 when unsqueezed and 0 when fully squeezed.
        /// </summary>
        public float SqueezingProgress => 1f - squeezing.current;

        /// <summary>
        /// Also true while unsqueezing, because any non-zero current value counts.
        /// </summary>
        public bool IsSqueezing => squeezing.current != 0f;

        /// <summary>
        /// A monster sitting at 1 whose target was set to 0 by Unsqueeze already reports false.
        /// </summary>
        public bool IsCompletelySqueezed => squeezing.current == 1f && squeezing.target == 1f;

        public bool IsDead() => isDead;

        public bool IsPlayable
        {
            get; private set; 
        }


        public bool IsPlayer()
        {
            return manager.IsPlayer(this);
        }

        /// <summary>
        /// The bypass timer only starts when invisibility is being targeted. A hard bypass also
        /// drops the current value to 0, so IsInvisible turns false at once instead of sweeping
        /// down.
        /// </summary>
        public void BypassInvisibility(bool hard)
        {
            if (invisibility.target != 0f)
                invisibilityBypass.Set();

            if (hard)
                invisibility.current = 0f;
        }

        public void DetectHotSpring()
        {
            hotSpringCounter++;
        }

        /// <summary>
        /// Applies a class's flavor. A DEAD base class kills the monster and returns before
        /// anything else changes.
        /// </summary>
        private void UpdateClassAppearance(MonsterClass monsterClass)
        {
            if ((monsterClass & MonsterClass.NO_FLAVOR) == MonsterClass.DEAD)
            {
                KillMe(false);
                return;
            }
            
            ClassSkills?.CurrentSkillProfile?.Reset();
            // Gives +1, -1 or 0 from the integer order of the new class against displayedClass.
            classChangeDirection = Math.Sign((int) monsterClass - (int) displayedClass);

            if ((monsterClass & MonsterClass.FLAVOR) == MonsterClass.DARK)
            {
                affiliation = AffiliationType.DARK_MONSTERS;
                SkillLevels = manager.GetSkillLevels(MonsterClass.DARK);
                alienBiomass = (CollisionMask) 0x100002UL;
                IsPlayable = false;
                bloodColor = 0f;
                hurtSound = game.SoundSystem.FindSoundDescription("sounds/dark_biomass/db_hurt");
                dashSound = game.SoundSystem.FindSoundDescription("sounds/dark_biomass/db_dashing");
                dashFailSound = game.SoundSystem.FindSoundDescription("sounds/dark_biomass/db_dashing_fail");
                classDecorationTentacleColor = new Color(0, 0, 0);
            }
            else
            {
                affiliation = AffiliationType.MONSTERS;
                SkillLevels = manager.GetSkillLevels(MonsterClass.NONE);
                alienBiomass = (CollisionMask) 0x108000UL;
                IsPlayable = true;
                bloodColor = 1f;
                hurtSound = game.SoundSystem.FindSoundDescription("sounds/monster/hurt");
                dashSound = game.SoundSystem.FindSoundDescription("sounds/monster/dashing");
                dashFailSound = game.SoundSystem.FindSoundDescription("sounds/monster/dashing_fail");
                classDecorationTentacleColor = new Color(67, 23, 17);
            }

            // The flavor bits are removed so that maxClass only ever rises to a base class, and it
            // is never lowered here.
            MonsterClass monsterClassPrimitive = (monsterClass & MonsterClass.NO_FLAVOR);
            if (monsterClassPrimitive > SkillLevels.maxClass)
                SkillLevels.maxClass = monsterClassPrimitive;

            classChangeCooldown.Set();
        }


        /// <summary>
        /// Has an effect only when shieldCooldown has finished, so several hits in one window
        /// produce one shock. Every node is pushed along the unit direction from the hurt point,
        /// with strength 4.
        /// </summary>
        public void ShieldHurt(Vector2 hurtPosition, Vector2 nodePosition)
        {
            if (shieldCooldown.IsFinished)
            {
                game.SoundSystem.PlayOneShot(nodePosition, 1f, electricShock);
                Vector2 force = (nodePosition - hurtPosition).SafeNormalize();
                for (int i = 0, count = allNodes.Count; i < count; i++)
                {
                    allNodes[i].AddForce(force*4f);
                }

                game.AllParticles.SpawnDischarge(hurtPosition, nodePosition, force, new Vector2(0.1f, 0), 100, 1f, 1f, 0);
                NotifyHurt(5f, Vector2.Zero);
                shieldCooldown.Set();
            }
        }

        /// <summary>
        /// Refuses when the monster is unarmored, or while the armor-break window runs unless force
        /// is set. Otherwise the charge drops by at least 1 and never below 0.
        /// </summary>
        public bool DamageArmorCharge(float amount, bool force = false)
        {
            if (!isArmored || (!force && !armorBreakInvulnerability.IsFinished))
                return false;

            // The amount is scaled by 24 and truncated to int. From a charge of 50, amount 0.5
            // removes 12 and leaves 38, and amount 0.01 still removes 1 and leaves 49.
            SkillLevels.charge = (int) Math.Max(0f, SkillLevels.charge - Math.Max(1f, amount * 24f));
            // Opens the window that blocks the next unforced hit and keeps IsArmored true.
            armorBreakInvulnerability.Set();
            return true;
        }
        
        /// <summary>
        /// With fewer than three nodes, blends linearly from singleNoderValue toward value by
        /// count/3. With value 9 and single 3, one node gives 5, two give 7 and zero give 3. Three
        /// or more nodes return value unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public float ScaleValueBySize(float value, float singleNoderValue)
        {
            if (allNodes.Count < 3)
            {
                float fraction = allNodes.Count / 3f;
                value = (value - singleNoderValue) * fraction + singleNoderValue;
            }

            return value;
        }

        public void SetAI()
        {
            // An existing BiomassAIController is reused; any other controller type is replaced.
            if (aiController == null || !(aiController is BiomassAIController))
            {
                aiController = new BiomassAIController(game, this);
            }

            controller = aiController;
        }

        /// <summary>
        /// Frees every node back to manager.PendingNodes before Reset clears allNodes; the other
        /// order would drop the nodes without freeing them.
        /// </summary>
        public void OnReturnToPool(Monster takingPlace)
        {
            generation++;
            takingPlace.poolIndex = poolIndex;
            poolIndex = -1;
            isDead = true;
            for (int i = 0; i < allNodes.Count; i++) 
                manager.PendingNodes.Free(allNodes[i]);
            Reset();
        }

        /// <summary>
        /// Prepares a pooled monster for a new life. Reset drops the old nodes and controller, and
        /// the cooldowns, jar level and dead flag are cleared.
        /// </summary>
        public void OnRevive()
        {
            Reset();
            burnerDamager.generation++;
            shieldCooldown.Reset();
            assimilationCooldown.Reset();
            splitCooldown.Reset();
            rootChange.Reset();
            isInJar = 0;
            isDead = false;
        }

        public void KillMe(bool spawnWorms = false)
        {
            // Each node spawns a worm swarm at its position and takes a 1000-strength explosion
            // hit before the manager kills the monster.
            if (spawnWorms)
            {
                for (int i = 0, count = allNodes.Count; i < count; i++)
                {
                    manager.SpawnDeathWormSwarm(allNodes[i].Position);
                    allNodes[i]._Hurtable_Hurt(HurtType.EXPLOSION, null, 1000, Vector2.Zero, allNodes[i].Position, null);
                }
            }

            manager.KillMonster(this);
        }

        /// <summary>
        /// Only clears references and does not give nodes back to the pool, so callers that own
        /// nodes must free them first, as OnReturnToPool does.
        /// </summary>
        private void Reset()
        {
            tmpRoot = null;
            allNodes.Clear();
            tmpNodes.Clear();
            nodesToDelete.Clear();
            controller = null;
        }
        
        /// <summary>
        /// How many nodes the monster has above or below its class default; it can be negative.
        /// With a default of 5 and 7 nodes it is 2. A class value of 0 gives 0.
        /// </summary>
        public int HealthBonus => (int)ClassSkills.CurrentClass != 0 ? (allNodes.Count - MonsterClassSkills.GetDefaultNumberOfNodesForClass(ClassSkills.CurrentClass)) : 0;

        /// <summary>
        /// Resizes to the class. Only a non-zero node change switches the skill profile and starts
        /// the split cooldown.
        /// </summary>
        public int ChangeClass(MonsterClass newClass, PlayerManager.NodeResource resource, int minRemoveCount = 0, MonsterSizeChange sizeChangeMode = MonsterSizeChange.DEFAULT)
        {
            int retVal;
            retVal = ChangeSizeToClass(newClass, resource, minRemoveCount, sizeChangeMode);

            if (retVal != 0)
            {
                ClassSkills.SwitchSkillProfileToClass(MonsterSizeChangeMode.NO_CHANGE);
                PreventSplitting();
            }

            return retVal;

        }

        /// <summary>
        /// Returns the signed number of nodes added or removed, and 0 for ANY or NONE.
        /// </summary>
        public int ChangeSizeToClass(MonsterClass newClass, PlayerManager.NodeResource resource = PlayerManager.NodeResource.HIVE, int minRemoveCount = 0, MonsterSizeChange sizeChangeMode = MonsterSizeChange.DEFAULT)
        {
            if (newClass == MonsterClass.ANY || newClass == MonsterClass.NONE)
                return 0;

            int retVal = 0;
            int count;
            switch (sizeChangeMode)
            {
                // HealthBonus is read here, before UpdateFlavor, against the current class. With 7
                // nodes and a default of 5 (bonus 2), a new class with default 8, min 4 and max 12
                // gets clamp(10,4,12) = 10.
                case MonsterSizeChange.MAINTAIN_HEALTH:
                    int defaultNumberOfNodes = MonsterClassSkills.GetDefaultNumberOfNodesForClass(newClass);
                    int minNumberOfNodes = MonsterClassSkills.GetMinNumberOfNodesForClass(newClass);
                    int maxNumberOfNodes = MonsterClassSkills.GetMaxNumberOfNodesForClass(newClass);
                    count = EngineMath.Clamp(defaultNumberOfNodes + HealthBonus, minNumberOfNodes, maxNumberOfNodes);
                    break;
                case MonsterSizeChange.MAX_OUT:
                    count = MonsterClassSkills.GetMaxNumberOfNodesForClass(newClass);
                    break;
                default: //MonsterSizeChange.DEFAULT:
                    count = MonsterClassSkills.GetDefaultNumberOfNodesForClass(newClass);
                    break;
            }

            ClassSkills.UpdateFlavor(newClass);

            // Every new node links to the same basis. The basis is the first end node (one
            // connection) found, or a random node if there is none, and each new node is placed
            // one unit from it in a random direction.
            if (count > allNodes.Count)
            {
                //add nodes
                MonsterNode basis = allNodes.GetRandom(game.Random); //prefer to connect to an end node
                for (int i = 0, numNodes = allNodes.Count; i < numNodes; i++)
                {
                    if (allNodes[i].ConnectedNodes == 1)
                    {
                        basis = allNodes[i];
                        break;
                    }
                }

                retVal = count - allNodes.Count;
                while (allNodes.Count < count)
                {
                    Vector2 center = game.Random.OnUnitCircle();
                    AddExistingNode(manager.PendingNodes.Get(basis.Position + center, resource), basis);
                }
            }
            else if (count < allNodes.Count)
            {
                // minRemoveCount can force removals beyond the size difference. The loop still
                // stops once one node would remain: with 6 nodes and minRemoveCount 10, five are
                // removed and the result is -5.
                int removeCount = Math.Max(minRemoveCount, allNodes.Count - count);
                nodesToDelete.Clear();
                //delete end nodes - looks better than deleting in the middle
                for (int i = 0, o = allNodes.Count- 1; i < removeCount; i++)
                {
                    if (allNodes.Count - nodesToDelete.Count == 1)
                        break;

                    // Nodes are taken from the end of the list. Each one joins its neighbours
                    // together before it is freed, so the remaining chain stays linked.
                    MonsterNode node = allNodes[o - i];
                    node.ConnectAdjacentTogether();
                    manager.PendingNodes.Free(node);
                    nodesToDelete.Add(o - i);
                    if (resource == PlayerManager.NodeResource.NONE) 
                        manager.SpawnDeathWormSwarm(node.Position);
                }

                retVal = -nodesToDelete.Count;

                // The indices were collected in descending order, so removing them in that order
                // never shifts an index that is still waiting to be removed.
                for (int i = 0, count2 = nodesToDelete.Count; i < count2; i++)
                    allNodes.RemoveAt(nodesToDelete[i]);

                nodesToDelete.Clear();
            }

            // ChangeTmpRoot runs after every resize, including when the count did not change.
            ChangeTmpRoot();
            return retVal;
        }

        /// <summary>
        /// Also blocks CanBeAssimilated until splitCooldown finishes.
        /// </summary>
        public void PreventSplitting()
        {
            splitCooldown.Set();
        }

        /// <summary>
        /// Grows one node on the first end node if there is one, otherwise on a random node. If no
        /// basis is found, nothing grows.
        /// </summary>
        public void RegrowNode(PlayerManager.NodeResource resource = PlayerManager.NodeResource.HIVE)
        {
            MonsterNode basis = allNodes.GetRandom(game.Random);
            for (int i = 0, nodeCount = allNodes.Count; i < nodeCount; i++)
            {
                if (allNodes[i].ConnectedNodes == 1)
                {
                    basis = allNodes[i];
                    break;
                }
            }

            if (basis != null)
                RegrowNode(game.Random.OnUnitCircle(), basis, resource);
        }

        public void RegrowNode(Vector2 direction, MonsterNode baseNode, PlayerManager.NodeResource resource = PlayerManager.NodeResource.HIVE)
        {
            // The new node is placed at the base node's position plus direction. The class is then
            // checked again with GROWTH for the given resource.
            AddExistingNode(manager.PendingNodes.Get(baseNode.Position + direction, resource), baseNode);
            ClassSkills.DetectClassChange(MonsterSizeChangeMode.GROWTH, resource);
        }

        /// <summary>
        /// The node takes this monster as its parent and the current class look. It is linked only
        /// when baseNode is non-null, so a null base leaves it unconnected in allNodes.
        /// </summary>
        private void AddExistingNode(MonsterNode node, MonsterNode baseNode)
        {
            node.parent = this;
            node.scale = 1f;
            node.UpdateClassAppearance(ClassSkills.CurrentClass);

            baseNode?.Connect(node);

            allNodes.Add(node);
        }

        public void CreateClassBiomass(MonsterClass monsterClass, Vector2 seed, bool startsInJar)
        {
            ClassSkills.UpdateFlavor(monsterClass);
            CreateBiomassOfCertainSize(MonsterClassSkills.GetMaxNumberOfNodesForClass(monsterClass), seed, startsInJar);
        }

        /// <summary>
        /// Builds a fresh biomass around seed: a root node and then two strands hung from it. When
        /// starting in a jar, the jar level is 10 and the target is fully squeezed.
        /// </summary>
        public void CreateBiomassOfCertainSize(int biomassCount, Vector2 seed, bool startsInJar)
        {
            MonsterNode root = null;
            InitializeBasics();
            squeezingTargetPosition = seed;

            if (startsInJar)
            {
                isInJar = maxJarLevels;
                squeezing.target = 1f;
            }
            else
            {
                squeezing.target = 0f;
            }

            float angle = (float) (game.Random.NextDouble()*Math.PI*2);
            
            if (biomassCount > 0)
            {
                allNodes.Clear();

                root = manager.PendingNodes.Get(seed, PlayerManager.NodeResource.NONE);
                root.parent = this;
                root.UpdateDeadStatus();
                tmpRoot = root;
                allNodes.Add(root);
                biomassCount--;

                // The nodes left after the root are split into two halves. 7 nodes give a root and
                // 3+3, and 8 give a root and 3+4. Zero nodes leave root and tmpRoot null.
                int childrenCount = biomassCount >> 1;

                // angle is passed by ref, so the second strand starts its direction from where the
                // first strand's jitter ended.
                CreateClassHalf(seed, ref angle, root, childrenCount);
                CreateClassHalf(seed, ref angle, root, biomassCount - childrenCount);
            }

            ClassSkills.DetectClassChange(MonsterSizeChangeMode.GROWTH, PlayerManager.NodeResource.NONE);

            UpdatePositionAndAABB();
            
            rootChange.Reset();

            tmpRoot = root;

            // Classes with flavor bits get biomass AI control at once.
            if ((ClassSkills.CurrentClass & MonsterClass.FLAVOR) != 0)
                SetAI();
        }

        
        /// <summary>
        /// Places count nodes 0.01 from seed in the current direction, nudging the angle by up to
        /// ±0.1 each time, and links each node to last.
        /// </summary>
        private void CreateClassHalf(Vector2 seed, ref float angle, MonsterNode root, int count)
        {
            MonsterNode last = root;
            for (int j = 0; j < count; j++)
            {
                Vector2 center = new Vector2(MathF.Cos(angle), MathF.Sin(angle))*0.01f;
                MonsterNode node = manager.PendingNodes.Get(seed + center, PlayerManager.NodeResource.NONE);
                node.parent = this;
                angle += game.Random.NextFloatRange(-0.1f, 0.1f);

                node.Connect(last);
                allNodes.Add(node);

                // With probability 0.9 the new node becomes the next attachment point. Otherwise
                // the next node also hangs from the same node, which makes a side branch.
                if (game.Random.NextDouble() < 0.9) // degree the biomass cluster deviates from single strand
                    last = node;
            }
        }

        /// <summary>
        /// Adopts existing nodes as they are, making them this monster's children without linking
        /// them. The first node becomes the root. An empty list returns null. The monster is set
        /// fully unsqueezed at once.
        /// </summary>
        public MonsterNode CreateBiomassFromExistingStructure(List<MonsterNode> nodes)
        {
            MonsterNode root = null;
            squeezing.Set(0f);
            InitializeBasics();

            if (nodes.Count > 0)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    MonsterNode monsterNode = nodes[i];
                    monsterNode.parent = this;
                    allNodes.Add(monsterNode);
                }

                root = allNodes[0];
                tmpRoot = root;
            }

            UpdatePositionAndAABB();

            ClassSkills.DetectClassChange(MonsterSizeChangeMode.NO_CHANGE, PlayerManager.NodeResource.NONE);

            return root;
        }

        /// <summary>
        /// Resets the control and work lists. allNodes, the squeeze state and the jar level are
        /// left to the caller.
        /// </summary>
        private void InitializeBasics()
        {
            controller = null;
            nodesToDelete.Clear();
            tmpNodes.Clear();
            assimilationCooldown.Reset();
            isDead = false;
        }

        public Controller Controller
        {
            get => controller;
            set => controller = value;
        }

        /// <summary>
        /// Also false while a camera sweep marked MONSTER_INVULNERABLE is running, even after the
        /// invulnerability tracker finishes.
        /// </summary>
        public bool IsVulnerable => invulnerability.IsFinished && !game.Camera.sweep.IsFlagSetAndSweeping(CameraSweepFlag.MONSTER_INVULNERABLE);

        public Vector2 FollowVelocity => followVelocitySmoothed;

        /// <summary>
        /// Sets the raw followVelocity to the mean node velocity, or zero with no nodes. The
        /// followable velocity returns this raw value, while FollowVelocity returns the separate
        /// smoothed field.
        /// </summary>
        private void UpdateFollowVelocity()
        {
            int count = allNodes.Count;
            Vector2 velocity = Vector2.Zero;

            if (count == 0)
            {
                followVelocity = velocity;
                return;
            }

            for (int i = 0; i < count; i++)
            {
                velocity += allNodes[i].SinglePointBody.center.Velocity;
            }

            followVelocity = velocity / count;
        }

        /// <summary>
        /// Leaves position unchanged and returns false when the grab skill has no eating node.
        /// </summary>
        public bool TryGetAimingPosition(ref Vector2 position)
        {
            MonsterNode eatingNode = ClassSkills.GrabSkill.EatingNode;
            if (eatingNode != null)
            {
                position = eatingNode.Position;
                return true;
            }

            return false;
        }

        public bool IsHeld(GameObject userData)
        {
            return ClassSkills.IsHeld(userData);
        }

        public void OnWallCollision(Body body, WallCollision wc)
        {
            ClassSkills.OnWallCollision(body, wc);
        }
    }
}
