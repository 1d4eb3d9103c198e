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
        /// One bit per category in a 64-bit mask. Bits 0 to 26 are used here.
        /// </summary>
        NONE                = 0,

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

        PIPE_BLOCK             = 0b1000_0000_0000_0000_0000,

        COCOON                  = 0b1_0000_0000_0000_0000_0000,

        SIMPLE_PLANT            = 0b10_0000_0000_0000_0000_0000,

        HUMAN_CRIMINAL           = 0b100_0000_0000_0000_0000_0000,

        AI_OBSCURER            = 0b1000_0000_0000_0000_0000_0000,

        MELEE_RECEIVER         = 0b1_0000_0000_0000_0000_0000_0000,

        SHIELD                 = 0b10_0000_0000_0000_0000_0000_0000,

        DAMAGING_BLADE         = 0b100_0000_0000_0000_0000_0000_0000,
        
        /// <summary>
        /// Composite masks that group related categories.
        /// </summary>
        BIOMASS                 = LIGHT_BIOMASS | DARK_BIOMASS | COCOON,
        
        /// <summary>
        /// The level parts that block movement.
        /// </summary>
        LEVEL_SOLID             = LEVEL_BLOCK | WATER_BLOCK | PIPE_BLOCK,
        
        /// <summary>
        /// Like LEVEL_SOLID but without PIPE_BLOCK.
        /// </summary>
        LEVEL_SHADOW            = LEVEL_BLOCK | WATER_BLOCK,
        
        LEVEL_ALL               = LEVEL_BLOCK | LEVEL_PLATFORM | WATER_BLOCK | PIPE_BLOCK,
        
        /// <summary>
        /// ~0 is the int -1. Casting it to ulong sets all 64 bits.
        /// </summary>
        ALL                     = unchecked((ulong)(~0))
    }

}
