/*
 * Affiliations numbered 0 to 7; COUNT is 8, the number of values above it, including NONE.
 */
namespace Monster.Gameplay
{
    public enum AffiliationType : uint
    {
        NONE,
        HUMANS,
        HUMAN_DEVICES,
        IMPERSONATED_HUMANS,
        CRIMINALS,
        IMPERSONATED_CRIMINALS,
        MONSTERS,
        DARK_MONSTERS,
        COUNT
    }
}
