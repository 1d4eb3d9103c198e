/*
 * Two door closing modes; CLOSE_TO_CEILING (0) is the default for an unset field.
 */
namespace Monster.Gameplay.Objects
{
    public enum DoorMode
    {
        CLOSE_TO_CEILING,
        CLOSE_TO_FLOOR
    }
}
