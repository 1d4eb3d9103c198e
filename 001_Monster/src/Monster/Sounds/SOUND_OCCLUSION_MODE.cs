/*
 * A two-valued switch for whether sound occlusion applies.
 */
namespace Monster.Sounds
{
    public enum SOUND_OCCLUSION_MODE
    {
        OCCLUDE,
        DONT_OCCLUDE
    }
}
