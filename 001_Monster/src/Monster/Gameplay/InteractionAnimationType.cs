/*
 * Interaction animations numbered 0 to 5; the default is OPEN (0), while NO_ANIMATION is the last
 * value, 5.
 */
namespace Monster.Gameplay
{
    public enum InteractionAnimationType
    {
        OPEN,
        PICK_UP,
        PLACE,
        PULL,
        EXAMINE,
        NO_ANIMATION
    }
}
