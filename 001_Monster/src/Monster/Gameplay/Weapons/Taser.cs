/*
 * Drives a tethered electrode weapon: Shoot launches a physics point body, linked by a distance
 * joint to the far end of a verlet cord whose near end is pinned to the muzzle. Update then trails
 * discharge particles, damps the electrode once it passes the cord length, and during the last
 * windUpFrames of the reload countdown pulls electrode and cord back to the muzzle before ending
 * the shot through CleanUp. The muzzle position is written only by Draw and DrawConcealed, so
 * Shoot, Update and Burn use the value from the latest draw. The isCharged flag lets the collision
 * handlers discharge once per shot, and a hit on a SentryDrone calls Burn, which marks the weapon
 * out of ammo.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using static Monster.Scene.Lighting;
using Monster.Sounds;
using System;

namespace Monster.Gameplay.Weapons
{
    class Taser : Weapon
    {
        const float maxCordLength = 160f;
        const float maxRealCordLength = 160f * 2.25f;
        /// <summary>
        /// Length of the retraction phase at the end of the reload countdown; with 15 here and 80
        /// reload frames, the electrode flies for 65 updates and is reeled in over the last 15.
        /// </summary>
        readonly int windUpFrames;
        public const string name = "taser";

        SpriteCollection taserSprite;
        Sprite cordSprite;
        Sprite electrodeSprite;

        bool isShooting;
        /// <summary>
        /// True from a shot until the first contact or stall; both collision handlers and the stall
        /// test in Update clear it, so damage, sparks and discharge happen once per shot.
        /// </summary>
        bool isCharged = true;
        /// <summary>
        /// Shooter of the current shot, set in Shoot and resolved when the electrode hits a body.
        /// </summary>
        Handle aggressor = Handle.NULL;

        readonly SoundDescription shootSound;
        readonly SoundDescription windUpCordSound;
        readonly SoundDescription sparkSound;
        readonly SoundDescription burnSound;
        readonly SoundDescription cockSound;

        readonly SoundSource soundSource;

        /// <summary>
        /// Holds whatever the last Draw or DrawConcealed call computed, so it lags behind any
        /// movement since that draw.
        /// </summary>
        Vector2 muzzle;

        readonly VerletObject electrodeCord;
        readonly DistanceJoint electrodeJoint;
        readonly PhysicalPoint point;
        readonly SinglePointBody electrode;

        /// <summary>
        /// Free-flight position and velocity of the electrode captured when retraction starts, then
        /// advanced with gravity each update while the drawn electrode is pulled toward the muzzle.
        /// </summary>
        Vector2 electrodePos;
        Vector2 electrodeVel;

        public Taser(GameSystem game) : base(game, name, 1)
        {
            shootSound = game.SoundSystem.FindSoundDescription("sounds/weapons/taser");

            windUpCordSound = game.SoundSystem.FindSoundDescription("sounds/weapons/taser_wind_up_cord");
            cockSound = game.SoundSystem.FindSoundDescription("sounds/weapons/taser_cock");
            sparkSound = game.SoundSystem.FindSoundDescription("sounds/weapons/taser_spark");
            burnSound = game.SoundSystem.FindSoundDescription("sounds/weapons/taser_burn");

            // Recoil points 3 degrees below the aim, far smaller than the base default of 40.
            Recoil = EngineMath.AngleToVector2(-3f / 360f * EngineMath.fTAU);
            muzzleFlash = new Light(game,
                            game.Lighting,
                            Vector2.Zero,
                            maxCordLength,
                            32f,
                            new Color(0.9f, 0.7f, 0.4f),
                            true,
                            1f,
                            300,
                            LightCreateMode.UPDATE_MESH_ON_INIT);
            ShootingDuration = 3f;

            CockDuration = 0.2f;
            // Each shot sets roundReload to 80, which Update counts down once per call and uses to
            // time stalling and retraction.
            maxRoundReloadFrames = 80;
            windUpFrames = 15;

            IsShort = true;
            canProcessWhileConcealed = true;

            soundSource = new SoundSource(game.SoundSystem, game.AISoundSystem);

            var verletSettings = VerletObjectSettings.defaultSettings;
            verletSettings.massMultiplier = 0.1f;
            // The cord starts as a straight 160-unit line; Shoot re-lays its nodes at the muzzle
            // before each launch.
            electrodeCord = new VerletObject().Initialize(game, Vector2.Zero, new Vector2(maxCordLength, 0f), ref verletSettings);

            // The electrode point is placed just beyond cord end B, which electrodeJoint links it
            // to.
            point = new PhysicalPoint(new Vector2(maxCordLength + 1f, 0f),
                1f,
                1f,
                1f);

            // The electrode tests against walls, players, enemies, projectiles, movers and static
            // geometry, and its contacts raise the two handlers hooked up below.
            electrode = new SinglePointBody(game.Physics,
                point,
                6f,
                1f,
                false,
                1f)
            {
                collideWith =
                    CollisionMask.WALL |
                    CollisionMask.PLAYER |
                    CollisionMask.PLAYER_PROJECTILE |
                    CollisionMask.ENEMY |
                    CollisionMask.ENEMY_PROJECTILE |
                    CollisionMask.INTERACTIVE_STATIC |
                    CollisionMask.HALF_WALL |
                    CollisionMask.MOVER |
                    CollisionMask.STATIC,
                collisionFlags = CollisionMask.NONE,
                wallCollisionVelocityDecay = 1f,
                restitution = 0f,
            };
            electrodeJoint = new DistanceJoint(game.Physics)
            {
                a = electrodeCord.B,
                b = point,
                hardness = 0.85f
            };

            electrode.OnWallCollision += Electrode_OnWallCollision;
            electrode.OnCollision += Electrode_OnCollision;
        }

        /// <summary>
        /// Discharges into the first body hit while charged: a hurtable, living target the shooter
        /// may damage takes a forced 1000-point melee hurt, except a SentryDrone, which is
        /// short-circuited and makes the taser burn out. Sparks, discharge particles, vibration and
        /// an 80% velocity cut follow for any body, damageable or not.
        /// </summary>
        private void Electrode_OnCollision(BodyCollision collision)
        {
            if (isCharged)
            {
                Vector2 n = collision.positionDifference.SafeNormalize();
                GameObject gameObject = collision.b.userData;
                GameObject gameObject2 = aggressor.Value;

                // A null shooter skips the affiliation check, so with no resolvable aggressor any
                // hurtable object can be damaged.
                if (gameObject != null && (gameObject2 == null || Affiliations.CanInflictDamage(gameObject2, gameObject)))
                {
                    if ((gameObject.interfaces & Interface.HURTABLE) == Interface.HURTABLE && !gameObject._Hurtable_IsDead)
                    {
                        if (gameObject is SentryDrone sentryDrone)
                        {
                            sentryDrone.ShortCircuit();
                            // Burn calls CleanUp, and the spark, particle and velocity steps below
                            // still run afterward.
                            Burn();
                        }
                        else
                            gameObject._Hurtable_Hurt(HurtType.MELEE_FORCED, gameObject2, 1000, Vector2.Zero, collision.ImpactPoint, collision.b);
                    }
                }

                game.SoundSystem.PlayOneShot(collision.ImpactPoint, 1f, sparkSound);
                game.AllParticles.SpawnDischarge(point.Position, collision.ImpactPoint + n * 16f, n, Vector2.Zero, 24);


                Vibrate(VibrationCurves.shoot, collision.ImpactPoint);
                point.Velocity *= 0.2f;

                isCharged = false;
            }
        }

        /// <summary>
        /// Same discharge as a body hit but without damage, aimed along the wall normal and fired
        /// only while still charged.
        /// </summary>
        private void Electrode_OnWallCollision(Body body, WallCollision wallCollision)
        {
            if (isCharged)
            {
                game.SoundSystem.PlayOneShot(point.Position, 1f, sparkSound);
                game.AllParticles.SpawnDischarge(point.Position, wallCollision.point + wallCollision.normal * 16f, wallCollision.normal, Vector2.Zero, 24);

                Vibrate(VibrationCurves.shoot, wallCollision.point);
                point.Velocity *= 0.2f;

                isCharged = false;
            }
        }

        /// <summary>
        /// Burns the taser out: smoke and sparks at every cord node, flame sparks along each
        /// segment between consecutive nodes, a camera shake, then noAmmo and CleanUp, which ends
        /// the shot.
        /// </summary>
        void Burn()
        {
            game.SoundSystem.PlayOneShot(muzzle, 1f, burnSound);

            var p = game.AllParticles;
            for (int i = 0, ii = electrodeCord.Count; i < ii; i++)
            {
                Vector2 target = electrodeCord[i].Position;

                p.Smoke.Explode(target, 4, 2f, Vector2.Zero, 1f, 1f);
                p.Sparks.Explode(target, 3, 0.2f, Vector2.Zero, Color.White, 6f);
                Vibrate(VibrationCurves.shoot, muzzle);

                if (i > 0)
                {
                    Vector2 from = electrodeCord[i - 1].Position;
                    Vector2 dif = target - from;
                    Vector2 dir = dif.SafeNormalize();
                    // One flame spark per 4 units of segment length, truncated: a 22-unit segment
                    // gives 5 sparks at offsets 0, 4, 8, 12 and 16.
                    for (int j = 0, jj = (int)(dif.Length() * 0.25f); j < jj; j++)
                        p.FlameSparks.AddParticle(from + j * dir * 4f, Vector2.Zero, 0f, null, 10f);
                }
            }

            game.Camera.Shake(30f, 0.7f);
            noAmmo = true;
            CleanUp();
        }

        public override void SetBaseSpritesheet(Spritesheet baseSprite)
        {
            taserSprite = baseSprite["weapon_taser"];
            cordSprite = baseSprite["taser_cord"].Sprite;
            electrodeSprite = baseSprite["taser_electrode"].Sprite;
            // With no post-shoot frames, Shoot resets postShootFrames to 0, so Draw picks sprite
            // frame 0.
            maxPostShootFrames = 0;
        }

        public override void Draw(BatchManager batches, Vector2 position, Vector2 aim, float scaleX, float scaleY)
        {
            if (taserSprite != null)
            {
                Sprite sprite = taserSprite[postShootFrames >> 1];
                aim = aim.SafeNormalize();
                // The muzzle sits 6 units along the aim and 3 units, scaled by scaleY, to the side
                // along the perpendicular (aim.Y, -aim.X); for aim (1,0) and scaleY 1 it is
                // position + (6, -3).
                muzzle = position + aim * 6f + new Vector2(aim.Y, -aim.X) * 3f * scaleY;
                sprite.DrawRotated(position, aim, sprite.GetMultichannelColor(), scaleX, scaleY);

                DrawMuzzleFlash();
            }

            DrawElectrodeAndCord(batches);
        }

        /// <summary>
        /// While concealed the muzzle is the holder position itself, so a shot in flight keeps
        /// being drawn and reeled toward it.
        /// </summary>
        public override void DrawConcealed(BatchManager batches, Vector2 position)
        {
            muzzle = position;
            DrawElectrodeAndCord(batches);
        }

        /// <summary>
        /// Draws only during a shot, using interpolated positions, and bridges the gaps from muzzle
        /// to cord end A and from cord end B to the electrode with stretched cord segments, since
        /// these positions need not coincide.
        /// </summary>
        void DrawElectrodeAndCord(BatchManager batches)
        {
            if (isShooting)
            {

                Vector2 electrodePos = point.Interpolate(batches.lerp);
                Vector2 muzzle = this.muzzle;

                DrawMissingCord(muzzle, electrodeCord.A.Interpolate(batches.lerp));
                electrodeCord.DrawMultichannel(batches, cordSprite);
                DrawMissingCord(electrodeCord.B.Interpolate(batches.lerp), electrodePos);

                electrodeSprite.DrawRotated(electrodePos, electrodeJoint.Normal, electrodeSprite.GetMultichannelColor());
            }
        }

        /// <summary>
        /// Stretches one cord sprite between two points: centred on their midpoint, rotated along
        /// their direction and scaled to their distance by the sprite height.
        /// </summary>
        void DrawMissingCord(Vector2 positionA, Vector2 positionB)
        {
            Vector2 dif = positionB - positionA;
            cordSprite.DrawRotated((positionA + positionB) * 0.5f, dif.SafeNormalize(), cordSprite.GetMultichannelColor(), new Vector2(dif.Length(), cordSprite.Height));
        }

        /// <summary>
        /// The first default-mode call only cocks, because IsCocked returns false, and a shot
        /// already in flight blocks another; otherwise it starts the reload countdown, lays the
        /// cord along the aim, launches the charged electrode with a force of 20 and activates
        /// electrode, joint and cord.
        /// </summary>
        public override void Shoot(GameObject shooter, Vector2 position, Vector2 aim, WeaponBehaviorMode behaviorMode = WeaponBehaviorMode.DEFAULT)
        {
            if (!IsCocked(position, cockSound, behaviorMode))
                return;

            if (isShooting)
                return;

            aggressor = new Handle(shooter);

            Vector2 aimDirection = aim.SafeNormalize();

            var v = game.AllParticles.PistolFlameCone;
            v.AddParticle(muzzle, Vector2.Zero, MathF.Atan2(aim.Y, aim.X), null, 1f);

            if (shootSound != null)
                game.AISoundSystem.PlayOneShot(position, 1f, 0.1f, shootSound, AISoundType.ENVIRONMENT, false, null);

            ReloadRound();

            recoilTracker.Set();

            // Nodes are spread along a normalized direction, so the whole cord starts within one
            // unit of the muzzle.
            for (int i = 0, ii = electrodeCord.Count; i < ii; i++)
                electrodeCord[i].TeleportTo(muzzle + aimDirection * (i / (float)ii));

            isCharged = true;
            postShootFrames = maxPostShootFrames;
            electrode.TeleportTo(muzzle + aimDirection);
            electrode.center.AddForce(aimDirection * 20f);
            electrode.IsDynamic = true;
            electrode.Activate();

            electrodeJoint.Activate();
            electrodeCord.FixA(muzzle);
            electrodeCord.Activate();
            isShooting = true;
            isProcessing = true;

            Vibrate(VibrationCurves.taserShoot, muzzle);

            // Screen shake only when the shooter is inside the chamber the camera shows.
            if (game.Camera.CurrentChamber.AABB.Contains(position))
            {
                game.Camera.DirectionalShake(aimDirection * 10f, 0.1f);
                game.Camera.Shake(10f, 0.2f);
            }
        }

        public override void CleanUp()
        {
            isShooting = false;
            electrodeCord.RemoveReferences();
            electrodeJoint.RemoveReferences();
            electrode.RemoveReferences();
            isProcessing = false;
        }

        public override void Update()
        {
            base.Update();

            if (isShooting)
            {
                float dis = (point.Position - muzzle).Length();

                if (isCharged)
                {
                    // Clears the charge when the electrode's speed drops below 2 or it stops being
                    // dynamic, but only once roundReload is below 75, that is after the first 5
                    // updates of a shot, so the slow launch moment cannot disarm it.
                    if ((point.Velocity.Length() < 2f || !electrode.IsDynamic) && roundReload < maxRoundReloadFrames - 5)
                        isCharged = false;
                    else
                        game.AllParticles.Discharge.AddParticle(point.Position, point.Velocity * 0.2f, 0, null, 1f);
                }

                // Beyond the cord length the electrode loses part of its velocity along the
                // muzzle-to-electrode line, growing with the overshoot: at 260 units, 100 over, it
                // loses 15% of that component, at 360 units 30%.
                if (dis > maxCordLength)
                {
                    Vector2 dir = (point.Position - muzzle).SafeNormalize();
                    float dot = Vector2.Dot(point.Velocity * 0.3f * (dis - maxCordLength) / 200f, dir);
                    point.Velocity -= dir * dot;
                }

                // Retraction runs in the last windUpFrames updates of the countdown.
                if (roundReload < windUpFrames)
                {
                    // Gated on electrode.IsDynamic; this block detaches electrode, cord and joint,
                    // records the electrode's position and velocity for retraction, and starts the
                    // wind-up sound.
                    if (electrode.IsDynamic)
                    {
                        electrodeCord.RemoveReferences();
                        electrode.RemoveReferences();
                        electrodeJoint.RemoveReferences();
                        this.electrodePos = point.Position;
                        electrodeVel = point.Velocity;
                        if (windUpCordSound != null)
                            soundSource.PlaySound(windUpCordSound);
                    }

                    // reExtend climbs from 1/15 at roundReload 14 to 1 at 0, so the drawn
                    // electrode slides from its still-falling ballistic path onto the muzzle.
                    float reExtend = 1f - roundReload / (float)windUpFrames;
                    Vector2 electrodePos = Vector2.Lerp(this.electrodePos, muzzle, reExtend);

                    electrode.MoveTo(electrodePos);
                    this.electrodePos += electrodeVel;
                    electrodeVel += PhysicsSystem.gravity;

                    soundSource.Update(electrodePos);

                    for (int i = 0, ii = electrodeCord.Count; i < ii; i++)
                    {
                        // fac runs from 0 at the muzzle node to 1 at the electrode node; each node
                        // moves toward its spot on the straight muzzle-to-electrode line by the
                        // larger of fac and reExtend, so the far end tracks the electrode exactly
                        // while the rest straightens as retraction nears its end.
                        float fac = i / (electrodeCord.Count - 1f);
                        Vector2 vec = Vector2.Lerp(muzzle, electrodePos, fac);
                        electrodeCord[i].MoveTo(Vector2.Lerp(electrodeCord[i].Position, vec, Math.Max(fac, reExtend)));
                    }

                    // When the countdown reaches zero, the reel-in finishes with sparks, a shake
                    // and a cock sound, and CleanUp ends the shot.
                    if (roundReload == 0)
                    {
                        soundSource.Stop();
                        soundSource.ReleaseNow();
                        game.AllParticles.Sparks.Explode(muzzle, 5, 2.5f, Vector2.Zero, 1f, 1f);
                        game.Camera.Shake(20f, 0.2f);
                        game.SoundSystem.PlayOneShot(muzzle, 1f, cockSound);
                        CleanUp();
                    }
                }
                else
                {
                    // During flight the cord's first end is re-pinned to the current muzzle before
                    // each simulation step.
                    electrodeCord.FixA(muzzle);
                    electrodeCord.Update();
                }
            }
        }
    }
}
