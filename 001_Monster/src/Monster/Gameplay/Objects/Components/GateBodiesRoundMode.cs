/*
 * Choice of floor, nearest or ceiling rounding; FLOOR (0) is the default.
 */
namespace Monster.Gameplay.Objects.Components
{
    public enum GateBodiesRoundMode
    {
        FLOOR,
        ROUND,
        CEILING
    }
}
