/*
 * Holds one integer constant, Dead, set to -1.
 */
namespace Monster.Engine;

public static class PoolState
{
    public const int Dead = -1;
}
