namespace Monster.Postprocessing
{
    /// <summary>
    /// Where a post-processing effect is applied.
    /// </summary>
    public enum PostprocessingMode : int
    {
        /// <summary>
        /// The effect is applied on the extents of the game display, regardless of the camera matrix transformations.
        /// </summary>
        FULLSCREEN,
        /// <summary>
        /// The effect is applied at each geometry according to its matrix, which is independant on camera matrix but must be manually assigned by the effect.
        /// </summary>
        GEOMETRY
    }
}
