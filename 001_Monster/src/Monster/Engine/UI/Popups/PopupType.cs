namespace Monster.Engine.UI.Popups
{
    /// <summary>
    /// Kind of popup, which sets its tone and what response it expects.
    /// </summary>
    public enum PopupType
    {
        INFORMATION,
        /// <summary>
        /// This popup asks a question and needs an answer 
        /// </summary>
        QUESTION,
        /// <summary>
        /// This popup shows a critical error message
        /// </summary>
        ERROR,
    }
}
