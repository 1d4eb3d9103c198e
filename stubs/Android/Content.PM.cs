// Stand-in for Android.Content.PM: the manifest values the activity's attribute names.
using System;

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        SingleInstance,
    }

    public enum ScreenOrientation
    {
        Landscape,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 1,
        Keyboard = 2,
        KeyboardHidden = 4,
        ScreenSize = 8,
    }
}
