/*
 * Reads the Steam ID once at construction and registers the user as "_steam_" plus that decimal
 * ID, marked valid.
 */
using System;

namespace PlatformAPI.Desktop.Steam
{
    internal sealed class UserDesktopSteam : User
    {
        public ulong SteamID { get; private set; }

        internal UserDesktopSteam()
        {
            IntPtr userAPIPtr = SteamAPI.SteamUser();
            SteamID = SteamAPI.SteamUser_GetSteamID(userAPIPtr);
            SetUser("_steam_" + SteamID.ToString(), "", true);
        }
    }
}
