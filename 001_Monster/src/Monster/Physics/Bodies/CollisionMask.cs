/*
 * Gives each collision category one bit of a 64-bit mask: bits 0 to 26 are categories and bits 27
 * to 29 are markers. Composites and alias names are then built from those bits. Two masks overlap
 * when their AND is nonzero, e.g. DEFAULT (0x810C1) & STATIC_OBSTACLE (0x40) = 0x40. An alias adds
 * no new category: it is an existing bit or union, so many names share one value, and moving a
 * base bit changes every name built from it.
 */
using System;

namespace Monster.Physics.Bodies
{
    /// <summary>
    /// A mask that is applied on bodies in a scene.
    /// </summary>
    /// <remarks>
    /// Collision masks extend on the currently used <see cref="Enum"/> of collision masks.
    /// Multiple masks can be used and are evaluated as a bitwise flag enum via &amp; operator.
    /// </remarks>
    /// <seealso cref="BodyBase.collisionMask"/>
    public enum CollisionMask : ulong
    {
        /// <summary>
        /// One bit per category in a 64-bit mask. Bits 0 to 29 are used here.
        /// </summary>
        NONE                = 0,

        /// <summary>
        /// Bit 0 (0x1) is in LEVEL_SOLID, LEVEL_SHADOW and LEVEL_ALL, so changing it changes every
        /// level composite and every alias built from them.
        /// </summary>
        LEVEL_BLOCK               = 0b1,

        LIGHT_BIOMASS          = 0b10,

        CHARACTER               = 0b100,

        RAGDOLL                 = 0b1000,

        /// <summary>
        /// Thin (usually 1px high) upper-side-only collision bodies.
        /// </summary>
        LEVEL_PLATFORM          = 0b1_0000,

        DESTRUCTIBLE            = 0b10_0000,

        /// <summary>
        /// Collision bodies attached to the level.
        /// Does not move in any way.
        /// </summary>
        STATIC_OBSTACLE         = 0b100_0000,

        /// <summary>
        /// Collision bodies dynamically moving in levels.
        /// </summary>
        DYNAMIC_OBSTACLE        = 0b1000_0000,

        INTERACTIVE             = 0b1_0000_0000,

        TRANSPARENT_IF_SLOW     = 0b10_0000_0000,

        AI_INTERACTIVE          = 0b100_0000_0000,

        /// <summary>
        /// Non-deadly liquids allowing to swim.
        /// C4 does not bounce from those.       
        /// </summary>
        WATER                   = 0b1000_0000_0000,

        /// <summary>
        /// Deadly liquids laid over water bodies. 
        /// Represents blocking material like glass to prevent swimming in them.
        /// </summary>
        WATER_BLOCK             = 0b1_0000_0000_0000,

        DESTRUCTIBLE_BG            = 0b10_0000_0000_0000,

        PUZZLE_ITEMS            = 0b100_0000_0000_0000,

        DARK_BIOMASS            = 0b1000_0000_0000_0000,

        VERLET_OPAQUE           = 0b1_0000_0000_0000_0000,

        LIGHT_OPAQUE            = 0b10_0000_0000_0000_0000,

        VEHICLE                 = 0b100_0000_0000_0000_0000,

        /// <summary>
        /// Bit 19 (0x80000) is in LEVEL_SOLID and LEVEL_ALL but not in LEVEL_SHADOW. It is the only
        /// difference between LEVEL_SOLID (0x81001) and LEVEL_SHADOW (0x1001).
        /// </summary>
        PIPE_BLOCK             = 0b1000_0000_0000_0000_0000,

        COCOON                  = 0b1_0000_0000_0000_0000_0000,

        SIMPLE_PLANT            = 0b10_0000_0000_0000_0000_0000,

        HUMAN_CRIMINAL           = 0b100_0000_0000_0000_0000_0000,

        AI_OBSCURER            = 0b1000_0000_0000_0000_0000_0000,

        MELEE_RECEIVER         = 0b1_0000_0000_0000_0000_0000_0000,

        SHIELD                 = 0b10_0000_0000_0000_0000_0000_0000,

