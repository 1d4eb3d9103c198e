namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// How a sentry drone enters the level.
    /// </summary>
    public enum SentryDroneStartMode
    {
        /// <summary>
        /// Drone immediately arrives full on battery.
        /// </summary>
        IMMEDIATE,

        /// <summary>
        /// Drone starts active.
        /// </summary>
        BOOT,

        /// <summary>
        /// Continue where the last state was left at.
        /// </summary>
        FROM_SAVED_STATE
    }
}
