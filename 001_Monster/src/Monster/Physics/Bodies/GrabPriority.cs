namespace Monster.Physics.Bodies
{
    /// <summary>
    /// Priority of a body that is examined in a grab query.
    /// </summary>
    public enum GrabPriority : int
    {
        /// <summary>
        /// Body will be always picked up instead of any other.
        /// </summary>
        VERY_DANGEROUS      = 0b0,

        /// <summary>
        /// Body will always be picked up instead of using body.
        /// </summary>
        DANGEROUS           = 0b1,

        /// <summary>
        /// Lower values are preferred.
        /// </summary>
        USEFUL_PLUS         = 0b10,

        /// <summary>
        /// Body is a level obstacle which will be never preferred.
        /// </summary>
        OBSTACLE            = 0b011,

        /// <summary>
        /// USEFUL has value 4, which ranks it after OBSTACLE.
        /// </summary>
        USEFUL              = 0b100,

        /// <summary>
        /// Body is a level background which will be never preferred.
        /// </summary>
        BACKGROUND          = 0b0101,

        /// <summary>
        /// Body is a level background that is static. New background overrides it.
        /// </summary>
        BACKGROUND_STATIC   = 0b0110,

        /// <summary>
        /// Values from CANT_GRAB upward cannot be grabbed.
        /// </summary>
        CANT_GRAB           = 0b0111,

        CANT_GRAB_SHIELDED  = 0b1000,

        CANT_GRAB_HURT      = 0b1001,

        /// <summary>
        /// Bit added to the lowest priority to indicate this body is in use and it cannot be categorized any different way.
        /// </summary>
        EXCLUSIVE           = 0b1_00000000,

        /// <summary>
        /// Names the objects use, each standing for the priority above that it means.
        /// </summary>
        IN_USE              = EXCLUSIVE,
        INTERACTIVE         = EXCLUSIVE,
        MIN                 = VERY_DANGEROUS,
        CLOAK               = VERY_DANGEROUS,
        GRABBED             = DANGEROUS,
        HIGH                = USEFUL_PLUS,
        OTHER_SHAPE         = OBSTACLE,
        SMALL               = USEFUL,
        PROGRAMMED_OBJECT   = USEFUL,
        DROP_DISCONNECT     = USEFUL,
        SECONDARY           = BACKGROUND,
        OBSTACLE_BROKEN     = BACKGROUND,
        UNGRABBABLE         = CANT_GRAB,
        BIOMASS             = CANT_GRAB,
        HIVE                = CANT_GRAB,
        INHERENT_ALIEN_BIOMASS = CANT_GRAB,
        MAX                 = CANT_GRAB_HURT

    }
}
