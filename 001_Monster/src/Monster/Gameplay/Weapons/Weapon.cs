/*
 * Base for weapons: it holds the per-update countdowns (roundReload, postShootFrames) that Update
 * decrements, a two-step cocking gate, recoil and muzzle-flash timing, ammo checks and
 * distance-scaled controller vibration, while subclasses supply Draw, SetBaseSpritesheet and
 * Shoot. CreateWeapon maps a name, ignoring case, to a concrete weapon or null.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using static Monster.Scene.Lighting;
using Monster.Sounds;
using System;

namespace Monster.Gameplay.Weapons
{
    public abstract class Weapon
    {
        public readonly int tier;

        private readonly string name = "";
        public string Name => name;

        public Vector2 Recoil { get; protected set; }
        public float BaseProjectileSpeed { get; protected set; }

        public bool canProcessWhileConcealed;
        public bool isProcessing;

        public bool IsShort { get; protected set; }

        protected bool isCocked;

        protected int maxRoundReloadFrames = 10;
        /// <summary>
        /// Counts down once per Update; zero is what CanShoot requires.
        /// </summary>
        protected int roundReload;
        protected int postShootFrames;
        protected int maxPostShootFrames;

        protected Weapon(GameSystem game, string name, int tier = 0)
        {
            this.game = game;
            this.name = name;
            this.tier = tier;
            CockDuration = 1f;
            ShootingDuration = 1.5f;
            BaseProjectileSpeed = 40f;
            Recoil = EngineMath.AngleToVector2(-40f / 360f * EngineMath.fTAU);

            recoilTracker = new TimeTracker(game.Engine, 0.15f);
            cockTracker = new TimeTracker(game.Engine, 1f);
            noAmmoSound = game.SoundSystem.FindSoundDescription("sounds/weapons/no_ammo");
        }

        public void Decock()
        {
            isCocked = false;
        }

        /// <summary>
        /// Two-step gate: the first default-mode call while uncocked and idle plays the cock sound,
        /// marks the weapon cocked, restarts cockTracker and returns false; later calls return true
        /// once that tracker finishes. Non-default modes never cock and only wait for the tracker.
        /// </summary>
        protected bool IsCocked(Vector2 position, SoundDescription cockSound, WeaponBehaviorMode behaviorMode)
        {
            if (!isCocked && cockTracker.IsFinished && behaviorMode == WeaponBehaviorMode.DEFAULT)
            {
                game.SoundSystem.PlayOneShot(position, 1f, cockSound);
                isCocked = true;
                cockTracker.Set();
                return false;
            }

            return cockTracker.IsFinished;
        }

        public abstract void Draw(BatchManager batches, Vector2 position, Vector2 aim, float scaleX, float scaleY);
        public abstract void SetBaseSpritesheet(Spritesheet baseSpritesheet);
        public abstract void Shoot(GameObject shooter, Vector2 position, Vector2 aim, WeaponBehaviorMode behaviorMode = WeaponBehaviorMode.DEFAULT);

        /// <summary>
        /// Both countdowns stop at zero and never go negative.
        /// </summary>
        public virtual void Update()
        {
            if (roundReload > 0)
                roundReload--;

            if (postShootFrames > 0)
                postShootFrames--;
        }

        public virtual void CleanUp()
        {
        }

        /// <summary>
        /// Cubic that is 0 at x = 0, peaks near 0.98 around x = 0.33 and falls back to roughly 0 at
        /// x = 1; at x = 0.5 it gives about 0.83.
        /// </summary>
        static float RecoilCurve(float x)
        {
            float xSquared = x * x;
            return xSquared * x * 6.6348f - xSquared * 13.282f + x * 6.6475f;
        }

        /// <summary>
        /// Blends the unrotated direction (1,0) toward Recoil by that curve, so the kick peaks
        /// early in recoilTracker's run and then returns to straight.
        /// </summary>
        public Vector2 CurrentRecoil => Vector2.Lerp(Vector2.UnitX, Recoil, RecoilCurve(recoilTracker.Progress)).SafeNormalize();

        /// <summary>
        /// Fraction of the reload still remaining, e.g. 40 of 80 frames gives 0.5.
        /// </summary>
        public float ReloadLerp => roundReload / (float)maxRoundReloadFrames;

        public virtual void DrawConcealed(BatchManager batches, Vector2 position)
        {

        }

        protected void ReloadRound()
        {
            roundReload = maxRoundReloadFrames;
        }

        public virtual void ForceReload(WeaponBehaviorMode behaviorMode = WeaponBehaviorMode.DEFAULT)
        {

        }

        public float CockDuration { get; protected set; }
        public float ShootingDuration { get; protected set; }
        public float TotalDuration => CockDuration + ShootingDuration;

        protected SoundDescription noAmmoSound;

        protected GameSystem game;

        public bool noAmmo;

        /// <summary>
        /// When out of ammo, the empty sound plays only if roundReload is 0, then roundReload is
        /// set to 4, so calls during the next four updates stay silent and CanShoot returns false
        /// meanwhile.
        /// </summary>
        public bool HasAmmo(Vector2 position)
        {
            if (noAmmo)
            {
                if (roundReload == 0)
                    game.SoundSystem.PlayOneShot(position, 1f, noAmmoSound);

                roundReload = 4;
            }

            return !noAmmo;
        }

        public virtual bool CanShoot() => roundReload == 0;

        protected TimeTracker cockTracker;
        protected TimeTracker recoilTracker;

        protected Light muzzleFlash;
        protected double muzzleFlashStart, muzzleFlashEnd;

        /// <summary>
        /// Draws the flash only inside the window from muzzleFlashStart to muzzleFlashEnd, fading
        /// alpha linearly from 255 to 0 across it.
        /// </summary>
        protected void DrawMuzzleFlash()
        {
            double time = game.Engine.time;

            if (time >= muzzleFlashStart &&
                time <= muzzleFlashEnd)
            {
                float lerp = (float)((time - muzzleFlashStart) / (muzzleFlashEnd - muzzleFlashStart));

                muzzleFlash.color.A = (byte)(255 * (1f - lerp));
                game.Lighting.DrawLight(muzzleFlash);
            }
        }

        /// <summary>
        /// Strength falls with distance from the camera centre: min(1, 64 / (dist + 8)) is 1 up to
        /// 56 units and 0.5 at 120.
        /// </summary>
        protected void Vibrate(VibrationSetting setting, Vector2 point)
        {
            float dist = (point - game.Camera.CenterPosition).Length();
            float strength = Math.Min(1f, 64f / (dist + 8f));

            game.Engine.Input.PlayVibration(setting, 0.1f, 0.1f, strength);
        }

        public virtual void DrawAdditive(BatchManager batches)
        {

        }

        /// <summary>
        /// Lower-cases the name before matching, so "Taser" also works; unknown names return null.
        /// </summary>
        public static Weapon CreateWeapon(GameSystem system, string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "pistol": return new Pistol(system);
                case "assault_rifle": return new AssaultRifle(system);
                case "flamethrower": return new Flamethrower(system);
                case "mech_minigun": return new MechMinigun(system);
                case "phaser": return new Phaser(system);
                case "shotgun": return new Shotgun(system);
                case Taser.name: return new Taser(system);
            }

            return null;
        }
    }
}
