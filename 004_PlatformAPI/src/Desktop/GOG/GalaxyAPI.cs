/*
 * Loads the native Galaxy library once for the process and binds each exported C function to a
 * Cdecl delegate held in a static readonly field. Static initializers run in textual order, so
 * galaxyLibrary is set before any FunctionLoader.LoadFunction lookup runs. The library name
 * depends on the OS and, on Windows, on process bitness; on any other OS the handle is
 * IntPtr.Zero. The achievement and user classes call these delegates directly, guarding writes on
 * sign-in state and on achievements having been retrieved.
 */
using PlatformAPI.Desktop.Utils;
using System;
using System.Runtime.InteropServices;

namespace PlatformAPI.Desktop.GOG
{
    /// <summary>
    /// Native auth state is read by position: NOT_SIGNED_IN is 0, SIGNED_IN is 1, and the failures
    /// follow. Reordering changes how the returned byte is read, and only SIGNED_IN lets the
    /// achievement calls go ahead.
    /// </summary>
    internal enum AuthStatus : byte
    {
        NOT_SIGNED_IN,
        SIGNED_IN,

        FAILURE_REASON_UNDEFINED,
        FAILURE_REASON_GALAXY_SERVICE_NOT_AVAILABLE,
        FAILURE_REASON_GALAXY_SERVICE_NOT_SIGNED_IN,
        FAILURE_REASON_CONNECTION_FAILURE,
        FAILURE_REASON_NO_LICENSE,
        FAILURE_REASON_INVALID_CREDENTIALS,
        FAILURE_REASON_GALAXY_NOT_INITIALIZED,
        FAILURE_REASON_EXTERNAL_SERVICE_FAILURE
    }

    /// <summary>
    /// This byte-sized status is read from native code by position, so OK must stay 0 and the order
    /// must stay fixed.
    /// </summary>
    internal enum StatsAndAchievemntsStatus : byte
    {
        OK,
        FAILURE_REASON_UNDEFINED,
        FAILURE_REASON_FORBIDDEN,
        FAILURE_REASON_CONNECTION_FAILURE
    }

    internal static class GalaxyAPI
    {
        /// <summary>
        /// Picks the library by OS: on Windows, GalaxyNative64.dll in a 64-bit process, else
        /// GalaxyNative.dll.
        /// </summary>
        private static IntPtr LoadLibrary()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return FunctionLoader.LoadLibrary(Environment.Is64BitProcess ? "GalaxyNative64.dll" : "GalaxyNative.dll");
            // On macOS libGalaxy.dylib is loaded first and its handle is dropped; only the handle
            // of libGalaxyNative.dylib is returned and used for lookups.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                FunctionLoader.LoadLibrary("libGalaxy.dylib");
                return FunctionLoader.LoadLibrary("libGalaxyNative.dylib");
            }

            // Any other operating system gets a zero handle.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Must stay above the delegate fields: an initializer placed before it would see
        /// IntPtr.Zero, the field's default value.
        /// </summary>
        private static readonly IntPtr galaxyLibrary = LoadLibrary();

        /// <summary>
        /// All delegates use Cdecl, and string arguments are marshaled as null-terminated byte
        /// strings via LPStr.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void galaxy_init([MarshalAs(UnmanagedType.LPStr)] String clientID, [MarshalAs(UnmanagedType.LPStr)] String clientSecret);
        public static readonly galaxy_init Galaxy_Init = FunctionLoader.LoadFunction<galaxy_init>(galaxyLibrary, "Galaxy_Init");

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate StatsAndAchievemntsStatus galaxy_getstatsandachievementsstatus();
        public static readonly galaxy_getstatsandachievementsstatus Galaxy_GetStatsAndAchievementsStatus = FunctionLoader.LoadFunction<galaxy_getstatsandachievementsstatus>(galaxyLibrary, "Galaxy_GetStatsAndAchievementsStatus");

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate AuthStatus galaxy_getauthstatus();
        public static readonly galaxy_getauthstatus Galaxy_GetAuthStatus = FunctionLoader.LoadFunction<galaxy_getauthstatus>(galaxyLibrary, "Galaxy_GetAuthStatus");

