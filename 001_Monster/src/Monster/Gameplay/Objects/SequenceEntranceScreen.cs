/*
 * Selects one of three sequence screens, numbered 0 to 2.
 */
namespace Monster.Gameplay.Objects
{
    public enum SequenceEntranceScreen
    {
        SEQUENCE0,
        SEQUENCE1,
        SEQUENCE2
    }
}
