/*
 * Runs stationary turrets that aim, fire and light up under an AI controller and a circuit state.
 * TurretSystem keeps every turret in a list and, each frame, calls Update on each one; in the
 * first background pass it draws each turret's legs and then its head. A turret's Update advances
 * its animation graph, then Control copies the aim, alarm and fire flags from the brain's
 * controller. The graph turns the fire flag into a shooting cycle whose ProcessShooting callback
 * spawns projectiles, effects and sounds once per cycle. Scout probe turrets use other sprites and
 * colours and spawn no projectiles or effects.
 */
using CarrionJson;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

using Monster.Engine;
using Monster.Engine.Materials;
using Monster.Engine.Input;

using Monster.Graphics;

using Monster.Physics;
using Monster.Physics.Bodies;

using Monster.Animation;
using Monster.Sounds;

using Monster.Scene;
using static Monster.Scene.Lighting;

using Monster.Gameplay;
using Monster.Gameplay.AI;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Gameplay.Objects.Components;

using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
    public class TurretSystem : ObjectSystem<Turret>, ISaveable
    {
        public class Data : ObjectSystemData<TurretSystem>
        {
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 8)] public RefList entities;

            public sealed override void OnSave(DataInstances instances, TurretSystem system) => SaveData(instances, system);
            public sealed override void OnLoad(DataInstances instances, GameSystem game, TurretSystem system) => LoadData(instances, game, system);
        }

        /// <summary>
        /// Turrets in registration order. The count is taken before each loop, so a turret added
        /// during a pass waits until the next one.
        /// </summary>
        protected readonly List<Turret> entities = new List<Turret>();
        protected override int EntitiesCount => entities.Count;

        public override void Add(Turret obj)
        {
            entities.Add(obj);
        }

        public TurretSystem()
            : base(ObjectTypeOrder.TURRET)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.TURRET);
            SetLayer(ObjectLayers.BG1, ObjectTypeOrder.TURRET);
        }

        public sealed override void InitializeForLoad(GameSystem game) { }

        public sealed override void Update()
        {
            int i = 0;
            int count = entities.Count;

            while (i < count)
            {
                entities[i].Update();
                i++;
            }
        }

        public sealed override void DrawBackground1(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; i++)
            {
                var entity = entities[i];

                // The legs go down before the head of the same turret, so the rotating sprite sits
                // on top of its seat.
                entity.DrawBackground(batches);
                entity.Draw(batches);
            }
        }
    }

    public class Turret : GameObject, ISaveable
    {
        public class Data : DataModel<Turret>
        {
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 22)] public Ref chamber;
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 23)] public Ref aiController;
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 24)] public Vector2 position;
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 25)] public Vector2 aim;
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 26)] public Ref state;
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 27)] public Ref detectionState;
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 28)] public TurretProjectileType projectileType;

            public sealed override void OnSave(DataInstances instances, Turret turret) => SaveData(instances, turret);
            public sealed override void OnLoad(DataInstances instances, GameSystem game, Turret turret) => LoadData(instances, game, turret);
        }

        /// <summary>
        /// Brain for a turret: a tadpole cannot take it over, it cannot be transformed into, and it
        /// reports a fixed place and zero velocity to anything following it.
        /// </summary>
        public sealed class TurretBrain : Components.Brain
        {
            readonly Turret owner;

            public TurretBrain(Turret owner)
            : base(owner, 70.0f, ControlsVariant.IMPERSONATION)
            {
                this.owner = owner;
            }

            public sealed override bool IsImpersonableByTadpole => false;
            public sealed override bool CanTransformInto => false;
            
            public sealed override int HostilityLevel => 2;
            /// <summary>
            /// Reports a threat only while the controller is alarmed, and never for scout probes.
            /// Example: an alarmed bullet turret gives TURRET, while an alarmed scout probe gives
            /// NONE.
            /// </summary>
            public sealed override ThreatLevel ThreatLevel => currentController.isAlarmed ? (owner.projectileType == TurretProjectileType.SCOUT_PROBE ? ThreatLevel.NONE : ThreatLevel.TURRET) : ThreatLevel.NONE;

            public sealed override AABB _Followable_AABB => owner.aabb;
            public sealed override Vector2 _Followable_ChamberPosition => owner.position;
            public sealed override Vector2 _Followable_Velocity => Vector2.Zero;

            public sealed override Vector2 BowelPosition(float lerp) => owner.position;
            public sealed override Vector2 _Followable_Position(float lerp) => owner.position;
        }

        static readonly SoundPath angularSpeedParameterPath = new SoundPath("angular_speed");

        /// <summary>
        /// Red for regular turrets and a pale green-cyan for scout probes; InitializeCore chooses
        /// between them once, by projectile type.
        /// </summary>
        static readonly Color normalLight = new Color(0.7f, 0.0f, 0.0f);
        static readonly Color normalSpotlight = new Color(0.7f, 0.0f, 0.0f);
        static readonly Color scoutProbeLight = new Color(0.16f, 1.0f, 0.72f);
        static readonly Color scoutProbeSpotlight = new Color(0.16f, 1.0f, 0.72f);

        AnimationSystem animation;

        SoundDescription shootSound;

        AI.TurretController aiController;
        TurretBrain brain;

        Vector2 aim, normalizedAim;
        Vector2 position;
        bool isAlarmed;
        bool isShooting;

        SinglePointBody body;

        public float bulletSpeed = 60.0f;

        SpriteCollection shootingSprites, damagedSprites;

        SoundDescription rotateContinuous, rotateHead, targetAcquired;
        SoundSource rotationSound;
        /// <summary>
        /// Index of the rotation sound's angular-speed parameter; it stays -1 until the sound has
        /// played and been queried.
        /// </summary>
        int rotationAngularSpeedParameter = -1;

        TurretProjectileType projectileType;

        Sprite legs;

        GameSystem game;
        Chamber chamber;

        Light muzzleFlash, alarm;

        Light detectionSpotlight;
        AABB aabb;

        CircuitNode state;
        CircuitNode detectionState;

        readonly bool isDestroyed = false;

        public sealed override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var system = new TurretSystem();
            system.InitializeForLoad(game);
            return system;
        }

        public Turret() : base(Interface.CIRCUIT_OBJECT | Interface.FOLLOWABLE | Interface.HAS_BRAIN | Interface.HURTABLE) { }

        public sealed override Controller _HasBrain_AI => aiController;
        public sealed override Components.Brain _HasBrain_Brain => brain;
        public Vector2 Position => position;
        public AABB AABB => aabb;

        public sealed override bool _Hurtable_IsStunned => isDestroyed;
        public sealed override bool _Hurtable_IsDead => isDestroyed;
        public sealed override CircuitNode CircuitNode => state;
        public CircuitNode DetectionState => detectionState;

        public sealed override uint Affiliation => 2u;
        /// <summary>
        /// Reports the fire flag copied from the controller, not a separate detection result.
        /// </summary>
        public bool IsEnemyDetected => isShooting;
        public Vector2 EnemyPosition => aiController.EnemyPosition;

        /// <summary>
        /// Load path. InitializeCore must run first because it sets the game field used below.
        /// Loaded data may leave detectionState null, in which case a fresh off state is created.
        /// </summary>
        public void InitializeForLoad(GameSystem system)
        {
            InitializeCore(system);

            if (detectionState == null)
                detectionState = game.Circuit.State(false);
        }

        /// <summary>
        /// Path for a newly placed turret. The fields are assigned before InitializeCore because it
        /// reads position and projectileType for the lights, body, sounds and sprites. The angle is
        /// in radians and becomes a unit aim vector: 0 gives (1, 0), and π/2 gives (0, 1).
        /// </summary>
        public Turret Initialize(GameSystem game,
                                 Chamber chamber,
                                 Vector2 position,
                                 float angle,
                                 Gameplay.AI.TurretController aiController,
                                 bool initialOn,
                                 TurretProjectileType projectileType)
        {
            this.chamber = chamber;
            this.position = position;
            this.aiController = aiController;
            this.projectileType = projectileType;
            aim = new Vector2(MathF.Cos(angle), MathF.Sin(angle));
            InitializeCore(game);

            if (aiController != null)
                aiController.controllee = this;

            // The circuit states are created after InitializeCore, so nothing in InitializeCore
            // may touch state or detectionState.
            state = game.Circuit.State(initialOn);
            detectionState = game.Circuit.State(false);
            return this;
        }

        void InitializeCore(GameSystem game)
        {
            this.game = game;
            brain = new TurretBrain(this);

            legs = game.Engine.Sprites["Objects/turret_seating"].Sprite;

            muzzleFlash = new Light(game, game.Lighting, position, 300.0f, 48.0f, new Color(0.9f, 0.7f, 0.4f), true, 1.0f, 300, LightCreateMode.UPDATE_MESH_ON_INIT);
            alarm = new Light(game, game.Lighting, position, 128.0f, 32.0f, projectileType == TurretProjectileType.SCOUT_PROBE ? scoutProbeLight : normalLight, true, 1.0f, 300, LightCreateMode.UPDATE_MESH_ON_INIT);
            // The spotlight starts at the origin without building its mesh; Draw positions and
            // shapes it each frame before drawing it.
            detectionSpotlight = new Light(game, game.Lighting, Vector2.Zero, 900, 16.0f, projectileType == TurretProjectileType.SCOUT_PROBE ? scoutProbeSpotlight : normalSpotlight, true, 1.0f, 300, LightCreateMode.DONT_UPDATE_MESH_ON_INIT);

            // A static single-point body that collides only with biomass. userData lets physics
            // results lead back to this turret. Update overwrites its grab priority every frame.
            body = new SinglePointBody(game.Physics, new PhysicalPoint(position, 1.0f, 1.0f, 1.0f), 8.0f, 1.0f, false, 1.0f)
            {
                IsDynamic = false,
                collideWith = CollisionMask.BIOMASS,
                collisionFlags = CollisionMask.TRIGGER_ROCK_SENSORS |
                                 CollisionMask.GRIP_CAST |
                                 CollisionMask.PROBE_IGNORE_TADPOLE |
                                 CollisionMask.PROBE_IGNORE_ROCK,
                grabImportance = GrabPriority.CANT_GRAB_SHIELDED,
                userData = this
            };
            body.Activate();

            // Scout probes get no shot sound, and ProcessShooting skips the sound when this is
            // null.
            shootSound = projectileType != TurretProjectileType.SCOUT_PROBE ? game.SoundSystem.FindSoundDescription(@"sounds/weapons/turret") : null;
            rotateContinuous = game.SoundSystem.FindSoundDescription(@"sounds/weapons/sentry_rotate");
            rotateHead = game.SoundSystem.FindSoundDescription(@"sounds/weapons/sentry_rotate_revolution");
            targetAcquired = game.SoundSystem.FindSoundDescription(@"sounds/weapons/sentry_target_acquired");

            // Starts the looping rotation sound at once and caches its angular-speed parameter
            // index for Control.
            rotationSound = new SoundSource(game.SoundSystem, game.AISoundSystem);
            rotationSound.PlaySound(rotateContinuous, position, Vector2.Zero);
            rotationAngularSpeedParameter = rotationSound.GetParameterIndex(angularSpeedParameterPath);

            CreateAnimation();

            aabb = default;
            // The box around the fixed position is used for camera culling in both draw methods
            // and as the followable bounds.
            aabb.Update(position, 16.0f);
        }

        void CreateAnimation()
        {
            var path = "Objects/turret";
            var shootingPath = "Objects/turret_shooting";
            var damagedPath = "Objects/turret_damaged";

            // Scout probes swap the idle and shooting sprites but keep the regular damaged set.
            if (projectileType == TurretProjectileType.SCOUT_PROBE)
            {
                path = "Objects/missile_tank_probe_turret";
                shootingPath = "Objects/missile_tank_probe_turret_shooting";
            }

            var idleState = new AnimationNode(game, Color.White, 0.5f, 0, false, false);
            idleState.AddSkin(game.Engine.Sprites[path]);
            idleState.stateChangeDelay = 0.0;
            
            shootingSprites = game.Engine.Sprites[shootingPath];
            damagedSprites = game.Engine.Sprites[damagedPath];

            var shootState = new AnimationNode(game, Color.White, 0.2f, 0, false, false);
            shootState.AddSkin(shootingSprites);
            shootState.stateChangeDelay = 0.0;

            var damagedState = new AnimationNode(game, Color.White, 0.5f, 0, false, false);
            damagedState.AddFramesAsSkins(damagedSprites, null, null);
            damagedState.stateChangeDelay = 0.0;

            // Animation graph: idle moves to shoot while isShooting is set, shoot returns to idle
            // when ProcessShooting reports that the burst has ended, and either state moves to
            // damaged when DamagedCondition passes.
            shootState.AddConnection(AnimationConnection.ProceedTo(idleState,    ProcessShooting));

            idleState.AddConnection (AnimationConnection.ProceedTo(shootState, t => isShooting));

            shootState.AddConnection(AnimationConnection.ProceedTo(damagedState, DamagedCondition));
            idleState.AddConnection (AnimationConnection.ProceedTo(damagedState, DamagedCondition));

            // ProcessDamaged always returns false, so this self-connection is never taken; the
            // call only emits sparks.
            damagedState.AddConnection(AnimationConnection.ProceedTo(damagedState, ProcessDamaged));

            // Flame and rocket turrets run their shooting cycle with timeScale 0.5, unlike bullet
            // and scout probe turrets. Since shots come once per cycle, this also sets their rate
            // of fire.
            switch (projectileType)
            {
                case TurretProjectileType.FLAME:
                    shootState.timeScale = 0.5;
                    break;
                case TurretProjectileType.ROCKET:
                    shootState.timeScale = 0.5;
                    break;
                case TurretProjectileType.BULLET:
                default:
                    break;
            }

            animation = new AnimationSystem(game, idleState)
            {
                stateChangeDelay = 0.0
            };
        }

        bool DamagedCondition(AnimationState state)
        {
            // Picks a random damaged frame, from 0 to count - 1, as the skin just before the
            // switch to the damaged state.
            if (!isDestroyed) return false;

            animation.Skin = game.Random.Next(damagedSprites.Count);
            return true;
        }

        void Vibrate(Vector2 point)
        {
            // Strength falls off with distance from the camera centre and is capped at 1: up to 56
            // units gives 1, 120 gives 0.5 and 248 gives 0.25.
            var distance = (float)(point - game.Camera.CenterPosition).Length();
            var strength = Math.Min(1.0f, 64.0f / (distance + 8.0f));

            game.Engine.Input.PlayVibration(VibrationCurves.shoot, 0.1f, 0.1f, strength);
        }

        /// <summary>
        /// Called by the shoot-to-idle connection on each check, and fires once per cycle. The
        /// first call past 25% progress spawns the shot and sets the shot latch; any call at or
        /// below 25% clears the latch for the next cycle.
        /// </summary>
        bool ProcessShooting(AnimationState state)
        {
            float progress = state.GetProgress();

            if (progress > 0.25f)
            {
                if (!shot)
                {
                    shot = true;

                    var direction = aim.SafeNormalize();

                    // The muzzle point is 32 units out along the aim from the body centre; the
                    // flash, particles, vibration and sound all start there.
                    var position = body.center.Position + direction * 32.0f;
                    var angle = MathF.Atan2(aim.Y, aim.X);

                    muzzleFlashTime = game.Engine.time;
                    muzzleFlash.Position = position;

                    // Scout probes skip all particles, projectiles and camera shake, but they
                    // still record the flash time, vibrate and check for a sound.
                    if (projectileType != TurretProjectileType.SCOUT_PROBE)
                    {
                        var particles = game.AllParticles;
                        particles.MachineGunFlameCone.AddParticle(position, Vector2.Zero, angle, null);

                        for (int a = 0; a < 7; a++) particles.Sparks.AddParticle(position, direction * 6.0f + game.Random.InsideUnitCircle() * 3.0f, 0.0f, null, 0.1f);

                        switch (projectileType)
                        {
                            case TurretProjectileType.BULLET :
                                game.AllParticles.Bullets.AddParticle(position, direction * bulletSpeed, angle, this, 1.0f);
                                break;
                            case TurretProjectileType.FLAME :
                                // Eight flame pilots spread along the aim at increasing speeds:
                                // with bulletSpeed 60 the speed is 1.5 × (a + 2), which runs from
                                // 3 up to 13.5.
                                for (int a = 0; a < 8; a++) game.AllParticles.FlamePilots.AddParticle(position, direction * bulletSpeed * 0.025f * (a + 2), angle, this, 1.0f);
                                break;
                            case TurretProjectileType.ROCKET :
                                game.AllParticles.Bullets.AddParticle(position, direction * bulletSpeed, angle, this);
                                break;
                        }


                        // Casings leave the body centre with the aim's X mirrored, at 0.3 of the
                        // aim's length.
                        game.AllParticles.Casings.AddParticle(body.center.Position, new Vector2(-direction.X, direction.Y) * 0.3f, 0.0f, null);

                        // shake
                        game.Camera.Shake(60.0f, 0.3f);
                        game.Camera.DirectionalShake(direction * 20.0f, 0.10f);
                    }

                    Vibrate(position);

                    if (shootSound != null)
                        game.AISoundSystem.PlayOneShot(position, 1.0f, 0.1f, shootSound, AISoundType.ENVIRONMENT, false);
                }
            }
            else shot = false;
            
            // Leaves the shoot state only when firing has stopped, at least one cycle has finished
            // and a new cycle is just starting, so a burst always ends on a cycle boundary.
            return !isShooting && state.cycles > 0 && state.isNewCycle;
        }

        bool ProcessDamaged(AnimationState state)
        {
            // Emits four sparks on ticks divisible by either constant.
            if (state.ticks % 17213 == 0 || state.ticks % 231232 == 0)
                for (var a = 0; a < 4; a++) game.AllParticles.Sparks.AddParticle(body.center.Position, game.Random.InsideUnitCircle() * 1.2f);

            return false;
        }

        public void RotateSound()
        {
            game.SoundSystem.PlayOneShot(body.center.Position, 1.0f, rotateHead);
        }

        /// <summary>
        /// Latch for ProcessShooting: true once the current cycle's shot has been fired.
        /// </summary>
        bool shot = false;
        public void Update()
        {
            // Advances the animation graph first, so the shooting callbacks see the previous
            // frame's isShooting before Control updates it.
            animation.Update();

            rotationSound.Update();

            // Grab priority follows the circuit state each frame, replacing the value set at
            // creation: GRABBED while on, BIOMASS while off.
            body.grabImportance = state.IsOn ? GrabPriority.GRABBED : GrabPriority.BIOMASS;

            if (!isDestroyed)
            {
                Control();

                // Publishes the alarm flag to the detection circuit state as 1 or 0.
                detectionState.SetState(isAlarmed ? 1f : 0.0f);
            }
            else detectionState.SetState(0.0f);
        }

        public void DrawBackground(BatchManager batches)
        {
            // Skips drawing when the turret's box lies outside the camera's bounds.
            if (!aabb.Overlaps(game.Camera.BoundsWithinChamber)) return;

            var manager = batches.fastSpriteBatch;
            legs.Draw(body.center.Position, Color.White);
        }

        public void Draw(BatchManager batches)
        {
            // The detection cone is drawn before the culling check, so it can still show when the
            // turret itself is off screen. It needs the AI controller for the field of view and is
            // hidden while the brain is impersonated.
            if (game.Camera.CurrentChamber == chamber && !isDestroyed && state.IsOn && !brain.IsBeingImpersonated && aiController != null)
            { 
                var forward = aim.SafeNormalize();

                detectionSpotlight.SetPie(forward, aiController.FovAngle);
                // The cone starts 8 units behind the centre along the aim. Alarmed turrets draw it
                // at full intensity and others at half.
                detectionSpotlight.Position = body.center.displayPosition - forward * 8.0f;
                detectionSpotlight.intensity = isAlarmed ? 1.0f : 0.5f;

                game.Lighting.DrawLight(detectionSpotlight);
            }

            if (!aabb.Overlaps(game.Camera.BoundsWithinChamber)) return;

            animation.Draw(batches, body.center.Position, aim.SafeNormalize(), 1.0f, 1.0f);

            // The flash fades linearly from 1 to 0 over muzzleFlashDuration after the last shot;
            // halfway through, its intensity is 0.5.
            if (batches.time < muzzleFlashTime + muzzleFlashDuration)
            {
                muzzleFlash.intensity = (float)(1.0f - ((batches.time - muzzleFlashTime) / muzzleFlashDuration));
                game.Lighting.DrawLight(muzzleFlash);
            }

            if (isAlarmed && !isDestroyed && state.IsOn)
            {
                // The alarm light pulses between 0 and 2 twice per second: at alarmTime 0 it is 1,
                // and at 0.125 s it peaks at 2. Resetting alarmTime when the turret is not alarmed
                // restarts the pulse at 1.
                alarmTime += batches.deltaTime.TotalSeconds;
                
                alarm.intensity = 2.0f * (float)(Math.Sin(2.0 * alarmTime * (2.0 * Math.PI)) * 0.5 + 0.5);
                game.Lighting.DrawLight(alarm);
            }
            else alarmTime = 0.0;
        }

        double alarmTime = 0.0;

        double muzzleFlashTime = 0.0;
        const double muzzleFlashDuration = 0.03f;

        public void DrawDebug(BatchManager batches)
        {
            brain.Controller?.DrawDebug(batches);
        }

        /// <summary>
        /// Copies the controller's decisions onto the turret. The controller is read before
        /// brain.Update, so this frame uses the one that was present before the update. With no
        /// controller or with the state off, the rotation loop stops, firing stops and the aim
        /// stays where it was.
        /// </summary>
        void Control()
        {
            var CONTROLLER = brain.Controller;

            brain.Update();
            
            if (CONTROLLER == null || !state.IsOn)
            {
                if (rotationSound.IsPlaying())
                    rotationSound.Stop();

                isShooting = false;
                return;
            }
            else
            {
                // Restarts the rotation loop after it was stopped and looks up its parameter index
                // again for the new playback.
                if (state.IsOn && !rotationSound.IsPlaying())
                {
                    rotationSound.PlaySound(rotateContinuous);
                    rotationAngularSpeedParameter = rotationSound.GetParameterIndex(angularSpeedParameterPath);
                }
            }

            if (isAlarmed != CONTROLLER.isAlarmed)
            {
                isAlarmed = CONTROLLER.isAlarmed;

                // The target-acquired sound plays only on the change into alarm, not while the
                // alarm stays on.
                if (isAlarmed)
                    game.SoundSystem.PlayOneShot(position, 1.0f, targetAcquired);
            }

            aim.X = CONTROLLER.aimX;
            aim.Y = CONTROLLER.aimY;

            var newAim = aim.SafeNormalize();

            if (rotationSound.IsPlaying())
            {
                // Signed angle between this frame's aim and last frame's aim, scaled by 30/π: a
                // turn of π/30 radians (6°) in one frame gives 1. The sign follows the direction
                // of the turn.
                var angle = EngineMath.ApproxAtan2(newAim.Cross(normalizedAim), Vector2.Dot(newAim, normalizedAim)) * (30.0f / MathF.PI);
                rotationSound.SetParameter(rotationAngularSpeedParameter, angle);
            }

            normalizedAim = newAim;
            // This flag drives the idle-to-shoot transition and the shoot cycle's end check.
            isShooting = CONTROLLER.offensiveAction;
        }

        /// <summary>
        /// The hurt handlers do nothing and never absorb damage, so hits leave the turret
        /// unchanged.
        /// </summary>
        public override void _Hurtable_ForceVulnerability() { }
        public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null) => false;
        public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null) { }

    }
}
