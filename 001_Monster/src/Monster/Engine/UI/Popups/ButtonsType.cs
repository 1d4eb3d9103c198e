namespace Monster.Engine.UI.Popups
{
    /// <summary>
    /// Sets which pair of buttons a popup shows, and so which ModalPopupResult values it can
    /// return.
    /// </summary>
    public enum ButtonsType
    {
        /// <summary>
        /// Yes/No choice.
        /// </summary>
        YES_NO,

        /// <summary>
        /// Ok/Cancel choice.
        /// </summary>
        OK_CANCEL,

        /// <summary>
        /// Apply/Discard choice.
        /// </summary>
        APPLY_DISCARD,
    }
}
