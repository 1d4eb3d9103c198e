/*
 * Runs a flying sentry enemy made of two physics points, an upper body and a lower weight body,
 * joined by a distance joint; the drone's position is their midpoint. Initialize (fresh spawn) or
 * InitializeForLoad (restored save) builds bodies, lights, sounds and timers through
 * InitializeCore, and Activate then makes the bodies dynamic and either starts the engines or runs
 * a boot-up phase. Each Update ticks sounds, smoke, water damage and boot-up, then steers, alarms,
 * shoots and raises the shield from the brain's controller. Draw and DrawAdditive render the
 * sprite, lights and the rotating detection rays that DetectMonster casts. Collision, hurt and
 * hold handlers share damageCooldown, holdCooldown and health to decide when the drone is harmed,
 * harms others or just bounces.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Monster.SaveState;
using Monster.Common;

using Monster.Engine;
using Monster.Engine.Input;
using Monster.Engine.Materials;

using Monster.Graphics;

using Monster.Sounds;

using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;

using Monster.Scene;
using static Monster.Scene.Lighting;

using Monster.Gameplay.AI;
using Monster.Gameplay.Objects.Components;


namespace Monster.Gameplay.Objects
{
    public class SentryDrone : GameObject, ISaveable
    {
        /// <summary>
        /// When set, Shoot only plays the empty-gun sound and returns; SetDerelict sets it.
        /// </summary>
        public bool noAmmo;
        SoundDescription noAmmoSound;

        /// <summary>
        /// Machine-gun hits count this down instead of touching health; any hit that does reduce
        /// health resets it to 16. From 16, the first 16 bullets only count down and the 17th
        /// subtracts from health.
        /// </summary>
        private int bulletHealth = 16;

        /// <summary>
        /// Length of each detection ray in DetectMonster, also used as the muzzle-flash light
        /// radius.
        /// </summary>
        public const float detectRange = 300;
        /// <summary>
        /// Magnitude multiplied by the normalized aim direction to give the bullet velocity.
        /// </summary>
        const float bulletSpeed = 36f;

        public bool canActivateShield = true;

        /// <summary>
        /// Added to startPoint for the body point and subtracted for the weight point, so the two
        /// points start 10 units apart on the Y axis.
        /// </summary>
        public static readonly Vector2 separation = new Vector2(0, 5);

        GameSystem game;

        SpriteCollection droneSprites;
        SpriteCollection damagedDroneSprites;

        PhysicalPoint bodyPoint;

        PhysicalPoint weightBodyPoint;
   
        SinglePointBody body;
        SinglePointBody weightBody;

        /// <summary>
        /// Keeps the two points at a fixed distance; it is only switched on in Activate.
        /// </summary>
        DistanceJoint joint;

        Antenna antenna;

        /// <summary>
        /// True from a non-immediate Activate until bootingUpTimer finishes; saved, so a load can
        /// resume a boot.
        /// </summary>
        bool isBootingUp;
        TimeTracker bootingUpTimer;

        /// <summary>
        /// Restarted on every Update in which the drone overlaps the camera's chamber bounds; the
        /// brain only runs until this runs out after the last sighting.
        /// </summary>
        TimeTracker visibilityTimeout;
        
        bool isOff = false;

        bool isDestroyed;
        /// <summary>
        /// Latched true the first time the controller reports an alarm and cleared only by SetOff;
        /// the brain reports no threat until it is set.
        /// </summary>
        bool hasBeenAlarmed;

        /// <summary>
        /// One-unit timer started by each damaging hit and by water damage; while it runs the drone
        /// ignores hurts, steers in a panic spin and hides its lasers.
        /// </summary>
        TimeTracker damageCooldown;
        /// <summary>
        /// Restarted by every Hold call. While it runs (two units after the last hold) gravity
        /// applies, propel forces are suppressed, and hits into walls or other bodies count as
        /// hurting.
        /// </summary>
        TimeTracker holdCooldown;
        /// <summary>
        /// Restarted by a Hold that begins after holdCooldown has run out; once its progress
        /// reaches 0.5, Affiliation reports 2.
        /// </summary>
        TimeTracker holdProgress;
        /// <summary>
        /// Set to 2 by Hold and counted down once per Update; the shield cannot go up until it is
        /// back at zero.
        /// </summary>
        int holdTracker;

        const int maxHealth = 2;
        int health = maxHealth;
        
        /// <summary>
        /// Steering direction used by Propel. The controller writes it each update, wall hits set
        /// it to the wall normal, soft collisions push it away from the other body, and panic
        /// rotates it.
        /// </summary>
        Vector2 propel = Vector2.Zero;
        /// <summary>
        /// Half-width, in radians, of the random angle NextPanicSpin picks.
        /// </summary>
        private const float panicDeviation = 0.06f;

        /// <summary>
        /// Unit vector built from cos and sin of a small random angle; while panicking, Update
        /// combines propel with it through ComplexMul every frame.
        /// </summary>
        Vector2 panicSpinDirection = Vector2.Zero;

        Vector2 startPoint;
        SentryDroneController aiController;

        /// <summary>
        /// Light shaped as a pie by SetLaserDirection; it is drawn, and added to aabb, only while
        /// the drone is alarmed and the controller's utilityAction is set.
        /// </summary>
        Light visionCone;

        /// <summary>
        /// Set by the collision handlers and cleared at the end of each Update, so it reflects only
        /// collisions since the previous update.
        /// </summary>
        bool collided;
        /// <summary>
        /// Changed only through SetAlarmed, so the sound and shield changes for an alarm transition
        /// happen once per change.
        /// </summary>
        bool isAlarmed;
        public Vector2 holdAngle;

        /// <summary>
        /// Number of detection rays, spread evenly over a full circle.
        /// </summary>
        const int rays = 10;
        /// <summary>
        /// damageCooldown is marked finished at this custom progress on init, and Update reads
        /// drainRatio against the same value; below 1 the drone panics instead of following the
        /// controller.
        /// </summary>
        const float longDamageCooldownProgress = 3;

        /// <summary>
        /// Per ray: X,Y hold the unit direction and Z,W the vector from the drone to where the ray
        /// stopped. The previous frame's values sit in oldRaysResults so DrawRay can interpolate
        /// between the two.
        /// </summary>
        Vector4[] oldRaysResults = new Vector4[rays];
        Vector4[] raysResults = new Vector4[rays];
        /// <summary>
        /// One random value per ray, drawn at init and not saved; during boot, ray i is only drawn
        /// once boot progress has reached its value.
        /// </summary>
        float[] raysRandoms = new float[rays];
        /// <summary>
        /// Counted down by each DetectMonster or ResetDetector call; DrawAdditive hides the lasers
        /// while it is above zero, so after a reset to 2, both the current and the old ray arrays
        /// are refilled before anything is interpolated.
        /// </summary>
        int firstTimeRay = 2;

        /// <summary>
        /// Decay for both points once destroyed or switched off; flyingDecay is restored by SetOn.
        /// </summary>
        const float freeFallDecay = 0.9999f;
        const float flyingDecay = 0.98f;

        /// <summary>
        /// Counts updates with offensiveAction set; a shot fires when it reaches 15, then the count
        /// restarts at zero.
        /// </summary>
        int shooting;
        
        ItemDrop drop;
        Shield shield;

        /// <summary>
        /// Short timer started by each shot; the muzzle-flash light fades as its progress rises.
        /// </summary>
        TimeTracker muzzleFlashTime;

        Light light;
        Light muzzleFlash;

        /// <summary>
        /// Union of both bodies' boxes, plus the vision cone while it shows; used for camera
        /// visibility in Update and culling in Draw.
        /// </summary>
        AABB aabb;
        /// <summary>
        /// Spans the drone's position and every ray end point from the last DetectMonster call; the
        /// brain's follow box and the laser culling in DrawAdditive use it.
        /// </summary>
        AABB laserAABB;

        SoundDescription engineSound;
        SoundDescription aimSound;
        SoundDescription detectSound;
        SoundDescription deathSound;
        SoundDescription shootSound;
        SoundDescription shortcircuitSound;
        SoundDescription bulletImpact;

        SoundSource engineSoundInstance;
        SoundSource aimSoundInstance;
        SoundSource deathSoundInstance;

        ImpactSound normalImpactSound;
        ImpactSound destroyedImpactSound;

        /// <summary>
        /// Built once in the constructor so the same delegate instances are attached to both
        /// bodies.
        /// </summary>
        readonly CollisionEvent onCollisionEventHandler;
        readonly WallCollisionEvent onWallCollisionEventHandler;

        SentryDroneBrain brain;
        private bool isActivated;
        /// <summary>
        /// Affiliation of the last holder, or 2 for a non-grab hold; Affiliation returns it until
        /// holdProgress passes halfway.
        /// </summary>
        private uint holdAffiliation = 0;

        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            // Builds the object system and prepares it for loading before handing it back.
            var result = new SentryDroneSystem();
            result.InitializeForLoad(game);
            return result;
        }

        /// <summary>
        /// Creates the collision delegates once so InitializeCore can subscribe the same instances
        /// on each initialization.
        /// </summary>
        public SentryDrone() : base(4259 | Interface.DONT_TRIGGER_DRONES)
        {
            this.onCollisionEventHandler = new CollisionEvent(this.OnCollision);
            this.onWallCollisionEventHandler = new WallCollisionEvent(this.OnWallCollision);
        }

        /// <summary>
        /// A destroyed drone counts as both stunned and dead; a switched-off one counts as neither.
        /// </summary>
        public override bool _Hurtable_IsStunned => this.isDestroyed;
        public override bool _Hurtable_IsDead => this.isDestroyed;
        public bool IsOff => this.isOff;

        public override bool _Holdable_DisablesCloak => true;

        public bool Collided => this.collided;

        public Vector2 PropelDirection => this.propel;

        public float HoldProgress => this.holdProgress.Progress;

        /// <summary>
        /// Midpoint of the two points; a body at (0,0) and a weight at (0,10) give (0,5).
        /// </summary>
        public Vector2 Position => (this.bodyPoint.Position + this.weightBodyPoint.Position) * 0.5f;

        public override MaterialType _Material_GetMaterial => MaterialType.METAL;

        public override AABB _Followable_AABB => this.aabb;
        public override Vector2 _Followable_ChamberPosition => this.Position;
        public override Vector2 _Followable_Position(float lerp) => this.Interpolate(lerp);

        /// <summary>
        /// Before Activate, the interpolated centre is used; afterwards, the antenna tip.
        /// </summary>
        public override Vector2 _Followable_JammerPosition(float lerp)
        {
            if (!this.isActivated)
                return this.Interpolate(lerp);
            return this.antenna.Tip;
        }

        public override Vector2 _Followable_Velocity => this.bodyPoint.Velocity;

        public Vector2 Interpolate(float lerp)
        {
            return (this.bodyPoint.Interpolate(lerp) + this.weightBodyPoint.Interpolate(lerp)) * 0.5f;
        }
        
        public bool IsDamaged => !this.damageCooldown.IsFinished;

        public ItemDrop Drop => this.drop;

        /// <summary>
        /// Unlike _Followable_AABB, this returns the laser box rather than the body box.
        /// </summary>
        public AABB AABB => this.laserAABB;

        public SinglePointBody Body => this.body;
        public SinglePointBody WeightBody => this.weightBody;

        public Vector2 StartPoint => this.startPoint;
        
        public override Controller _HasBrain_AI => this.aiController;
        public override Brain _HasBrain_Brain => this.brain;
        /// <summary>
        /// Returns 2 once holdProgress is at least 0.5; otherwise, the affiliation recorded by the
        /// last Hold, which is 0 until the drone is first held.
        /// </summary>
        public override uint Affiliation
        {
            get
            {
                if (this.holdProgress.Progress >= 0.5f)
                    return 2;
                return this.holdAffiliation;
            }
        }

        /// <summary>
        /// Restore path: the saved flags, shield and drop must already be in place, because
        /// InitializeCore puts both bodies back into the flying setup and this then reapplies the
        /// destroyed or off state. Resetting firstTimeRay hides the lasers until the detector has
        /// run twice.
        /// </summary>
        public void InitializeForLoad(GameSystem system)
        {
            this.InitializeCore(system);

            if (this.isDestroyed)
            {
                this.SetDestroyed();
            }

            if (this.isOff)
            {
                this.SetOff();
            }
            this.firstTimeRay = 2;
        }
        
        /// <summary>
        /// Fresh spawn path: the shield is created here, and isActivated is false, so
        /// InitializeCore does not activate; the drone stays static until Activate is called.
        /// </summary>
        public SentryDrone Initialize(GameSystem game, Vector2 startPoint, SentryDroneController aiController, ItemDrop drop)
        {
            this.aiController = aiController;
            this.startPoint = startPoint;
            this.drop = drop;
            this.shield = new Shield().Initialize(game, this, startPoint, Vector2.UnitX, 16, CollisionMask.BIOMASS);
            this.isActivated = false;

            this.InitializeCore(game);
            return this;
        }
        
        /// <summary>
        /// Shared setup for both paths. It builds the brain, both bodies (static until Activate),
        /// joint, timers, lights, sounds and antenna, and it calls Activate only when isActivated
        /// was already restored as true.
        /// </summary>
        private void InitializeCore(GameSystem game)
        {
            this.game = game;
            this.brain = new SentryDroneBrain(this);

            this.droneSprites = game.Engine.Sprites["Objects/sentry_drone"];
            this.damagedDroneSprites = game.Engine.Sprites["Objects/sentry_drone_damaged"];
            
            this.bodyPoint = new PhysicalPoint(this.startPoint + separation, 1.2f, flyingDecay, 0);
            // userData plus noCollisionIfSameUserData keeps the two halves from colliding with
            // each other; only this upper body carries the BIOMASS flag, and collideWith leaves
            // out ENEMY and VISION_BIOMASS.
            this.body = new SinglePointBody(game.Physics, this.bodyPoint, 10, 1, false, 1)
            {
                collisionFlags = CollisionMask.INSIGNIFICANT_OBJECT | CollisionMask.BIOMASS,
                collideWith = CollisionMask.ALL & ~(CollisionMask.ENEMY | CollisionMask.VISION_BIOMASS),
                grabImportance = GrabPriority.VERY_DANGEROUS,
                restitution = 0.1f,
                repel = 0.01f,

                noCollisionIfSameUserData = true,
                userData = this,
                IsDynamic = false
            };
            
            this.weightBodyPoint = new PhysicalPoint(this.startPoint - separation, 1.2f, flyingDecay, 0);
            this.weightBody = new SinglePointBody(game.Physics, this.weightBodyPoint, 10, 1, false, 1)
            {
                collisionFlags = CollisionMask.INSIGNIFICANT_OBJECT,
                collideWith = CollisionMask.ALL & ~(CollisionMask.ENEMY | CollisionMask.VISION_BIOMASS),
                grabImportance = GrabPriority.VERY_DANGEROUS,
                restitution = 0.1f,
                repel = 0.01f,
                noCollisionIfSameUserData = true,
                userData = this,
                IsDynamic = false
            };
            
            // Both bodies report to the same handlers, and OnCollision skips contacts against
            // either of the drone's own bodies.
            this.weightBody.OnCollision += this.onCollisionEventHandler;
            this.body.OnCollision += this.onCollisionEventHandler;

            this.weightBody.OnWallCollision += this.onWallCollisionEventHandler;
            this.body.OnWallCollision += this.onWallCollisionEventHandler;

            this.shootSound = game.SoundSystem.FindSoundDescription("sounds/weapons/drone_turret");
            this.bulletImpact = game.SoundSystem.FindSoundDescription("sounds/demolition/bullet_impact");
            noAmmoSound = game.SoundSystem.FindSoundDescription("sounds/weapons/no_ammo");

            this.joint = new DistanceJoint(game.Physics, this.body.center, this.weightBody.center)
            {
                hardness = 0.9f
            };

            // Per-ray random thresholds, drawn anew on every initialization, including loads.
            for (int i = 0; i < raysRandoms.Length; i++)
            {
                this.raysRandoms[i] = game.Random.NextFloat();
            }

            this.damageCooldown = new TimeTracker(game.Engine, 1f);
            this.holdCooldown = new TimeTracker(game.Engine, 2f);
            this.holdProgress = new TimeTracker(game.Engine, 4f);
            this.visibilityTimeout = new TimeTracker(game.Engine, 4 * 60);

            // Starts the damage cooldown finished at the long progress value, so drainRatio, read
            // against the same value, does not begin in the panic branch, and the first hurt is
            // accepted.
            this.damageCooldown.Finish(longDamageCooldownProgress);

            // Back-link so the controller can drive this drone.
            if (this.aiController != null)
                this.aiController.controllee = this;

            //Lighting

            this.light = new Light(game, game.Lighting, this.Position, 100, 16, Color.Red, true, 0.25f, 63, LightCreateMode.UPDATE_MESH_ON_INIT);
            this.muzzleFlash = new Light(game, game.Lighting, this.Position, detectRange, 48, new Color(0.9f, 0.7f, 0.4f), true, 1f, 300, LightCreateMode.UPDATE_MESH_ON_INIT);
            this.muzzleFlashTime = new TimeTracker(game.Engine, 0.03f);

            this.laserAABB = new AABB();

            this.engineSound = game.SoundSystem.FindSoundDescription("sounds/sentry_drone/sentry_drone_engine");
            this.aimSound = game.SoundSystem.FindSoundDescription("sounds/sentry_drone/aim");
            this.detectSound = game.SoundSystem.FindSoundDescription("sounds/sentry_drone/detect");
            this.deathSound = game.SoundSystem.FindSoundDescription("sounds/sentry_drone/death");
            this.shortcircuitSound = game.SoundSystem.FindSoundDescription("sounds/sentry_drone/shortcircuit");

            this.destroyedImpactSound = new ImpactSound(game,
                "sounds/sentry_drone/sentry_drone_bounce",
                "sounds/sentry_drone/sentry_drone_impact");
            this.normalImpactSound = new ImpactSound(game, 
                "sounds/sentry_drone/sentry_drone_bounce_alive");

            this.aimSoundInstance = new SoundSource(game.SoundSystem, game.AISoundSystem);
            this.engineSoundInstance = new SoundSource(game.SoundSystem, game.AISoundSystem);
            this.deathSoundInstance = new SoundSource(game.SoundSystem, game.AISoundSystem);
            
            this.bootingUpTimer = new TimeTracker(game.Engine, 1.3f);
            
            this.antenna = new Antenna(bodyPoint.Position, 4);
            this.antenna.SetSprite(game.Engine.Sprites["Objects/generic_antenna"].Sprite);

            // Created without a mesh update; its shape comes from SetLaserDirection.
            this.visionCone = new Light(game, game.Lighting, this.Position, 900, 32, Color.White, true, 1f, 300, LightCreateMode.DONT_UPDATE_MESH_ON_INIT);

            if (this.isActivated)
            {
                this.Activate(SentryDroneStartMode.FROM_SAVED_STATE);
            }
        }

        /// <summary>
        /// IMMEDIATE starts the engine sounds now, and any other fresh mode starts a 1.3-unit boot.
        /// FROM_SAVED_STATE restarts the engines only if the save was not mid-boot, destroyed or
        /// off, so a saved boot resumes with its restored timer. Bodies become dynamic in every
        /// mode.
        /// </summary>
        public void Activate(SentryDroneStartMode startMode)
        {
            this.game.MusicState?.UpdateEnemies();
            this.joint.Activate();
            this.body.IsDynamic = true;
            this.body.Activate();

            this.weightBody.IsDynamic = true;
            this.weightBody.Activate();

            this.isActivated = true;
            this.antenna.SetPosition(this.bodyPoint.Position);

            if (startMode != SentryDroneStartMode.FROM_SAVED_STATE)
            {
                if (!isDestroyed && !isOff)
                {
                    if (startMode == SentryDroneStartMode.IMMEDIATE)
                    {
                        this.StartEngines();
                    }
                    else
                    {
                        this.isBootingUp = true;
                        this.bootingUpTimer.Set();
                    }
                }
            }
            else
            {
                if (!isBootingUp && !isDestroyed && !isOff)
                {
                    this.StartEngines();
                }
            }
        }

        /// <summary>
        /// The aim sound started here is stopped again when the drone becomes alarmed, damaged or
        /// destroyed.
        /// </summary>
        private void StartEngines()
        {
            this.engineSoundInstance.PlaySound(this.engineSound);
            this.aimSoundInstance.PlaySound(this.aimSound);
        }
        
        /// <summary>
        /// A live drone feels half the wall impact velocity, while a destroyed or off one feels all
        /// of it. Hurt needs force above 4, a finished damage cooldown and a running hold cooldown,
        /// so only a recently held or thrown drone is hurt by walls. At impact speed 10, a live
        /// drone gets force 5 and is hurt if it was thrown; at speed 6 it gets 3 and just bounces.
        /// </summary>
        private void OnWallCollision(Body b, WallCollision wc)
        {
            Vector2 damageForce = this.isDestroyed || this.isOff ? wc.velocity : wc.velocity * 0.5f;
            bool hurt = damageForce.Length() > 4.0f && this.damageCooldown.IsFinished && !this.holdCooldown.IsFinished;

            // Wrecks only make a sound; collided is not set for them.
            if (this.isDestroyed || this.isOff)
            {
                this.destroyedImpactSound.TryPlayImpact(null, this.body.center.Position, damageForce);
                return;
            }
            else if(hurt)
            {
                this.destroyedImpactSound.TryPlayImpact(null, this.body.center.Position, damageForce);
                this.NewPanicSpin();
                // The wall hit is passed to _Hurtable_Hurt as a melee hit worth 1, with no
                // aggressor.
                this._Hurtable_Hurt(HurtType.MELEE, null, 1, wc.normal,
                    wc.offset);
            }
            else
            {
                this.normalImpactSound.TryPlayImpact(null, this.body.center.Position, damageForce);

                // Pushes away from the wall until the controller's steering overwrites propel on
                // the next update.
                this.propel = wc.normal;
            }
            this.collided = true;
        }

        private void OnCollision(BodyCollision collision)
        {
            // Ignore collisions between the drone's own bodies.
            if (collision.b == this.body || collision.b == this.weightBody)
            {
                return;
            }

            // The other body; bodies that are not SinglePointBody count as soft, as do those with
            // sponge above 0.5. Hard bodies, including wrecked or off drones whose sponge
            // SetDestroyed or SetOff zeroed, are ignored entirely.
            SinglePointBody thisBody = collision.b as SinglePointBody;
            bool soft = thisBody == null || thisBody.sponge > 0.5f;

            // Same condition as wall hurt: the drone only hurts what it hits while it is thrown or
            // held and not itself damaged.
            bool hurtSomething = damageCooldown.IsFinished && !holdCooldown.IsFinished;
            
            if (soft)
            {
                // Forty percent of the relative velocity is used as the impact force.
                Vector2 damageForce = collision.velocityDifference * 0.4f;
                if (hurtSomething)
                {
                    if (!this.isDestroyed)
                    {
                        this.normalImpactSound.TryPlayImpact(collision.b, collision.a.center.Position, damageForce);
                    }
                    else
                    {
                        this.destroyedImpactSound.TryPlayImpact(collision.b, collision.a.center.Position, damageForce);
                    }
                    GameWorld.SpeedHurt(true, collision.positionDifference, damageForce, this, collision.b);
                }
                else
                {
                    // Moves away from the other body, opposite the position difference.
                    this.propel = -collision.positionDifference.SafeNormalize();
                }
                this.collided = true;
            }
        }

        public override void _Hurtable_ForceVulnerability()
        {
            // Ending the cooldown lets the next hurt through at once.
            this.damageCooldown.Finish();
        }

        /// <summary>
        /// COLLISION is only absorbed while holdCooldown runs, which matches _Hurtable_Hurt
        /// ignoring collisions at other times; the other five listed types are absorbed either way,
        /// and every other type is not.
        /// </summary>
        public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null)
        {
            if (this.holdCooldown.IsFinished)
            {
                switch (type)
                {
                    case HurtType.MELEE:
                    case HurtType.HARPOON_PULL:
                    case HurtType.MACHINE_GUN:
                    case HurtType.EXPLOSION:
                    case HurtType.INSTAKILL_GRID:
                        return true;
                }
                return false;
            }
            switch (type)
            { 
                case HurtType.MELEE:
                case HurtType.HARPOON_PULL:
                case HurtType.MACHINE_GUN:
                case HurtType.EXPLOSION:
                case HurtType.INSTAKILL_GRID:
                case HurtType.COLLISION:
                    return true;
            }
            return false;
        }

        public override void _Hurtable_Hurt(HurtType type,
            GameObject aggressor, float amount,
            Vector2 force, Vector2 position,
            Body affectedBody = null)
        {
            // Hits on a wreck, and the drone hitting itself, are ignored.
            if (this.isDestroyed || aggressor == this)
                return;

            if (!this.damageCooldown.IsFinished)
                return;

            if (this.holdCooldown.IsFinished)
            {
                if (type == HurtType.COLLISION)
                {
                    return;
                }
            }
            
            // The crime notice and the bullet impact sound come before the type filter, so they
            // occur even for hurt types that do no damage.
            if (aggressor != null && Affiliations.IsAssaultCrime(aggressor.Affiliation, this.Affiliation))
            {
                this.game.Level.Humans.TryNoticeCrime(aggressor);
            }

            if (type == HurtType.MACHINE_GUN)
            {
                this.game.SoundSystem.PlayOneShot(position, 1f, bulletImpact);
            }

            // Only these six types go on to damage; every other type stops here.
            switch (type)
            {
                case HurtType.MELEE:
                case HurtType.HARPOON_PULL:
                case HurtType.MACHINE_GUN:
                case HurtType.EXPLOSION:
                case HurtType.INSTAKILL_GRID:
                case HurtType.COLLISION:
                    break;
                default:
                    return;
            }

            if (type == HurtType.MACHINE_GUN && bulletHealth > 0)
            {
                // Bullets take a while to damage stuff
                bulletHealth -= 1;
                return;
            }

            // The amount is truncated to an int, so 0.9 deals nothing but still resets
            // bulletHealth. With health 2, a hit of 1 leaves 1 and takes the damaged branch; the
            // next accepted hit of 1 reaches 0 and destroys the drone.
            this.health -= (int)amount;
            bulletHealth = 16;

            if (this.health <= 0)
            {
                this.game.AllParticles.Sparks.Explode(position, 20, 4, Vector2.Zero, 1, 1);
                this.game.AllParticles.Rubble.Explode(position, 5, 3, Vector2.Zero, 1, 1);

                this.SetDestroyed();
                this.drop.Drop(this.body.center.Position);
                this.deathSoundInstance.PlaySound(this.deathSound);
                this.engineSoundInstance.Stop();
                this.aimSoundInstance.Stop();
            }
            else
            {
                this.game.AllParticles.Sparks.Explode(position, 40, 10, Vector2.Zero, 1, 1);
                this.game.AllParticles.Rubble.Explode(position, 12, 5, Vector2.Zero, 1, 1);
                this.game.AllParticles.Smoke.Explode(position, 4, 0.5f, Vector2.Zero, 1, 1);
                // Knocks the steering along the hit direction and starts the panic spin. Setting
                // damageCooldown puts Update into its panic branch until drainRatio reaches 1.
                // Setting firstTimeRay hides the lasers until the detector runs twice.
                this.propel = force.SafeNormalize();
                this.NewPanicSpin();
                this.damageCooldown.Set();
                this.firstTimeRay = 2;
                this.aimSoundInstance.Stop();
            }
        }

        /// <summary>
        /// Drops the drone under gravity with free-fall decay and makes it a background grab with
        /// zero sponge. It does not stop sounds or spawn the drop; callers do that.
        /// </summary>
        private void SetDestroyed()
        {
            this.isDestroyed = true;
            this.shield.Active = false;
            this.body.center.gravityMultiplier = 1;
            this.body.center.decay = freeFallDecay;
            this.weightBody.center.gravityMultiplier = 1;
            this.weightBody.center.decay = freeFallDecay;

            this.body.grabImportance = GrabPriority.BACKGROUND;
            this.body.sponge = 0;
            this.weightBody.grabImportance = GrabPriority.BACKGROUND;
            this.weightBody.sponge = 0;
        }

        /// <summary>
        /// Same physical state as SetDestroyed, plus stopping sounds and clearing hasBeenAlarmed;
        /// isDestroyed stays false, so SetOn can reverse it.
        /// </summary>
        public void SetOff()
        {
            this.isOff = true;
            this.hasBeenAlarmed = false;
            this.engineSoundInstance.Stop();
            this.aimSoundInstance.Stop();
            this.shield.Active = false;
            this.body.center.gravityMultiplier = 1;
            this.body.center.decay = freeFallDecay;
            this.weightBody.center.gravityMultiplier = 1;
            this.weightBody.center.decay = freeFallDecay;

            this.body.grabImportance = GrabPriority.BACKGROUND;
            this.body.sponge = 0;
            this.weightBody.grabImportance = GrabPriority.BACKGROUND;
            this.weightBody.sponge = 0;
        }

        /// <summary>
        /// Undoes SetOff's physics and restarts the engine sounds; the shield is left to Update,
        /// which sets its Active state each frame.
        /// </summary>
        public void SetOn()
        {
            this.StartEngines();
            this.isOff = false;
            this.body.center.gravityMultiplier = 0;
            this.body.center.decay = flyingDecay;
            this.weightBody.center.gravityMultiplier = 0;
            this.weightBody.center.decay = flyingDecay;

            this.body.grabImportance = GrabPriority.VERY_DANGEROUS;
            this.body.sponge = 1;
            this.weightBody.grabImportance = GrabPriority.VERY_DANGEROUS;
            this.weightBody.sponge = 1;
        }

        private void NewPanicSpin()
        {
            // The angle is in radians, within ±0.06.
            var angle = this.game.Random.NextFloatRange(-panicDeviation, panicDeviation);
            this.panicSpinDirection = new Vector2(MathF.Cos(angle), MathF.Sin(angle));
        }

        /// <summary>
        /// Leaves the drone one hit from death and without ammo; with bulletHealth 6, six bullets
        /// only count down and the seventh takes the last health point.
        /// </summary>
        public void SetDerelict()
        {
            this.noAmmo = true;
            this.health = 1;
            this.bulletHealth = 6;
        }

        /// <summary>
        /// The health check keeps a second call, or a call on a destroyed drone, from dropping the
        /// item again.
        /// </summary>
        public void ShortCircuit()
        {
            if (health > 0)
            {
                health = 0;
                game.AllParticles.SpawnDischarge(
                    body.center.Position,
                    game.Random.OnUnitCircle() * 50,
                    game.Random.OnUnitCircle(),
                    Vector2.Zero,
                    80,
                    1,
                    1);
                game.SoundSystem.PlayOneShot(body.center.Position, 1, shortcircuitSound);
                deathSoundInstance.PlaySound(deathSound);
                engineSoundInstance.Stop();
                aimSoundInstance.Stop();
                SetDestroyed();
                this.drop.Drop(body.center.Position);
            }
        }

        /// <summary>
        /// Order matters: box and antenna refresh, sound positions, early returns for wreck and off
        /// states, water damage, boot phase, brain and steering, then shield. A wreck only trails
        /// smoke, and an off drone does nothing after the sound updates.
        /// </summary>
        public void Update()
        {
            if (!this.isActivated)
                return;

            // Emptied every update; DetectMonster refills it whenever it runs.
            laserAABB.Clear();

            this.aabb.Clear();
            this.aabb.UpdateAdd(this.body.AABB);
            this.aabb.UpdateAdd(this.weightBody.AABB);

            if (!isDestroyed)
                this.antenna.Update(bodyPoint.Position, joint.Normal);

            var isVisible = game.Camera.ChamberBounds.Overlaps(aabb);

            // Counts down from the 2 that Hold sets, releasing the shield two updates after the
            // last hold.
            if (holdTracker > 0)
            {
                holdTracker--;
            }

            this.engineSoundInstance.Update(this.body.center.Position, this.body.center.Velocity);
            this.deathSoundInstance.Update(this.body.center.Position, this.body.center.Velocity);
            this.aimSoundInstance.Update(this.body.center.Position, this.body.center.Velocity);

            if (isDestroyed)
            {
                // Smoke period is max(1, 20 − 5·speed) physics frames, truncated to an integer:
                // speed 1.5 gives every 12 frames, and speed 3.8 or more gives every frame.
                if (game.Engine.CurrentPhysicsFrame % (ulong)Math.Max(1, 20 - 5 * body.center.Velocity.Length()) == 0 && isVisible)
                {
                    game.AllParticles.Smoke.Explode(
                        Position, 1, 0.1f, new Vector2(0, -0.3f));
                }
                return;
            }

            if (isOff)
            {
                return;
            }

            if (health < maxHealth)
            {
                // Both conditions hold only on multiples of 247, so a damaged drone sparks once
                // every 247 frames.
                if (game.Engine.CurrentPhysicsFrame % 13 == 0 &&
                    game.Engine.CurrentPhysicsFrame % 19 == 0)
                {
                    game.AllParticles.Sparks.Explode(
                        Position, 2, 2, Vector2.Zero);
                }
            }

            // Gravity is on only while the hold cooldown runs, so a thrown drone falls and then
            // hovers again.
            body.center.gravityMultiplier = holdCooldown.IsFinished ? 0 : 1;
            weightBody.center.gravityMultiplier = holdCooldown.IsFinished ? 0 : 1;

            // More than 5 units of submersion costs one health per damage cooldown, with a
            // discharge effect; reaching 0 destroys the drone and ends the update.
            if (body.FluidSubmergence.depth > 5)
            {
                if (this.damageCooldown.IsFinished)
                {
                    game.AllParticles.SpawnDischarge(
                        body.center.Position,
                        game.Random.OnUnitCircle() * 24,
                        game.Random.OnUnitCircle(),
                        Vector2.Zero,
                        40,
                        1,
                        1);
                    this.health -= 1;
                    this.damageCooldown.Set();

                    if (this.health <= 0)
                    {
                        this.deathSoundInstance.PlaySound(this.deathSound);
                        this.engineSoundInstance.Stop();
                        this.aimSoundInstance.Stop();
                        this.SetDestroyed();
                        this.drop.Drop(body.center.Position);
                        return;
                    }
                    else
                    {
                        this.game.SoundSystem.PlayOneShot(body.center.Position, 1, this.shortcircuitSound);
                    }
                }
            }

            // Below 1 while the damage cooldown, measured against the long progress value, is
            // still running.
            var drainRatio = this.damageCooldown.GetCustomProgress(longDamageCooldownProgress);

            Controller controller;

            if (isBootingUp)
            {
               var progress = this.bootingUpTimer.Progress;

                Vector2 pos = Position;
                Handle<GameObject> node;
                // Runs the detector during boot so the lasers animate; DetectMonster does not
                // capture prey while booting, and its result is discarded.
                DetectMonster(out node, ref pos);

                // The chance of exhaust sparks over smoke rises with boot progress: at progress
                // 0.3, roughly three frames in ten spark.
                if (progress >= game.Random.NextFloat())
                {
                    this.Exhaust();
                }
                else
                {
                    game.AllParticles.Smoke.AddParticle(this.body.center.Position + new Vector2(0,16), new Vector2(0, this.game.Random.NextFloatRange(2f,3f)), 0, null, 0.2f);
                }

                // A lift force that shrinks linearly to zero as the boot completes.
                this.body.AddForce(new Vector2(0, 0.03f * (1f-progress)));

                if (this.bootingUpTimer.IsFinished)
                {
                    this.StartEngines();
                    
                    this.isBootingUp = false;
                }
            }
            
            controller = this.brain.Controller;

            if (!isBootingUp)
            {
                if (isVisible)
                {
                    visibilityTimeout.Set();
                }
                if (!visibilityTimeout.IsFinished)
                {
                    // While the controller runs, the weight body receives 7 × 0.8 = 5.6 times the
                    // body's propel force instead of 0.8 times.
                    var weight = controller.isRunning ? 7 : 1;

                    this.brain.Update();

                    // Panic branch, taken after recent damage or with no controller: propel is
                    // spun by panicSpinDirection each frame, and shooting and alarm are reset.
                    if (drainRatio < 1f || controller == null)
                    {
                        this.propel = (this.propel.ComplexMul(this.panicSpinDirection)).SafeNormalize();
                        if (holdCooldown.IsFinished)
                        {
                            Propel(0.14f, weight);
                        }

                        this.game.AllParticles.Sparks.Explode(Position, 1, 1.5f, Vector2.Zero);

                        this.shooting = 0;

                        this.SetAlarmed(false);
                    }
                    else
                    {
                        // Normal branch: the controller's x and y become the steering direction.
                        propel.X = controller.x;
                        propel.Y = controller.y;

                        if (controller.isAlarmed)
                            this.hasBeenAlarmed = true;

                        this.SetAlarmed(controller.isAlarmed);
                        if (holdCooldown.IsFinished)
                        {
                            Propel(0.12f, weight);
                        }

                        if (controller.offensiveAction)
                        {
                            shooting += 1;

                            // A shot fires after 15 consecutive updates with offensiveAction;
                            // dropping into panic resets the count.
                            if (shooting == 15)
                            {
                                this.Shoot();
                                shooting = 0;
                            }
                        }
                    }
                }
                else
                {
                    SetAlarmed(false);
                }
            }
            else
            {
                this.SetAlarmed(false);
                this.shooting = 0;
            }

            // Grows the visibility box to the vision cone while it would be drawn.
            if (!isDestroyed && isAlarmed && controller.utilityAction)
            {
                this.aabb.UpdateAdd(this.visionCone.aabb);
            }

            this.collided = false;

            // The shield follows the controller's defensiveAction, but only when no hold is recent
            // and canActivateShield allows it; when up, it sits 40 units along the aim.
            this.shield.Active = controller.defensiveAction && this.holdTracker == 0 && this.canActivateShield;

            if (this.shield.Active)
            {
                var lookingDir = new Vector2(controller.aimX, controller.aimY);
                
                this.shield.Move(this.Position + lookingDir * 40, lookingDir);
            }   
        }

        /// <summary>
        /// Acts only on a change. The shield is teleported to the aim position so it does not sweep
        /// from its old spot. Becoming alarmed swaps the aim hum for the detect sound; calming down
        /// restarts the hum and drops the shield.
        /// </summary>
        private void SetAlarmed(bool newAlarmed)
        {
            if (newAlarmed != this.isAlarmed)
            {
                this.isAlarmed = newAlarmed;
                
                var controller = this.brain.Controller;
                var lookingDir = new Vector2(controller.aimX, controller.aimY);
                    
                this.shield.Teleport(
                                this.Position + lookingDir * 40, lookingDir);

                if (!this.isDestroyed)
                {
                    if (this.isAlarmed)
                    {
                        this.aimSoundInstance.Stop();
                        this.game.SoundSystem.PlayOneShot(this.body.center.Position, this.body.center.Velocity, 1, this.detectSound);
                    }
                    else
                    {
                        this.aimSoundInstance.PlaySound(this.aimSound);
                        this.shield.Active = false;
                    }
                }
            }
        }

        private void Vibrate(Vector2 point)
        {
            var relDist = (point - game.Camera.CenterPosition).Length();
            // Strength is 64 / (distance + 8), capped at 1: a distance of 56 or less gives 1, and
            // 120 gives 0.5.
            var strength = Math.Min(1, 64f / (relDist + 8f));
            game.Engine.Input.PlayVibration(VibrationCurves.shoot, 0.1f, 0.1f, strength);
        }

        /// <summary>
        /// The muzzle flash and sparks appear 16 units along the aim from the body point, but the
        /// bullet starts at the drone's midpoint. The shot is also played into the AI sound system
        /// as an environment noise.
        /// </summary>
        private void Shoot()
        {
            if (this.noAmmo)
            {
                this.game.SoundSystem.PlayOneShot(this.body.center.Position, 1, this.noAmmoSound);
                return;
            }

            var controller = this.brain.Controller;

            var lookingDir = new Vector2(controller.aimX, controller.aimY);
            var lookingDirNormal = lookingDir.SafeNormalize();
            var gunPosition = body.center.Position + lookingDirNormal * 16;
            var shootDirection = MathF.Atan2(lookingDir.Y, lookingDir.X);
            
            muzzleFlashTime.Set();
            muzzleFlash.Position = gunPosition;

            Vibrate(gunPosition);

            ParticleSystemSet particles = game.AllParticles;
            particles.MachineGunFlameCone.AddParticle(gunPosition, Vector2.Zero, shootDirection);
            for (int i = 0; i < 7; i++)
            {
                particles.Sparks.AddParticle(gunPosition,
                    lookingDirNormal * 6f + game.Random.InsideUnitCircle() * 3,
                    0,
                    null,
                    0.1f);
            }
            game.AllParticles.Bullets.AddParticle(
                Position,
                lookingDirNormal * bulletSpeed,
                shootDirection,
                this);
            this.game.AISoundSystem.PlayOneShot(gunPosition, 1, 0.1f, 
                shootSound,
                AISoundType.ENVIRONMENT);
            this.game.Camera.Shake(30, 0.3f);
            this.game.Camera.DirectionalShake(lookingDirNormal * 20, 0.1f);
        }

        /// <summary>
        /// Casts 10 rays of length detectRange around a full circle, rotated by engine time. Each
        /// ray stops at the first hit in the buffer other than an invisible monster's node. A hit
        /// whose userData is aggressive towards this drone captures prey, unless the drone is
        /// booting. Later rays overwrite earlier captures, and detectedPosition is only written on
        /// a capture.
        /// </summary>
        public bool DetectMonster(out Handle<GameObject> detectedNode, ref Vector2 detectedPosition)
        {
            var position = this.Position;

            detectedNode = default;

            float rayDistance = detectRange;
           
            // 2π/10 ≈ 0.628 radians, or 36 degrees, between rays.
            const float angleDistance = MathF.PI * 2f / rays;
            // Wrapping the engine time keeps the ray angles small while the fan still turns
            // continuously.
            var time = (float)game.Engine.time % (MathF.PI * 2f);

            bool capturePrey = false;

            this.laserAABB.Clear();
            this.laserAABB.UpdateIteration(position.X, position.Y);
            
            for (int i = 0; i < this.raysResults.Length;i++)
            {

                var angle = i * angleDistance + time;
                var rayDirection = new Vector2(
                    MathF.Cos(angle),
                    MathF.Sin(angle));
                var targetPosition = position + rayDirection * rayDistance;

                // Shared buffer; it is cleared after each ray so the next raycast starts empty.
                var raycast = game.mainThreadBuffers.raycastResults;

                if (game.Physics.Raycast(new Segment(
                        position, targetPosition),
                        CollisionMask.ACTIVE_PLAYER | 
                        CollisionMask.ALL_ACTIVE_ENEMIES | CollisionMask.ENEMY |
                        CollisionMask.BUILDING,
                    raycast, true))
                {
                    for (int hitIndex = 0,
                        hitIndexMax = raycast.Count;
                        hitIndex < hitIndexMax; hitIndex++)
                    {
                        var hit = raycast[hitIndex];
                        if (hit.body != null && hit.body != body && hit.body != weightBody)
                        {
                            if ((hit.body.collisionFlags & CollisionMask.BIOMASS) != 0)
                            {
                                if (hit.body.userData is MonsterNode monsterNode)
                                {
                                    // Hits on an invisible monster are skipped, and the ray
                                    // carries on to the next hit.
                                    if (monsterNode.parent != null && monsterNode.parent.IsInvisible)
                                    {
                                       continue;
                                    }
                                }
                            }

                            // A hit with an aggressive userData captures prey and records the hit
                            // point.
                            if (!isBootingUp && hit.body.userData != null && Affiliations.IsAggressive(this.Affiliation, hit.body.userData.Affiliation))
                            {
                                capturePrey = true;

                                detectedNode = new Handle<GameObject>(hit.body.userData);
                                detectedPosition = hit.point;
                            }
                        }

                        // The laser stops at the first hit
                        targetPosition = hit.point;

                        break;
                    }
                }

                raycast.Clear();

                this.laserAABB.UpdateIteration(targetPosition.X, targetPosition.Y);

                var length = (targetPosition - position);
                // The previous result is kept so DrawRay can blend the two frames with the render
                // lerp.
                this.oldRaysResults[i] = this.raysResults[i];
                
                this.raysResults[i].X = rayDirection.X;
                this.raysResults[i].Y = rayDirection.Y;
                this.raysResults[i].Z = length.X;
                this.raysResults[i].W = length.Y;
            }

            if (this.firstTimeRay > 0)
                this.firstTimeRay--;

            return capturePrey;
        }

        public void SetLaserDirection(Vector2 direction, Vector2 fov)
        {
            visionCone.Position = Position;
            visionCone.SetPie(direction, fov);
        }

        /// <summary>
        /// Collapses the laser box to the drone's position and zeroes stored ray vectors; vectors
        /// shorter than 32 are skipped by DrawRay.
        /// </summary>
        public void ResetDetector()
        {
            laserAABB.Update(Position, 0);
            for (int i = 1; i < raysResults.Length; i++)
            {
                this.oldRaysResults[i] = this.raysResults[i];
                this.raysResults[i] = Vector4.Zero;
            }
            if (this.firstTimeRay > 0)
                this.firstTimeRay--;
        }

        /// <summary>
        /// Applies the steering force, then keeps the body's speed between 1.5 and 4 by removing
        /// 20% of the gap per call: speed 6 drops to 5.6, and speed 1 rises to 1.1. It then pulls
        /// the weight body toward a point 10 units in −Y from the body. The damping falls as the
        /// pull grows: 0.56 at distance 1, and zero from about 3.33.
        /// </summary>
        private void Propel(float amount, float topWeightMultiplier)
        {
            this.AddForce(propel * amount, topWeightMultiplier);
            float speed = body.center.Velocity.Length();
            if (speed > 4)
            {
                body.center.Velocity -= body.center.Velocity / speed * (speed - 4) * 0.2f;
            }
            if (speed > 0 && speed < 1.5f)
            {
                body.center.Velocity -= body.center.Velocity / speed * (speed - 1.5f) * 0.2f;
            }
            Vector2 normal = body.center.Position - new Vector2(0, 10);
            Vector2 centerTo = weightBody.center.Position - normal;
            float tension = centerTo.Length();
            if (tension > 0)
            {
                float damping = (1 - MathHelper.Clamp(tension * 0.3f, 0, 1)) * 0.8f;
                Vector2 medium = (body.center.Velocity + weightBody.center.Velocity) * 0.5f;
                Vector2 mediumTo = body.center.Velocity - medium;
                Vector2 weightMediumTo = weightBody.center.Velocity - medium;
                body.AddForce(centerTo * 0.02f - mediumTo * damping);
                weightBody.AddForce(-centerTo * 0.02f - weightMediumTo * damping);
            }
            Exhaust();
        }

        private void Exhaust()
        {
            // Horizontal scatter of ±5; the particle also drifts sideways by a fifth of that.
            var off = game.Random.NextFloatRange(-5, 5);

            game.AllParticles.Sparks.AddParticle(this.body.center.Position + new Vector2(off, 16),
                new Vector2(off*0.2f, this.game.Random.NextFloatRange(4f,5f)),
                9.424778f,
                null,
                0.2f);
        }

        /// <summary>
        /// The weight body gets 0.8 times the force, scaled by the multiplier Update passes in.
        /// </summary>
        private void AddForce(Vector2 force, float topWeightMultiplier)
        {
            this.body.AddForce(force);
            this.weightBody.AddForce(force * 0.8f * topWeightMultiplier);
        }


        /// <summary>
        /// Skipped before activation and when off camera. Draws the antenna, the vision cone when
        /// alarmed, the sprite rotated by the joint direction, the status light, and the muzzle
        /// flash while its timer runs.
        /// </summary>
        public void Draw(BatchManager batches)
        {
            if (!this.isActivated)
                return;

            if (!game.Camera.IsVisible(aabb))
                return;

            var pos = this.Interpolate(batches.lerp);

            if (!this.isDestroyed)
            {
                this.antenna.Draw(batches, false);
            }

            if (!isDestroyed && this.isAlarmed && this.brain.Controller.utilityAction)
            {
                visionCone.Position = pos;
                visionCone.color = this.PoliceColor(batches.time);
                game.Lighting.DrawLight(visionCone);
            }

            SpriteCollection sprites;

            // The damaged sprite set is used from the first lost health point onwards.
            if (health < maxHealth || isDestroyed)
                sprites = damagedDroneSprites;
            else
                sprites = droneSprites;

            int frame;
            if (!isDestroyed && !isOff)
                frame = MathHelper.Clamp((int)Math.Round(Math.Sin(batches.time * 8 + 1) * 0.5 * sprites.Count), 0, sprites.Count - 1);
            else
                frame = 0;

            var dir = this.joint.Normal.ComplexMul(Vector2.UnitY);

            sprites[frame].DrawRotated(pos, dir, isDestroyed ? Color.Gray :
                Color.White);

            if (!isDestroyed && !isOff)
            {
                this.light.Position = pos;
                this.light.color = this.isAlarmed ? this.PoliceColor(batches.time) : Color.Red;
                this.light.intensity = this.isAlarmed ? 1f : 0.4f;
                game.Lighting.DrawLight(this.light);
            }

            if (!muzzleFlashTime.IsFinished)
            {
                muzzleFlash.intensity = 1 - muzzleFlashTime.Progress;
                game.Lighting.DrawLight(muzzleFlash);
            }
        }

        /// <summary>
        /// The shield is drawn whenever the drone is active. Lasers are drawn only with
        /// utilityAction set, while the drone is not destroyed, damaged or held, once both ray
        /// frames are filled, when the laser box is visible and while it is not alarmed.
        /// </summary>
        public void DrawAdditive(BatchManager batches)
        {
            if (!isActivated)
                return;

            this.shield.Draw(batches);

            var controller = this.brain.Controller;

            if (!controller.utilityAction)
            {
                return;
            }

            if (isDestroyed || !damageCooldown.IsFinished || !holdCooldown.IsFinished || firstTimeRay > 0)
            {
                return;
            }

            if (!game.Camera.IsVisible(laserAABB))
                return;

            Vector2 origin = this.Interpolate(batches.lerp);

            float intensity = 1;
            
            var time = game.Engine.CurrentPhysicsFrame;

            if (health < maxHealth)
            {
                // A damaged drone's lasers dim to 0.2 on frames where frame/5 is a multiple of 13
                // or frame/2 a multiple of 11.
                if (time / 5 % 13 == 0 || time / 2 % 11 == 0)
                {
                    intensity = 0.2f;
                }
            }
            if (!isAlarmed)
            {
                Color color = new Color(0.75f, 0, 0, intensity);

                float progress = bootingUpTimer.Progress;
                for (int i = 0; i < raysResults.Length; i++)
                {
                    var c = raysResults[i];
                    var old = oldRaysResults[i];
                    
                    // During boot, every ray blinks on alternate four-frame spans, and ray i stays
                    // hidden until boot progress reaches its random threshold.
                    if (!isBootingUp || ((time >> 2) & 1) != 0 && !(this.raysRandoms[i] > progress))
                        DrawRay(batches, origin, old, c, color);
                }
            }
        }

        private Color PoliceColor(double time)
        {
            // Cycles from cyan to red ten times per time unit; at time 0.05 it is halfway between
            // them.
            return Color.Lerp(Color.Cyan, Color.Red, (float)(time * 10 % 1));
        }
        
        /// <summary>
        /// Interpolates the ray between frames and skips it if shorter than 32. It then draws three
        /// segments: a fade-in from 8 to 32 units out, a solid line to the hit point, and a
        /// fade-out 16 units beyond it.
        /// </summary>
        private void DrawRay(BatchManager batches, Vector2 origin, Vector4 oldR, Vector4 newR, Color c)
        {
            var result = Vector4.Lerp(oldR, newR, batches.lerp);
            Vector2 fullDirection = new Vector2(
                result.Z,
                result.W);
            if (fullDirection.Length() < 32)
            {
                return;
            }
            Vector2 rotated = new Vector2(
                result.X,
                result.Y);
            Vector2 gap = rotated * 8 + origin;
            Vector2 from = rotated * 32 + origin;
            Vector2 to = fullDirection + origin;
            Vector2 end = fullDirection + rotated * 16 + origin;
            PixelBatch batch = batches.pixelBatch;
            batch.PutLine(gap, from, Color.Transparent, c);
            batch.PutLine(from, to, c);
            batch.PutLine(to, end, c, Color.Transparent);
        }

        /// <summary>
        /// A continuous hold only restarts holdProgress when holdCooldown had already run out, so
        /// repeated calls let the progress climb toward the 0.5 that flips Affiliation. The
        /// cooldown and holdTracker are refreshed on every call.
        /// </summary>
        public override Body _Holdable_Hold(Body body, GameObject holder, Vector2 position, Vector2 angle, HoldType holdType = HoldType.GRAB, float smoothness = -1f)
        {
            body.Hold(position, 0.05f);
            this.holdAngle = angle;

            if (this.holdCooldown.IsFinished)
            {
                this.holdProgress.Set();
            }

            if (holder != null && holdType == HoldType.GRAB)
                this.holdAffiliation = holder.Affiliation;
            else
                this.holdAffiliation = 2;

            this.holdCooldown.Set();
            this.holdTracker = 2;
            return body;
        }

        /// <summary>
        /// Each field shares its name with a drone field. The bind mode splits them into two
        /// groups, and the timers and physics points, which InitializeCore creates, are in the
        /// POST_INIT group.
        /// </summary>
        public class Data : DataModel<SentryDrone>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public Ref aiController;

            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 propel;
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 panicSpinDirection;
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 startPoint;

            [BindData(DataBindMode.PRE_INIT)]
            public bool isBootingUp;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isActivated;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isDestroyed;
            [BindData(DataBindMode.PRE_INIT)]
            public bool collided;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isAlarmed;

            [BindData(DataBindMode.PRE_INIT)]
            public bool isOff = false;

            [BindData(DataBindMode.PRE_INIT)]
            public bool hasBeenAlarmed;

            [BindData(DataBindMode.PRE_INIT)]
            public int health;
            [BindData(DataBindMode.PRE_INIT)]
            public int bulletHealth;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref shield;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref drop;

            [BindData(DataBindMode.PRE_INIT)]
            public bool noAmmo;

            //Post init

            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.TimeTracker damageCooldown;
            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.TimeTracker holdCooldown;
            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.TimeTracker bootingUpTimer;
            
            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.PhysicalPointSmall bodyPoint;

            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.PhysicalPointSmall weightBodyPoint;
            
            public override void OnSave(DataInstances instances, SentryDrone sentryDrone)
            {
                this.SaveData(instances, sentryDrone);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, SentryDrone sentryDrone)
            {
                this.LoadData(instances, game, sentryDrone);
            }
        }
        /// <summary>
        /// Exposes the drone to the AI. The follow box is the laser box, and the threat level stays
        /// NONE until the drone has been alarmed once, and again whenever it is off or destroyed.
        /// </summary>
        public sealed class SentryDroneBrain : Brain
        {
            private readonly SentryDrone owner;
            public override bool IsImpersonableByTadpole => false;

            public override bool CanTransformInto => false;

            public override AABB _Followable_AABB => owner.laserAABB;
            public override Vector2 _Followable_ChamberPosition => owner.Position;
            public override Vector2 _Followable_Velocity => owner.body.center.Velocity;

            public override Vector2 BowelPosition(float lerp) => owner.Interpolate(lerp);

            public override int HostilityLevel => 3;

            public override ThreatLevel ThreatLevel
            {
                get
                {
                    if (!owner.hasBeenAlarmed || owner.isOff || owner.isDestroyed)
                        return ThreatLevel.NONE;
                    return ThreatLevel.DRONE;
                }
            }

            public override Vector2 _Followable_Position(float lerp) => owner.Interpolate(lerp);

            public SentryDroneBrain(SentryDrone owner) : base(owner, 70, ControlsVariant.MONSTER)
            {
                this.owner = owner;
            }
        }
    }
}
