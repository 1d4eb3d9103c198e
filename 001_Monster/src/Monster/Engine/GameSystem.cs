/*
 * Abstract base for a running game session. Derived classes supply the physics, lighting, level,
 * camera, sound and other subsystems through abstract properties, and implement the update,
 * physics and draw steps for both world and UI. Engine and SoundSystem are read from the
 * EngineSystem passed to the constructor, which also allocates one CommonBuffers instance per
 * game.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Monster.Gameplay;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Objects.InGameMenu;
using Monster.Gameplay.Overworld;
using Monster.Physics;
using Monster.Scene;
using Monster.Sounds;
namespace Monster.Engine
{
    public abstract class GameSystem : DisposableResource
    {
        protected EngineSystem engineSystem;
        public bool isCredits;
        /// <summary>
        /// Only subclasses can set this; other code reads it through IsLoadingFromSave.
        /// </summary>
        protected bool isLoadingFromSave;
        /// <summary>
        /// Created once in the constructor and, being readonly, never replaced.
        /// </summary>
        public readonly CommonBuffers mainThreadBuffers;

        public bool IsLoadingFromSave => isLoadingFromSave;

        public abstract double SecondsSinceStart { get; }
        public abstract PhysicsSystem Physics { get; }
        public abstract Lighting Lighting { get; }
        public abstract EngineRandom Random { get; }
        public abstract Circuit Circuit { get; }
        public abstract Level Level { get; }
        public abstract ParticleSystemSet AllParticles { get; }
        public abstract VariantEnemy VariantEnemy { get; }
        public abstract MusicState MusicState { get; }
        public abstract Weather Weather { get; }
        public abstract OverworldState Overworld { get; }

        public abstract void SetPixelResolution(int pixelWidth, int pixelHeight);

        /// <summary>
        /// Null unless a subclass overrides it, so callers must check before use.
        /// </summary>
        public virtual InGameMenuManager InGameMenu => null;
        public abstract AISoundSystem AISoundSystem { get; }
        public abstract Camera Camera { get; }

        /// <summary>
        /// Read through engineSystem on every access, so a null engine passed to the constructor
        /// fails here rather than at construction.
        /// </summary>
        public SoundSystem SoundSystem => engineSystem.SoundSystem;

        public EngineSystem Engine => engineSystem;

        public GameSystem(EngineSystem engineSystem)
        {
            this.engineSystem = engineSystem;
            mainThreadBuffers = new CommonBuffers();
        }

        public abstract void Update();

        public abstract void PhysicsUpdate();

        public abstract void PrepareDraw(TimeSpan deltaTime, float updateLerp);

        public abstract void Draw(TimeSpan deltaTime, float updateLerp);

        public abstract void PrepareDrawUI(TimeSpan deltaTime, float updateLerp);

        public abstract void DrawUI(TimeSpan deltaTime, float updateLerp);

        /// <summary>
        /// These hooks do nothing by default; a subclass overrides only the ones it needs to react
        /// to.
        /// </summary>
        public virtual void ReloadLocale()
        {
        }

        public virtual void ReloadControls()
        {
        }

        public virtual void OnFinishLoading()
        {
        }

        public virtual void OnChamberActivate()
        {
        }
    }
}
