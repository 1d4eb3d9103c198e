/*
 * A physics object that, while in the world, hums, lights its surroundings blue, scatters
 * particles and hurts what it hits fast enough. InitializeCore builds its point and body, attaches
 * the wall and body collision handlers, and creates its light, sound and sprites. Eating it or
 * calling Consume sets IsConsumed and removes the body's references; after that Update does
 * nothing, and NuclearCoreSystem drops it from its list. While it is inside a monster, it keeps
 * radiating and draws its light at the monster's position. BeThrownUp adds it back to the level at
 * the given spot.
 */
using Monster.Common;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Gameplay.Objects.Components;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Sounds;
using Monster.Engine;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.SaveState;
using Microsoft.Xna.Framework;
using System;

namespace Monster.Gameplay.Objects
{
    public class NuclearCore : PuzzleItem, ISaveable, IEquatable<NuclearCore>
    {
        public class Data : DataModel<NuclearCore>
        {
            /// <summary>
            /// The initial position and consumed flag are bound before InitializeForLoad builds the
            /// body, so a consumed core loads with an inactive body; the point state is bound after
            /// init, onto the newly made point.
            /// </summary>
            [BindData(DataBindMode.PRE_INIT, order: 22)]
            public Vector2 initialPosition;
            [BindData(DataBindMode.PRE_INIT, order: 23, name: "IsConsumed")]
            public bool isConsumed;
            [BindData(DataBindMode.POST_INIT, order: 25)]
            public CopiedData.PhysicalPointSmall point;

            public override void OnSave(DataInstances instances, NuclearCore core)
            {
                SaveData(instances, core);
            }
            public override void OnLoad(DataInstances instances, GameSystem game, NuclearCore core)
            {
                LoadData(instances, game, core);
            }
        }
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var system = new NuclearCoreSystem();
            system.InitializeForLoad(game);
            return system;
        }

        GameSystem game;
        Vector2 initialPosition;
        PhysicalPoint point;
        SinglePointBody body;
        /// <summary>
        /// False after Revive; set to true by the first Draw after that.
        /// </summary>
        public bool IsDrawn { get; private set; }
        public bool IsConsumed { get; private set; }

        Sprite nuclearCore, nuclearGlow;
        SoundDescription soundDescription;
        SoundSource source;
        ImpactSound impactSound;
        Light light;
        TimeTracker hurtTracker;
        uint seed;
        public bool DisablesCloak => false;
        public override Body _HasBody_OwnBody => body;

        public NuclearCore() : base(64)
        {

        }

        public NuclearCore Initialize(GameSystem game, Vector2 initialPosition, bool isConsumed = false)
        {
            IsConsumed = isConsumed;
            this.initialPosition = initialPosition;
            this.InitializeCore(game);
            return this;
        }

        public void InitializeForLoad(GameSystem game)
        {
            InitializeCore(game);
        }

        public void InitializeCore(GameSystem game)
        {
            this.game = game;
            point = new PhysicalPoint(initialPosition, 7, 1 - 1e-5f, 1);
            body = new SinglePointBody(game.Physics, point, 8, 1.2f, false, 1)
            {
                collisionFlags = CollisionMask.OBJECTS,
                collideWith = CollisionMask.OBJECTS | CollisionMask.WALL,
                grabImportance = GrabPriority.HIGH,
                wallCollisionVelocityDecay = 0.995f,
                repel = 0.5f,
                restitution = 0.2f,
                sponge = 0.5f,
                IsDynamic = true,
                userData = this
            };
            body.OnWallCollision += Body_OnWallCollision;
            body.OnCollision += Body_OnCollision;
            // Limits damage to one hit per tracker period; Body_OnCollision restarts it each time
            // it hurts.
            this.hurtTracker = new TimeTracker(this.game.Engine, 0.1f);

            // A core created or loaded as consumed keeps an inactive body until Revive.
            if(!IsConsumed)
                body.Activate();

            this.light = new Light(this.game, game.Lighting, Vector2.Zero, 100, 16, new Color(16, 130, 255),
                creationMode: LightCreateMode.DONT_UPDATE_MESH_ON_INIT);
            // Seeds the particle randomness per core, and Revive reseeds it.
            this.seed = EngineMath.ValidateSeed((uint)game.Random.Next());

            this.source = new SoundSource(this.game.SoundSystem, this.game.AISoundSystem);
            this.soundDescription = this.game.SoundSystem.FindSoundDescription("sounds/nuclear/nuclear_core");
            this.impactSound = new ImpactSound(this.game, "sounds/nuclear/nuclear_core_bounce_weak", "sounds/nuclear/nuclear_core_bounce_strong");

            nuclearCore = game.Engine.Sprites["Objects/nuclear_core"].Sprite;
            nuclearGlow = game.Engine.Sprites["Objects/nuclear_glow"].Sprite;
        }

