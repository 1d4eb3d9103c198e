namespace Monster.Graphics
{
    /// <summary>
    /// Whether a batch sprite is only drawn or its matrix is reused for another computation.
    /// </summary>
    public enum BatchSpriteUse
    {
        /// <summary>
        /// The batch sprite's only purpose is to be displayed.
        /// </summary>
        DISPLAYED,

        /// <summary>
        /// The batch sprites computing matrix is used as a base for another computation.
        /// </summary>
        PROCESSED
    }
}
