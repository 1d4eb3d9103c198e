// Stand-in for Android.Views: views, the activity's window and its insets controller, which keep the flags set on them.
using System;

namespace Android.Views
{
    /// <summary>
    /// These numbers differ from Android's, where HIDE_NAVIGATION is 0x2 and FULLSCREEN 0x4, as do
    /// the window flags below; only the names match.
    /// </summary>
    [Flags]
    public enum SystemUiFlags
    {
        HideNavigation = 1,
        Fullscreen = 2,
        Immersive = 4,
        ImmersiveSticky = 8,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        LayoutInScreen = 1,
        Fullscreen = 2,
        ForceNotFullscreen = 4,
    }

    public class View
    {
        public SystemUiFlags SystemUiFlags { get; set; }
    }

    public class Window
    {
        public View DecorView { get; } = new View();
        public WindowManagerFlags Flags { get; private set; }
        public WindowInsetsController InsetsController { get; } = new WindowInsetsController();

        public void AddFlags(WindowManagerFlags flags)
        {
            Flags |= flags;
        }

        public void ClearFlags(WindowManagerFlags flags)
        {
            Flags &= ~flags;
        }
    }

    public class WindowInsets
    {
        public static class Type
        {
            public static int SystemBars()
            {
                return 1;
            }
        }
    }

    public class WindowInsetsController
    {
        /// <summary>
        /// The inset types hidden so far.
        /// </summary>
        public int Hidden { get; private set; }

        public void Hide(int types)
        {
            Hidden |= types;
        }
    }
}
