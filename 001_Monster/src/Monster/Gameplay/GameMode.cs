/*
 * Play mode choice; NORMAL, value 0, is the default for an unset field.
 */
namespace Monster.Gameplay
{
    public enum GameMode
    {
        NORMAL,
        FREE_FLOAT
    }
}
