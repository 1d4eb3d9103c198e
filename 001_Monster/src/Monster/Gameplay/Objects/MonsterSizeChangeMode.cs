namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// How a monster's size changes during play.
    /// </summary>
    public enum MonsterSizeChangeMode
    {
        /// <summary>
        /// Size is kept the same.
        /// </summary>
        NO_CHANGE,

        /// <summary>
        /// Size is gradually increasing over time.
        /// </summary>
        GROWTH,

        /// <summary>
        /// Size is increasing after damage.
        /// </summary>
        DAMAGE
    }
}
