using System;
using System.Runtime.InteropServices;

namespace Monster.OSSpecific
{
    /// <summary>
    /// Windows scales the window of a program that does not declare itself DPI aware, which blurs
    /// the pixels. Other systems have no such per-process switch, so there this does nothing.
    /// </summary>
    public static class DPIAwareness
    {
        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();

        public static void SetAware()
        {
            if (OperatingSystem.IsWindows())
                SetProcessDPIAware();
        }
    }

    /// <summary>
    /// Asks Windows to keep between minimum and maximum bytes of the process in memory. Other
    /// systems have no per-process working set limits, so there this does nothing. A refusal is
    /// ignored, as the limits are only a hint.
    /// </summary>
    public static class WorkingSetSize
    {
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentProcess();

        [DllImport("kernel32.dll")]
        private static extern bool SetProcessWorkingSetSize(IntPtr process, IntPtr minimum, IntPtr maximum);

        public static void SetWorkingSetSize(long minimum, long maximum)
        {
            if (OperatingSystem.IsWindows())
                SetProcessWorkingSetSize(GetCurrentProcess(), (IntPtr)minimum, (IntPtr)maximum);
        }
    }
}
