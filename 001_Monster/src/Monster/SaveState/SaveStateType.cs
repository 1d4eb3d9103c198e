using System;

namespace Monster.SaveState
{
    /// <summary>
    /// Type of a save file.
    /// </summary>
    public enum SaveStateType : int
    {
        /// <summary>
        /// The kind of save file. Values are stored as int.
        /// </summary>
        CHECKPOINT,
        SAVE,
        QUICK_SAVE,
        BACKUP
    }
}
