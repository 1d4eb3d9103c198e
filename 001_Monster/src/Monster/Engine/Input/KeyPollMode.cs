namespace Monster.Engine.Input
{
    /// <summary>
    /// The character of how the key is polled.
    /// </summary>
    public enum KeyPollMode
    {
        /// <summary>
        /// Will be true as long as the key is being pressed.
        /// </summary>
        IS_PRESSED,
        /// <summary>
        /// Will be true for one frame immediately after the key is pressed.
        /// </summary>
        IS_DOWN,
        /// <summary>
        /// Will be true for one frame immediately after the key is released.
        /// </summary>
        IS_UP
    }
}
