/*
 * Holds one obstacle's settings: sprite and sound paths, health, margins, physics values and
 * destruction tuning, each with a default. Clone produces a copy whose fields can be changed
 * independently.
 */
using System;

namespace Monster.Gameplay.Objects
{
    public class ObstacleConfig : ICloneable
    {
        public bool marginIsInward = true;
        public bool allowGlobalOffset = false;
        public bool startWithEnabledPhysics = true;

        public int maxHealth = 30;
        public int marginSizeX = 9;
        public int marginSizeY = -1;
        public bool drawSingleSprite = false;

        public string spriteNormal = "Objects/obstacle1";
        public string spriteDamaged = "Objects/obstacle1_damaged";
        public string spriteDemolished = "Objects/obstacle1_destroyed";
        public string poundWeakSound = "sounds/demolition/obstacles/vent_pound_weak";
        public string poundStrongSound = "sounds/demolition/obstacles/vent_pound_strong";
        public string demolitionWeakSound = "sounds/demolition/obstacles/vent_tearoff_weak";
        public string demolitionStrongSound = "sounds/demolition/obstacles/vent_tearoff_strong";
        public ObstacleDestructionParticle destructionParticle;

        public float minDeformation = 0.5f;
        public float maxDeformation = 1.5f;
        public float buoyancy = 0.1f;

        public float mass = 1f;
        public float sponge = 1f;
        public float destructionForceMultiplier = 1f;
        public float unitRadius = 8f;
        public float unitRealRadius = 12f;

        public float speedHurtModifier = 1f;
        public int spacing;

        public string damagedDestructionSound = null!;

        public int spriteVariant = 0;
        public float restitution = 0f;

        public ObstacleConfig()
        {}

        /// <summary>
        /// MemberwiseClone makes a shallow copy: numbers and flags are copied, and strings are
        /// immutable, so editing the clone's fields leaves the original unchanged.
        /// </summary>
        public object Clone() => this.MemberwiseClone();
    }
}
