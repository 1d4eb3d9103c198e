using System;

namespace Monster.Physics.Bodies
{
    /// <summary>
    /// Type of a body that can collide with others.
    /// Don't insert new collidable types in the middle, only before the main body declaration.
    /// </summary>
    public enum BodyType : byte
    {
        /// <summary>
        /// Variant A uses the low nibble and variant B the high nibble, so A and B values never
        /// overlap.
        /// </summary>
        NONE = 0x00,
        PLATFORMER_BODY_A = 0x01,
        SINGLE_POINT_BODY_A = 0x02,
        WATER_BODY_A = 0x03,
        SEGMENT_BODY_A = 0x04,
        /// <summary>
        /// Each B value equals its A value shifted left by four. For example, 0x01 becomes 0x10.
        /// </summary>
        PLATFORMER_BODY_B = 0x10,
        SINGLE_POINT_BODY_B = 0x20,
        WATER_BODY_B = 0x30,
        SEGMENT_BODY_B = 0x40,

        /// <summary>
        /// A body pair as one value: the first body's A code with the second body's B code.
        /// </summary>
        PLATFORMER_BODY_A_B = PLATFORMER_BODY_A | PLATFORMER_BODY_B,
        PLATFORMER_BODY_A_SINGLE_POINT_BODY_B = PLATFORMER_BODY_A | SINGLE_POINT_BODY_B,
        PLATFORMER_BODY_A_WATER_BODY_B = PLATFORMER_BODY_A | WATER_BODY_B,
        PLATFORMER_BODY_A_SEGMENT_BODY_B = PLATFORMER_BODY_A | SEGMENT_BODY_B,
        SINGLE_POINT_BODY_A_PLATFORMER_BODY_B = SINGLE_POINT_BODY_A | PLATFORMER_BODY_B,
        SINGLE_POINT_BODY_A_B = SINGLE_POINT_BODY_A | SINGLE_POINT_BODY_B,
        SINGLE_POINT_BODY_A_WATER_BODY_B = SINGLE_POINT_BODY_A | WATER_BODY_B,
        SINGLE_POINT_BODY_A_SEGMENT_BODY_B = SINGLE_POINT_BODY_A | SEGMENT_BODY_B,
        WATER_BODY_A_PLATFORMER_BODY_B = WATER_BODY_A | PLATFORMER_BODY_B,
        WATER_BODY_A_SINGLE_POINT_BODY_B = WATER_BODY_A | SINGLE_POINT_BODY_B,
        WATER_BODY_A_B = WATER_BODY_A | WATER_BODY_B,
        WATER_BODY_A_SEGMENT_BODY_B = WATER_BODY_A | SEGMENT_BODY_B,
        SEGMENT_BODY_A_PLATFORMER_BODY_B = SEGMENT_BODY_A | PLATFORMER_BODY_B,
        SEGMENT_BODY_A_SINGLE_POINT_BODY_B = SEGMENT_BODY_A | SINGLE_POINT_BODY_B,
        SEGMENT_BODY_A_WATER_BODY_B = SEGMENT_BODY_A | WATER_BODY_B,
        SEGMENT_BODY_A_B = SEGMENT_BODY_A | SEGMENT_BODY_B,
    }
}
