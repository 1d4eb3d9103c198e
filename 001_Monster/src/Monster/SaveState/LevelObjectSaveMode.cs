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
        ANY = SAVE_ALL | SAVE_PROGRESS,

        /// <summary>
        /// A whole-game save of the current level, loaded back with SAVE_ALL.
        /// </summary>
        SAVE_DYNAMIC = SAVE_ALL,

        /// <summary>
        /// A level's state kept in the overworld when the level is left, loaded back with
        /// SAVE_PROGRESS when it is entered again.
        /// </summary>
        SAVE_ONLY_ON_LEVEL_EXIT = SAVE_PROGRESS
    }
}
