/*
 * Names numeric bounds on tile type ids.
 */
namespace Monster.Scene
{
    public enum TileTypeLimits
    {
        PIPES_MIN = 51,
        PIPES_MAX = 62,
        /// <summary>
        /// Shares value 51 with PIPES_MIN, so the two compare equal.
        /// </summary>
        DECORATION_MIN = 51
    }
}
