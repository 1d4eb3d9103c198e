namespace Monster.Engine.UI
{
    /// <summary>
    /// Alignment of a UI element in the parent element.
    /// </summary>
    public enum AlignMode
    {
        /// <summary>
        /// Edge bits and centre bits are separate, so a horizontal and a vertical rule can be
        /// combined.
        /// </summary>
        NONE = 0,
        LEFT = 0b0001,
        TOP = 0b0010,
        RIGHT = 0b0100,
        BOTTOM = 0b1000,
        CENTER_HORIZONTAL = 0b0001_0000,
        CENTER_VERTICAL = 0b0010_0000,
        /// <summary>
        /// Equals CENTER_HORIZONTAL | CENTER_VERTICAL.
        /// </summary>
        CENTER = 0b0011_0000,
        /// <summary>
        /// Equals LEFT | TOP | RIGHT | BOTTOM, meaning every edge is anchored.
        /// </summary>
        CLIENT = 0b1111,
    }
}
