namespace Monster.Engine.UI.Popups
{
    /// <summary>
    /// Labels in the key prompt view.
    /// </summary>
    public enum KeyPopupLabelType
    {
        /// <summary>
        /// Identifies a label inside the key prompt view.
        /// </summary>
        MAIN_LABEL,
        ACTION_LABEL,
        KEY_LABEL
    }
}
