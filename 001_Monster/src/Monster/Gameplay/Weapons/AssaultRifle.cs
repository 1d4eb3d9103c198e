/*
 * Fires the assault rifle in series of three to five rounds. Each shot spawns a bullet, a flame
 * cone, a casing and sparks, plays a sound, flashes a light, vibrates and may shake the camera.
 * Shoot does nothing until IsCocked allows it. After that, the ammo count decides whether the next
 * round uses the normal per-round reload or a longer pause between series. Draw computes the
 * muzzle point that Shoot reads for its effects, so the flame, sparks and light appear where the
 * weapon was last drawn.
 */
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Graphics;
using Monster.Sounds;
using System;
using Microsoft.Xna.Framework;
using static System.MathF;

namespace Monster.Gameplay.Weapons
{
    class AssaultRifle : Weapon
    {
        public const string name = "assault_rifle";

        private SpriteCollection weaponSprite;
        private readonly SoundDescription shootSound;
        private readonly SoundDescription cockSound;
        
        /// <summary>
        /// Set in Draw from the last drawn position, aim and vertical scale, and read by Shoot. It
        /// stays at zero until the first Draw.
        /// </summary>
        private Vector2 muzzle = Vector2.Zero;

        /// <summary>
        /// Rounds left in the current series. The constructor and ForceReload set it to a random
        /// value from minSeriesAmmo to maxSeriesAmmo inclusive.
        /// </summary>
        private int ammo = 5;

        private const int minSeriesAmmo = 3;
        private const int maxSeriesAmmo = 5;
        private const int impersonationSeriesAmmo = 10;

        /// <summary>
        /// Pause, in frames, written to roundReload when a series runs out, in place of the
        /// per-round delay.
        /// </summary>
        private const int seriesReloadFrames = 30;
        /// <summary>
        /// Declared before the constant it reads, which works because a const is fixed at compile
        /// time. At -0.3 radians the vector is about (0.955, -0.296).
        /// </summary>
        private static readonly Vector2 casingEjectionAngle = new Vector2(Cos(casingEjectionAngleRadians), Sin(casingEjectionAngleRadians));
        private const float casingEjectionAngleRadians = -0.3f;
        
        public AssaultRifle(GameSystem game) : 
            base(game, name, 2)
        {
            shootSound = game.SoundSystem.FindSoundDescription("sounds/weapons/assault_rifle");
            cockSound = game.SoundSystem.FindSoundDescription("sounds/weapons/assault_rifle_cock");

            muzzleFlash = new Scene.Lighting.Light(
                game,
                game.Lighting,
                Vector2.Zero,
                160f,
                32,
                new Color(0.9f, 0.7f, 0.4f),
                true
            );
            
            maxRoundReloadFrames = 7;
            ShootingDuration = 3;
            
            CockDuration = 0.5f;
            Recoil = EngineMath.AngleToVector2(-0.08726646f);
            // Random.Next excludes its upper bound, so the +1 gives a first series of 3, 4 or 5
            // rounds.
            ammo = game.Random.Next(minSeriesAmmo, maxSeriesAmmo + 1);
            IsShort = false;
        }
        
        public override void SetBaseSpritesheet(Spritesheet baseSprite)
        {
            weaponSprite = baseSprite["weapon_assault_rifle"];
            // Draw indexes the sprite with postShootFrames >> 1. Counting down from 6, the frames
            // map to sprite indices 3, 2, 2, 1, 1, 0, 0.
            maxPostShootFrames = 6;
        }

        public override void Draw(
            BatchManager batches, 
            Vector2 position,
            Vector2 aim,
            float scaleX,
            float scaleY)
        {
            if (weaponSprite != null)
            {
                var sprite = weaponSprite[postShootFrames >> 1];

                aim = aim.SafeNormalize();
                // The muzzle sits 12 units along the aim and 3 units along the perpendicular
                // (aim.Y, -aim.X), scaled by scaleY so a vertical flip moves it to the other side.
                // For example, aim (1, 0) with scaleY 1 gives position + (12, -3).
                muzzle = position + aim * 12 + new Vector2(aim.Y, -aim.X) * 3 * scaleY;

                Color multichannelColor = new Color(0u);
                sprite.GetMultichannelColor(ref multichannelColor);
                
                sprite.DrawRotated(position, aim, multichannelColor, scaleX, scaleY);
                DrawMuzzleFlash();
            }
        }

