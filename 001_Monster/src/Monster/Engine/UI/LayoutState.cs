namespace Monster.Engine.UI
{
    /// <summary>
    /// A DIRTY layout is recalculated before it is next used.
    /// </summary>
    public enum LayoutState
    {
        /// <summary>
        /// Layout does not need to be recalculate
        /// </summary>
        CLEAN,
        /// <summary>
        /// Layout is marked as invalidated and needs to be recalculated.
        /// </summary>
        DIRTY
    }
}
