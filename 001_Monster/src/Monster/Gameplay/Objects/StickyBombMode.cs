/*
 * Sticky bomb states from NONE (0) to TURNED_OFF (5); NONE is the default.
 */
namespace Monster.Gameplay.Objects
{
    public enum StickyBombMode
    {
        NONE,
        START,
        DETECT,
        STICK,
        REGENERATE,
        TURNED_OFF
    }
}
