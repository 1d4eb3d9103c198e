/*
 * Elevator door arrangement; the zero default is LEFT_CLOSED, not FULLY_OPEN.
 */
namespace Monster.Gameplay.Objects
{
    public enum ElevatorConfig
    {
        LEFT_CLOSED,
        RIGHT_CLOSED,
        FULLY_OPEN
    }
}
