/*
 * Combinable one-bit traits in a byte, e.g. AGGRESSIVE | CAN_INFLICT_DAMAGE = 3; the value 0 has
 * no name.
 */
namespace Monster.Gameplay
{
    public enum RelationshipType : byte
    {
        AGGRESSIVE = 0b0000_0001,
        CAN_INFLICT_DAMAGE = 0b0000_0010,
        ASSAULT_IS_CRIME = 0b0000_0100,
    }
}