        /// <summary>
        /// Returns the ID that UserDesktopGalaxy turns into a name of the form "_gog_" plus the
        /// decimal ID.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate ulong galaxy_getuserid();
        public static readonly galaxy_getuserid Galaxy_GetUserID = FunctionLoader.LoadFunction<galaxy_getuserid>(galaxyLibrary, "Galaxy_GetUserID");

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void galaxy_signin();
        public static readonly galaxy_signin Galaxy_SignIn = FunctionLoader.LoadFunction<galaxy_signin>(galaxyLibrary, "Galaxy_SignIn");

        /// <summary>
        /// U1 makes the bool return read as one byte instead of the default four-byte BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool galaxy_isloggedon();
        public static readonly galaxy_isloggedon Galaxy_IsLoggedOn = FunctionLoader.LoadFunction<galaxy_isloggedon>(galaxyLibrary, "Galaxy_IsLoggedOn");

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool galaxy_areachievementsretrieved();
        public static readonly galaxy_areachievementsretrieved Galaxy_AreAchievementsRetrieved = FunctionLoader.LoadFunction<galaxy_areachievementsretrieved>(galaxyLibrary, "Galaxy_AreAchievementsRetrieved");

        /// <summary>
        /// RefreshAchievements starts this only when signed in; unlock and clear return early until
        /// Galaxy_AreAchievementsRetrieved is true.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void galaxy_requeststatsandachievements();
        public static readonly galaxy_requeststatsandachievements Galaxy_RequestStatsAndAchievements = FunctionLoader.LoadFunction<galaxy_requeststatsandachievements>(galaxyLibrary, "Galaxy_RequestStatsAndAchievements");

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool galaxy_isachievementunlocked([MarshalAs(UnmanagedType.LPStr)] String achievement);
        public static readonly galaxy_isachievementunlocked Galaxy_IsAchievementUnlocked = FunctionLoader.LoadFunction<galaxy_isachievementunlocked>(galaxyLibrary, "Galaxy_IsAchievementUnlocked");

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void galaxy_setachievement([MarshalAs(UnmanagedType.LPStr)] String achievement);
        public static readonly galaxy_setachievement Galaxy_SetAchievement = FunctionLoader.LoadFunction<galaxy_setachievement>(galaxyLibrary, "Galaxy_SetAchievement");

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void galaxy_clearachievement([MarshalAs(UnmanagedType.LPStr)] String achievement);
        public static readonly galaxy_clearachievement Galaxy_ClearAchievement = FunctionLoader.LoadFunction<galaxy_clearachievement>(galaxyLibrary, "Galaxy_ClearAchievement");

        /// <summary>
        /// AchievementsDesktopGalaxy calls this once after a set, or once after the full loop of
        /// clears.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void galaxy_storestatsandachievements();
        public static readonly galaxy_storestatsandachievements Galaxy_StoreStatsAndAchievements = FunctionLoader.LoadFunction<galaxy_storestatsandachievements>(galaxyLibrary, "Galaxy_StoreStatsAndAchievements");

        /// <summary>
        /// The caller supplies the buffer and its length in bytes, and the call returns a one-byte
        /// bool.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool galaxy_geterror(Byte[] errorBuffer, UInt32 errorBufferSize);
        public static readonly galaxy_geterror Galaxy_GetError = FunctionLoader.LoadFunction<galaxy_geterror>(galaxyLibrary, "Galaxy_GetError");

        /// <summary>
        /// Writes into a caller-supplied buffer of the given size for the given product ID.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void galaxy_getcurrentgamelanguage(ulong productID, Byte[] buffer, UInt32 bufferSize);
        public static readonly galaxy_getcurrentgamelanguage Galaxy_GetCurrentGameLanguage = FunctionLoader.LoadFunction<galaxy_getcurrentgamelanguage>(galaxyLibrary, "Galaxy_GetCurrentGameLanguage");

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void galaxy_shutdown();
        public static readonly galaxy_shutdown Galaxy_Shutdown = FunctionLoader.LoadFunction<galaxy_shutdown>(galaxyLibrary, "Galaxy_Shutdown");

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void galaxy_processdata();
        public static readonly galaxy_processdata Galaxy_ProcessData = FunctionLoader.LoadFunction<galaxy_processdata>(galaxyLibrary, "Galaxy_ProcessData");
    }
}
