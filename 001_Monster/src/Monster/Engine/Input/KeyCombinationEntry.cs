using Microsoft.Xna.Framework;

namespace Monster.Engine.Input
{
    /// <summary>
    /// One binding of an action: the keys, the device group they belong to and how they are
    /// polled. The scheme that holds the entry fills IsTriggered and Axis2D on each Poll.
    /// </summary>
    public class KeyCombinationEntry
    {
        public InputType inputType;
        public KeyCombinationValue combination;
        public KeyPollMode pollMode;

        /// <summary>
        /// All keys held in the last poll, before any longer combination of the scheme covers it.
        /// </summary>
        internal bool held;
        internal bool wasHeld;

        public bool IsTriggered { get; internal set; }

        /// <summary>
        /// The value of the last key: X alone for keys, buttons and stick directions, both axes for
        /// the 2D codes. Zero while the last used device is not of inputType.
        /// </summary>
        public Vector2 Axis2D { get; internal set; }

        public KeyCombinationEntry(InputType inputType, KeyCombinationValue combination, KeyPollMode pollMode)
        {
            this.inputType = inputType;
            this.combination = combination;
            this.pollMode = pollMode;
        }
    }
}
