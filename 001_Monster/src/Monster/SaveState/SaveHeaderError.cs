namespace Monster.SaveState
{
    /// <summary>
    /// An error encountered while reading a save file header.
    /// </summary>
    public enum SaveHeaderError
    {
        /// <summary>
        /// OK is zero and means the header was read without error.
        /// </summary>
        OK,

        /// <summary>
        /// Save file has the wrong signature in the header.
        /// </summary>
        WRONG_SIGNATURE,

        /// <summary>
        /// Save version is unsupported by the game. Save version is ahead of the game version.
        /// </summary>
        UNSUPPORTED_VERSION,

        /// <summary>
        /// Save header data is corrupted and could not be read properly.
        /// </summary>
        CORRUPTED_HEADER,

        /// <summary>
        /// Save header contains invalid name.
        /// </summary>
        INVALID_NAME,
    }
}
