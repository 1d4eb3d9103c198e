/*
 * Six exit sign directions numbered 0 to 5; RIGHT is the default.
 */
namespace Monster.Gameplay.Objects
{
    public enum ExitSignType
    {
        RIGHT,
        RIGHT_UP,
        RIGHT_DOWN,
        LEFT_DOWN,
        LEFT_UP,
        LEFT
    }
}
