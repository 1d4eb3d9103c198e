namespace Monster.Engine.UI
{
    /// <summary>
    /// Context a stylesheet can be created in.
    /// New styles can be combined using bitwise operations.
    /// </summary>
    public enum StylesheetContext : byte
    {
        /// <summary>
        /// Special context that matches to anything. 
        /// </summary>
        ANY = byte.MaxValue,
        /// <summary>
        /// Each context is its own bit so styles can be combined with bitwise OR. ANY sets every
        /// bit and therefore matches all contexts.
        /// </summary>
        MAIN_MENU = 0x01,
        PAUSE_MENU = 0x02
    }
}
