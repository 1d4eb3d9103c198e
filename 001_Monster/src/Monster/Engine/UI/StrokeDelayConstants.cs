namespace Monster.Engine.UI
{
    /// <summary>
    /// Values are in TimeSpan ticks of 100 ns. 3,333,333 ticks is about 0.333 s, and 833,333 ticks
    /// is about 0.083 s, which gives roughly 12 repeats per second.
    /// </summary>
    public static class StrokeDelayConstants
    {
        /// <summary>
        /// Delay of a key stroke in ticks for the first stroke.
        /// </summary>
        public const long initDelay = 3_333_333;
        /// <summary>
        /// Delay of a key stroke in ticks for any consecutive stroke.
        /// </summary>
        public const long consecutiveDelay = 833_333;
    }
}
