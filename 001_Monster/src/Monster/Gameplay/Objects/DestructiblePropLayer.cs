/*
 * Four destructible prop layers numbered 0 to 3; COUNT equals 4, the number of layers.
 */
namespace Monster.Gameplay.Objects
{
    public enum DestructiblePropLayer
    {
        LEVEL_BACKGROUND,
        CHARACTER_LAYER_BACK,
        CHARACTER_LAYER_FRONT,
        LEVEL_FOREGROUND,
        COUNT
    }
}
