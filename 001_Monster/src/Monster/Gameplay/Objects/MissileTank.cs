/*
 * Implements a stationary enemy built from three static physics bodies. When its AI controller
 * asks for a utility action, it opens, launches up to four ScoutDrones one after another, waits
 * until none is deployed, then closes and loses one health. Initialize sets up the saved state
 * (position, circuit states, drones) and then calls InitializeForLoad, which rebuilds the runtime
 * parts: controller, brain, bodies, antenna, sprites and sounds. Update runs the attack state
 * machine through attackMode and attack, and marks a detected enemy each time the rotating radar
 * beam sweeps across it. Draw advances the opening animation and lights the panels according to
 * remaining health.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Engine.Materials;
using Monster.Gameplay.AI;
using Monster.Gameplay.Logic.Nodes;
using Monster.Gameplay.Objects.Components;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using Monster.Sounds;
using Monster.SaveState;
using State = Monster.Gameplay.Logic.Nodes.State;

namespace Monster.Gameplay.Objects
{
    public class MissileTank : GameObject, ISaveable
    {
        private static readonly Vector2 beamOffset = new Vector2(0f, -24f);
        /// <summary>
        /// X is negated when the antenna is created; from then on Update mirrors it by direction
        /// and pushes it outward as the shell opens.
        /// </summary>
        private static readonly Vector2 antennaOffset = new Vector2(16f, -24f);

        /// <summary>
        /// NONE is closed and idle. OPENING counts down openingAttack frames with activeState on.
        /// DRONES launches drones, then waits for every drone to stop being deployed.
        /// </summary>
        public enum AttackMode
        {
            NONE,
            OPENING,
            DRONES
        }

        private GameSystem game;

        private int direction;

        private AABB aabb;

        private Vector2 position;

        private AttackMode attackMode;

        private AI.MissileTankController aiController;
        private MissileTankBrain brain;


        private Sprite baseSprite;
        private Sprite leftCeiling;
        private Sprite rightCeiling;
        private Sprite rightCeilingBg;
        private Sprite beamSprite;
        private Sprite radarEchoSprite;

        private Vector2 lastBeamDirection;

        private Sprite leftCeilingInactive;
        private Sprite rightCeilingInactive;
        private Sprite rightCeilingBgInactive;


        private PhysicalPoint leftWingPoint;
        private PhysicalPoint rightWingPoint;
        private PhysicalPoint centerPoint;

        private SinglePointBody leftWing;
        private SinglePointBody rightWing;
        private SinglePointBody center;

        private Antenna antenna;

        private SoundDescription openSound;
        private SoundDescription closeSound;


        /// <summary>
        /// Opening amount between 0 (closed) and 1, though the code only ever targets 0 or 0.5.
        /// Update sets the target, and Draw moves current toward it through ProcessLinear.
        /// </summary>
        private SweepFloat openState;

        /// <summary>
        /// Restarted on each radar hit; DrawRadar shows the echo until the timer finishes.
        /// </summary>
        private TimeTracker radarEchoTimer;

        /// <summary>
        /// state is the circuit node exposed through CircuitNode and gates the panel lights;
        /// activeState is switched on while an attack runs.
        /// </summary>
        private State state;
        private State activeState;

        private const int openingOffset = 24;
        /// <summary>
        /// 24 * 60 / 24 = 60 Update frames spent in OPENING.
        /// </summary>
        private const int openingAttack = openingOffset * 60 / 24;

        private const int maxDroneAttack = 240;
        /// <summary>
        /// In the DRONES phase a new drone index comes up every 24 frames, so indices 0 to 3 get
        /// their turns in the first 96 of the 240 frames.
        /// </summary>
        private const int attackPerDrone = 24;

        /// <summary>
        /// Frame countdown shared by OPENING and DRONES; it is zero whenever attackMode is NONE.
        /// </summary>
        private int attack;

        private bool isAlarmed;

        /// <summary>
        /// lastDot and lastCross keep the previous frame's dot and cross product of beam and enemy
        /// vectors. An attack start sets both to 0, so the first sample after it cannot count as a
        /// hit.
        /// </summary>
        private float lastDot;

        private float lastCross;

        private const int maxDrones = 4;

        /// <summary>
        /// Filled once in Initialize with maxDrones entries; the list index is the launch order.
        /// </summary>
        private List<ScoutDrone> drones;


        /// <summary>
        /// Passes every followable query on to the owning tank, and reports a threat only while the
        /// tank is alarmed.
        /// </summary>
        public class MissileTankBrain : Brain
        {
            private readonly MissileTank owner;

            public override bool IsImpersonableByTadpole => false;
            public override bool CanTransformInto => false;

            public override AABB _Followable_AABB => owner._Followable_AABB;
            public override Vector2 _Followable_ChamberPosition => owner._Followable_ChamberPosition;
            public override Vector2 _Followable_Velocity => owner._Followable_Velocity;

            public override int HostilityLevel => 4;

            public override ThreatLevel ThreatLevel => owner.isAlarmed ? ThreatLevel.MISSILE_TANK : ThreatLevel.NONE;

            public MissileTankBrain(MissileTank owner) : base(owner, 0f, ControlsVariant.MONSTER)
            {
                this.owner = owner;
            }

            public override Vector2 BowelPosition(float lerp) => owner._Followable_Position(lerp);

            public override Vector2 _Followable_Position(float lerp) => owner._Followable_Position(lerp);
        }

        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var system = new MissileTankSystem();
            system.InitializeForLoad(game);
            return system;
        }

        /// <summary>
        /// health starts at 2, so the tank survives exactly two finished attacks.
        /// </summary>
        public MissileTank() : base(Interface.CIRCUIT_OBJECT | Interface.FOLLOWABLE | Interface.HAS_BRAIN | Interface.HURTABLE | Interface.MATERIAL)
        {
        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;


            // Initialize sets activeState before calling this method, so the check only creates a
            // new, off state when none has been assigned.
            if (activeState == null)
                activeState = game.Circuit.State(0f);

            aiController = new AI.MissileTankController().Initialize(game);
            aiController.controllee = this;

            brain = new MissileTankBrain(this);

            // Wing points sit 24 to either side of position and all three points sit 12 above it.
            leftWingPoint = new PhysicalPoint(position + new Vector2(-24f, -12f));
            rightWingPoint = new PhysicalPoint(position + new Vector2(24f, -12f));
            centerPoint = new PhysicalPoint(position + new Vector2(0f, -12f));

            // All three bodies are static and cannot be grabbed. Only center carries userData
            // pointing back to this tank.
            leftWing = new SinglePointBody(game.Physics, leftWingPoint, 16f, 1f, false)
            {
                IsDynamic = false,
                collideWith = CollisionMask.CHARACTER | CollisionMask.SOLID | CollisionMask.ITEM | CollisionMask.MURKWATER_SURFACE | CollisionMask.ATTACK | CollisionMask.ATTACK_BIG | CollisionMask.ENEMY_RANGED | CollisionMask.CARRION | CollisionMask.SCOUT_DRONE,
                collisionFlags = CollisionMask.PLASMA | CollisionMask.WATER_SOURCE | CollisionMask.SOLID | CollisionMask.ENEMY | CollisionMask.ENEMY_RANGED | CollisionMask.SCOUT_DRONE,
                grabImportance = GrabPriority.CANT_GRAB,
                sponge = 1f,
                repel = 0f,
                restitution = 0f
            };

            rightWing = new SinglePointBody(game.Physics, rightWingPoint, 16f, 1f, false)
            {
                IsDynamic = false,
                collideWith = CollisionMask.CHARACTER | CollisionMask.SOLID | CollisionMask.ITEM | CollisionMask.MURKWATER_SURFACE | CollisionMask.ATTACK | CollisionMask.ATTACK_BIG | CollisionMask.ENEMY_RANGED | CollisionMask.CARRION | CollisionMask.SCOUT_DRONE,
                collisionFlags = CollisionMask.PLASMA | CollisionMask.WATER_SOURCE | CollisionMask.SOLID | CollisionMask.ENEMY | CollisionMask.ENEMY_RANGED | CollisionMask.SCOUT_DRONE,
                grabImportance = GrabPriority.CANT_GRAB,
                sponge = 1f,
                repel = 0f,
                restitution = 0f
            };

            center = new SinglePointBody(game.Physics, centerPoint, 16f, 1f, false)
            {
                IsDynamic = false,
                collideWith = CollisionMask.CHARACTER | CollisionMask.SOLID | CollisionMask.ITEM | CollisionMask.MURKWATER_SURFACE | CollisionMask.ATTACK | CollisionMask.ATTACK_BIG | CollisionMask.ENEMY_RANGED | CollisionMask.CARRION | CollisionMask.SCOUT_DRONE,
                collisionFlags = CollisionMask.PLASMA | CollisionMask.WATER_SOURCE | CollisionMask.SOLID | CollisionMask.ENEMY | CollisionMask.ENEMY_RANGED | CollisionMask.SCOUT_DRONE,
                grabImportance = GrabPriority.CANT_GRAB,
                sponge = 1f,
                repel = 0f,
                restitution = 0f,
                userData = this
            };
            leftWing.Activate();
            rightWing.Activate();
            center.Activate();

            // Union of the three body boxes, computed once; because the bodies never move, it
            // stays valid.
            aabb = new AABB();
            aabb.Clear();
            aabb.UpdateAdd(leftWing.AABB);
            aabb.UpdateAdd(rightWing.AABB);
            aabb.UpdateAdd(center.AABB);

            // Placed at -16 whatever the direction; Update moves it to its real spot on the first
            // frame.
            antenna = new Antenna(position + new Vector2(-antennaOffset.X, antennaOffset.Y), 6);
            antenna.SetSprite(game.Engine.Sprites["Objects/generic_antenna"].Sprite);

            openState = new SweepFloat(game.Engine, 0f, 1f);
            radarEchoTimer = new TimeTracker(game.Engine, .5f);

            baseSprite = game.Engine.Sprites["Objects/missile_tank_base"].Sprite;

            openSound = game.SoundSystem.FindSoundDescription("sounds/missile_tank/open");
            closeSound = game.SoundSystem.FindSoundDescription("sounds/missile_tank/close");

            beamSprite = game.Engine.Sprites["Objects/missile_tank_radar_beam"].Sprite;
            radarEchoSprite = game.Engine.Sprites["Objects/missile_tank_radar_echo"].Sprite;


            leftCeiling = game.Engine.Sprites["Objects/missile_tank_ceiling_alarmed_left"].Sprite;
            rightCeiling = game.Engine.Sprites["Objects/missile_tank_ceiling_alarmed_right"].Sprite;
            rightCeilingBg = game.Engine.Sprites["Objects/missile_tank_ceiling_alarmed_bg"].Sprite;

            leftCeilingInactive = game.Engine.Sprites["Objects/missile_tank_ceiling_left"].Sprite;
            rightCeilingInactive = game.Engine.Sprites["Objects/missile_tank_ceiling_right"].Sprite;
            rightCeilingBgInactive = game.Engine.Sprites["Objects/missile_tank_ceiling_bg"].Sprite;
        }

        public MissileTank Initialize(GameSystem game, Vector2 position, int direction, bool initState)
        {
            this.position = position;
            this.direction = direction;
            // state takes its starting value from initState, and activeState always starts off.
            state = game.Circuit.State(initState);
            activeState = game.Circuit.State(0f);

            drones = new List<ScoutDrone>(maxDrones);
            // The last argument grows per drone: 1.25, 1.35, 1.45, 1.55. Each drone is added to
            // the level here, so it is updated and drawn by its own system and not by the tank.
            for (var i = 0; i < maxDrones; i++)
            {
                var drone = new ScoutDrone().Initialize(game, position, false, 1.25f + 0.1f * i);
                game.Level.AddObject(drone);
                drones.Add(drone);
            }

            // Runs last, because it uses the position set above.
            InitializeForLoad(game);
            return this;
        }

        /// <summary>
        /// Counts the deployed drones at the start of each living Update; once health reaches zero
        /// it keeps its last value.
        /// </summary>
        public int DroneAliveCount { get; private set; }

        public Vector2 Position => position + new Vector2(0f, -48f);
        public AABB AABB => aabb;

        public void Update()
        {
            // Antenna X is (16 + 24 * current) * direction; for example, current 0.5 with
            // direction -1 gives -28.
            antenna.Update(position + new Vector2((antennaOffset.X + openingOffset * openState.current) * direction, antennaOffset.Y), -Vector2.UnitY);

            if (health <= 0)
            {
                // Safety
                if (activeState.IsOn)
                    activeState.SetState(0f);
                openState.target = 0f;
                return;
            }

            // Without a controller the block below is skipped, and isAlarmed keeps its previous
            // value.
            brain.Update();
            var controller = brain.Controller;

            // Counted before the switch below, so the DRONES phase sees this frame's count when it
            // decides whether to close.
            DroneAliveCount = 0;

            // Drone logic
            for (var i = 0; i < maxDrones; i++)
            {
                var drone = drones[i];
                if (drone.IsDeployed && aiController.DetectedEnemy.IsValid)
                    drone.Follow(aiController.DetectedEnemy);
                DroneAliveCount += drone.IsDeployed ? 1 : 0;
            }

            if (controller != null)
            {
                // Overview

                isAlarmed = controller.isAlarmed || brain.IsBeingImpersonated;

                // Opening state
                if (controller.utilityAction && attackMode == AttackMode.NONE)
                {
                    // Only accepted in NONE, so utility requests during a running attack are
                    // ignored.
                    attack = openingAttack;
                    attackMode = AttackMode.OPENING;
                    lastCross = 0f;
                    lastDot = 0f;

                    game.SoundSystem.PlayOneShot(position, 1f, openSound);
                }

                // Defensive greeting
                if (controller.defensiveAction)
                {
                    openState.target = .5f;
                }
                else if (attack == 0)
                    openState.target = 0f;
            }

            // Radar sweep test: it runs every alarmed frame that has a valid enemy, independent of
            // attackMode.
            if (isAlarmed && aiController.DetectedEnemyParent.IsValid)
            {
                var detectedEnemy = aiController.DetectedEnemyParent.Value;
                var enemyPos = position;

                // A non-followable enemy falls back to the tank's own position, which leaves
                // beamDir equal to beamOffset.
                if ((detectedEnemy.interfaces & Interface.FOLLOWABLE) == Interface.FOLLOWABLE)
                    enemyPos = detectedEnemy._Followable_ChamberPosition;

                var beamDir = enemyPos - position + beamOffset;

                ComputeBeamDirection(game.Engine.time);
                var cross = lastBeamDirection.Cross(beamDir);
                var dot = Vector2.Dot(lastBeamDirection, beamDir);

                // When the sign of the cross product flips, the beam has crossed the enemy's line.
                // Both dots must be positive so that crossing the opposite direction does not
                // count; for example, lastCross 3 and cross -2 with both dots positive registers a
                // hit.
                if (lastDot > 0f && dot > 0f)
                {
                    if (lastCross * cross < 0f)
                    {
                        // Reveals a camouflaged enemy each time the beam passes over it.
                        if ((detectedEnemy.interfaces & Interface.CAMOUFLAGE) == Interface.CAMOUFLAGE)
                            detectedEnemy._Camouflage_BypassInvisibility(true);

                        radarEchoTimer.Set();
                    }
                }

                lastCross = cross;
                lastDot = dot;
            }

            switch (attackMode)
            {
                case AttackMode.NONE:
                    // Each branch resets openState.target, so the branch for the current mode
                    // decides how far the tank opens this frame.
                    if (activeState.IsOn)
                        activeState.SetState(0f);
                    openState.target = 0f;
                    break;
                case AttackMode.OPENING:
                    if (!activeState.IsOn)
                        activeState.SetState(1f);

                    openState.target = .5f;

                    // Takes 60 frames, after which the drone phase starts with attack at 240.
                    attack--;
                    if (attack <= 0)
                    {
                        attackMode = AttackMode.DRONES;
                        attack = maxDroneAttack;
                    }

                    break;
                case AttackMode.DRONES:

                    openState.target = .5f;

                    if (attack > 0)
                    {
                        // The index is taken from elapsed drone frames: attack 240 gives 0, 216
                        // gives 1, 168 gives 3, and 144 gives 4, where no launch happens. Each
                        // index is tried through its whole 24-frame window, but it is deployed
                        // only while not already deployed.
                        var newDrone = (maxDroneAttack - attack) / attackPerDrone;
                        if (newDrone < maxDrones && !drones[newDrone].IsDeployed)
                        {
                            var deployPos = position + new Vector2(0f, -32f);
                            // Launched 32 above the base; the second argument runs from -1 to 2
                            // across the four drones.
                            drones[newDrone].Deploy(deployPos, -1 + newDrone, true);
                            drones[newDrone].Follow(aiController.DetectedEnemy);
                        }

                        openState.target = .5f;
                        attack--;
                    }
                    else
                    {
                        // Once the countdown is spent the tank starts closing, but the attack ends
                        // only when every drone has stopped being deployed.
                        openState.target = 0f;

                        if (DroneAliveCount == 0)
                        {
                            game.SoundSystem.PlayOneShot(position, 1f, closeSound);
                            // Each finished attack costs one health. Zero health is the terminal
                            // state: Update then only keeps the shell closed and the active signal
                            // off, and the tank counts as dead and stunned.
                            health--;
                            attackMode = AttackMode.NONE;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Jumps the opening animation straight to its target instead of sweeping to it.
        /// </summary>
        public void OnChamberActivate()
        {
            openState.current = openState.target;
        }

        public void Draw(BatchManager batches)
        {
            var isOn = state.IsOn;
            // True on physics frames 0 and 1 of every 8, so an unalarmed tank flashes its panels
            // briefly.
            var blink = ((game.Engine.CurrentPhysicsFrame >> 1) & 0x3) == 0;

            // The left panel stays lit only while health is at least 2, the right while it is at
            // least 1, so each finished attack darkens one side.
            var isLeftEff = (health >= 2) && isOn && (isAlarmed || blink);
            var isRightEff = (health >= 1) && isOn && (isAlarmed || blink);

            // Sprite position setup
            var offset = new Vector2(openingOffset * openState.current * direction, 0f);
            // At current 0.5 the two side panels move 12 pixels apart from the base, mirrored by
            // direction.
            var baseLeft = position - offset;
            var baseRight = position + offset;

            // Antenna drawing
            antenna.Draw(batches, false);

            // Advances after the offset is taken, so this frame draws the previous value. Sprites
            // are then drawn right background, left, right, and base on top.
            openState.ProcessLinear();

            // Right background
            if (isRightEff)
                rightCeilingBg.Draw(baseRight, Color.White, direction, 1f);
            else
                rightCeilingBgInactive.Draw(baseRight, Color.White, direction, 1f);

            // Left eff
            if (isLeftEff)
                leftCeiling.Draw(baseLeft, Color.White, direction, 1f);
            else
                leftCeilingInactive.Draw(baseLeft, Color.White, direction, 1f);

            // Right eff
            if (isRightEff)
                rightCeiling.Draw(baseRight, Color.White, direction, 1f);
            else
                rightCeilingInactive.Draw(baseRight, Color.White, direction, 1f);

            // Base drawing
            baseSprite.Draw(position, Color.White, direction, 1f);
        }

        /// <summary>
        /// Draws only while alarmed and alive, using render time, so the beam shown may differ
        /// slightly from the one Update tests.
        /// </summary>
        public void DrawRadar(BatchManager batches)
        {
            if (isAlarmed && health > 0)
            {
                // Beam drawing
                ComputeBeamDirection(batches.time);
                beamSprite.DrawRotated(position - new Vector2(0f, 24f), lastBeamDirection, Color.White, 20f, 20f);

                // For the timer's duration after a hit, the echo grows from scale 5 to 60 and
                // fades from white to black at the enemy's interpolated position.
                if (!radarEchoTimer.IsFinished)
                {
                    if (aiController.DetectedEnemyParent.IsValid)
                    {
                        var detectedEnemy = aiController.DetectedEnemyParent.Value;
                        if ((detectedEnemy.interfaces & Interface.FOLLOWABLE) == Interface.FOLLOWABLE)
                        {
                            var pos = detectedEnemy._Followable_Position(batches.lerp);
                            radarEchoSprite.Draw(
                                pos,
                                Color.Lerp(Color.White, Color.Black, radarEchoTimer.Progress),
                                5f + 55f * radarEchoTimer.Progress
                            );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Angle is -(time * 5) wrapped to one full turn, so the beam turns at 5 radians per
        /// second, one turn about every 1.26 seconds, as a unit vector.
        /// </summary>
        private void ComputeBeamDirection(double time)
        {
            var dir = -(float) (time * 5 % (Math.PI * 2));
            lastBeamDirection = new Vector2(EngineMath.QuickCos(dir), EngineMath.QuickSin(dir));
        }

        /// <summary>
        /// Absorbs every hit and ignores it, so finishing attacks is the only way health goes down.
        /// </summary>
        public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null) => true;
        public override void _Hurtable_ForceVulnerability()
        {
        }

        public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
        {
        }

        public override bool _Hurtable_IsDead => health <= 0;
        public override bool _Hurtable_IsStunned => health <= 0;

        public override uint Affiliation => 2u;

        public override Vector2 _Followable_Position(float lerp) => position;
        public override Vector2 _Followable_JammerPosition(float lerp) => antenna.Tip;
        public override AABB _Followable_AABB => aabb;
        public override Vector2 _Followable_ChamberPosition => position + new Vector2(0f, -48f);
        public override Vector2 _Followable_Velocity => Vector2.Zero;
        public override Controller _HasBrain_AI => aiController;
        public override Components.Brain _HasBrain_Brain => brain;
        public override Logic.CircuitNode CircuitNode => state;
        public State ActiveState => activeState;
        public override MaterialType _Material_GetMaterial => MaterialType.METAL;

        /// <summary>
        /// Fields bound PRE_INIT are set before InitializeForLoad runs.
        /// </summary>
        public class Data : DataModel<MissileTank>
        {
            [BindData(DataBindMode.PRE_INIT)] public Vector2 position;

            [BindData(DataBindMode.PRE_INIT)] public int direction;

            [BindData(DataBindMode.PRE_INIT)] public int attack;

            [BindData(DataBindMode.PRE_INIT)] public AttackMode attackMode;

            [BindData(DataBindMode.PRE_INIT)] public bool isAlarmed;

            [BindData(DataBindMode.PRE_INIT)] public RefList drones;
            /// <summary>
            /// Bound after init, because InitializeForLoad creates a new SweepFloat that would
            /// overwrite an earlier restore.
            /// </summary>
            [BindData(DataBindMode.POST_INIT)] public CopiedData.SweepFloat openState;

            [BindData(DataBindMode.PRE_INIT)] public Ref state;
            [BindData(DataBindMode.PRE_INIT)] public Ref activeState;

            public override void OnSave(DataInstances instances, MissileTank entity) => SaveData(instances, entity);
            public override void OnLoad(DataInstances instances, GameSystem game, MissileTank entity) => LoadData(instances, game, entity);
        }

        private int health = 2;
    }
}
