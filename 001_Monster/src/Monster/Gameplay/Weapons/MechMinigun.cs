/*
 * Drives a minigun whose sprite animation and looping sound follow a spin-up counter in the range
 * 0 to 120. Each Shoot call raises spinUpFrames, jumping to half on a fresh trigger pull. It also
 * refreshes isTriggered, a short hold window, and spawns a jittered bullet with flame, casing,
 * smoke and sparks. Each Update counts isTriggered down and, once it reaches zero, lets
 * spinUpFrames fall by one per frame, which slows the animation. Draw picks the idle, normal or
 * fast sprites from spinUpFrames and sets the muzzle point that the sound follows. The sound's
 * action and tail_length parameters both come from the same clamped spin-up fraction.
 */
using System;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Graphics;
using Monster.Sounds;
using Microsoft.Xna.Framework;
namespace Monster.Gameplay.Weapons
{
    internal class MechMinigun : Weapon
    {
        public const string name = "mech_minigun";

        private SpriteCollection weaponIdleSprite;
        private SpriteCollection weaponActionSprite;
        private SpriteCollection weaponActionFastSprite;
        private readonly SoundDescription shootSound;
        private readonly SoundSource soundSource;
        /// <summary>
        /// Declared before the constant it reads, which works because a const is fixed at compile
        /// time. At -0.6 radians the vector is about (0.825, -0.565).
        /// </summary>
        private static readonly Vector2 casingEjectionAngle = 
            new Vector2(MathF.Cos(casingEjectionAngleRadians), MathF.Sin(casingEjectionAngleRadians));
        private const float casingEjectionAngleRadians = -0.6f;

        /// <summary>
        /// Frames left before the trigger counts as released. Each shot sets it to
        /// maxRoundReloadFrames + 1, which is 5.
        /// </summary>
        private int isTriggered;
        private static readonly SoundPath actionParam = "action";
        private static readonly SoundPath tailLengthParam = "tail_length";
        private int actionParameterIndex = -1;
        private int tailLengthParameterIndex = -1;
        /// <summary>
        /// Animation counter. The sprite index is actionFrame &gt;&gt; 2, so 4 units of this
        /// counter make one sprite frame.
        /// </summary>
        private long actionFrame;
        private int spinUpFrames;
        private const int maxSpinUpFrames = 120;
        private const int halfMaxSpinUpFrames = maxSpinUpFrames >> 1;
        
        /// <summary>
        /// Set in Draw 24 units along the aim and used to place the sound. Shoot computes its own
        /// local value for the particles.
        /// </summary>
        private Vector2 shootingPosition = Vector2.Zero;

        public MechMinigun(GameSystem game) : 
            base(game, name, 4)
        {
            shootSound = game.SoundSystem.FindSoundDescription("sounds/weapons/vulcan_cannon");
            soundSource = new SoundSource(game.SoundSystem, game.AISoundSystem);

            muzzleFlash = new Scene.Lighting.Light(
                game,
                game.Lighting,
                Vector2.Zero,
                160f,
                32,
                new Color(0.9f, 0.7f, 0.4f),
                true
            );
            
            Recoil = EngineMath.AngleToVector2(-0.08726646f);
            maxRoundReloadFrames = 4;
            CockDuration = 0;
            IsShort = false;
        }
        public override void SetBaseSpritesheet(Spritesheet baseSprite)
        {
            weaponIdleSprite = baseSprite["mech_minigun_idle"];
            weaponActionSprite = baseSprite["mech_minigun_action"];
            weaponActionFastSprite = baseSprite["mech_minigun_action_fast"];
            postShootFrames = 0;
        }

        public override void CleanUp()
        {
            if (soundSource.IsPlaying(shootSound))
            {
                soundSource.SetParameter(actionParameterIndex, 0);
                soundSource.ReleaseNow();
            }
        }

        public override void Update()
        {
            base.Update();
            soundSource.Update(shootingPosition);

            if (soundSource.IsPlaying(shootSound))
            {
                // While the sound plays and the trigger is released before full spin-up, action is
                // held at 0 and tail_length takes the current spin value. In every other case
                // action follows the spin value.
                if (spinUpFrames < maxSpinUpFrames && isTriggered == 0)
                {
                    soundSource.SetParameter(tailLengthParameterIndex, ComputeActionParameter());
                    soundSource.SetParameter(actionParameterIndex, 0);
                }
                else
                {
                    soundSource.SetParameter(actionParameterIndex, ComputeActionParameter());
                }
            }

            // Spin-up only decays once the hold window has run out, so steady firing keeps it from
            // dropping.
            if (isTriggered > 0)
            {
                --isTriggered;
            }
            else if (spinUpFrames > 0)
            {
                --spinUpFrames;
            }

            if (spinUpFrames > 0)
            {
                // The step is 4 × spinUpFrames / 115 in integer division, capped at 4. For
                // example, 120 gives 4, 60 gives 2, and anything below 29 gives 0, which freezes
                // the animation frame.
                actionFrame += Math.Min(4, (4 * spinUpFrames / (maxSpinUpFrames - 5)));
            }
        }

