namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// Activation state of the Hive Checkpoint.
    /// </summary>
    public enum HiveCheckpointActivationState
    {
        /// <summary>
        /// Checkpoint is activated but a cover on the outside overworld is destroyed.
        /// </summary>
        OVERWORLD_COVER_DESTRUCTION,

        /// <summary>
        /// Checkpoint is inactive.
        /// Monsters can squeeze normally and activate it.
        /// </summary>
        BEFORE_ACTIVATION,

        /// <summary>
        /// Checkpoint is inactive.
        /// Monsters must squeeze through it to activate it.
        /// </summary>
        SQUEEZING_MONSTER,

        /// <summary>
        /// Checkpoint is inactive.
        /// Monsters must squeeze through it to activate it.
        /// New sweeper sprites are used.
        /// </summary>
        BEFORE_ACTIVATION_SWEEP,

        /// <summary>
        /// Checkpoint is activated but in an infected mode.
        /// </summary>
        CORRUPTION,

        /// <summary>
        /// Checkpoint is activated but in an infected mode.
        /// Corrupted monsters must squeeze through to get inside the checkpoint.
        /// </summary>
        SQUEEZING_CORRUPTED,

        /// <summary>
        /// Checkpoint is activated but an outside oerworld area is destroyed.
        /// </summary>
        OVERWORLD_DESTROYED,

        /// <summary>
        /// Checkpoint is activated but in an infected mode.
        /// Light monsters must squeeze through an outside overworld area to get inside the checkpoint.
        /// </summary>
        SQUEEZING_OVERWORLD
    }
}
