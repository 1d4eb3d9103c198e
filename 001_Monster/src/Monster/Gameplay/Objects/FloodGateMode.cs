/*
 * Flood gate orientation; HORIZONTAL (0) is the default for an unset field.
 */
namespace Monster.Gameplay.Objects
{
    public enum FloodGateMode
    {
        HORIZONTAL,
        VERTICAL
    }
}
