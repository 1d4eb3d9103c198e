namespace Monster.SaveState
{
    /// <summary>
    /// How a class marked <see cref="SavableAttribute"/> is saved.
    /// </summary>
    public enum SavableType : byte
    {
        /// <summary>
        /// Saved inside its owner's data model (through its own Save and Load methods), never as an
        /// instance of its own.
        /// </summary>
        SUB_STATE
    }
}
