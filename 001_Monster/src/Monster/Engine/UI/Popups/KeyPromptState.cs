namespace Monster.Engine.UI.Popups
{
    /// <summary>
    /// A state in which the key prompt popup is.
    /// </summary>
    public enum KeyPromptState
    {
        /// <summary>
        /// Popup is not yet shown.
        /// No inputs are enabled.
        /// </summary>
        INIT,

        /// <summary>
        /// Waiting for user to press a key to map.
        /// All inputs, except for Back button are enabled.
        /// </summary>
        WAITING_FOR_INPUT,

        /// <summary>
        /// User pressed a key for input.
        /// Key capture is taking place.
        /// Only back button and key capture inputs are enabled.
        /// </summary>
        CAPTURING,

        /// <summary>
        /// User interrupted the key capture
        /// Dialog is turning back to WAITING_FOR_INPUT state.
        /// Only back button and key capture inputs are enabled.
        /// </summary>
        INTERRUPTED,

        /// <summary>
        /// Key capture is finished and a key was/wasn't changed.
        /// Dialog did not yet close.
        /// Only action bind can be used to end this dialog.
        /// </summary>
        FINISHED
    }
}
