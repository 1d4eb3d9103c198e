using Monster.Engine.Input;

namespace Monster.Engine.UI
{
    /// <summary>
    /// A class, so a handler receives the same instance. Flags a handler sets are seen by the caller.
    /// </summary>
    public class UIEventArgs
    {
        /// <summary>
        /// Name of the event being reported.
        /// </summary>
        public string eventName;

        /// <summary>
        /// Instance of input state that is used to report the event.
        /// The action using this event generally receives the same instance of input state, so the values not reported in this struct can be accessed there.
        /// </summary>
        public InputState input;

        /// <summary>
        /// Is set to true if the event was handled by the subscriber.
        /// </summary>
        public bool isActionPerformed;

        /// <summary>
        /// Is set to true if the processing of the input should stop after this event.
        /// </summary>
        public bool isEventHandled;
    }
}
