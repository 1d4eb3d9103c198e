namespace Monster.Scene
{
    /// <summary>
    /// Modes of a pathfinder buffer.
    /// Each value must be unique for a pair or greater.
    /// </summary>
    public enum PathfinderQueueMode : byte
    {
        /// <summary>
        /// The pathfinder collecting and storing its paths in a forward direction. The robot is iuterating over the buffer from the beginning of the buffer.
        /// </summary>
        FORWARD_QUEUE = 0b01,

        /// <summary>
        /// The pathfinder collecting and storing its paths in a backward direction. The robot is iuterating over the buffer from the end of the buffer.
        /// </summary>
        BACKWARD_QUEUE = 0b10,

        /// <summary>
        /// There has not been any association.
        /// </summary>
        NO_OWNER = 0xFF
    }
}
