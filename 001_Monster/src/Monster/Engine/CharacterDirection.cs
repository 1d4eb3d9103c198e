/*
 * Integer direction constants, with LEFT at -1, RIGHT at 1 and NONE at 0.
 */
namespace Monster.Engine;

public static class CharacterDirection
{
    public const int NONE = 0;
    public const int LEFT = -1;
    public const int RIGHT = 1;
}
