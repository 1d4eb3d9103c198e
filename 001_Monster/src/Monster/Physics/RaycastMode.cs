namespace Monster.Physics
{
    /// <summary>
    /// Stored as a byte.
    /// </summary>
    public enum RaycastMode : byte
    {
        /// <summary>
        /// Raycast detects the first contact between the ray and a body.
        /// </summary>
        NORMAL = 0,
        /// <summary>
        /// Raycast returns a failure when the ray's start is already deeply intersecting with a body.
        /// </summary>
        INTERSECT_AT_START = 1,
        /// <summary>
        /// Third raycast mode.
        /// </summary>
        BOX_RAYCAST = 2,

        /// <summary>
        /// Names the callers use; each is a plain raycast.
        /// </summary>
        SINGLE = NORMAL,
        CLOSEST_FIRST = NORMAL,
        EXHAUSTING = NORMAL,
        IGNORE_STARTING_INTERSECTIONS = NORMAL,
        BLOCKED_CHECK_IT_FIRST = NORMAL
    }
}
