/*
 * Sixteen layers valued 0 to 15, four per group, so value / 4 gives the group index: FOREGROUND_2
 * = 10, and 10 / 4 = 2. NONE is 16.
 */
namespace Monster.Graphics
{
    public enum BatchLayer
    {
        BACKGROUND_0,
        BACKGROUND_1,
        BACKGROUND_2,
        BACKGROUND_3,

        MIDGROUND_0,
        MIDGROUND_1,
        MIDGROUND_2,
        MIDGROUND_3,

        FOREGROUND_0,
        FOREGROUND_1,
        FOREGROUND_2,
        FOREGROUND_3,

        UI_0,
        UI_1,
        UI_2,
        UI_3,

        NONE
    }
}
