namespace PlatformAPI.Desktop.GOG
{
    /// <summary>
    /// GOG Galaxy achievements; every call returns at once unless the player is signed in.
    /// </summary>
    internal sealed class AchievementsDesktopGalaxy : Achievements
    {
        public AchievementsDesktopGalaxy()
        {

        }

        public override void RefreshAchievements()
        {
            if (GalaxyAPI.Galaxy_GetAuthStatus() != AuthStatus.SIGNED_IN)
                return;

            // Sends the request only; AreAchievementsRetrieved later tells when the data has come
            // back.
            GalaxyAPI.Galaxy_RequestStatsAndAchievements();
        }

        public override void ClearAchievements()
        {
            //Can't exit if we aren't logged in. We need to load achievements information from Galaxy and know who we are.
            if (!GalaxyAPI.Galaxy_AreAchievementsRetrieved() || GalaxyAPI.Galaxy_GetAuthStatus() != AuthStatus.SIGNED_IN)
                return;

            // Walks every enum value below COUNT, so a new achievement must be added before COUNT.
            for(int i = 0; i < (int)PlatformAchievement.COUNT; i++)
                GalaxyAPI.Galaxy_ClearAchievement(Common.PlatformAchievementToAPI((PlatformAchievement)i));
            // One store after all clears sends them in a single upload.
            GalaxyAPI.Galaxy_StoreStatsAndAchievements();
        }

		public override void UnlockAchievement(PlatformAchievement achievement)
		{
            //Can't exit if we aren't logged in. We need to load achievements information from Galaxy and know who we are.
            if (!GalaxyAPI.Galaxy_AreAchievementsRetrieved() || GalaxyAPI.Galaxy_GetAuthStatus() != AuthStatus.SIGNED_IN)
                return;

            string achievementName = Common.PlatformAchievementToAPI(achievement);
            // Already unlocked achievements are skipped, so no store call is sent for them.
            if (!GalaxyAPI.Galaxy_IsAchievementUnlocked(achievementName))
            {
                GalaxyAPI.Galaxy_SetAchievement(achievementName);
				GalaxyAPI.Galaxy_StoreStatsAndAchievements();
			}
		}
	}
}
