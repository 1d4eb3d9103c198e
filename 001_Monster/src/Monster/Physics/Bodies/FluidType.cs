using System;

namespace Monster.Physics.Bodies
{
    /// <summary>
    /// Type of the fluid the body can interact with.
    /// </summary>
    public enum FluidType : byte
    {
        /// <summary>
        /// Bit flags, so WATER | GOO is 0b11.
        /// </summary>
        NONE    = 0b00,
        WATER   = 0b01,
        GOO     = 0b10,
    }
}
