/*
 * Fog styles with explicit values 0 to 4; LAYERS (0) is the default.
 */
namespace Monster.Gameplay.Objects
{
    public enum FogType
    {
        LAYERS = 0,
        UNIFORM = 1,
        RAIN = 2,
        CLOUDS = 3,
        SNOW = 4
    }
}
