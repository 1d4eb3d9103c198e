/*
 * Numbers the skill upgrades 0 to 13, with NONE = -1 for no skill. Values 6 to 13 form one
 * defensive and one offensive pair per monster class, and each value also has a class-based alias.
 * Each class also has a MIN_ name for the first value of its pair.
 */
namespace Monster.Gameplay.Objects
{
    [EnumPrefEnable]
    public enum SkillUpgradeType
    {
        NONE                    = -1,
        [EnumPref]
        MORPHING_IN_WATER       = 0,
        
        [EnumPref]
        ENERGY_UNITS            = 1,

        [EnumPref]
        FIRE_RESISTANCE         = 2,
        
        [EnumPref]
        IMPERSONATION           = 3,
        
        [EnumPref]
        ECHOLOCATION            = 4,
        

        [EnumPref]
        GRAB                    = 5,
        
        [EnumPref]
        LIGHT_BENDING           = 6,
        /// <summary>
        /// Alias with the same value as the [EnumPref] name above it. Only the first name carries
        /// the attribute, and Enum.ToString(6) may return either name.
        /// </summary>
        INFILTRATOR_DEFENSIVE   = 6,
        
        [EnumPref]
        COBWEB_SHOOTING         = 7,
        INFILTRATOR_OFFENSIVE   = 7,
        
        [EnumPref]
        SPIKE_ARMOR             = 8,
        ENFORCER_DEFENSIVE      = 8,
        
        [EnumPref]
        DASH                    = 9,
        ENFORCER_OFFENSIVE      = 9,
        
        [EnumPref]
        KERATOSIS               = 10,
        EXTERMINATOR_DEFENSIVE  = 10,
        
        [EnumPref]
        TENTACLE_VORTEX         = 11,
        EXTERMINATOR_OFFENSIVE  = 11,

        
        [EnumPref]
        ATOMIC_BREATH           = 12,
        BEHEMOTH_DEFENSIVE      = 12,
        
        [EnumPref]
        TAIL_ARMOR              = 13,
        BEHEMOTH_OFFENSIVE      = 13,

        /// <summary>
        /// COUNT is implicitly 14, because the member just before it, BEHEMOTH_OFFENSIVE, is 13.
        /// </summary>
        [EnumPref]
        COUNT,

        /// <summary>
        /// A class's two skills are MIN_x and MIN_x + 1. For example, MIN_ENFORCER = 8 gives
        /// SPIKE_ARMOR (8) and DASH (9).
        /// </summary>
        MIN_INFILTRATOR         = INFILTRATOR_DEFENSIVE,
        MIN_ENFORCER            = ENFORCER_DEFENSIVE,
        MIN_EXTERMINATOR        = EXTERMINATOR_DEFENSIVE,
        MIN_BEHEMOTH            = BEHEMOTH_DEFENSIVE
    }
}
