/*
 * Eighteen object layers numbered 0 to 17, from UPDATE to UI. COUNT is 18, and adding new layers
 * before it keeps it equal to the number of layers.
 */
namespace Monster.Scene
{
    public enum ObjectLayers
    {
        UPDATE,
        CUSTOM_LEVEL_BG,
        LEVEL_BG,
        CUSTOM,
        BG1,
        CUSTOM_BG1,
        BG2,
        CUSTOM_BG2,
        ENEMIES,
        CUSTOM_ENEMIES,
        FG1,
        CUSTOM_FG1,
        FG2,
        CUSTOM_FG2,
        LIGHT_MASK,
        ADDITIVE,
        TRANSLUCENT,
        UI,

        COUNT
    }
}
