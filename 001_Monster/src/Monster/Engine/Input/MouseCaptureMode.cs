using Microsoft.Xna.Framework;

namespace Monster.Engine.Input
{
    /// <summary>
    /// Mode of how the mouse pointer's position on screen is reported.
    /// </summary>
    public enum MouseCaptureMode
    {
        /// <summary>
        /// Mouse reports its real position on screen.
        /// </summary>
        REAL_POSITION,

        /// <summary>
        /// Mouse position on screen is reported as if it was attached to the center of its window, ignoring its real position.
        /// </summary>
        CAPTURED
    }


}
