/*
 * Four power switch styles numbered 0 to 3; SLIDE (0) is the default.
 */
namespace Monster.Gameplay.Objects
{
    public enum PowerSwitchVariant
    {
        SLIDE,
        LEVER,
        DETONATOR,
        DERELICT
    }
}
