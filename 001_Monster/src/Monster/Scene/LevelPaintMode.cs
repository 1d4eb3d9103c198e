/*
 * Layer flags, where ALL_LAYERS = FOREGROUND | BACKGROUND = 0b11; the value 0 has no name.
 */
namespace Monster.Scene
{
    public enum LevelPaintMode
    {
        FOREGROUND  = 0b01,
        BACKGROUND  = 0b10,
        ALL_LAYERS  = 0b11
    }
}
