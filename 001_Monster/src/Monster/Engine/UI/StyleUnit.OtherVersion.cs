/*
 * Unit codes a style value can carry: undefined, pixels or ratio.
 */
namespace Monster.Engine.UI
{
    public enum StyleUnit : int
    {
        UNDEFINED = -1,
        PIXELS = 0,
        RATIO = 1
    }
}
