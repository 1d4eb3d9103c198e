/*
 * Holds fixed gameplay tuning values as compile-time constants and two static per-level arrays,
 * with no logic of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Monster.Gameplay
{
    public static class GameplayConstants
    {
        public const int maxBaseCharge = 240;
        /// <summary>
        /// Four of these 60 steps make up the 240 of maxBaseCharge.
        /// </summary>
        public const int upgradeCharge = 60;

        public const float maxConcussion = 5.0f;
        public const float concussionFadeSpeed = 0.1f;

        public const float hurtCooldownBreakdownThreshold = 0.2f;

        public const float grabbingMaxBendDistance = 16.0f;
        public const float grabRadius = 20;
        public const float bendExtension = 48.0f;

                
        /// <summary>
        /// Declared as byte, so these taunt values cannot exceed 255.
        /// </summary>
        public const byte maxTauntCellLife = 48;
        public const byte maxTauntLife = 100;
        public const byte tauntCellFrameDelay = 4;
        public const int tauntCellSeedRange = 3;
                        
        public const int maxHumanHealth = 1000;
        public const int humanHealthWarning = 500;
        public const int humanBurnDamage = 200;

        public const int maxZombieHumanHealth = 2000;

        public const int maxDrowningFrames = 120;
        
        public const int humanBaseHealthUnit = 100;

        public const int humanCorpseFlingDamage = 5;
        public const float humanCorpseDamagingFlingVelocity = 15.0f;
        public const float armoredHumanDamageScaler = 0.5f;

        public const float humanRipApartSpeed = 8.0f;

        /// <summary>
        /// Evaluates to 16.
        /// </summary>
        public const int sentryDroneBulletsPerHealthTier = 8 * 2; 

        public const float mechImpersonatedBulletVulnerability = 1.8f;
        public const float mechBulletVulnerability = 2.5f;

        /// <summary>
        /// Evaluates to 240 frames.
        /// </summary>
        public const int aiOffCameraDeactivationFrames = 4 * 60;

        public const float lightBendingDistanceCostMultiplier = 0.5f;
        public const int lightBendingBaseChargeCost = 1;
        public const int lightBendingBypassCost = 2;

        public const int spikeArmorBaseChargeCost = 40;
        /// <summary>
        /// Precomputed reciprocal of spikeArmorBaseChargeCost, so dividing by the cost can become a
        /// multiply. It repeats the literal 40 instead of referring to that constant, so both must
        /// be changed together.
        /// </summary>
        public const float invSpikeArmorBaseChargeCost = 1.0f / 40.0f;
        
        /// <summary>
        /// Three entries, so valid level indices are 0 to 2. Static fields that are not readonly,
        /// so their elements can be reassigned at runtime.
        /// </summary>
        public static float[] monsterBurnResistancePerLevel = new float[]{ 1.0f, 0.5f, 0.5f };
        public static float[] monsterBurnBuildupResistancePerLevel = new float[] { 1.0f, 0.04f, 0.02f };
        /// <summary>
        /// Evaluates to 120.
        /// </summary>
        public const float monsterMaxBurning = 1.0f * 2.0f * 60.0f;
        public const float monsterBaseBurnRate = 1.0f;
        public const float monsterBurnBuildupRate = 1.0f;
        public const float monsterMaxBurnBuildup = 1.0f;
        /// <summary>
        /// Reciprocal of monsterMaxBurnBuildup, currently 1; keep the two in step.
        /// </summary>
        public const float invMonsterMaxBurnBuildup = 1.0f / 1.0f;
        
        public const float shieldVulnerabilityPeriodAfterChangingDirection = 0.25f;
        public const float shootingDelayAfterChangingDirection = 0.5f;

        public const float sentrySeatingDetectionRange = 150.0f;
    }
}
