/*
 * Three entrance states; the zero default is OPENED, not CLOSED.
 */
namespace Monster.Gameplay.Objects
{
    public enum SequenceEntranceAnimationState
    {
        OPENED,
        CLOSED,
        DESTROYED
    }
}
