namespace Monster.Scene
{
    /// <summary>
    /// NO_TILE is zero and means no tiles are generated.
    /// </summary>
    public enum GeneratorTileSelectMethod
    {
        NO_TILE,
        /// <summary>
        /// Generator contains tiles that are preselected in pairs, singles or toggleables
        /// </summary>
        PRESELECT,
        /// <summary>
        /// Tiles are taken from predefined tilemap indices and are randomized via simplex noise
        /// </summary>
        SIMPLEX_NOISE
    }
}
