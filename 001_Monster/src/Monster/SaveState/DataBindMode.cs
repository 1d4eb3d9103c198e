/*
 * One-byte choice between PRE_INIT (0, the default) and POST_INIT (1).
 */
namespace Monster.SaveState
{
    public enum DataBindMode : byte
    {
        PRE_INIT,
        POST_INIT
    }
}