        /// <summary>
        /// Bit 26 is the highest category bit. Bits 27 to 29 hold the markers below, so bit 30 is
        /// the lowest free bit.
        /// </summary>
        DAMAGING_BLADE         = 0b100_0000_0000_0000_0000_0000_0000,
        
        /// <summary>
        /// BIOMASS = 0x2 | 0x8000 | 0x100000 = 0x108002, so a mask ANDed with BIOMASS is nonzero if
        /// it has any of the three bits. For example, DEAD_BIOMASS (0x8000) &amp; BIOMASS = 0x8000.
        /// </summary>
        BIOMASS                 = LIGHT_BIOMASS | DARK_BIOMASS | COCOON,
        
        /// <summary>
        /// LEVEL_SOLID = 0x1 | 0x1000 | 0x80000 = 0x81001.
        /// </summary>
        LEVEL_SOLID             = LEVEL_BLOCK | WATER_BLOCK | PIPE_BLOCK,
        
        LEVEL_SHADOW            = LEVEL_BLOCK | WATER_BLOCK,
        
        /// <summary>
        /// LEVEL_ALL adds LEVEL_PLATFORM (0x10) to LEVEL_SOLID, giving 0x81011, the widest of the
        /// level composites.
        /// </summary>
        LEVEL_ALL               = LEVEL_BLOCK | LEVEL_PLATFORM | WATER_BLOCK | PIPE_BLOCK,
        
        /// <summary>
        /// Marks kept on monster nodes only; no category collides with them.
        /// </summary>
        IGNORES_BODY_COLLISION  = 1UL << 27,
        /// <summary>
        /// 1UL &lt;&lt; 28 = 0x10000000. The UL suffix makes the shift 64-bit; with an int 1 the
        /// shift count is taken modulo 32, so shifts of 32 or more would not reach bits 32 to 63.
        /// </summary>
        IS_BIOMASS              = 1UL << 28,
        IS_NESTED               = 1UL << 29,

