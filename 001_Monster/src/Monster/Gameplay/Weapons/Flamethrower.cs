/*
 * Runs the flamethrower as a burst that Shoot starts and Update carries out. Shoot records the
 * normalized aim, a start point and the shooter, then restarts a tracker of length 0.25. While
 * that tracker runs, Update spawns a flame particle every fifth frame and keeps a looping sound
 * going. When the tracker finishes, Update sets the sound's action parameter to 0, releases the
 * sound and clears isProcessing, which matches what CleanUp does. While the weapon is not yet
 * cocked, Shoot instead throws spark bursts as the cock progress passes quarter steps.
 */
using System;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Graphics;
using Monster.Sounds;
using Microsoft.Xna.Framework;

namespace Monster.Gameplay.Weapons
{
    class Flamethrower : Weapon
    {
        public const string name = "flamethrower";

        private SpriteCollection sprite;
        private readonly SoundDescription sound;
        private readonly TimeTracker shootingTracker;
        private readonly SoundSource soundSource;

        private readonly SoundDescription cockSound;
        /// <summary>
        /// Cock progress already marked with sparks, raised in steps of 0.25. It is reset to 0 once
        /// the weapon is cocked.
        /// </summary>
        private float cockProgress;

        /// <summary>
        /// Set by Shoot. Update reads it to place the sound, the flames and the shake check.
        /// </summary>
        private Vector2 shootingPosition;
        private Vector2 aimNormalized;

        /// <summary>
        /// Keeps the shooter so Update can attribute each flame particle to it after Shoot has
        /// returned.
        /// </summary>
        private Handle shooter;

        private static readonly SoundPath actionParam = "action";
        /// <summary>
        /// Stays -1 until the sound is first started and the index is looked up.
        /// </summary>
        private int actionParameterIndex = -1;

        /// <summary>
        /// Frames left until the next flame may spawn. It is set to 5 on each spawn and counted
        /// down at the end of Update, so flames spawn at most once every 5 Updates.
        /// </summary>
        private int flamerCounter = 0;

        public Flamethrower(GameSystem game) :
            base(game, name, 3)
        {
            sound = game.SoundSystem.FindSoundDescription("sounds/weapons/flamethrower");
            cockSound = game.SoundSystem.FindSoundDescription("sounds/weapons/flamethrower_cock");
            
            soundSource = new SoundSource(game.SoundSystem, game.AISoundSystem);
            
            BaseProjectileSpeed = 12;

            maxRoundReloadFrames = 0;
            ShootingDuration = 1.5f;
            CockDuration = 2;

            Recoil = Vector2.Zero;
            IsShort = false;

            shootingTracker = new TimeTracker(game.Engine, 0.25f);
        }
        public override void SetBaseSpritesheet(Spritesheet baseSprite)
        {
            sprite = baseSprite["weapon_flamethrower"];
        }

        public override void Draw(
            BatchManager batches,
            Vector2 position,
            Vector2 aim,
            float scaleX,
            float scaleY)
        {
            if (sprite != null)
            {
                // Sprite index stays 0 for the first half of the reload and then runs through the
                // frames in the second half; at ReloadLerp 1 it stays on the last frame.
                int index = Math.Min(this.sprite.Count - 1, (int)(this.sprite.Count * Math.Max(0, Math.Min(1,
                                  (this.ReloadLerp * 2 - 1)))));
                var sprite = this.sprite[index];
                
                Color multichannelColor = new Color(0u);
                sprite.GetMultichannelColor(ref multichannelColor);
                
                sprite.DrawRotated(position, aim.SafeNormalize(), multichannelColor, scaleX, scaleY);
            }
        }

        public override void Shoot(
            GameObject shooter, 
            Vector2 position, 
            Vector2 aim, 
            WeaponBehaviorMode behaviorMode = WeaponBehaviorMode.DEFAULT)
        {
            if (!IsCocked(position, cockSound, behaviorMode))
            {
                // Gives at most one spark burst per Shoot call, so the marks catch up one per
                // call. For example, with progress 0.6 and cockProgress 0, three calls burst and
                // raise cockProgress to 0.25, 0.5 and then 0.75, after which the bursts stop.
                if (this.cockTracker.Progress > cockProgress)
                {
                    cockProgress += 0.25f;
                    Vector2 aimN2 = aim.SafeNormalize();
                    game.AllParticles.FlameSparks.Explode(position + aimN2 * 16, 10, 0.3f, aimN2 * 2);
                }

                return;
            }
            else
            {
                cockProgress = 0;
            }

            aimNormalized = aim.SafeNormalize();
            // The burst starts 4 units along +Y from the weapon position.
            shootingPosition = position + new Vector2(0, 4);
            this.shooter = new Handle(shooter);
            // Restarting the tracker on every cocked Shoot keeps extending the burst for as long
            // as Shoot keeps being called.
            this.shootingTracker.Set();
            isProcessing = true;
        }

        public override void CleanUp()
        {
            if (soundSource.IsPlaying(sound))
            {
                soundSource.SetParameter(actionParameterIndex, 0);
                soundSource.ReleaseNow();
            }
            isProcessing = false;
        }

        public override void Update()
        {
            base.Update();
            // Moves the sound to the latest shooting position every frame, whether or not it is
            // playing.
            soundSource.Update(shootingPosition);

            if (!shootingTracker.IsFinished)
            {
                if (flamerCounter == 0)
                {
                    Vibrate(VibrationCurves.flamethrowerShoot, shootingPosition);

                    flamerCounter = 5;
                    
                    // The sound is only started if it is not already playing. The parameter index
                    // is looked up after PlaySoundDelayed and set to 1 before StartSound, so the
                    // loop starts in its firing state.
                    if (!soundSource.IsPlaying(sound))
                    {
                        soundSource.PlaySoundDelayed(sound, shootingPosition, Vector2.Zero);
                        actionParameterIndex = soundSource.GetParameterIndex(actionParam);
                        soundSource.SetParameter(actionParameterIndex, 1);
                        soundSource.StartSound();
                    }
                    
                    game.AllParticles.FlamePilots.AddParticle(shootingPosition,
                        aimNormalized * BaseProjectileSpeed, 0, shooter.Value);
                    // Each flame particle counts as one round for the reload logic.
                    ReloadRound();
                }

                // Shakes on every frame of the burst, not only on spawn frames, when the burst is
                // inside the camera's current chamber.
                if (game.Camera.CurrentChamber.AABB.Contains(shootingPosition))
                {
                   game.Camera.Shake(30, 0.1f);
                }
            }
            else
            {
                
                if (soundSource.IsPlaying(sound))
                {
                    soundSource.SetParameter(actionParameterIndex, 0);
                    soundSource.ReleaseNow();
                }
                isProcessing = false;
            }

            // Counted down after the spawn check, so a counter set to 5 reaches 0 again five
            // Updates later.
            if (flamerCounter > 0)
                --flamerCounter;
        }
    }
}
