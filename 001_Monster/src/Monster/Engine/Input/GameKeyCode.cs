/*
 * Encodes each input the game can bind (keyboard keys, mouse buttons, gamepad buttons and 2D
 * analog sources) as one uint. The top four bits, covered by _MASK, name the device, and the low
 * bits name the input. To tell devices apart, mask a code with _MASK and compare the result with a
 * device value. For example, RightMouseButton 0x40000003 & 0xF0000000 = 0x40000000 = _MOUSE, PadA
 * 0x8000000C gives _GAMEPAD, and Space 0x20 gives 0 = _KEYBOARD. Names that start with an
 * underscore are masks and device bases, not individual inputs.
 */
using System;

namespace Monster.Engine.Input
{
    /// <summary>
    /// The enum is backed by uint because gamepad and analog codes start at 0x80000000, which is
    /// above int's maximum of 0x7FFFFFFF, and the masks are unsigned bit patterns.
    /// </summary>
    public enum GameKeyCode : uint
    {
        /// <summary>
        /// None and _KEYBOARD both equal 0, so a zero code also masks to the keyboard device, and
        /// Enum.ToString on 0 may print either name.
        /// </summary>
        None                = 0,
        _MASK               = 0xF0000000,
        _KEYBOARD           = 0x00000000,
        /// <summary>
        /// Keyboard keys use only the low byte, 0x08 to 0xFE with gaps, so code &amp; _MASK is 0
        /// for each of them.
        /// </summary>
        Back                = 0x08,
        Tab                 = 0x09,
        Enter               = 0x0D,
        Pause               = 0x13,
        CapsLock            = 0x14,
        Kana                = 0x15,
        Kanji               = 0x19,
        Escape              = 0x1B,
        ImeConvert          = 0x1C,
        ImeNoConvert        = 0x1D,
        Space               = 0x20,
        PageUp              = 0x21,
        PageDown            = 0x22,
        End                 = 0x23,
        Home                = 0x24,
        Left                = 0x25,
        Up                  = 0x26,
        Right               = 0x27,
        Down                = 0x28,
        Select              = 0x29,
        Print               = 0x2A,
        Execute             = 0x2B,
        /// <summary>Print Screen</summary>
        PrintScreen         = 0x2C,
        Insert              = 0x2D,
        Delete              = 0x2E,
        /// <summary>Help</summary>
        Help                = 0x2F,                
        /// <summary>
        /// D0 to D9 are contiguous from 0x30, so digit n is D0 + n: D7 = 0x30 + 7 = 0x37.
        /// </summary>
        D0                  = 0x30,
        D1                  = 0x31,
        D2                  = 0x32,
        D3                  = 0x33,
        D4                  = 0x34,
        D5                  = 0x35,
        D6                  = 0x36,
        D7                  = 0x37,
        D8                  = 0x38,
        D9                  = 0x39,
        /// <summary>
        /// A to Z are contiguous from 0x41 to 0x5A, so the k-th letter after A is A + k: M = 0x41 +
        /// 12 = 0x4D.
        /// </summary>
        A                   = 0x41,
        B                   = 0x42,
        C                   = 0x43,
        D                   = 0x44,
        E                   = 0x45,
        F                   = 0x46,
        G                   = 0x47,
        H                   = 0x48,
        I                   = 0x49,
        J                   = 0x4A,
        K                   = 0x4B,
        L                   = 0x4C,
        M                   = 0x4D,
        N                   = 0x4E,
        O                   = 0x4F,
        P                   = 0x50,
        Q                   = 0x51,
        R                   = 0x52,
        S                   = 0x53,
        T                   = 0x54,
        U                   = 0x55,
        V                   = 0x56,
        W                   = 0x57,
        X                   = 0x58,
        Y                   = 0x59,
        Z                   = 0x5A,
        LeftWindows         = 0x5B,
        RightWindows        = 0x5C,
        Apps                = 0x5D,
        Sleep               = 0x5F,
        /// <summary>
        /// NumPad0 to NumPad9 are contiguous from 0x60, so NumPad5 = 0x60 + 5 = 0x65.
        /// </summary>
        NumPad0             = 0x60,
        NumPad1             = 0x61,
        NumPad2             = 0x62,
        NumPad3             = 0x63,
        NumPad4             = 0x64,
        NumPad5             = 0x65,
        NumPad6             = 0x66,
        NumPad7             = 0x67,
        NumPad8             = 0x68,
        NumPad9             = 0x69,
        Multiply            = 0x6A,
        Add                 = 0x6B,
        Separator           = 0x6C,
        Subtract            = 0x6D,
        Decimal             = 0x6E,
        Divide              = 0x6F,
        /// <summary>
        /// F1 to F24 are contiguous, so Fn = F1 + (n - 1): F12 = 0x70 + 11 = 0x7B, and F24 = 0x87.
        /// </summary>
        F1                  = 0x70,
        F2                  = 0x71,
        F3                  = 0x72,
        F4                  = 0x73,
        F5                  = 0x74,
        F6                  = 0x75,
        F7                  = 0x76,
        F8                  = 0x77,
        F9                  = 0x78,
        F10                 = 0x79,
        F11                 = 0x7A,
        F12                 = 0x7B,
        F13                 = 0x7C,
        F14                 = 0x7D,
        F15                 = 0x7E,
        F16                 = 0x7F,
        F17                 = 0x80,
        F18                 = 0x81,
        F19                 = 0x82,
        F20                 = 0x83,
        F21                 = 0x84,
        F22                 = 0x85,
        F23                 = 0x86,
        F24                 = 0x87,
        NumLock             = 0x90,
        Scroll              = 0x91,
        LeftShift           = 0xA0,
        RightShift          = 0xA1,
        LeftControl         = 0xA2,
        RightControl        = 0xA3,
        LeftAlt             = 0xA4,
        RightAlt            = 0xA5,
        BrowserBack         = 0xA6,
        BrowserForward      = 0xA7,
        BrowserRefresh      = 0xA8,
        BrowserStop         = 0xA9,
        BrowserSearch       = 0xAA,
        BrowserFavorites    = 0xAB,
        BrowserHome         = 0xAC,
        VolumeMute          = 0xAD,
        VolumeDown          = 0xAE,
        VolumeUp            = 0xAF,
        MediaNextTrack      = 0xB0,
        MediaPreviousTrack  = 0xB1,
        MediaStop           = 0xB2,
        MediaPlayPause      = 0xB3,
        LaunchMail          = 0xB4,
        SelectMedia         = 0xB5,
        LaunchApplication1  = 0xB6,
        LaunchApplication2  = 0xB7,
        OemSemicolon        = 0xBA,
        OemPlus             = 0xBB,
        OemComma            = 0xBC,
        OemMinus            = 0xBD,
        OemPeriod           = 0xBE,
        OemQuestion         = 0xBF,
        OemTilde            = 0xC0,
        /// <summary>Xbox One Chatpad Green button</summary>
        ChatPadGreen        = 0xCA,
        /// <summary>Xbox One Chatpad Orange button</summary>
        ChatPadOrange       = 0xCB,
        OemOpenBrackets     = 0xDB,
        OemPipe             = 0xDC,
        OemCloseBrackets    = 0xDD,
        OemQuotes           = 0xDE,
        Oem8                = 0xDF,
        OemBackslash        = 0xE2,
        ProcessKey          = 0xE5,
        OemCopy             = 0xF2,
        OemAuto             = 0xF3,
        OemEnlW             = 0xF4,
        Attn                = 0xF6,
        Crsel               = 0xF7,
        Exsel               = 0xF8,
        EraseEof            = 0xF9,
        Play                = 0xFA,
        Zoom                = 0xFB,
        Pa1                 = 0xFD,
        OemClear            = 0xFE,
        /// <summary>
        /// Bit 28 lies inside the _MASK nibble but matches no device value: _UNKNOWN &amp; _MASK =
        /// 0x10000000, which differs from keyboard 0, _MOUSE, _GAMEPAD and _ANALOG2D.
        /// </summary>
        _UNKNOWN            = 0x10000000, // 2^28

