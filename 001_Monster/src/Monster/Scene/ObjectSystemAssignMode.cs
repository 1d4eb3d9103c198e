namespace Monster.Scene
{
    /// <summary>
    /// Whether a tilemap is sorted with the dynamic objects.
    /// </summary>
    public enum ObjectSystemAssignMode
    {
        /// <summary>
        /// Do not sort the tilemap in the dynamic object system.
        /// </summary>
        DONT_SORT,

        /// <summary>
        /// Sort the tilemap with the rest of the dynamic objects immediately.
        /// </summary>
        SORT_IMMEDIATELY
    }
}
