/*
 * Maps each surface material to a footstep sound and a bullet-impact sound, and spawns the
 * particle effects for contacts and bullet hits on that material. The constructor resolves every
 * sound once into two arrays indexed by the material's integer value. PlayFootstep and
 * PlayBulletImpactSound only look up an entry and play it at a world position.
 * SpawnContactParticles and SpawnBulletImpactParticles read the particle sets of the engine's
 * current game system and choose counts, speeds, colours and particle kinds by material, using the
 * game system's random generator for spread and variation.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Sounds;

namespace Monster.Engine.Materials
{
    public class MaterialSystem
    {
        /// <summary>
        /// One past GLASS, so every enum value from 0 through GLASS has a slot in the lookup
        /// arrays; both play methods use it as the exclusive upper bound of their range check.
        /// </summary>
        private const MaterialType materialCount = MaterialType.GLASS + 1;

        /// <summary>
        /// Footstep sound per material, indexed by (int)MaterialType and filled once in the
        /// constructor.
        /// </summary>
        private readonly SoundDescription[] footsteps;
        
        /// <summary>
        /// Bullet-impact sound per material, with the same indexing as footsteps.
        /// </summary>
        private readonly SoundDescription[] impacts;

        private readonly EngineSystem engine;
        private readonly SoundSystem sound;

        public MaterialSystem(EngineSystem engine)
        {
            this.engine = engine;
            // Cached so each play call skips the engine lookup; the constructor needs it right
            // away to resolve every sound description.
            this.sound = engine.SoundSystem;

            int total = (int)materialCount;
            
            footsteps = new SoundDescription[total];
            impacts = new SoundDescription[total];

            // Some materials share a step sound: BUSH_DRY reuses the dirt step, BUSH_WET the wet
            // step, and BLOOD_MONSTER the blood step. Every impact sound below is its own asset.
            footsteps[(int)MaterialType.CONCRETE] = sound.FindSoundDescription("sounds/humans/steps/concrete_step");
            footsteps[(int)MaterialType.DIRT] = sound.FindSoundDescription("sounds/humans/steps/dirt_step");
            footsteps[(int)MaterialType.METAL] = sound.FindSoundDescription("sounds/humans/steps/metal_step");
            footsteps[(int)MaterialType.WET] = sound.FindSoundDescription("sounds/humans/steps/wet_step");
            footsteps[(int)MaterialType.BUSH_DRY] = sound.FindSoundDescription("sounds/humans/steps/dirt_step");
            footsteps[(int)MaterialType.BUSH_WET] = sound.FindSoundDescription("sounds/humans/steps/wet_step");
            footsteps[(int)MaterialType.WOOD] = sound.FindSoundDescription("sounds/humans/steps/wood_step");
            footsteps[(int)MaterialType.BLOOD] = sound.FindSoundDescription("sounds/humans/steps/blood_step");
            footsteps[(int)MaterialType.BLOOD_MONSTER] = sound.FindSoundDescription("sounds/humans/steps/blood_step");
            footsteps[(int)MaterialType.GLASS] = sound.FindSoundDescription("sounds/humans/steps/glass_step");

            impacts[(int)MaterialType.CONCRETE] = sound.FindSoundDescription("sounds/bullet_impacts/bullet_impact_concrete");
            impacts[(int)MaterialType.DIRT] = sound.FindSoundDescription("sounds/bullet_impacts/bullet_impact_dirt");
            impacts[(int)MaterialType.METAL] = sound.FindSoundDescription("sounds/bullet_impacts/bullet_impact_metal");
            impacts[(int)MaterialType.WET] = sound.FindSoundDescription("sounds/bullet_impacts/bullet_impact_wet");
            impacts[(int)MaterialType.BUSH_DRY] = sound.FindSoundDescription("sounds/bullet_impacts/bullet_impact_bush_dry");
            impacts[(int)MaterialType.BUSH_WET] = sound.FindSoundDescription("sounds/bullet_impacts/bullet_impact_bush_wet");
            impacts[(int)MaterialType.WOOD] = sound.FindSoundDescription("sounds/bullet_impacts/bullet_impact_wood");
            impacts[(int)MaterialType.BLOOD] = sound.FindSoundDescription("sounds/bullet_impacts/bullet_impact_blood");
            impacts[(int)MaterialType.BLOOD_MONSTER] = sound.FindSoundDescription("sounds/bullet_impacts/bullet_impact_monster");
            impacts[(int)MaterialType.GLASS] = sound.FindSoundDescription("sounds/bullet_impacts/bullet_impact_glass");
        }

        public void PlayFootstep(MaterialType materialType, Vector2 position, float volume)
        {
            // Rejects values outside the array, such as casts from stray integers, so they play
            // nothing instead of throwing an index exception.
            if ((int)materialType < 0 || (int)materialType >= (int)materialCount)
            {
                return;
            }
            SoundDescription sd = footsteps[(int)materialType];
            
            sound.PlayOneShot(position, volume, sd);
        }

        public void SpawnContactParticles(MaterialType materialType, Vector2 position, Vector2 normal, float impactForce)
        {
            // Returns quietly when there is no current game system, so contacts reported between
            // levels spawn nothing.
            var locationParticles = engine.CurrentSystem?.AllParticles;

            if (locationParticles == null)
            {
                return;
            }

            // Only wet and blood surfaces give contact particles; every other material falls
            // through the switch and spawns none.
            switch (materialType)
            {
                case MaterialType.WET:
                case MaterialType.BUSH_WET:
                {
                    // The cast binds before the multiply, so the force is truncated first: 0.9
                    // gives (int)0.9 * 4 = 0, raised to 1 by Math.Max; 2.7 gives 2 * 4 = 8
                    // particles. Spread and initial velocity along the normal both scale with the
                    // raw force.
                    locationParticles.Generic.Explode(position, Math.Max(1, (int)impactForce * 4), 0.8f * impactForce, normal * (0.6f) * impactForce, 0.1f);
                    break;
                }
                case MaterialType.BLOOD:
                case MaterialType.BLOOD_MONSTER:
                {
                    // Same shape as the wet splash but twice the particle count per whole unit of
                    // force and tinted red: a force of 2.7 gives 2 * 8 = 16 particles.
                    locationParticles.Generic.Explode(position, Math.Max(1, (int)impactForce * 8), 0.8f * impactForce, normal * (0.6f) * impactForce, Color.Red, 0.1f);
                    break;
                }
            }
        }

        public void PlayBulletImpactSound(Vector2 point, MaterialType material)
        {
            // Same range guard as PlayFootstep. The impact always plays at full volume.
            if ((int)material < 0 || (int)material >= (int)materialCount)
            {
                return;
            }
            SoundDescription sd = impacts[(int)material];
            
            sound.PlayOneShot(point, 1f, sd);
        }

        public void SpawnBulletImpactParticles(Vector2 point, Vector2 normal, MaterialType material)
        {
            // Normal direction as an angle, used below as the rotation of the bullet-impact smoke
            // so it lines up with the struck surface.
            float normalAngle = EngineMath.ApproxAtan2(normal.Y, normal.X);
            GameSystem gameSystem = engine.CurrentSystem;
            ParticleSystemSet particleSet = gameSystem.AllParticles;

            switch (material)
            {
                // Metal throws 8 sparks at the hit point itself, faster than the debris of other
                // cases (speed 1 to 6), plus a smaller smoke puff (last argument 0.3 to 0.5
                // against 0.7 to 1.2 elsewhere).
                case MaterialType.METAL:
                {
                    for (int i = 0; i < 8; i++)
                    {
                        float offsetAngle = gameSystem.Random.NextFloatRange(-1f, 1f);
                        // ComplexMul combines the normal with the unit vector for a random angle
                        // in [-1, 1] radians, and SafeNormalize turns the result into a direction
                        // that the random speed then scales.
                        var dir = normal.ComplexMul(new Vector2(EngineMath.QuickCos(offsetAngle), EngineMath.QuickSin(offsetAngle))).SafeNormalize();
                        particleSet.Sparks.AddParticle(point, dir * gameSystem.Random.NextFloatRange(1f, 6f), 0f, null, 0.2f);
                    }
                    particleSet.BulletImpactSmoke.AddParticle(point, Vector2.Zero, normalAngle, null,
                        gameSystem.Random.NextFloatRange(0.3f, 0.5f));
                    break;
                }
                // Dirt and wood give 3 brown chips, spawned one normal-length off the surface at
                // point + normal, each with its brightness scaled by 0.7 to 1.2 and a random
                // rotation from 0 to 2π.
                case MaterialType.DIRT:
                case MaterialType.WOOD:
                {
                    for (int i = 0; i < 3; i++)
                    {
                        float offsetAngle = gameSystem.Random.NextFloatRange(-1f, 1f);
                        var dir = normal.ComplexMul(new Vector2(EngineMath.QuickCos(offsetAngle), EngineMath.QuickSin(offsetAngle))).SafeNormalize();
                        particleSet.Generic.AddParticle(point + normal, dir * gameSystem.Random.NextFloatRange(1f, 4f),
                            new Color(0.3f, 0.15f, 0.05f) * gameSystem.Random.NextFloatRange(0.7f, 1.2f),
                            gameSystem.Random.NextFloatRange(0, MathHelper.TwoPi));
                    }
                    particleSet.BulletImpactSmoke.AddParticle(point, Vector2.Zero, normalAngle, null,
                        gameSystem.Random.NextFloatRange(0.7f, 1.2f));
                    break;
                }
                // Wet surfaces throw 15 grey-blue droplets, the largest count of any case, with
                // the same speed and offset as dirt.
                case MaterialType.WET:
                {
                    for (int i = 0; i < 15; i++)
                    {
                        float offsetAngle = gameSystem.Random.NextFloatRange(-1f, 1f);
                        var dir = normal.ComplexMul(new Vector2(EngineMath.QuickCos(offsetAngle), EngineMath.QuickSin(offsetAngle))).SafeNormalize();
                        particleSet.Generic.AddParticle(point + normal, dir * gameSystem.Random.NextFloatRange(1f, 4f),
                            new Color(0.5f, 0.5f, 0.6f) * gameSystem.Random.NextFloatRange(0.7f, 1.2f),
                            gameSystem.Random.NextFloatRange(0, MathHelper.TwoPi));
                    }
                    particleSet.BulletImpactSmoke.AddParticle(point, Vector2.Zero, normalAngle, null,
                        gameSystem.Random.NextFloatRange(0.7f, 1.2f));
                    break;
                }
                // Blood has a fixed colour with no brightness variation and, unlike every other
                // case, no smoke puff.
                case MaterialType.BLOOD_MONSTER:
                case MaterialType.BLOOD:
                {
                    for (int i = 0; i < 3; i++)
                    {
                        float offsetAngle = gameSystem.Random.NextFloatRange(-1f, 1f);
                        var dir = normal.ComplexMul(new Vector2(EngineMath.QuickCos(offsetAngle), EngineMath.QuickSin(offsetAngle))).SafeNormalize();
                        particleSet.Blood.AddParticle(point + normal, dir * gameSystem.Random.NextFloatRange(1f, 4f),
                            new Color(0.8f, 0.15f, 0.05f),
                            gameSystem.Random.NextFloatRange(0, MathHelper.TwoPi));
                    }
                    break;
                }
                // All other materials, including CONCRETE, GLASS and both bush types, use slower
                // rubble (speed 1 to 2), a dark grey smoke particle and the impact smoke.
                default:
                {
                    for (int i = 0; i < 3; i++)
                    {
                        float offsetAngle = gameSystem.Random.NextFloatRange(-1f, 1f);
                        var dir = normal.ComplexMul(new Vector2(EngineMath.QuickCos(offsetAngle), EngineMath.QuickSin(offsetAngle))).SafeNormalize();
                        particleSet.Rubble.AddParticle(point + normal, dir * gameSystem.Random.NextFloatRange(1f, 2f),
                            gameSystem.Random.NextFloatRange(0, MathHelper.TwoPi));
                    }
                    particleSet.Smoke.AddParticle(point, Vector2.Zero, new Color(0.2f, 0.2f, 0.2f),
                        gameSystem.Random.NextFloatRange(0, MathHelper.TwoPi));
                    particleSet.BulletImpactSmoke.AddParticle(point, Vector2.Zero, normalAngle, null,
                        gameSystem.Random.NextFloatRange(0.7f, 1.2f));
                    break;
                }
            }
        }
    }
}
