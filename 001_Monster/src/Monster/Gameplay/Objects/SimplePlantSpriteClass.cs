/*
 * Six simple plant sprite sets numbered 0 to 5; GRASS is the default.
 */
namespace Monster.Gameplay.Objects
{
    public enum SimplePlantSpriteClass
    {
        GRASS,
        ROOTS,
        DRY_PLANTS,
        DRY_GRASS,
        SPRUCE,
        SPRUCE_SNOW
    }
}