        /// <summary>
        /// Mouse buttons are _MOUSE plus 1 to 5. _MOUSE itself, with low bits of 0, is the base
        /// value and not a button.
        /// </summary>
        _MOUSE                  = 0x40000000, // 2^30
        LeftMouseButton         = 0x40000001,
        MiddleMouseButton       = 0x40000002,
        RightMouseButton        = 0x40000003,
        XButton1                = 0x40000004,
        XButton2                = 0x40000005,

        /// <summary>
        /// Gamepad codes are _GAMEPAD plus 0x01 to 0x19: 0x01 to 0x0F for buttons and 0x10 to 0x19
        /// for triggers and stick directions.
        /// </summary>
        _GAMEPAD = 0x80000000,

        /// <summary>
        /// 0xFFE0_0000 keeps bits 21 to 31. For every input code shown this gives the same result
        /// as code &amp; _MASK, e.g. PadY 0x8000000F &amp; 0xFFE00000 = 0x80000000.
        /// </summary>
        _BUTTONS_HIGH_BYTES = 0xFFE0_0000,
        /// <summary>
        /// 0xFFFF_0000 keeps the upper 16 bits, e.g. LeftTrigger 0x80000011 &amp; 0xFFFF0000 =
        /// 0x80000000.
        /// </summary>
        _GAMEPAD_HIGH_BYTES = 0xFFFF_0000,

        // Button inputs - pressing a button must be detected and inputs mapped
        DPadUp              = 0x80000001,
        DPadDown            = 0x80000002,
        DPadLeft            = 0x80000003,
        DPadRight           = 0x80000004,
        PadStart            = 0x80000005,
        PadBack             = 0x80000006,
        LeftStick           = 0x80000007,
        RightStick          = 0x80000008,
        LeftShoulder        = 0x80000009,
        RightShoulder       = 0x8000000A,
        BigButton           = 0x8000000B,
        PadA                = 0x8000000C,
        PadB                = 0x8000000D,
        PadX                = 0x8000000E,
        PadY                = 0x8000000F,

        // Adding a trigger and thumbsticks to the end here, so we can add axis-based events with the same names.
        RightTrigger        = 0x80000010,
        LeftTrigger         = 0x80000011,
        RightThumbstickLeft = 0x80000012,
        RightThumbstickUp   = 0x80000013,
        RightThumbstickRight= 0x80000014,
        RightThumbstickDown = 0x80000015,
        LeftThumbstickLeft  = 0x80000016,
        LeftThumbstickUp    = 0x80000017,
        LeftThumbstickRight = 0x80000018,
        LeftThumbstickDown  = 0x80000019,

        /// <summary>
        /// 0xC0000000 equals _MOUSE | _GAMEPAD, so a one-bit test such as (code &amp; _MOUSE) != 0
        /// is also true for MouseMove. To tell the devices apart, compare the whole masked nibble:
        /// (code &amp; _MASK) == _ANALOG2D.
        /// </summary>
        _ANALOG2D           = 0xC0000000,
        MouseMove           = 0xC0000001,
        LeftStickMove       = 0xC0000002,
        RightStickMove      = 0xC0000003,
        DPadMove            = 0xC0000004

    }



}
