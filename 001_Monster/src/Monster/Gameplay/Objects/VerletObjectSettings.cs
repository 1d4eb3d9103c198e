/*
 * Holds the tuning values for a verlet rope, with defaultSettings as the base that callers copy
 * and adjust. Because this is a struct, assigning defaultSettings gives an independent copy, so
 * editing that copy leaves the defaults unchanged.
 */
namespace Monster.Gameplay.Objects
{
    public struct VerletObjectSettings
    {
        /// <summary>
        /// Total length of the rope
        /// </summary>
        public float customLength;
        public int segmentLength;
        public float hardness;
        public int seed;
        public float leafProbability;
        public float spring;
        /// <summary>
        /// Adjusts the weight of all attached VerletObjectS
        /// </summary>
        public float massMultiplier;
        public VerletMode mode;
        public bool isWeightEquallyDistributed;
        public bool isCatenary;
        public string sprite;
        public string leafSprite;
        public bool canBiomassColor;
        public float buoyancyMultiplier;
        public float windMultiplier;


        /// <summary>
        /// Defaults: hardness 0.8, spring 0.5, rope mode with isCatenary set, no sprites, buoyancy
        /// multiplier 0.5 and wind multiplier 0.1.
        /// </summary>
        public static readonly VerletObjectSettings defaultSettings = new VerletObjectSettings()
        {
            customLength = -1,
            segmentLength = 8,
            hardness = .8f,
            seed = -1,
            leafProbability = .5f,
            massMultiplier = 1,
            spring = .5f,
            mode = VerletMode.ROPE,
            isWeightEquallyDistributed = false,
            sprite = null,
            leafSprite = null,
            canBiomassColor = true,
            isCatenary = true,
            buoyancyMultiplier = 0.5f,
            windMultiplier = 0.1f,
        };
    }
}
