/*
 * Sequential, 8-byte-packed mirror of a native callback message; the field order and types fix its
 * layout.
 */
using System;
using System.Runtime.InteropServices;

namespace PlatformAPI.Desktop.Steam
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct CallbackMsg
    {
        public int steamUser;
        public CallbackType iCallback;
        public IntPtr pubParam;
        public int cubParam;
    }
}
