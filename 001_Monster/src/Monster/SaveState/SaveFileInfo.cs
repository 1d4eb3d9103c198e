namespace Monster.SaveState
{
    /// <summary>
    /// What a save slot holds, as the load and save panels list it. A slot with a damaged header
    /// is not empty: it keeps its error, and loading it is refused.
    /// </summary>
    public struct SaveFileInfo
    {
        public bool isEmpty;
        /// <summary>
        /// The type recorded in the file's header, or the slot's type when there is none.
        /// </summary>
        public SaveStateType type;
        public int number;
        public SaveFileHeader header;
        public SaveHeaderError error;
    }
}
