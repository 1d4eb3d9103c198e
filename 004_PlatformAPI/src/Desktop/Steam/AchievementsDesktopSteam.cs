/*
 * Drives Steam achievements through the user stats interface. RefreshAchievements clears the ready
 * flag and requests stats, and the callback sets the flag again only when the result is OK. Until
 * then Unlock and Clear return at once, so calls made in that window are lost. OnShutdown must run
 * before Steam shuts down to unhook the callback.
 */
using System;

namespace PlatformAPI.Desktop.Steam
{
    /// <summary>
    /// Steam achievements; calls are dropped until the user's stats have arrived after
    /// RefreshAchievements.
    /// </summary>
    internal sealed class AchievementsDesktopSteam : Achievements
    {
        /// <summary>
        /// Fetched when the object is built, so construction has to follow a successful
        /// SteamAPI.Init.
        /// </summary>
        private readonly IntPtr statsPtr = SteamAPI.SteamUserStats();
        private bool statsReceived;

        public AchievementsDesktopSteam()
        {
            CallbackDispatch.OnUserStatsReceived += OnUserStatsReceived;
        }

        internal void OnShutdown()
        {
            CallbackDispatch.OnUserStatsReceived -= OnUserStatsReceived;
        }

        private void OnUserStatsReceived(UserStatsReceived stats)
        {
            // A failed result leaves the flag false, so calls keep being dropped until a later
            // refresh succeeds.
            statsReceived = stats.result == DetailedResult.OK;
        }

        public override void RefreshAchievements()
        {
            statsReceived = false;
            SteamAPI.SteamUserStats_RequestCurrentStats(statsPtr);
        }

        public override void ClearAchievements()
        {
            if (!statsReceived)
                return;

            // Clears each achievement by its enum name, then one StoreStats call commits them all.
            for (int i = 0; i < (int)PlatformAchievement.COUNT; i++)
                SteamAPI.SteamUserStats_ClearAchievement(statsPtr, Common.PlatformAchievementToAPI((PlatformAchievement)i));
            SteamAPI.SteamUserStats_StoreStats(statsPtr);
        }

        public override void UnlockAchievement(PlatformAchievement achievement)
        {
            if (!statsReceived)
                return;

            string achievementName = Common.PlatformAchievementToAPI(achievement);
            bool achieved = false;
            // Stores only when Steam knows the name and it isn't yet achieved. A repeated unlock
            // therefore makes no store call, and an unknown name is skipped.
            if (SteamAPI.SteamUserStats_GetAchievement(statsPtr, achievementName, ref achieved) && !achieved)
            {
                SteamAPI.SteamUserStats_SetAchievement(statsPtr, achievementName);
                SteamAPI.SteamUserStats_StoreStats(statsPtr);
            }
        }
    }
}
