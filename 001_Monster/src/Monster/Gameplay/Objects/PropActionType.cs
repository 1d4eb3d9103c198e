namespace Monster.Gameplay.Objects
{
    public enum PropActionType
    {
        /// <summary>
        /// NONE is -1 so that 0 is a real action. COUNT equals 4.
        /// </summary>
        NONE = -1,
        SITTING_AT_COMPUTER = 0,
        SITTING_ON_TOILET = 1,
        /// <summary>
        /// 2x4 Table encounter, both human facing each other.
        /// </summary>
        SITTING_VISAVIS = 2,
        PLAYING_VIDEOGAME = 3,
        COUNT
    }
}
