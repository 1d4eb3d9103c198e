namespace Monster.Engine.UI
{
    /// <summary>
    /// Result of the modal popup.
    /// </summary>
    public enum ModalPopupResult
    {
        /// <summary>
        /// NONE is the default value, meaning no choice was made.
        /// </summary>
        NONE,
        OK,
        CANCEL,
        YES,
        NO,
        APPLY,
        DISCARD
    }
}