        private void Body_OnWallCollision(Body body, WallCollision wallCollision)
        {
            this.impactSound.TryPlayImpact(null, wallCollision.point, wallCollision.velocity.Length());
        }

        /// <summary>
        /// Damage is only tried once the tracker has finished, but the impact sound plays on every
        /// collision.
        /// </summary>
        private void Body_OnCollision(BodyCollision bc)
        {
            if (GameWorld.SpeedHurt(hurtTracker.IsFinished, bc.positionDifference, bc.velocityDifference, this, bc.b, 1.0f))
            {
                this.hurtTracker.Set();
            }

            this.impactSound.TryPlayImpact(bc.b, bc.ImpactPoint, bc.velocityDifference.Length());
        }

        /// <summary>
        /// Makes a consumed core live again at position. The light first takes the point's old
        /// position, and the next Update moves it to the new spot. The body is moved, reset, made
        /// dynamic and activated, in that order.
        /// </summary>
        public void Revive(Vector2 position)
        {
            IsDrawn = false;
            IsConsumed = false;
            light.Position = point.Position;
            this.seed = EngineMath.ValidateSeed((uint)game.Random.Next());
            body.TeleportTo(position);
            body.Reset();
            body.IsDynamic = true;
            body.Activate();
        }

        /// <summary>
        /// Unlike BeEaten, this also stops the hum and releases the sound right away.
        /// </summary>
        public void Consume()
        {
            BecomeConsumed();

            if (source.IsPlaying())
            {
                source.Stop();
                source.ReleaseNow();
            }
        }

        public void Update()
        {
            // Consumed cores skip the light and radiation; the system removes them after this
            // call.
            if (IsConsumed) return;
            var position = point.Position;
            light.Position = position;
            this.Radiate(position);
        }

        public void Radiate(Vector2 position)
        {
            // Restarts the humming loop whenever it is not playing, and moves it with the point's
            // velocity.
            if(!source.IsPlaying(soundDescription))
                source.PlaySound(soundDescription, position, Vector2.Zero);

            this.source.Update(position, point.Velocity);

            // Spawns one particle on every fourth physics frame. The first random number sets the
            // angle, from 0 to 2π. The second, squared, sets the distance from 0 to 500, which
            // keeps most particles near the core: r = 0.5 gives 125, with x scale 1 - 125/500 =
            // 0.75.
            if ((game.Engine.CurrentPhysicsFrame & 3) == 0)
            {
                EngineMath.SimpleRand(ref seed);
                float degree = MathHelper.TwoPi * (seed * (1.0f / uint.MaxValue));
                EngineMath.SimpleRand(ref seed);
                float random = seed * (1.0f / uint.MaxValue);
                float size = 500 * random * random;

                var diff = new Vector2(EngineMath.QuickCos(degree), EngineMath.QuickSin(degree));
                var pos = position + diff * size;

                game.AllParticles.Nuclear.AddParticle(pos, Vector2.Zero,
                    new Vector2(1 - size / 500f, 1),
                    new Color(1, 0.9f, 0.9f), degree);
            }
        }

        public void Draw(BatchManager batches)
        {
            IsDrawn = true;
            game.Lighting.DrawLight(light);
            // The sprite is drawn at the position interpolated between physics steps with the
            // frame's lerp.
            this.nuclearCore.Draw(point.Interpolate(batches.lerp), Color.White);
        }

        public void DrawAdditive(BatchManager batches)
        {
            this.nuclearGlow.Draw(point.Interpolate(batches.lerp), Color.White);
        }

        public bool Equals(NuclearCore other)
        {
            return other == this;
        }

        /// <summary>
        /// Being eaten only marks the core consumed; the sound stops later in Radiate's caller
        /// flow, or through Consume.
        /// </summary>
        public override void BeEaten(Monster monster)
        {
            BecomeConsumed();
        }

        private void BecomeConsumed()
        {
            IsConsumed = true;
            this.body.RemoveReferences();
        }

        /// <summary>
        /// The core goes back into the level, is revived at the throw spot, and gets its velocity
        /// last, after Revive's reset and activation, at five times the throw direction.
        /// </summary>
        public override void BeThrownUp(Monster monster, Vector2 position, Vector2 throwUpDirection)
        {
            game.Level.AddObject(this);
            Revive(position);
            this.body.center.Velocity = throwUpDirection * 5;
        }

        /// <summary>
        /// Inside a monster the hum and particles follow the monster's current position.
        /// </summary>
        public override void UpdateInMonster(Monster monster)
        {
            Radiate(monster.CurrentPosition);
        }

        /// <summary>
        /// Only the light is drawn inside a monster, not the sprite.
        /// </summary>
        public override void DrawInMonster(BatchManager batches, Monster monster)
        {
            var position = monster.CurrentPosition;
            this.light.Position = position;
            game.Lighting.DrawLight(light);
        }
    }
}