        public override void Shoot(
            GameObject shooter,
            Vector2 position, 
            Vector2 aim, 
            WeaponBehaviorMode behaviorMode = WeaponBehaviorMode.DEFAULT)
        {
            // cockSound is passed in so the cocking check can play it. No round is fired until the
            // check passes.
            if (!IsCocked(position, cockSound, behaviorMode))
            {
                return;
            }
            
            var shootingDirection = aim.SafeNormalize();
            ParticleSystemSet particles = game.AllParticles;
            // The bullet starts at the weapon position, while the flame cone and sparks use the
            // muzzle point computed in Draw.
            particles.Bullets.AddParticle(
                position, 
                shootingDirection * BaseProjectileSpeed, 
                0,
                shooter);
            
            particles.PistolFlameCone.AddParticle(muzzle, Vector2.Zero, Atan2(aim.Y,aim.X));
            
            // The casing is ejected along the perpendicular of the aim, rotated by the ejection
            // angle. When the aim points left, both the angle's sine and the overall direction are
            // flipped, so the ejection mirrors. If aim.X is exactly 0, Math.Sign gives 0, so there
            // is no tilt and casingSign stays 1.
            var casingSign = (aim.X < 0) ? -1 : 1;
            game.AllParticles.Casings.AddParticle(
                position + shootingDirection * 9,
                new Vector2(aim.Y, -aim.X).ComplexMul(
                    new Vector2(casingEjectionAngle.X,
                        Math.Sign(aim.X) * casingEjectionAngle.Y)).SafeNormalize() * casingSign * game.Random.NextFloatRange(1.3f, 3),
                0);

            for (int i = 0; i < 4; ++i)
            {
                particles.Sparks.AddParticle(
                    muzzle,
                    shootingDirection * BaseProjectileSpeed * 0.12f + game.Random.InsideUnitCircle() * 1.5f,
                    0,
                    null,
                    0.2f);
            }

            game.AISoundSystem.PlayOneShot(position, 1, 0.1f, shootSound, AISoundType.ENVIRONMENT, false);

            // Restarts the post-shot sprite countdown and opens a 0.05 time-unit window for the
            // muzzle light.
            postShootFrames = maxPostShootFrames;
            muzzleFlashStart = game.Engine.time;
            muzzleFlashEnd = muzzleFlashStart + 0.05f;
            muzzleFlash.Position = muzzle;
            
            Vibrate(VibrationCurves.shoot, muzzle);

            // In impersonation mode ammo is never decremented, so every shot uses the normal
            // per-round reload and no series pause happens.
            if (behaviorMode == WeaponBehaviorMode.IMPERSONATION)
            {
                ReloadRound();
            }
            else
            {
                // When the count hits zero, ForceReload refills the series. roundReload is then
                // set to the longer series pause instead of calling ReloadRound.
                if (--ammo == 0)
                {
                    ForceReload(behaviorMode);
                    roundReload = seriesReloadFrames;
                }
                else
                {
                    ReloadRound();
                }
            }

            recoilTracker.Set();

            // The camera shakes only when the shot comes from inside the camera's current chamber.
            if (game.Camera.CurrentChamber.AABB.Contains(position))
            {
                game.Camera.DirectionalShake(shootingDirection * 40, 0.1f);
                game.Camera.Shake(50, 0.2f);
            }
        }
        public override void ForceReload(WeaponBehaviorMode behaviorMode = WeaponBehaviorMode.DEFAULT)
        {
            ammo = game.Random.Next(minSeriesAmmo, maxSeriesAmmo + 1);
        }
    }
}