        /// <summary>
        /// Names the level objects use, each standing for the categories above that it means.
        /// </summary>
        DEFAULT                 = LEVEL_SOLID | STATIC_OBSTACLE | DYNAMIC_OBSTACLE,
        /// <summary>
        /// DEFAULT is 0x81001 | 0x40 | 0x80 = 0x810C1, and adding WATER gives 0x818C1. A WATER body
        /// (0x800) therefore overlaps this mask but not DEFAULT, since 0x810C1 &amp; 0x800 = 0.
        /// </summary>
        DEFAULT_MEDIUM          = DEFAULT | WATER,
        /// <summary>
        /// ANYTHING refers to ALL, which is declared last. C# allows a member to refer to one
        /// declared later, so both equal 0xFFFF_FFFF_FFFF_FFFF.
        /// </summary>
        ANYTHING                = ALL,
        LEVEL                   = LEVEL_ALL,
        LEVEL_MOSTLY_SOLID      = LEVEL_SHADOW,
        LEVEL_LIQUID            = WATER,
        LEVEL_SOLID_DEBRIS      = LEVEL_SOLID | DESTRUCTIBLE,
        /// <summary>
        /// LEVEL_TALL_PLATFORM = 0x1 | 0x10 | 0x1000 = 0x1011, which is LEVEL_ALL without
        /// PIPE_BLOCK.
        /// </summary>
        LEVEL_TALL_PLATFORM     = LEVEL_BLOCK | LEVEL_PLATFORM | WATER_BLOCK,
        LEVEL_SHORT_TOP_PLATFORM = LEVEL_PLATFORM,
        /// <summary>
        /// Same value as LEVEL_SHADOW and LEVEL_MOSTLY_SOLID (0x1001).
        /// </summary>
        LEVEL_TALL_BOTTOM_PLATFORM = LEVEL_BLOCK | WATER_BLOCK,
        /// <summary>
        /// TERRAIN, SOLID, SOLIDS, TILE, BOUNDARY, MAP_VERLET, MEDBAY and BLOCK_GROUND_INOUT all
        /// equal LEVEL_SOLID. Enum.ToString on 0x81001 may return any of these names, so compare
        /// values, not names.
        /// </summary>
        TERRAIN                 = LEVEL_SOLID,
        SOLID                   = LEVEL_SOLID,
        SOLIDS                  = LEVEL_SOLID,
        WALL                    = LEVEL_BLOCK,
        HALF_WALL               = LEVEL_PLATFORM,
        TILE                    = LEVEL_SOLID,
        TOP_WALLS               = LEVEL_ALL,
        MAP_ONLY                = LEVEL_ALL,
        MAP_VERLET              = LEVEL_SOLID,
        SEMI_SOLID              = LEVEL_ALL,
        /// <summary>
        /// STATIC = 0x81001 | 0x40 = 0x81041; STATIC_ENV, RAYCAST_IMMOBILE and
        /// DOMAIN_INDESTRUCTIBLE hold the same value.
        /// </summary>
        STATIC                  = LEVEL_SOLID | STATIC_OBSTACLE,
        STATIC_ENV              = LEVEL_SOLID | STATIC_OBSTACLE,
        BOUNDARY                = LEVEL_SOLID,
        PLATFORM                = LEVEL_PLATFORM,
        PLATFORM_FALLTHROUGH    = LEVEL_PLATFORM,
        OBSTACLE_PLATFORM       = STATIC_OBSTACLE,
        BIOMASS_PLATFORM        = COCOON,
        FOREGROUND              = LEVEL_SHADOW,
        BLOCK_GROUND_INOUT      = LEVEL_SOLID,
        /// <summary>
        /// ENEMY_SIGHT_OBSTACLES = 0x1001 | 0x800000 = 0x801001: the shadow-casting level bits plus
        /// AI_OBSCURER.
        /// </summary>
        ENEMY_SIGHT_OBSTACLES   = LEVEL_SHADOW | AI_OBSCURER,
        CAMERA                  = LEVEL_SHADOW,
        ENVIRONMENT             = WATER,
        FLUIDS                  = WATER,
        MEDIUM                  = WATER,
        MURKWATER_SURFACE       = WATER,
        WATER_SOURCE            = WATER,
        PIT                     = WATER_BLOCK,
        MEDBAY                  = LEVEL_SOLID,
        ARMORY                  = STATIC_OBSTACLE,
        BUILDING                = STATIC_OBSTACLE,
        /// <summary>
        /// OBSTACLE = 0x40 | 0x80 = 0xC0, so it overlaps either a static or a dynamic obstacle.
        /// </summary>
        OBSTACLE                = STATIC_OBSTACLE | DYNAMIC_OBSTACLE,
        OBSTACLES               = STATIC_OBSTACLE | DYNAMIC_OBSTACLE,
        ARMOR                   = STATIC_OBSTACLE | DYNAMIC_OBSTACLE,
        GHOST_OBSTACLE          = DYNAMIC_OBSTACLE,
        MOVING_OBSTACLE         = DYNAMIC_OBSTACLE,
        INCOMPLETE_OBSTACLE     = DYNAMIC_OBSTACLE,
        CAN_CARRY_OBSTACLE      = DYNAMIC_OBSTACLE,
        BACKGROUND_BOX          = DESTRUCTIBLE_BG,
        CARDBOARD               = DESTRUCTIBLE,
        DEBRIS                  = DESTRUCTIBLE,
        JUNK                    = DESTRUCTIBLE,
        DECOR                   = DESTRUCTIBLE_BG,
        DECOR_ALLOW_PASSTHROUGH = DESTRUCTIBLE_BG,
        LASER_HARD              = DESTRUCTIBLE,
        BULLET_PHASE            = DESTRUCTIBLE,
        DOOR                    = DYNAMIC_OBSTACLE,
        DOOR_WALL               = DYNAMIC_OBSTACLE,
        GATE                    = DYNAMIC_OBSTACLE,
        OBJECT                  = INTERACTIVE,
        /// <summary>
        /// OBJECTS = 0x100 | 0x4000 = 0x4100.
        /// </summary>
        OBJECTS                 = INTERACTIVE | PUZZLE_ITEMS,
        INTERACTIVE_STATIC      = INTERACTIVE,
        HOLDABLE_INTERACTIVE    = PUZZLE_ITEMS,
        CIRCUIT_OBJECTS         = INTERACTIVE | AI_INTERACTIVE,
        TRIGGER                 = AI_INTERACTIVE,
        TRIGGER_ROCK_SENSORS    = AI_INTERACTIVE,
        GRIP_CAST               = INTERACTIVE,
        /// <summary>
        /// This member and every other member equal to NONE are 0. x &amp; 0 is always 0, while
        /// Enum.HasFlag(0) always returns true, so the two tests disagree for these names.
        /// </summary>
        PROBE_IGNORE_TADPOLE    = NONE,
        PROBE_IGNORE_ROCK       = NONE,
        MONSTER_CONTROLLABLE    = INTERACTIVE,
        DAMAGE_INFILTRATOR_TENDRILS = INTERACTIVE,
        ITEM                    = PUZZLE_ITEMS,
        PICKUP                  = PUZZLE_ITEMS,
        NUCLEAR_CORE            = PUZZLE_ITEMS,
        PAYLOAD                 = PUZZLE_ITEMS,
        WEAPON                  = PUZZLE_ITEMS,
        BOMB                    = PUZZLE_ITEMS,
        GRABBABLE               = SHIELD,
        NO_PORTAL_CROSSING      = NONE,
        BARRIERS                = SHIELD,
        MANTIS                  = DAMAGING_BLADE,
        INVERTED_SPIKE          = DAMAGING_BLADE,
        HUGE_BURNER             = DAMAGING_BLADE,
        DAMAGE                  = DAMAGING_BLADE,
        PUNCH_LIGHT             = MELEE_RECEIVER,
        PUNCH_HEAVY             = MELEE_RECEIVER,
        PLAYER                  = BIOMASS,
        ACTIVE_PLAYER           = BIOMASS,
        MONSTER                 = BIOMASS,
        MONSTER_BODY            = BIOMASS,
        MONSTER_NODE            = BIOMASS,
        FAR_MONSTER_PART        = BIOMASS,
        MOUTH                   = BIOMASS,
        ALIEN                   = BIOMASS,
        CRAWLER                 = BIOMASS,
        CARRION                 = BIOMASS,
        CREATURE                = COCOON,
        DEAD_BIOMASS            = DARK_BIOMASS,
        VISION_BIOMASS          = BIOMASS,
        MONSTER_VISION          = BIOMASS,
        /// <summary>
        /// MONSTER_RAYCAST = 0x1001 | 0x40 | 0x80 = 0x10C1; it differs from DEFAULT (0x810C1) only
        /// by PIPE_BLOCK.
        /// </summary>
        MONSTER_RAYCAST         = LEVEL_SHADOW | STATIC_OBSTACLE | DYNAMIC_OBSTACLE,
        RAYCAST_IMMOBILE        = LEVEL_SOLID | STATIC_OBSTACLE,
        INFILTRATOR             = LIGHT_BIOMASS,
        PLAYER_SHELL            = BIOMASS,
        PLAYER_FEET             = BIOMASS,
        PLAYER_SQUEEZE          = PIPE_BLOCK,
        PLAYER_RECEIVER         = MELEE_RECEIVER,
        PLAYER_PROJECTILE       = NONE,
        PROPEL_DEAD             = RAGDOLL,
        BIOMASS_ALLY_WEAPON     = NONE,
        /// <summary>
        /// GROUND_MONSTER_LIGHT = 0x81011 | 0x2 = 0x81013.
        /// </summary>
        GROUND_MONSTER_LIGHT    = LEVEL_ALL | LIGHT_BIOMASS,
        /// <summary>
        /// GROUND_MONSTER_LIGHT_DARK = 0x1001 | 0x8000 = 0x9001. Unlike the light variant, it has
        /// neither LEVEL_PLATFORM nor PIPE_BLOCK.
        /// </summary>
        GROUND_MONSTER_LIGHT_DARK = LEVEL_SHADOW | DARK_BIOMASS,
        /// <summary>
        /// HUMAN is 0x4 and lacks MELEE_RECEIVER, so HUMAN &amp; PUNCH_LIGHT is 0, while
        /// HUMAN_WITH_SHIELD (0x1000004) &amp; PUNCH_LIGHT = 0x1000000.
        /// </summary>
        HUMAN                   = CHARACTER,
        // A standing human receives melee: the offshoot's probe and a dash look for MELEE_RECEIVER.
        HUMAN_WITH_SHIELD       = CHARACTER | MELEE_RECEIVER,
        HUMAN_SHELL             = CHARACTER | RAGDOLL,
        CHARACTERS              = CHARACTER | VEHICLE,
        ENEMY                   = CHARACTER | VEHICLE,
        ENEMIES                 = CHARACTER | VEHICLE,
        ALL_ACTIVE_ENEMIES      = CHARACTER | VEHICLE,
        ENEMY_RANGED            = VEHICLE,
        ENEMY_HITBOXES          = CHARACTER | VEHICLE,
        ENEMY_RECEIVER          = MELEE_RECEIVER,
        /// <summary>
        /// ENTITIES_HITBOX = 0x4 | 0x8 | 0x108002 = 0x10800E; ANIMAL holds the same value.
        /// </summary>
        ENTITIES_HITBOX         = CHARACTER | RAGDOLL | BIOMASS,
        SMALL_CHARACTER_HITBOX  = CHARACTER,
        POINT_ENEMY             = VEHICLE,
        SCOUT_DRONE             = VEHICLE,
        TURRET                  = VEHICLE,
        DOMAIN_ENEMY            = CHARACTER | VEHICLE,
        DOMAIN_INDESTRUCTIBLE   = LEVEL_SOLID | STATIC_OBSTACLE,
        MASK_AABB_ENEMY_PROJECTILE = BIOMASS,
        ENEMY_PROJECTILE        = NONE,
        PROJECTILE              = DYNAMIC_OBSTACLE,
        ATTACK                  = BIOMASS,
        ATTACK_BIG              = BIOMASS,
        PLASMA                  = DAMAGING_BLADE,
        SKREE                   = CHARACTER,
        CORPSE                  = RAGDOLL,
        BODY_PART               = RAGDOLL,
        ANIMAL                  = CHARACTER | RAGDOLL | BIOMASS,
        PROP                    = DYNAMIC_OBSTACLE | DESTRUCTIBLE,
        /// <summary>
        /// DAMAGABLE = 0x4 | 0x8 | 0x20 | 0x40000 = 0x4002C, which contains none of the BIOMASS
        /// bits.
        /// </summary>
        DAMAGABLE               = CHARACTER | RAGDOLL | DESTRUCTIBLE | VEHICLE,
        VULNERABLE              = BIOMASS,
        SENSOR_WEAPON           = BIOMASS,
        SENSOR                  = AI_INTERACTIVE,
        JELLYFISH               = BIOMASS,
        TYPE_IMPALEABLE_HARD    = STATIC_OBSTACLE,
        FALL_SENSOR             = VEHICLE,
        GROUNDING               = VEHICLE,
        PLATFORM_COLLIDER       = VEHICLE,
        DEATH_SENSOR            = DAMAGING_BLADE,
        OWN_DEATH_SOURCE        = NONE,
        DOUBLY_IMPORTANT        = NONE,
        INSIGNIFICANT_OBJECT    = VEHICLE,
        PHYSICAL_EFFECT         = NONE,
        PHYSICAL_EFFECT_ONLY    = NONE,
        FLAMMABLE_ENTITY        = VERLET_OPAQUE,
        MOVER                   = DYNAMIC_OBSTACLE,
        DEAD                    = RAGDOLL,
        BREAKER                 = DESTRUCTIBLE,
        NOYZ2                   = NONE,

        /// <summary>
        /// ~0 is the int -1. The unchecked cast to ulong sign-extends it to all 64 bits set,
        /// 0xFFFF_FFFF_FFFF_FFFF, which includes the marker bits 27 to 29.
        /// </summary>
        ALL                     = unchecked((ulong)(~0))
    }

}
