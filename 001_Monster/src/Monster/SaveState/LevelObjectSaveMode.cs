using System;

namespace Monster.SaveState
{
    /// <summary>
    /// Save modes for the level object.
    /// </summary>
    public enum LevelObjectSaveMode : byte
    {
        /// <summary>
        /// Object state will be saved regardless of progress. Backups are for checkpoint only.
        /// </summary>
        SAVE_ALL = 0b01,
        
        /// <summary>
        /// Object state will be saved in every save, not only as a backup.
        /// </summary>
        SAVE_PROGRESS = 0b10,

        /// <summary>
        /// Equals 0b11, both modes.
        /// </summary>
        ANY = SAVE_ALL | SAVE_PROGRESS
    }
}
