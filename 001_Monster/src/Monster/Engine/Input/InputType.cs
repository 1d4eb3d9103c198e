/*
 * Input device kinds as single-bit flags, so KEYBOARD_AND_MOUSE = 0x01 | 0x02 = 0x03.
 */
namespace Monster.Engine.Input
{
    public enum InputType
    {
        NONE            = 0,
        KEYBOARD        = 0x01,
        MOUSE           = 0x02,
        GAMEPAD         = 0x04,
        TOUCH           = 0x08,
        KEYBOARD_AND_MOUSE = KEYBOARD | MOUSE,
    }
}