        public override void Draw(
            BatchManager batches,
            Vector2 position,
            Vector2 aim,
            float scaleX,
            float scaleY)
        {
            if (weaponIdleSprite == null)
            {
                return;
            }

            var spriteCollection = weaponIdleSprite;
            if (spinUpFrames > 0)
            {
                // Below 55 the normal action sprites are used, otherwise the fast ones. A fresh
                // trigger pull jumps spin-up to at least 62, so firing starts on the fast sprites.
                if (spinUpFrames < (halfMaxSpinUpFrames - 5))
                {
                    spriteCollection = weaponActionSprite;
                }
                else
                {
                    spriteCollection = weaponActionFastSprite;
                }
            }
            
            var aimNormalized = aim.SafeNormalize();
            shootingPosition = position + aimNormalized * 24;
            
            var sprite = spriteCollection[actionFrame >> 2];
            sprite.DrawRotated(position, aimNormalized, sprite.GetMultichannelColor(), scaleX, scaleY);

            DrawMuzzleFlash();
        }
        
        public override void Shoot(
            GameObject shooter,
            Vector2 position, 
            Vector2 aim, 
            WeaponBehaviorMode behaviorMode = WeaponBehaviorMode.DEFAULT)
        {
            // Computed before this shot changes spinUpFrames, so the sound reflects the previous
            // spin-up value.
            var fparameterValue = ComputeActionParameter();
            if (!soundSource.IsPlaying(shootSound))
            {
                // The sound starts at the muzzle point from the last Draw, not at this call's
                // position.
                soundSource.PlaySoundDelayed(shootSound, this.shootingPosition, Vector2.Zero);
                actionParameterIndex = soundSource.GetParameterIndex(actionParam);
                tailLengthParameterIndex = soundSource.GetParameterIndex(tailLengthParam);
                soundSource.SetParameter(actionParameterIndex, fparameterValue);
                soundSource.SetParameter(tailLengthParameterIndex, 0.0f);
                soundSource.StartSound();
            }
            else
            {
                soundSource.SetParameter(actionParameterIndex, fparameterValue);
            }

            // On a fresh pull (isTriggered 0) below half, spin-up jumps to 60 before adding 2 per
            // shot, capped at 120. For example, from 0 the first shot leaves it at 62.
            if (spinUpFrames < maxSpinUpFrames)
            {
                if (isTriggered == 0 && spinUpFrames < halfMaxSpinUpFrames)
                {
                    spinUpFrames = halfMaxSpinUpFrames;
                }

                spinUpFrames = Math.Min(maxSpinUpFrames, spinUpFrames + 2);
            }

            // Refreshing the hold window on every shot keeps Update from treating the trigger as
            // released between shots.
            isTriggered = maxRoundReloadFrames + 1;

            // The ±0.1 jitter is added to the raw aim before normalizing, so the angle it produces
            // depends on the length of aim.
            aim.Y += game.Random.NextFloatRange(-0.1f, 0.1f);
            
            var shootingDirection = aim.SafeNormalize();
            // Uses the jittered direction, so flame, smoke and sparks line up with the bullet
            // rather than with the drawn barrel.
            var shootingPosition = position + shootingDirection * 24;
            ParticleSystemSet particles = game.AllParticles;
            // Bullet speed varies randomly between 0.9 and 1.1 times the base speed.
            particles.Bullets.AddParticle(
                position, 
                shootingDirection * game.Random.NextFloatRange(BaseProjectileSpeed * 0.9f,
                  BaseProjectileSpeed * 1.1f), 
                0,
                shooter);

            particles.MinigunFlameCone.AddParticle(shootingPosition, Vector2.Zero, MathF.Atan2(aim.Y,aim.X));

            // The casing mirrors for left-facing aim in the same way as the rifle. With aim.X
            // exactly 0 the tilt is dropped.
            var casingSign = (aim.X < 0) ? -1 : 1;
            game.AllParticles.Casings.AddParticle(
                position + shootingDirection * 9,
                new Vector2(aim.Y, -aim.X).ComplexMul(
                    new Vector2(casingEjectionAngle.X,
                        Math.Sign(aim.X) * casingEjectionAngle.Y)).SafeNormalize() 
                *
                casingSign * game.Random.NextFloatRange(1.3f, 3),
                0);

            // Smoke velocity uses the jittered aim before normalizing, so its speed scales with
            // the length of aim.
            game.AllParticles.Smoke.AddParticle(
                    shootingPosition,
                    aim * 8,
                    0, 
                    null, 
                    0.1f);

            for (int i = 0; i < 4; ++i)
            {
                particles.Sparks.AddParticle(
                    shootingPosition,
                    shootingDirection * BaseProjectileSpeed * 0.12f + game.Random.InsideUnitCircle() * 1.5f,
                    0,
                    null,
                    0.2f);
            }

            postShootFrames = maxPostShootFrames;
            muzzleFlashStart = game.Engine.time;
            muzzleFlashEnd = muzzleFlashStart + 0.05f;
            muzzleFlash.Position = shootingPosition;
            
            Vibrate(VibrationCurves.shoot, shootingPosition);

            ReloadRound();
            recoilTracker.Set();

            if (game.Camera.CurrentChamber.AABB.Contains(position))
            {
                game.Camera.DirectionalShake(shootingDirection * 10, 0.1f);
                game.Camera.Shake(70, 0.2f);
            }
        }

        /// <summary>
        /// Maps spinUpFrames 60 to 120 onto 0 to 1, with a floor of 0.1. For example, 90 gives 0.5,
        /// 120 gives 1, and 60 or less gives 0.1.
        /// </summary>
        private float ComputeActionParameter()
        {
            return EngineMath.Clamp((spinUpFrames - halfMaxSpinUpFrames) / (float) halfMaxSpinUpFrames,
                   0.1f, 1.0f);
        }
    }
}
