/*
 * Tracked per-user statistics, numbered 0 and 1 by declaration order.
 */
namespace PlatformAPI
{
    public enum PlatformUserStat
    {
        HUMANS_EATEN,
        HEADS_RIPPED_OFF,
    }
}
