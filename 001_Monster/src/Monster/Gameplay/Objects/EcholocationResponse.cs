/*
 * Echolocation result kinds; NONE (0) is the default when nothing is set.
 */
namespace Monster.Gameplay.Objects
{
    public enum EcholocationResponse
    {
        NONE,
        HIVE_PLACE,
        CORRUPTED_HIVE_PLACE,
        CORPSE
    }
}
