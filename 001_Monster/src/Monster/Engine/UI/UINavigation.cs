using Monster.Engine.Input;

namespace Monster.Engine.UI
{
    /// <summary>
    /// Navigation bind for UI.
    /// Includes all custom actions and movement actions that are used for UI navigation.
    /// </summary>
    public enum UINavigation
    {
        /// <summary>
        /// Single-bit flags, so several navigation actions can be reported in one value.
        /// </summary>
        NONE                    = 0b0,
        LEFT                    = 0b1,
        UP                      = 0b10,
        RIGHT                   = 0b100,
        DOWN                    = 0b1000,
        ACTION_DOWN             = 0b10000,
        /// <summary>
        /// ACTION_DOWN and ACTION_UP are the press and release edges. ACTION is the action bind
        /// itself.
        /// </summary>
        ACTION_UP               = 0b100000,
        /// <summary>
        /// Contextual alternative action
        /// </summary>
        ALT_ACTION              = 0b1000000,
        BACK                    = 0b1_0000000,
        ACTION                  = 0b1_0000_0000,
        /// <summary>
        /// Main button pressed on the mouse
        /// </summary>
        MOUSE_PRESSED           = 0b10_0000_0000,
        /// <summary>
        /// Secondary button pressed on the mouse
        /// </summary>
        ALT_MOUSE_PRESSED       = 0b100_0000_0000
    }
}
